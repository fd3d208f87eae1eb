/*
 * Data access for the back-office [User] table, built on _TableQuery. This class supplies the
 * table name, the insert text and the row-to-model mapping, while _TableQuery builds and runs the
 * rest of the SQL. Add sends its values as typed parameters and gets the new identity back inside
 * a ReturnInfo. GetModel fetches one DataRow and converts each column, turning empty values into
 * 0, DateTime.MinValue or an empty string.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Common;

namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:User（后台帐户）
    /// </summary>
    public class User
    {
        public static ReturnInfo Add(EvneTro.Model.User model)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@classid", SqlDbType.Int, 4) { Value = model.classid },
                    new SqlParameter("@username", SqlDbType.NVarChar, 30) { Value = model.username },
                    new SqlParameter("@password", SqlDbType.NVarChar, 50) { Value = model.password },
                    new SqlParameter("@loginnumber", SqlDbType.Int, 4) { Value = model.loginnumber },
                    new SqlParameter("@addtime", SqlDbType.DateTime) { Value = model.addtime },
                    new SqlParameter("@lastlogintime", SqlDbType.DateTime) { Value = model.lastlogintime },
                    new SqlParameter("@lastloginip", SqlDbType.NVarChar, 20) { Value = model.lastloginip } };
            // _TableQuery.Add appends the identity select to this text, so the insert must be a
            // single statement with no select of its own.
            return _TableQuery.Add("insert into [User](classid,username,password,loginnumber,addtime,lastlogintime,lastloginip) values (@classid,@username,@password,@loginnumber,@addtime,@lastlogintime,@lastloginip)", parameters);
        }

        public static EvneTro.Model.User GetModel(string Field, int id)
        {
            // A null row means no match on Field, and the method then returns null instead of an
            // empty model.
            DataRow row = _TableQuery.GetRow("User", Field, id);
            if (row == null)
            {
                return null;
            }
            EvneTro.Model.User model = new EvneTro.Model.User();
            // ToInt and ToDate map empty text, such as DBNull, to 0 and DateTime.MinValue; string
            // columns simply become empty strings.
            model.id = _TableQuery.ToInt(row["id"]);
            model.classid = _TableQuery.ToInt(row["classid"]);
            model.username = row["username"].ToString();
            model.password = row["password"].ToString();
            model.loginnumber = _TableQuery.ToInt(row["loginnumber"]);
            model.addtime = _TableQuery.ToDate(row["addtime"]);
            model.lastlogintime = _TableQuery.ToDate(row["lastlogintime"]);
            model.lastloginip = row["lastloginip"].ToString();
            return model;
        }

        public static string GetFieldValue(string field, string strWhere)
        {
            return _TableQuery.GetFieldValue("User", field, strWhere);
        }

        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            return _TableQuery.GetList("User", Top, strWhere, filedOrder);
        }

        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            // Wraps the single column and value in one-element arrays so that the shared
            // multi-column update does the work.
            return _TableQuery.Amend("User", id, new string[] { columnName }, new object[] { value });
        }

        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            return _TableQuery.Amend("User", id, columnName, value);
        }
    }
}
