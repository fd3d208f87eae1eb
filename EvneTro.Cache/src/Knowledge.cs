/*
 * Caches the knowledge-base table under "Dat-Knowledge", fetched through a web-service call rather
 * than a database query. A miss in the loader triggers the call, and removing the entry makes the
 * next load call the service again.
 */
using System.Data;
using System.Web;
using System.Web.Caching;
using EvneTro.Common;

namespace EvneTro.Cache
{
	/// <summary>
	/// 知识库缓存
	/// </summary>
	public class Knowledge
	{
		/// <summary>
		/// 读取知识库
		/// </summary>
		/// <returns></returns>
		public static DataTable loadKnowledgeCache()
		{
			if (HttpContext.Current.Cache["Dat-Knowledge"] == null) setUpdateKnowledgeCache();
			return HttpContext.Current.Cache["Dat-Knowledge"] as DataTable;
		}
		/// <summary>
		/// 读取更新知识库
		/// </summary>
		public static void setUpdateKnowledgeCache()
		{
			string wsurl = "http://service.example/GetKnowledge.asmx";
			string ClassPath = "Service.Web";
			string ClassName = "GetKnowledge";
			string Method = "loadKnowledge";
			// The service result is cast directly to DataTable, so a returned object of another
			// type throws InvalidCastException and nothing is cached.
			DataTable dt1 = (DataTable)WebServiceHelper.loadWebservice(wsurl, ClassPath, ClassName, Method);
			HttpContext.Current.Cache.Insert("Dat-Knowledge", dt1);
		}
		/// <summary>
		/// 删除知识库
		/// </summary>
		public static void delKnowledgeCache()
		{
			HttpContext.Current.Cache.Remove("Dat-Knowledge");
		}
	}
}
