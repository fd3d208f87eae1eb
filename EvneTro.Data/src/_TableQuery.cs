/*
 * Shared SQL builders for the table-based data classes. Each method takes the table name as its
 * first argument, wraps it in brackets, and builds the same kind of statement that the per-table
 * classes write out themselves. User calls GetRow, ToInt, ToDate, GetFieldValue, GetList, Add and
 * the array Amend from here. No state is held; every call builds its own SQL and runs it through
 * DbHelperSQL.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.DBUtility;
using EvneTro.Common;

namespace EvneTro.Data
{
    /// <summary>
    /// 按表名拼接的通用方法（最大值、上一条/下一条、列表、分页、删除、修改列），供 Bottom、Link、User、User_Memorandum 共用
    /// </summary>
    internal static class _TableQuery
    {
        public static int GetMax(string table, string Field, string strWhere)
        {
            // strWhere is always placed after WHERE, so it must be a condition, and the result is
            // parsed as an int.
            return int.Parse(DbHelperSQL.GetSingle("select max(" + Field + ") from [" + table + "] where " + strWhere).ToString());
        }

        public static DataTable GetPrev(string table, string Field, int objectId, string strWhere)
        {
            // Sorts descending and takes the top row to find the closest lower Field value; an
            // empty table means no earlier row.
            return DbHelperSQL.Query("select top 1 * from [" + table + "] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
        }

        public static DataTable GetNext(string table, string Field, int objectId, string strWhere)
        {
            return DbHelperSQL.Query("select top 1 * from [" + table + "] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
        }

        public static bool DeleData(string table, string strWhere)
        {
            // The && short-circuits, so an empty strWhere returns false without running anything;
            // otherwise true means rows were deleted.
            return strWhere != "" && DbHelperSQL.ExecuteSql("delete from [" + table + "]  where " + strWhere) > 0;
        }

        public static string GetFieldValue(string table, string field, string strWhere)
        {
            // The trimmed check drops WHERE for a blank condition. field also serves as the key
            // for the result column, so it must match the returned column's name.
            string sql = "select " + field + " FROM [" + table + "] " + (strWhere.Trim() != "" ? " where " + strWhere : "");
            DataTable dt = DbHelperSQL.Query(sql);
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

        public static DataTable GetList(string table, int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" *  FROM [" + table + "] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        public static ReturnInfo Amend(string table, int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder("update [" + table + "] set ");
            // One extra slot is reserved for @id after the column parameters. For example, columns
            // {"password"} give the parameters [@password, @id] and "set  [password]=@password
            // where id=@id".
            SqlParameter[] parameters = new SqlParameter[columnName.Length + 1];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            strSql.Append(" where id=@id");
            parameters[columnName.Length] = new SqlParameter("@id", id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            return new ReturnInfo(false, "修改数据失败");
        }

        public static ReturnInfo Add(string sql, SqlParameter[] parameters)
        {
            // The identity select is appended here, so callers pass only the insert. The returned
            // scalar becomes the third ReturnInfo argument, and only null counts as failure.
            object obj = DbHelperSQL.GetSingle(sql + " ;select @@IDENTITY", parameters);
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            return new ReturnInfo(true, null, obj);
        }

        public static DataTable GetList(string table, int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar, 255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar, -1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar, 255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)
            };
            // The table name is bracketed here and passed as @TableName; recordCount is filled
            // from @totalRecord after the run.
            parameters[0].Value = "[" + table + "]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }

        /// <summary>
        /// 按字段取第一行，无数据时返回 null
        /// </summary>
        public static DataRow GetRow(string table, string Field, int id)
        {
            SqlParameter[] parameters = { new SqlParameter("@id", SqlDbType.Int, 4) };
            parameters[0].Value = id;
            // Field is placed in the text while the id goes in as a parameter. The parameterised
            // Query returns a DataSet, whose first table is checked for a row.
            DataTable dt = DbHelperSQL.Query("select * from [" + table + "] where " + Field + "=@id", parameters).Tables[0];
            return dt.Rows.Count > 0 ? dt.Rows[0] : null;
        }

        public static int ToInt(object value)
        {
            // DBNull and empty text give 0; anything else must parse as an int. value must not be
            // a null reference, because ToString is called on it.
            return value.ToString() != "" ? int.Parse(value.ToString()) : 0;
        }

        public static DateTime ToDate(object value)
        {
            // Empty text becomes DateTime.MinValue, so callers see MinValue for a missing date;
            // other text is parsed with DateTime.Parse under the current culture.
            return value.ToString() != "" ? DateTime.Parse(value.ToString()) : DateTime.MinValue;
        }
    }
}
