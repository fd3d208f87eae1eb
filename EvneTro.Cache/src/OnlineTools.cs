/*
 * Keeps the online-tools rows in the ASP.NET cache under "Dat-OnlineTools". The entry is filled on
 * a cache miss, overwritten by the update method, and dropped by the delete method so the next
 * load queries again.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// 在线工具
	/// </summary>
	public class OnlineTools
	{
		/// <summary>
		/// 读取客户在线
		/// </summary>
		/// <returns></returns>
		public static DataTable loadOnlineToolsCache()
		{
			if (HttpContext.Current.Cache["Dat-OnlineTools"] == null) setUpdateOnlineToolsCache();
			return HttpContext.Current.Cache["Dat-OnlineTools"] as DataTable;
		}
		/// <summary>
		/// 读取更新客户在线
		/// </summary>
		public static void setUpdateOnlineToolsCache()
		{
			// Fetches all rows, ordered by orderid with id for ties.
			DataTable dt = EvneTro.Data.Online_Tools.GetList(0, "1=1", "orderid asc,id asc");
			HttpContext.Current.Cache.Insert("Dat-OnlineTools", dt);
		}
		/// <summary>
		/// 删除客户在线
		/// </summary>
		public static void delOnlineToolsCache()
		{
			HttpContext.Current.Cache.Remove("Dat-OnlineTools");
		}
	}
}
