/*
 * Caches the site configuration table under "Dat-SiteConfig". UrlRewrite reads the template name
 * from its first row, so this entry must hold at least one row.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// 网站配置
	/// </summary>
	public class SiteConfig
	{
		/// <summary>
		/// 读取网站配置
		/// </summary>
		/// <returns></returns>
		public static DataTable loadSiteConfigCache()
		{
			if (HttpContext.Current.Cache["Dat-SiteConfig"] == null) setUpdateSiteConfigCache();
			return HttpContext.Current.Cache["Dat-SiteConfig"] as DataTable;
		}
		/// <summary>
		/// 读取更新网站配置
		/// </summary>
		public static void setUpdateSiteConfigCache()
		{
			// Insert overwrites any copy already cached.
			DataTable dt = EvneTro.Data.Site_Config.GetList(1, "", "");
			HttpContext.Current.Cache.Insert("Dat-SiteConfig", dt);
		}
		/// <summary>
		/// 删除网站配置
		/// </summary>
		public static void delSiteConfigCache()
		{
			HttpContext.Current.Cache.Remove("Dat-SiteConfig");
		}
	}
}
