/*
 * Caches the hot-search rows under "Dat-VisitSearch". The loader queries on a miss, and the delete
 * method forces the next load to query again.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{	
    /// <summary>
    /// 热门搜索
    /// </summary>
	public class VisitSearch
	{
        /// <summary>
        /// 读取热门搜索
        /// </summary>
        /// <returns></returns>
        public static DataTable loadVisitSearchCache()
        {
            if (HttpContext.Current.Cache["Dat-VisitSearch"] == null) setUpdateVisitSearchCache();
            return HttpContext.Current.Cache["Dat-VisitSearch"] as DataTable;
        }
        /// <summary>
        /// 读取更新热门搜索
        /// </summary>
        public static void setUpdateVisitSearchCache()
        {
            // Most-searched terms come first by number, and among equal counts the most recently
            // updated term comes first.
            DataTable dt = EvneTro.Data.Visit_Search.GetList(0, "1=1", "number desc,updatetime desc");
            HttpContext.Current.Cache.Insert("Dat-VisitSearch", dt);
        }
        /// <summary>
        /// 删除热门搜索
        /// </summary>
        public static void delVisitSearchCache()
        {
            HttpContext.Current.Cache.Remove("Dat-VisitSearch");
        }
	}
}
