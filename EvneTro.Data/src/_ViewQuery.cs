/*
 * Runs generic read queries in which the caller names the table or view, so one class serves any
 * source without a model type. Counts and existence checks go through GetSingle and Exists, list
 * queries through Query, and paging through the same stored procedure used elsewhere, which
 * returns the total row count through an output parameter. The table name, field list, condition
 * and order are all joined into the SQL as text, and every member is static and stateless.
 */
using System;
using System.Data;
using System.Text;
using EvneTro.Common;
using EvneTro.DBUtility;//Please add references
using System.Data.SqlClient;

namespace EvneTro.Data
{

    /// <summary>
    /// 数据访问类:视图查询
    /// </summary>
    public class _ViewQuery
    {

        #region SQL语句
        /// <summary>
        /// 根据条件查询数据库视图 count
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            return DbHelperSQL.Query(strQuery.ToString());
        }
        /// <summary>
        /// 总记录数
        /// </summary>
        public static int GetCount(string TableName, string strWhere)
        {
            if (strWhere != "")
            {
                // TableName is concatenated as is, so a name that needs brackets or a schema must
                // already include them.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from " + TableName + " where " + strWhere + "").ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from " + TableName + "").ToString());
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string TableName, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from " + TableName);
            // strWhere is always appended, so it must hold a real condition; an empty one does not
            // count every row.
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }

        /// <summary>
        /// 获得数据列表 strWhere 和orderby 两个字符加前缀
        /// </summary>
        public static DataTable GetList(string TableName, int Top, string field, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();

            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            // A null or blank field list falls back to *, e.g. field "id,realname" with Top 10
            // yields select top 10 id,realname FROM followed by the table name.
            strSql.Append(" " + (field == null || field.Trim() == "" ? "*" : field) + " ");
            strSql.Append(" FROM " + TableName + " ");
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

        /// <summary>
        /// 分页获取数据列表 strWhere 和orderby 两个字符加前缀
        /// </summary>
        public static DataTable GetList(string TableName, int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)};
            parameters[0].Value = TableName;
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Direction = ParameterDirection.Output;//设置为输出值
            parameters[7].Direction = ParameterDirection.Output;//设置为输出值
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // As in the single-table version, the total count is read from @totalRecord only after
            // the procedure call has filled it in.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion
    }
}
