/*
 * Holds the company-information table in the ASP.NET cache under "Dat-Company". loadCompanyCache
 * fills it on a miss, setUpdateCompanyCache overwrites it, and delCompanyCache drops it so the
 * next load reads the database again.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// 公司信息
	/// </summary>
	public class Company
	{
		/// <summary>
		/// 读取公司信息
		/// </summary>
		/// <returns></returns>
		public static DataTable loadCompanyCache()
		{
			// This needs a live request, because HttpContext.Current is null outside one.
			if (HttpContext.Current.Cache["Dat-Company"] == null) setUpdateCompanyCache();
			return HttpContext.Current.Cache["Dat-Company"] as DataTable;
		}
		/// <summary>
		/// 读取更新公司信息
		/// </summary>
		public static void setUpdateCompanyCache()
		{
			DataTable dt = EvneTro.Data.Company.GetList(1, "", "");
			HttpContext.Current.Cache.Insert("Dat-Company", dt);
		}
		/// <summary>
		/// 删除公司信息
		/// </summary>
		public static void delCompanyCache()
		{
			HttpContext.Current.Cache.Remove("Dat-Company");
		}
	}
}
