/*
 * Caches all tag rows under "Dat-Tag". The loader queries on a miss, the update method replaces
 * the entry, and the delete method forces the next load to query again.
 */
using System.Data;
using System.Web;
namespace EvneTro.Cache
{
	/// <summary>
	/// Tag标签
	/// </summary>
	public class Tag
	{
		/// <summary>
		/// 读取Tag标签
		/// </summary>
		/// <returns></returns>
		public static DataTable loadTagCache()
		{
			if (HttpContext.Current.Cache["Dat-Tag"] == null) setUpdateTagCache();
			return HttpContext.Current.Cache["Dat-Tag"] as DataTable;
		}
		/// <summary>
		/// 读取更新Tag标签
		/// </summary>
		public static void setUpdateTagCache()
		{
			// Uses an empty filter and puts the newest id first.
			DataTable dt = EvneTro.Data.Tag.GetList(0, "", "id desc");
			HttpContext.Current.Cache.Insert("Dat-Tag", dt);
		}
		/// <summary>
		/// 删除Tag标签
		/// </summary>
		public static void delTagCache()
		{
			HttpContext.Current.Cache.Remove("Dat-Tag");
		}
	}
}
