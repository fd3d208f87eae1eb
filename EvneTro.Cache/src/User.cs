/*
 * Caches one user's row per user name under "Dat-User-" plus the name. The row is extended with
 * three string columns: the class name, the class power, and a location resolved from the last
 * login IP. One overload queries the database by name; the other takes a table already loaded and
 * extends it the same way.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Caching;
using EvneTro.Common;
using EvneTro.Common.IpUtils;

namespace EvneTro.Cache
{
	/// <summary>
	/// 会员
	/// </summary>
	public class User
	{
		/// <summary>
		/// 读取会员
		/// </summary>
		/// <returns></returns>
		public static DataTable loadUserCache(string userName)
		{
			if (HttpContext.Current.Cache["Dat-User-" + userName] == null) setUpdateUserCache(userName);
			return HttpContext.Current.Cache["Dat-User-" + userName] as DataTable;
		}
		/// <summary>
		/// 读取更新会员
		/// </summary>
		public static void setUpdateUserCache(string userName)
		{
			// Single quotes are doubled so the name stays inside the SQL string literal. A null
			// name queries for the empty name.
			DataTable dt = EvneTro.Data.User.GetList(1, "username='" + (userName ?? "").Replace("'", "''") + "'", "");
			dt.Columns.Add("class", System.Type.GetType("System.String"));
			dt.Columns.Add("power", System.Type.GetType("System.String"));
			dt.Columns.Add("ipwry", System.Type.GetType("System.String"));
			// An unknown user gives no rows, so nothing is cached.
			if (dt.Rows.Count == 0) return;
			// Class id "0" is labelled as administrator without a lookup, but the power value
			// below is still looked up with id=0.
			if (dt.Rows[0]["classid"].ToString() != "0")
			{
				dt.Rows[0]["class"] = Data.User_Class.GetFieldValue("name", "id=" + dt.Rows[0]["classid"].ToString());
			}
			else {
				dt.Rows[0]["class"] = "管理员";
			}
			dt.Rows[0]["power"] = Data.User_Class.GetFieldValue("power", "id=" + dt.Rows[0]["classid"].ToString());
			dt.Rows[0]["ipwry"] = new IPScaner().IPCity(dt.Rows[0]["lastloginip"].ToString());
			HttpContext.Current.Cache.Insert("Dat-User-" + userName, dt);
		}

		/// <summary>
		/// 读取更新会员(临时)
		/// </summary>
		public static void setUpdateUserCache(string userName,DataTable dt)
		{
			dt.Columns.Add("class", System.Type.GetType("System.String"));
			dt.Columns.Add("power", System.Type.GetType("System.String"));
			dt.Columns.Add("ipwry", System.Type.GetType("System.String"));
			// Unlike the database overload, this one looks up power only for a nonzero class id,
			// so for class 0 it stays DBNull. The table must have at least one row and must not
			// already contain these three columns.
			if (dt.Rows[0]["classid"].ToString() != "0")
			{
				dt.Rows[0]["class"] = Data.User_Class.GetFieldValue("name", "id=" + dt.Rows[0]["classid"].ToString());
				dt.Rows[0]["power"] = Data.User_Class.GetFieldValue("power", "id=" + dt.Rows[0]["classid"].ToString());
			}
			else
			{
				dt.Rows[0]["class"] = "管理员";
			}
			dt.Rows[0]["ipwry"] = new IPScaner().IPCity(dt.Rows[0]["lastloginip"].ToString());
			HttpContext.Current.Cache.Insert("Dat-User-" + userName, dt);
		}

		/// <summary>
		/// 删除会员
		/// </summary>
		public static void delUserCache(string userName)
		{
			HttpContext.Current.Cache.Remove("Dat-User-" + userName);
		}
	}
}
