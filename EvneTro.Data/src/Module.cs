/*
 * Reads and writes rows of the [Module] table through static methods that build SQL text and pass
 * it to DbHelperSQL. Each method then turns the result into an int, bool, DataTable, model or
 * ReturnInfo. The class has no fields, so nothing is shared between calls and no call order is
 * required. Filters, column names and sort orders are put into the SQL text as given, while
 * inserted and updated values go through named SqlParameters. Add, Update and GetModel use the
 * fixed columns name, alias, intro, rewrite_list, rewrite_info, issole and [open]; the other
 * methods work on whatever columns the caller names.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EvneTro.Common;
using EvneTro.DBUtility;
using EvneTro.Model;
namespace EvneTro.Data
{
    /// <summary>
    /// Every member is static, so callers use the class name directly and never need an instance.
    /// </summary>
    public class Module
    {
        #region 构造函数
        /// <summary>
        /// Empty because the class has no fields to initialize.
        /// </summary>
        public Module()
        { }
        #endregion

        #region 常规方法(可直接调用)
        /// <summary>
        /// 取得某字段的最大值
        /// </summary>
        /// <param name="Field">字段</param>
        /// <param name="strWhere">where后的约束条件信息,不加where，如"id=10"</param>
        /// <returns>返回最大值</returns>
        public static int GetMax(string Field, string strWhere)
        {
            // Field goes inside max(...) as written, and strWhere must hold a condition because "
            // where " is always appended.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Module] where " + strWhere);
            // A null scalar becomes 0; otherwise the value's text is parsed, so a max of 42
            // returns 42, and text that is not an integer makes int.Parse throw.
            return obj == null ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 取得某字段的最小值
        /// </summary>
        /// <param name="Field">字段</param>
        /// <param name="strWhere">where后的约束条件信息,不加where，如"id=10"</param>
        /// <returns>返回最小值</returns>
        public static int GetMin(string Field, string strWhere)
        {
            // Same as GetMax but with min(...), so a non-empty strWhere is also required here.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Module] where " + strWhere);
            return obj == null ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获取记录前一条记录
        /// </summary>
        /// <param name="Field">字段</param>
        /// <param name="objectId">当前记录信息的主键值,如"10"</param>
        /// <param name="strWhere">根据指定条件查询记录,支持多条件查询，如 id=10 and siteId=3</param>
        /// <returns></returns>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // With Field "id", objectId 10 and strWhere "siteId=3" this gives "where id<10 and
            // siteId=3 order by id desc", the row with the largest id below 10. " and " is always
            // emitted, so strWhere cannot be empty.
            strSql.Append("select top 1 * from [Module] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取记录后一条记录
        /// </summary>
        /// <param name="Field">字段</param>
        /// <param name="objectId">当前记录信息的主键值,如"10"</param>
        /// <param name="strWhere">根据指定条件查询记录,支持多条件查询，如 id=10 and siteId=3</param>
        /// <returns></returns>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: with id>10 sorted ascending, top 1 is the smallest id above 10.
            strSql.Append("select top 1 * from [Module] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取记录总数
        /// </summary>
        /// <param name="strWhere">根据指定条件查询记录,支持多条件查询，如 id=10 and siteId=3</param>
        /// <returns></returns>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string drops the where clause; a whitespace-only strWhere still
            // gets " where " appended.
            if (strWhere != "")
            {
                // The count(*) scalar is parsed through its text, so a count of 3 returns 3.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Module] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Module]").ToString());
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        /// <param name="strWhere">根据指定条件查询记录,支持多条件查询，如 id=10 and siteId=3</param>
        /// <returns></returns>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike GetCount, the where clause is appended unconditionally, so strWhere must hold
            // a condition.
            strSql.Append("select count(1) from [Module]");
            strSql.Append(" where " + strWhere);
            // The count(1) query is passed whole to DbHelperSQL.Exists, which decides the boolean
            // from it.
            return DbHelperSQL.Exists(strSql.ToString());
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        /// <param name="model">数据实体</param>
        /// <returns>是否成功的消息实体</returns>
        public static ReturnInfo Add(EvneTro.Model.Module model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Module](");
            // open is bracketed because OPEN is a reserved keyword in T-SQL.
            strSql.Append("name,alias,intro,rewrite_list,rewrite_info,issole,[open]");
            strSql.Append(") values (");
            strSql.Append("@name,@alias,@intro,@rewrite_list,@rewrite_info,@issole,@open)");
            // Appending select @@IDENTITY makes the batch's single scalar the last identity value
            // generated in the session, which is normally the new row's id.
            strSql.Append(";select @@IDENTITY");
            // The array order must match the index assignments below; names are capped at 30
            // characters, alias at 200, and the rewrite fields at 100.
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,30),new SqlParameter("@alias", SqlDbType.NVarChar,200),
					new SqlParameter("@intro", SqlDbType.Text),new SqlParameter("@rewrite_list", SqlDbType.NVarChar,100),
					new SqlParameter("@rewrite_info", SqlDbType.NVarChar,100),new SqlParameter("@issole", SqlDbType.Bit,1),
					new SqlParameter("@open", SqlDbType.Bit,1)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.alias;
            parameters[2].Value = model.intro;
            parameters[3].Value = model.rewrite_list;
            parameters[4].Value = model.rewrite_info;
            parameters[5].Value = model.issole;
            parameters[6].Value = model.open;


            // obj is null only when the batch returns no scalar; that becomes a failure ReturnInfo
            // with a message.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // The identity is passed back as the raw object from GetSingle, without converting
                // it to int.
                return new ReturnInfo(true, null, obj);
            }
        }

        /// <summary>
        /// 更新一条数据
        /// </summary>
        /// <returns>是否成功</returns>
        public static bool Update(EvneTro.Model.Module model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Module] set ");
            strSql.Append("name = @name,");
            strSql.Append("alias = @alias,");
            strSql.Append("intro = @intro,");
            strSql.Append("rewrite_list = @rewrite_list,");
            strSql.Append("rewrite_info = @rewrite_info,");
            strSql.Append("issole = @issole,");
            strSql.Append("[open] = @open");
            // Only the row whose id equals model.id changes, and all seven columns are overwritten
            // with the model's current values.
            strSql.Append(" where id=@id ");
            // Here @id sits at index 0, so every other parameter is one slot later than in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4) , 
					new SqlParameter("@name", SqlDbType.NVarChar,30),new SqlParameter("@alias", SqlDbType.NVarChar,200),
					new SqlParameter("@intro", SqlDbType.Text) ,new SqlParameter("@rewrite_list", SqlDbType.NVarChar,100),
					new SqlParameter("@rewrite_info", SqlDbType.NVarChar,100),new SqlParameter("@issole", SqlDbType.Bit,1),
					new SqlParameter("@open", SqlDbType.Bit,1)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.alias;
            parameters[3].Value = model.intro;
            parameters[4].Value = model.rewrite_list;
            parameters[5].Value = model.rewrite_info;
            parameters[6].Value = model.issole;
            parameters[7].Value = model.open;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // An id that matches no row returns false rather than throwing.
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 删除一条数据
        /// </summary>
        /// <param name="strWhere">根据指定条件删除记录,支持多条件删除，如 id=10 and siteId=3</param>
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Module] ");
            strSql.Append(" where " + strWhere);
            // rows starts at 0, so an empty strWhere skips the delete entirely and returns false
            // instead of removing every row.
            int rows = 0;
            if (strWhere != "")
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            if (rows > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// 获得数据实体
        /// </summary>
        /// <param name="Field">字段名</param>
        /// <param name="id">记录ID</param>
        /// <returns>数据实体</returns>
        public static EvneTro.Model.Module GetModel(string Field, int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, name, alias, intro, rewrite_list, rewrite_info, issole, [open]  ");
            strSql.Append("  from [Module] ");
            // Field names the column compared with @id; for example GetModel("id", 5) selects the
            // row where id=5. Only the value is a parameter, not the column name.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.Module EModel = new EvneTro.Model.Module();
            // Only the first table and its first row are read; any further matching rows are
            // ignored.
            DataTable EDT = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            if (EDT.Rows.Count > 0)
            {
                // An empty id text, which is what DBNull gives, leaves the model's default id.
                if (EDT.Rows[0]["id"].ToString() != "")
                {
                    EModel.id = int.Parse(EDT.Rows[0]["id"].ToString());
                }
                EModel.name = EDT.Rows[0]["name"].ToString();
                EModel.alias = EDT.Rows[0]["alias"].ToString();
                EModel.intro = EDT.Rows[0]["intro"].ToString();
                EModel.rewrite_list = EDT.Rows[0]["rewrite_list"].ToString();
                EModel.rewrite_info = EDT.Rows[0]["rewrite_info"].ToString();
                if (EDT.Rows[0]["issole"].ToString() != "")
                {
                    // A bit column usually comes back as a bool whose text is "True", which the
                    // lower-case comparison matches; "1" covers numeric text. Any other non-empty
                    // text gives false.
                    if ((EDT.Rows[0]["issole"].ToString() == "1") || (EDT.Rows[0]["issole"].ToString().ToLower() == "true"))
                    {
                        EModel.issole = true;

                    }
                    else
                    {
                        EModel.issole = false;
                    }
                }
                // Same conversion as issole, so an empty value leaves the model's default for
                // open.
                if (EDT.Rows[0]["open"].ToString() != "")
                {
                    if ((EDT.Rows[0]["open"].ToString() == "1") || (EDT.Rows[0]["open"].ToString().ToLower() == "true"))
                    {
                        EModel.open = true;

                    }
                    else
                    {
                        EModel.open = false;
                    }
                }
                return EModel;
            }
            else
            {
                // If no row matches, the method returns null instead of an empty model, so callers
                // must check for null.
                return null;
            }
        }
        /// <summary>
        /// 根据条件和字段返回字段值
        /// </summary>
        /// <param name="strWhere">执行条件</param>
        /// <param name="field">要查询的字段</param>
        /// <returns>字段值</returns>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Module] ");
            // strWhere is trimmed before the check, so a whitespace-only value adds no where
            // clause.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // The value is read by the name in field, so field must name one result column. Only
            // the first row is used, and no rows gives "".
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less leaves out "top", so all matching rows are returned. For example
            // GetList(5, "issole=1", "id desc") selects the top 5 rows where issole=1, ordered by
            // id desc.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Module] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Blank filedOrder adds no order by, so row order is left to the server.
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 修改指定字段的值
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="columnName">要插入或修改的字段名</param>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets. value and id are parameters created from
            // objects, so their SqlDbType is inferred from the .NET type of each value.
            strSql.Append("update [Module] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {	new SqlParameter("@Value",value),
											new SqlParameter("@id", id)};
            // Success means at least one row was updated; an unknown id gives the failure message.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改指定字段的值
        /// </summary>
        /// <param name="strWhere">修改条件</param>
        /// <param name="columnName">要插入或修改的字段名</param>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, columnName is not bracketed here, and a blank strWhere
            // applies the update to every row in the table.
            strSql.Append("update [Module] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {	new SqlParameter("@Value",value)};
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改指定字段的值
        /// </summary>
        /// <param name="id">记录ID</param>
        /// <param name="columnName">要插入或修改的字段名</param>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Module] set  ");
            // Each column gets a parameter named after it; ["name","alias"] with id 7 gives "set
            // [name]=@name, [alias]=@alias Where id=7". value must have at least as many entries
            // as columnName, and any extra entries are ignored.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is written into the SQL as the text of the int, not as a parameter.
            strSql.Append(" Where id=" + id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改指定字段的值
        /// </summary>
        /// <param name="strWhere">修改条件</param>
        /// <param name="columnName">要插入或修改的字段名</param>
        /// <param name="value">字段值</param>
        /// <returns></returns>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Module] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            // Same loop as the id overload; the value array is paired with the column names by
            // position.
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // A blank strWhere adds no where clause, so every row receives the new values.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }

        }
        /// <summary>
        /// 执行SQL语句
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        /// <returns>返回影响的行数</returns>
        public static int ComplexSQL(string strQuery)
        {
            // The caller's complete statement runs as given, and the count of affected rows from
            // ExecuteSql is returned.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行查询语句
        /// </summary>
        /// <param name="strQuery">查询语句</param>
        /// <returns>返回DataTable</returns>
        public static DataTable QuerySQL(string strQuery)
        {
            // The caller's complete query runs as given, and the resulting DataTable is returned.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        /// <summary>
        /// 分页获得数据列表
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Paging is handed to a stored procedure. A size of -1 makes @Fields and @sqlWhere
            // nvarchar(max), and the last two parameters are outputs filled by the procedure.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar, 255),
					new SqlParameter("@Fields", SqlDbType.NVarChar, -1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar, 255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)};
            parameters[0].Value = "[Module]";
            // Row is the column list to select and Order the ordering field, both passed to the
            // procedure as text.
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output value can only be read after RunProcedure returns. Only the total record
            // count is copied to recordCount; @TotalPage is set up but never read.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion
    }
}
