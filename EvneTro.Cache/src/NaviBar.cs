/*
 * Caches the navigation settings under "Dat-NaviBar", read with all columns from the view_NaviBar
 * database view. The loader fills the entry on a miss, and the delete method forces a reread on
 * the next load.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// 导航设置
	/// </summary>
	public class NaviBar
	{
		/// <summary>
		/// 读取导航设置
		/// </summary>
		/// <returns></returns>
		public static DataTable loadNaviBarCache()
		{
			if (HttpContext.Current.Cache["Dat-NaviBar"] == null) setUpdateNaviBarCache();
			return HttpContext.Current.Cache["Dat-NaviBar"] as DataTable;
		}
		/// <summary>
		/// 读取更新导航设置
		/// </summary>
		public static void setUpdateNaviBarCache()
		{
			// Ordered by orderid, with ties broken by id.
			DataTable dt = EvneTro.Data._ViewQuery.GetList("view_NaviBar", 0, "*", "", "orderid asc,id asc");
			HttpContext.Current.Cache.Insert("Dat-NaviBar", dt);
		}
		/// <summary>
		/// 删除导航设置
		/// </summary>
		public static void delNaviBarCache()
		{
			HttpContext.Current.Cache.Remove("Dat-NaviBar");
		}
	}
}
