/*
 * Caches six back-office tab tables, "Dat-Tab1" to "Dat-Tab6", each fetched from the same
 * web-service method with its number as the argument. A miss on any one tab refreshes all six, so
 * loadTabCache makes six service calls at once.
 */
using System.Data;
using System.Web;
using System.Web.Caching;
using EvneTro.Common;

namespace EvneTro.Cache
{
	/// <summary>
	/// 后台
	/// </summary>
	public class ManageHomeTab
	{
		/// <summary>
		/// 读取标签
		/// </summary>
		/// <returns></returns>
		public static DataTable loadTabCache(string typeID)
		{
			// typeID is appended to the key, so "3" reads Dat-Tab3. A value outside 1 to 6 still
			// triggers the full refresh, but then finds no entry and returns null.
			if (HttpContext.Current.Cache["Dat-Tab" + typeID] == null) setUpdateTabCache();
			return HttpContext.Current.Cache["Dat-Tab" + typeID] as DataTable;
		}
		/// <summary>
		/// 读取更新标签
		/// </summary>
		public static void setUpdateTabCache()
		{
            string wsurl = "http://service.example/ManageTab.asmx";
			string ClassPath = "Service.Web";
            string ClassName = "ManageTab";
            string Method = "getManageTabInfo";
            // The last argument selects the tab. All six calls finish before any entry is
            // inserted, so a call that throws leaves the cache unchanged.
            DataTable dt1 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method,"1");
            DataTable dt2 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method, "2");
            DataTable dt3 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method, "3");
            DataTable dt4 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method, "4");
            DataTable dt5 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method, "5");
            DataTable dt6 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method, "6");
            HttpContext.Current.Cache.Insert("Dat-Tab1", dt1);
			HttpContext.Current.Cache.Insert("Dat-Tab2", dt2);
			HttpContext.Current.Cache.Insert("Dat-Tab3", dt3);
			HttpContext.Current.Cache.Insert("Dat-Tab4", dt4);
			HttpContext.Current.Cache.Insert("Dat-Tab5", dt5);
			HttpContext.Current.Cache.Insert("Dat-Tab6", dt6);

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
