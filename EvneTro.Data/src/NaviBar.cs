/*
 * Reads and writes rows of the [NaviBar] SQL Server table through the static DbHelperSQL helper,
 * converting between rows and EvneTro.Model.NaviBar objects. Every method is static and stateless,
 * so each call builds its own SQL text and runs it independently; no call order is required.
 * Filter, ordering and column arguments are concatenated into the SQL text as given, while record
 * values in Add, Update, GetModel and the Amend overloads travel as SqlParameter values. Results
 * come back as scalars, DataTables, booleans, models, or ReturnInfo objects that carry a success
 * flag, a message and, for inserts, the new identity.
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
    /// 数据访问类:NaviBar
    /// </summary>
    public class NaviBar
    {
        /// <summary>
        /// The class declares no fields and every member is static, so callers never need an
        /// instance for any operation here.
        /// </summary>
        public NaviBar()
        { }
        #region  BasicMethod

        /// <summary>
        /// 获取当前字段中的最大数
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Field should name an integer column, because the result is parsed with int.Parse;
            // strWhere must be a complete condition such as "1=1", since " where " is always
            // prepended.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [NaviBar] where " + strWhere);
            // An empty table or a filter that matches nothing makes MAX return NULL, which arrives
            // as null or DBNull and is reported as 0 rather than thrown.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获得字段中最小值
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same contract as GetMax: integer column, non-empty condition, and 0 when no row
            // matches.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [NaviBar] where " + strWhere);
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 取得上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The row just before objectId in Field order: for Field "orderid", objectId 10,
            // strWhere "1=1", rows with orderid < 10 are sorted descending and the top one, e.g.
            // orderid 8, is returned. strWhere cannot be empty because " and " precedes it.
            strSql.Append("select top 1 * from [NaviBar] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 取得下一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: rows strictly greater than objectId sorted ascending, so the top
            // one is the nearest following row; an empty table means there is none.
            strSql.Append("select top 1 * from [NaviBar] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取记录总数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string skips the WHERE clause; COUNT always yields one row, and
            // its value is parsed into the returned int.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [NaviBar] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [NaviBar]").ToString());
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // COUNT(1) is handed to DbHelperSQL.Exists, which decides from that count whether any
            // row matched.
            strSql.Append("select count(1) from [NaviBar]");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }

        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Add(EvneTro.Model.NaviBar model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [NaviBar](");
            strSql.Append("moduleid,parent,name,en_name,jumplink,target,orderid,ishide,pagesize,rewrite,addtime,updatetime,keyword,description,templatelist,templateinfo");
            strSql.Append(") values (");
            // The placeholders follow the same order as the column list, and the parameters array
            // below is indexed in that same order, so adding a column means updating all three
            // together.
            strSql.Append("@moduleid,@parent,@name,@en_name,@jumplink,@target,@orderid,@ishide,@pagesize,@rewrite,@addtime,@updatetime,@keyword,@description,@templatelist,@templateinfo");
            strSql.Append(") ");
            // Running "select @@IDENTITY" in the same batch returns the identity value produced by
            // this insert's session, which becomes the scalar result of GetSingle.
            strSql.Append(";select @@IDENTITY");
            // Sizes here fix the declared parameter types, for example name as nvarchar(30) and
            // keyword as nvarchar(300); target and ishide are sent as bit.
            SqlParameter[] parameters = {
					new SqlParameter("@moduleid", SqlDbType.Int,4),
					new SqlParameter("@parent", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@en_name", SqlDbType.NVarChar,200),
					new SqlParameter("@jumplink", SqlDbType.Text),
					new SqlParameter("@target", SqlDbType.Bit,1),
					new SqlParameter("@orderid", SqlDbType.Int,4),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@pagesize", SqlDbType.Int,4),
					new SqlParameter("@rewrite", SqlDbType.NVarChar,100),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@templatelist", SqlDbType.NVarChar,200),
					new SqlParameter("@templateinfo", SqlDbType.NVarChar,200)};
            parameters[0].Value = model.moduleid;
            parameters[1].Value = model.parent;
            parameters[2].Value = model.name;
            parameters[3].Value = model.en_name;
            parameters[4].Value = model.jumplink;
            parameters[5].Value = model.target;
            parameters[6].Value = model.orderid;
            parameters[7].Value = model.ishide;
            parameters[8].Value = model.pagesize;
            parameters[9].Value = model.rewrite;
            parameters[10].Value = model.addtime;
            parameters[11].Value = model.updatetime;
            parameters[12].Value = model.keyword;
            parameters[13].Value = model.description;
            parameters[14].Value = model.templatelist;
            parameters[15].Value = model.templateinfo;

            // GetSingle runs the insert and the identity select together, so obj is the new row's
            // id rather than a row count.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // The new identity is passed as the third ReturnInfo argument so callers can read
                // the id of the inserted record.
                return new ReturnInfo(true, null, obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static bool Update(EvneTro.Model.NaviBar model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [NaviBar] set ");
            strSql.Append(" moduleid = @moduleid , ");
            strSql.Append(" parent = @parent , ");
            strSql.Append(" name = @name , ");
            strSql.Append(" en_name = @en_name , ");
            strSql.Append(" jumplink = @jumplink , ");
            strSql.Append(" target = @target , ");
            strSql.Append(" orderid = @orderid , ");
            strSql.Append(" ishide = @ishide , ");
            strSql.Append(" pagesize = @pagesize , ");
            strSql.Append(" rewrite = @rewrite , ");
            strSql.Append(" addtime = @addtime , ");
            strSql.Append(" updatetime = @updatetime , ");
            strSql.Append(" keyword = @keyword , ");
            strSql.Append(" description = @description , ");
            strSql.Append(" templatelist = @templatelist , ");
            strSql.Append(" templateinfo = @templateinfo  ");
            // Every column except id is overwritten from the model, so fields left at their
            // defaults in the model replace stored values too.
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@moduleid", SqlDbType.Int,4),
					new SqlParameter("@parent", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@en_name", SqlDbType.NVarChar,200),
					new SqlParameter("@jumplink", SqlDbType.Text),
					new SqlParameter("@target", SqlDbType.Bit,1),
					new SqlParameter("@orderid", SqlDbType.Int,4),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@pagesize", SqlDbType.Int,4),
					new SqlParameter("@rewrite", SqlDbType.NVarChar,100),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@templatelist", SqlDbType.NVarChar,200),
					new SqlParameter("@templateinfo", SqlDbType.NVarChar,200)};
            // Index 0 holds @id here, shifting every other value one slot later than in Add; the
            // indices must stay in step with this array.
            parameters[0].Value = model.id;
            parameters[1].Value = model.moduleid;
            parameters[2].Value = model.parent;
            parameters[3].Value = model.name;
            parameters[4].Value = model.en_name;
            parameters[5].Value = model.jumplink;
            parameters[6].Value = model.target;
            parameters[7].Value = model.orderid;
            parameters[8].Value = model.ishide;
            parameters[9].Value = model.pagesize;
            parameters[10].Value = model.rewrite;
            parameters[11].Value = model.addtime;
            parameters[12].Value = model.updatetime;
            parameters[13].Value = model.keyword;
            parameters[14].Value = model.description;
            parameters[15].Value = model.templatelist;
            parameters[16].Value = model.templateinfo;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // True only when at least one row carried the given id; a missing id gives 0 rows and
            // false.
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
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [NaviBar] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // An empty condition skips execution entirely, leaving rows at 0 so the method returns
            // false instead of running an unfiltered delete.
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

        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static EvneTro.Model.NaviBar GetModel(string Field, int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, moduleid, parent, name, en_name, jumplink, target, orderid, ishide, pagesize, rewrite, addtime, updatetime, keyword, description, templatelist, templateinfo  ");
            strSql.Append("  from [NaviBar] ");
            // Field names the column compared with the integer parameter, so the same method can
            // look a row up by id or by another int column such as parent.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.NaviBar model = new EvneTro.Model.NaviBar();
            DataTable ds = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            // With no matching row the method returns null; when several rows match, only the
            // first is mapped.
            if (ds.Rows.Count > 0)
            {

                // A NULL column becomes DBNull, whose ToString is empty, so each numeric and date
                // field keeps the model's default value instead of reaching int.Parse or
                // DateTime.Parse.
                if (ds.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Rows[0]["id"].ToString());
                }
                if (ds.Rows[0]["moduleid"].ToString() != "")
                {
                    model.moduleid = int.Parse(ds.Rows[0]["moduleid"].ToString());
                }
                if (ds.Rows[0]["parent"].ToString() != "")
                {
                    model.parent = int.Parse(ds.Rows[0]["parent"].ToString());
                }
                model.name = ds.Rows[0]["name"].ToString();
                model.en_name = ds.Rows[0]["en_name"].ToString();
                model.jumplink = ds.Rows[0]["jumplink"].ToString();
                if (ds.Rows[0]["target"].ToString() != "")
                {
                    // A bit column normally arrives as a Boolean whose text is "True", so
                    // lowercasing matches "true"; "1" covers values that arrive as numbers.
                    if ((ds.Rows[0]["target"].ToString() == "1") || (ds.Rows[0]["target"].ToString().ToLower() == "true"))
                    {
                        model.target = true;
                    }
                    else
                    {
                        model.target = false;
                    }
                }
                if (ds.Rows[0]["orderid"].ToString() != "")
                {
                    model.orderid = int.Parse(ds.Rows[0]["orderid"].ToString());
                }
                if (ds.Rows[0]["ishide"].ToString() != "")
                {
                    if ((ds.Rows[0]["ishide"].ToString() == "1") || (ds.Rows[0]["ishide"].ToString().ToLower() == "true"))
                    {
                        model.ishide = true;
                    }
                    else
                    {
                        model.ishide = false;
                    }
                }
                if (ds.Rows[0]["pagesize"].ToString() != "")
                {
                    model.pagesize = int.Parse(ds.Rows[0]["pagesize"].ToString());
                }
                // String columns are copied without a null check, so a NULL in the database
                // becomes an empty string in the model.
                model.rewrite = ds.Rows[0]["rewrite"].ToString();
                if (ds.Rows[0]["addtime"].ToString() != "")
                {
                    model.addtime = DateTime.Parse(ds.Rows[0]["addtime"].ToString());
                }
                if (ds.Rows[0]["updatetime"].ToString() != "")
                {
                    model.updatetime = DateTime.Parse(ds.Rows[0]["updatetime"].ToString());
                }
                model.keyword = ds.Rows[0]["keyword"].ToString();
                model.description = ds.Rows[0]["description"].ToString();
                model.templatelist = ds.Rows[0]["templatelist"].ToString();
                model.templateinfo = ds.Rows[0]["templateinfo"].ToString();
                return model;
            }
            else
            {
                return null;
            }
        }

        /// <summary>
        /// 获得字段值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                // field must be exactly one column name, because the row is later read back by
                // that same name.
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [NaviBar] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row's value is returned, and "" when nothing matches, so an empty
            // result and an empty column value look the same to the caller.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Zero or a negative Top omits the TOP clause and returns every matching row; for Top
            // 5, strWhere "ishide=0" and filedOrder "orderid" the text becomes "select  top 5 *
            // FROM [NaviBar]  where ishide=0 order by orderid".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [NaviBar] ");
            // Whitespace-only filter and order strings are treated as absent, unlike GetCount,
            // which checks for the exact empty string.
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

        #endregion  BasicMethod


        #region  ExtensionMethod

        /// <summary>
        /// 更改一行数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets, so it may be a reserved word such as name,
            // while the value goes through @Value and takes its SQL type from the object passed
            // in.
            strSql.Append("update [NaviBar] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters =
					{
					    new SqlParameter("@Value",value),
						new SqlParameter("@id", id)
					};
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 按条件更改一列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string columnName, object value)
        {

            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column is not bracketed, and an empty strWhere leaves no
            // WHERE clause, so the update applies to every row of the table.
            strSql.Append("update [NaviBar] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)};
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更改多个字段值
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [NaviBar] set  ");
            // One parameter per column name; value must have at least as many entries as
            // columnName, or value[i] throws IndexOutOfRangeException, and any extra entries are
            // ignored.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Each parameter is named after its column, so for {"name","orderid"} the text
                // becomes "[name]=@name, [orderid]=@orderid"; duplicate column names would create
                // duplicate parameter names.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The integer id is appended to the SQL text itself rather than bound as a parameter.
            strSql.Append(" Where id=" + id);
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 按条件更改多个字段值
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [NaviBar] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // Same construction as the id overload, but the rows are chosen by strWhere, and a
            // blank condition updates the whole table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 执行复杂的SQL语句
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // The caller's statement is passed through unchanged, and the integer returned by
            // DbHelperSQL.ExecuteSql is handed back as is.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行复杂的SQL语句查询
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            return DbHelperSQL.Query(strQuery.ToString());
        }



        /// <summary>
        /// 执行分页查询
        /// </summary>
        /// <param name="PageSize">每页多少条记录</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="Order">排序字段及排序方式(不包括Order By)</param>
        /// <param name="Row">要查询的字段(不包括from后的字段)</param>
        /// <param name="recordCount">返回记录总数, 非数据</param>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            SqlParameter[] parameters = {
					new SqlParameter("@TableName",SqlDbType.NVarChar,255),
                    new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
                    new SqlParameter("@sqlWhere",SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)
											};
            // The stored procedure receives the table name, column list, order, filter and paging
            // values as plain strings and integers and builds the page query itself.
            parameters[0].Value = "[NaviBar]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Only @totalRecord and @TotalPage are filled by the procedure; they are declared as
            // outputs and given no input value.
            parameters[6].Direction = System.Data.ParameterDirection.Output;
            parameters[7].Direction = System.Data.ParameterDirection.Output;

            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output value is read after RunProcedure returns; only @totalRecord is copied to
            // recordCount, so the caller derives the page count from recordCount and PageSize.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }


        #endregion  ExtensionMethod
    }
}
