/*
 * Splits the link table into text links and picture links and caches them as two entries,
 * "Dat-TextLink" and "Dat-PicLink". setUpdateLinkCache rebuilds both together, so a miss in either
 * loader refreshes both, and delLinkCache removes both.
 */
using System.Data;
using System.Web;

namespace EvneTro.Cache
{
	/// <summary>
	/// 友情链接
	/// </summary>
	public class Link
	{
		/// <summary>
		/// 读取文字链接
		/// </summary>
		/// <returns></returns>
		public static DataTable loadTextLinkCache()
		{
			if (HttpContext.Current.Cache["Dat-TextLink"] == null) setUpdateLinkCache();
			return HttpContext.Current.Cache["Dat-TextLink"] as DataTable;
		}

		/// <summary>
		/// 读取图片链接
		/// </summary>
		/// <returns></returns>
		public static DataTable loadPicLinkCache()
		{
			if (HttpContext.Current.Cache["Dat-PicLink"] == null) setUpdateLinkCache();
			return HttpContext.Current.Cache["Dat-PicLink"] as DataTable;
		}

		/// <summary>
		/// 读取更新友情链接
		/// </summary>
		public static void setUpdateLinkCache()
		{
			// Text links are the rows whose logourl converts to an empty string. Under SQL
			// comparison rules, rows whose logourl is NULL match neither this filter nor the
			// picture filter below.
			DataTable dt1 = EvneTro.Data.Link.GetList(0, "convert(nvarchar(255),logourl)=''", "orderid asc,id asc");
			DataTable dt2 = EvneTro.Data.Link.GetList(0, "convert(nvarchar(255),logourl)!=''", "orderid asc,id asc");
			HttpContext.Current.Cache.Insert("Dat-TextLink", dt1);
			HttpContext.Current.Cache.Insert("Dat-PicLink", dt2);
		}
		/// <summary>
		/// 删除友情链接
		/// </summary>
		public static void delLinkCache()
		{
			HttpContext.Current.Cache.Remove("Dat-TextLink");
			HttpContext.Current.Cache.Remove("Dat-PicLink");
		}
	}
}
