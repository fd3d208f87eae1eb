/*
 * Serves the [Online_Tools_Type] table through static methods that turn each request into a SQL
 * statement run by DbHelperSQL, with no shared state and no required call order. Conditions,
 * column names and order clauses come from the caller as SQL text and are joined into the
 * statement as given. Data values travel as SqlParameter objects. The model-based methods handle
 * the id and name columns, the Amend overloads set one or more columns for one id or a condition,
 * and the paged GetList relies on a stored procedure that also returns the total number of
 * matching rows.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.DBUtility;
using EvneTro.Model;
using EvneTro.Common;
namespace EvneTro.Data
{
    ///<summary>
    ///数据访问类:Online_Tools_Type
    ///</summary>
    public class Online_Tools_Type
    {
        /// <summary>
        /// The class holds no fields; its methods are static and need no instance.
        /// </summary>
        public Online_Tools_Type()
        { }
        #region 基础方法
        #region 获得最大Id
        /// <summary>
        /// 获得最大Id
        /// </summary>
        /// <param name="Field">属性字段</param>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public static int GetMax(string Field, string strWhere)
        {
            // Field and strWhere are placed into the text unchanged, and strWhere sits after
            // where, so it must be a non-empty condition.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Online_Tools_Type] where " + strWhere);
            // A null or DBNull result, which is what max gives over no rows, becomes 0. Otherwise
            // the text is parsed, so the column must hold integers: ids 2 and 11 give 11.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        #endregion

        #region 获得最小Id
        /// <summary>
        /// 获得最小Id
        /// </summary>
        /// <param name="Field">属性字段</param>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public static int GetMin(string Field, string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Online_Tools_Type] where " + strWhere);
            // A table or condition with no rows yields 0, the same as a genuine minimum of 0.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        #endregion

        #region 获得前一条记录ID
        /// <summary>
        /// 获得前一条记录ID
        /// </summary>
        /// <param name="Field">属性字段</param>
        /// <param name="objectId">关系对象ID</param>
        /// <returns></returns>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // objectId is embedded as a number. The strict less-than with descending order returns
            // the single closest lower value: over ids 1, 4 and 6 with objectId 6, the row with id
            // 4.
            strSql.Append("select top 1 * from [Online_Tools_Type] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");

            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion

        #region 获得后一条记录ID
        /// <summary>
        /// 获得后一条记录ID
        /// </summary>
        /// <param name="Field">属性字段</param>
        /// <param name="objectId">关系对象ID</param>
        /// <returns></returns>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The strict greater-than with ascending order returns the closest higher value: over
            // ids 1, 4 and 6 with objectId 1, the row with id 4. The highest id gives an empty
            // table.
            strSql.Append("select top 1 * from [Online_Tools_Type] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);

            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion

        #region 获得数据条数
        /// <summary>
        /// 获得数据条数
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public static int GetCount(string strWhere)
        {
            // Only an exact empty string counts the whole table; otherwise the condition follows
            // where verbatim.
            if (strWhere != "")
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Online_Tools_Type] where " + strWhere).ToString());
            // count(*) always returns one value, so it is parsed directly.
            return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Online_Tools_Type]").ToString());

        }
        #endregion

        #region 判断是否存在
        /// <summary>
        /// 判断是否存在
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Online_Tools_Type]");
            strSql.Append(" where " + strWhere);
            // DbHelperSQL.Exists interprets the count. strWhere must not be empty, since it
            // follows where.
            return DbHelperSQL.Exists(strSql.ToString());
        }
        #endregion

        #region 增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Online_Tools_Type model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Online_Tools_Type](");
            strSql.Append("name");
            strSql.Append(") values (");
            strSql.Append("@name");
            strSql.Append(") ");
            // Appends a second statement so the same round trip returns the identity generated by
            // this insert.
            strSql.Append(";select @@IDENTITY");
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,30)};
            // name is bound as NVarChar of length 30; id is not supplied and comes from the table.
            parameters[0].Value = model.name;

            object int_id = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // No returned identity counts as failure with a message. Otherwise the identity object
            // is passed back as the third ReturnInfo argument.
            if (int_id == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new ReturnInfo(true, null, int_id);
            }
        }
        #endregion

        #region 更新
        /// <summary>
        /// 更新
        /// </summary>
        public static bool Update(EvneTro.Model.Online_Tools_Type model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Online_Tools_Type] set ");
            strSql.Append(" name = @name  ");
            // The id in the model selects the row that receives the new name.
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True when some row changed; an unmatched id returns false.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 删除
        /// <summary>
        /// 删除
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Online_Tools_Type] ");
            // The delete text is assembled up front but executes only for a non-empty condition.
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // With an empty strWhere nothing runs, rows stays 0 and the method returns false, so
            // the table is never cleared by a blank condition.
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region 获得数据实体
        /// <summary>
        /// 获得数据实体
        /// </summary>
        public static EvneTro.Model.Online_Tools_Type GetModel(string Field, int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, name  ");
            strSql.Append("  from [Online_Tools_Type] ");
            // The caller names the column compared with @id; only the first matching row is
            // mapped.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.Online_Tools_Type model = new EvneTro.Model.Online_Tools_Type();
            // The parameterised Query returns a DataSet, so the row is read from its first table.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                // A NULL id reads as an empty string and is skipped, leaving the model's default
                // id.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                model.name = ds.Tables[0].Rows[0]["name"].ToString();

                return model;
            }
            else
            {
                // No matching row returns null rather than an empty model.
                return null;
            }
        }
        #endregion

        #region 获得单个字段值
        /// <summary>
        /// 获得单个字段值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field goes into the select list as given.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Online_Tools_Type] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // The same field string indexes the first row's column, so it must be a single bare
            // column name that matches the result column. Zero rows yields an empty string. With
            // no ordering, the row chosen from several matches is not fixed.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
        #endregion

        #region 获得数据列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Zero or a negative Top means no row limit.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Online_Tools_Type] ");
            // Blank or whitespace-only strings add no where or order clause. A null string would
            // fail at Trim.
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
        #endregion

        #region 数据修正（单字段或多字段）
        /// <summary>
        /// 修改
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column is wrapped in square brackets, and value and id are bound, each with its
            // SQL type inferred from the object.
            strSql.Append("update [Online_Tools_Type] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            // id here is a bound parameter, unlike the multi-column overload, which writes it into
            // the text.
            SqlParameter[] param = { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
            // At least one affected row means success; otherwise a failure ReturnInfo carries a
            // message.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), param) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改一列数据
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // columnName is inserted without brackets.
            strSql.Append("update [Online_Tools_Type] set " + columnName + " =@Value ");
            // A blank condition drops the where clause, so the update applies to every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] param = { new SqlParameter("@Value", value) };
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), param) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改多列数据
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Online_Tools_Type] set  ");
            SqlParameter[] param = new SqlParameter[columnName.Length];

            // Builds one assignment and one parameter per column, both named after the column. For
            // example, columns {"name"} with values {"X"} and id 3 produce update
            // [Online_Tools_Type] set [name]=@name Where id=3.
            for (int i = 0; i < columnName.Length; i++)
            {
                // A comma separates each assignment after the first.
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                // value is indexed in step with columnName, so it must have at least as many
                // entries.
                param[i] = new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            // id is added as literal digits rather than as a parameter.
            strSql.Append(" Where id=" + id);

            if (DbHelperSQL.ExecuteSql(strSql.ToString(), param) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改多列数据
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Online_Tools_Type] set ");
            SqlParameter[] param = new SqlParameter[columnName.Length];

            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                param[i] = new SqlParameter("@" + columnName[i] + "", value[i]);
            }

            // Without a condition, every row receives the listed values.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), param) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        #endregion

        #region 执行复杂SQL
        /// <summary>
        /// 执行复杂SQL
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Executes the caller's SQL unchanged and returns the affected row count.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        #endregion

        #region 执行复杂SQL
        /// <summary>
        /// 执行复杂SQL
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Executes the caller's SQL unchanged and returns its rows as a DataTable.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        #endregion

        #endregion

        #region 扩展方法

        #region 分页数据（自定义参数）
        /// <summary>
        /// 获取分页数据
        /// </summary>
        /// <param name="PageSize">分页大小</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhere">条件</param>
        /// <param name="Order">排序</param>
        /// <param name="Row">字段</param>
        /// <param name="recordCount">总共几条数据</param>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Parameters for the paging stored procedure. NVarChar with size -1 is nvarchar(max),
            // used for the field list and the where text.
            SqlParameter[] param = {
                                       new SqlParameter("@TableName", SqlDbType.NVarChar,255),
									   new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
									   new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
									   new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                                       new SqlParameter("@pageSize", SqlDbType.Int),
                                       new SqlParameter("@pageIndex", SqlDbType.Int),
                                       new SqlParameter("@totalRecord", SqlDbType.Int),
                                       new SqlParameter("@TotalPage", SqlDbType.Int)};
            // The bracketed table name, field list, ordering, condition, page size and page index
            // are sent as inputs.
            param[0].Value = "[Online_Tools_Type]";
            param[1].Value = Row;
            param[2].Value = Order;
            param[3].Value = strWhere;
            param[4].Value = PageSize;
            param[5].Value = PageIndex;
            // The procedure writes the total record count and total page count into these two
            // outputs.
            param[6].Direction = ParameterDirection.Output;
            param[7].Direction = ParameterDirection.Output;
            // The page rows come back as a table named page.
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", param, "page");
            // Outputs are read after the call; the record total is returned through recordCount,
            // and TotalPage is left unread.
            recordCount = int.Parse(param[6].Value.ToString());
            return dt;
        }
        #endregion

        #endregion
    }
}
