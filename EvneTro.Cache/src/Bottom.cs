/*
 * Holds the bottom-column rows in the ASP.NET cache under "Dat-Bottom", filled on first load and
 * filled again after delBottomCache removes the entry.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// 底部栏目
	/// </summary>
	public class Bottom
	{
		/// <summary>
		/// 读取底部栏目
		/// </summary>
		/// <returns></returns>
		public static DataTable loadBottomCache()
		{
			if (HttpContext.Current.Cache["Dat-Bottom"] == null) setUpdateBottomCache();
			return HttpContext.Current.Cache["Dat-Bottom"] as DataTable;
		}
		/// <summary>
		/// 读取更新底部栏目
		/// </summary>
		public static void setUpdateBottomCache()
		{
			// Fetches all rows, ordered by orderid with id breaking ties. Insert replaces any
			// existing entry and sets no expiry.
			DataTable dt = EvneTro.Data.Bottom.GetList(0, "1=1", "orderid asc,id asc");
			HttpContext.Current.Cache.Insert("Dat-Bottom", dt);
		}
		/// <summary>
		/// 删除底部栏目
		/// </summary>
		public static void delBottomCache()
		{
			HttpContext.Current.Cache.Remove("Dat-Bottom");
		}
	}
}
