/*
 * Caches the slideshow rows under "Dat-Slide", filled from the database on a miss and cleared by
 * delSlideCache so the next load reads them again.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// 幻灯片
	/// </summary>
	public class Slide
	{
		/// <summary>
		/// 读取幻灯片
		/// </summary>
		/// <returns></returns>
		public static DataTable loadSlideCache()
		{
			if (HttpContext.Current.Cache["Dat-Slide"] == null) setUpdateSlideCache();
			return HttpContext.Current.Cache["Dat-Slide"] as DataTable;
		}
		/// <summary>
		/// 读取更新幻灯片
		/// </summary>
		public static void setUpdateSlideCache()
		{
			// Sorted by orderid ascending, with higher ids first among rows that share an orderid.
			DataTable dt = EvneTro.Data.Slide.GetList(0, "1=1", "orderid asc,id desc");
			HttpContext.Current.Cache.Insert("Dat-Slide", dt);
		}
		/// <summary>
		/// 删除幻灯片
		/// </summary>
		public static void delSlideCache()
		{
			HttpContext.Current.Cache.Remove("Dat-Slide");
		}
	}
}
