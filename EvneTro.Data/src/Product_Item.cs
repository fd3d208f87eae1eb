/*
 * Static data access for the [Product_Item] table, with columns id, naviid, productid, name,
 * content and orderid. Each method builds a SQL statement or a stored procedure call and runs it
 * through DbHelperSQL. It follows the same pattern as Online_Tools and uses the same paging
 * procedure. No state is kept between calls, so methods need no set-up and can be called in any
 * order. Row values in Add, Update, GetModel and the Amend overloads are bound as SqlParameters.
 * Column names, conditions and orderings are taken as raw text, so callers must pass valid SQL
 * fragments.
 */
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.DBUtility;
using EvneTro.Common;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Product_Item
	/// </summary>
	public class Product_Item
	{
		/// <summary>
		/// Has no fields to set; every member is static and is reached through the class name.
		/// </summary>
		public Product_Item()
		{}
		
        #region  BasicMethod
        #region  ExtensionMethod

        /// <summary>
        /// 得到最大值
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // strWhere follows where unconditionally, so it must be a condition; GetMax("orderid",
            // "productid=3") runs select max(orderid) from [Product_Item] where productid=3.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Product_Item] where " + strWhere);
            // An empty match gives SQL NULL, which arrives as null or as DBNull with empty text;
            // either case returns 0, and any other value must parse as an Int32.
            return (obj == null || obj.ToString() == "") ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 得到最小值
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Product_Item] where " + strWhere);
            // As with GetMax, a result of 0 may mean either no matching rows or a true minimum of
            // 0.
            return (obj == null || obj.ToString() == "") ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 得到一个上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Previous-row lookup: GetPrev("orderid", 20, "naviid=1") runs select top 1 * from
            // [Product_Item] where orderid<20 and naviid=1 order by orderid desc, which returns
            // the closest lower orderid or an empty table.
            strSql.Append("select top 1 * from [Product_Item] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 得到一个后一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The > test with ascending order returns the closest value above objectId, e.g.
            // orderid 21 after 20 when it exists.
            strSql.Append("select top 1 * from [Product_Item] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到总记录条数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // An empty strWhere takes the unfiltered branch; count(*) always returns a number, so
            // int.Parse succeeds on the scalar.
            if (strWhere != "")
            return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Item] where " + strWhere).ToString()) ;
            return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Item]" ).ToString()) ;

        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Product_Item]");
            // strWhere is joined after where with no check, so it must be non-empty.
            strSql.Append(" where " + strWhere);
            return DbHelperSQL .Exists(strSql.ToString());
        }



        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Add(EvneTro.Model.Product_Item model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Product_Item](");
            strSql.Append("naviid,productid,name,content,orderid");
            strSql.Append(") values (");
            // The closing parenthesis of the values list is appended here, so no separate append
            // follows as it does in Online_Tools.
            strSql.Append("@naviid,@productid,@name,@content,@orderid)");
            // select @@IDENTITY in the same batch returns the identity value generated by this
            // insert as the scalar.
            strSql.Append(";select @@IDENTITY");
            // content is bound as SqlDbType.Text with no size, name as nvarchar of length 30, and
            // the three ids as int.
            SqlParameter[] parameters = {
					    new SqlParameter("@naviid", SqlDbType.Int,4),
                        new SqlParameter("@productid", SqlDbType.Int,4),
                        new SqlParameter("@name", SqlDbType.NVarChar,30),
                        new SqlParameter("@content", SqlDbType.Text),
                        new SqlParameter("@orderid", SqlDbType.Int,4)};
            parameters[0].Value = model.naviid;
            parameters[1].Value = model.productid;
            parameters[2].Value = model.name;
            parameters[3].Value = model.content;
            parameters[4].Value = model.orderid;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is treated as a failed insert and reported with a message.
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // The identity value is passed as the third ReturnInfo argument, so the caller can
                // read the new id.
                return new ReturnInfo(true, null, obj);
            }
    }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static bool Update(EvneTro.Model.Product_Item model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Item] set ");
            strSql.Append("naviid = @naviid,");
            strSql.Append("productid = @productid,");
            strSql.Append("name = @name,");
            strSql.Append("content = @content,");
            strSql.Append("orderid = @orderid");
            // The row is chosen by model.id; every other column is overwritten from the model,
            // including content and name.
            strSql.Append(" where id=@id ");
            // Parameters are matched to placeholders by name, so @id can sit first in the array
            // even though it appears last in the text.
            SqlParameter[] parameters = {
					    new SqlParameter("@id", SqlDbType.Int,4),
                        new SqlParameter("@naviid", SqlDbType.Int,4),
                        new SqlParameter("@productid", SqlDbType.Int,4),
                        new SqlParameter("@name", SqlDbType.NVarChar,30),
                        new SqlParameter("@content", SqlDbType.Text),
                        new SqlParameter("@orderid", SqlDbType.Int,4)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.naviid;
            parameters[2].Value = model.productid;
            parameters[3].Value = model.name;
            parameters[4].Value = model.content;
            parameters[5].Value = model.orderid;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // rows is 0 when no row has model.id, so false signals that nothing was updated.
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
        /// 删除一批数据
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Product_Item] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // Execution runs only for a non-empty strWhere; an empty one leaves rows at 0 and the
            // method returns false.
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
            // True only when the delete removed at least one row.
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
        public static EvneTro.Model.Product_Item GetModel(string Field,int id)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, naviid, productid, name, content, orderid  ");
            strSql.Append("  from [Product_Item] ");
            // Field picks the column compared with @id; GetModel("productid", 12) loads a row
            // whose productid is 12, not the row with id 12.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.Product_Item model = new EvneTro.Model.Product_Item();
            // The result is read through Tables[0], and only Rows[0] is used; with several matches
            // and no order by, which row loads is not fixed.
            DataTable ds = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            if (ds.Rows.Count > 0)
            {
                // NULL columns read as empty strings, so each numeric property is parsed only when
                // text is present and otherwise keeps its default.
                if (ds.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Rows[0]["id"].ToString());
                }
                if (ds.Rows[0]["naviid"].ToString() != "")
                {
                    model.naviid = int.Parse(ds.Rows[0]["naviid"].ToString());
                }
                if (ds.Rows[0]["productid"].ToString() != "")
                {
                    model.productid = int.Parse(ds.Rows[0]["productid"].ToString());
                }
                // name and content are copied as text; NULL values become empty strings, not null.
                model.name = ds.Rows[0]["name"].ToString();
                model.content = ds.Rows[0]["content"].ToString();
                if (ds.Rows[0]["orderid"].ToString() != "")
                {
                    model.orderid = int.Parse(ds.Rows[0]["orderid"].ToString());
                }
                return model;
            }
            else
            {
                // Returns null when no row matches.
                return null;
            }
        }

        /// <summary>
        /// 获得列表中Field字段的数据
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field is used as the select list and again as the column key on the result, so it
            // must be one plain column name such as name.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Product_Item] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            // Returns the first row's value; an empty result or a NULL value both give an empty
            // string.
            return dt.Rows[0][field].ToString();
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top at or below 0 omits the limit. GetList(10, "productid=3", "orderid") runs select
            // top 10 * FROM [Product_Item] where productid=3 order by orderid.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Product_Item] ");
            // A whitespace-only strWhere or filedOrder counts as blank, and that clause is left
            // out.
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

        #region 修改一列数据

        /// <summary>
        /// 修改一列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column is bracketed and spliced in as text; the new value and the id are both
            // bound as parameters.
            strSql.Append("update [Product_Item] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");

            // The type of each parameter is inferred from the runtime type of the object passed,
            // so value should match the column's CLR type.
            SqlParameter[] parameters = {
                        new SqlParameter("@Value",value),
                        new SqlParameter("@id",id)
                                        };
            // Success requires at least one updated row; zero rows yields the failure message.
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
        /// 修改一列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Item] set " + columnName + " =@Value ");
            // Without a where clause the update reaches every row in [Product_Item].
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
                        new SqlParameter("@Value",value)
                                        };
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }

        }
        #endregion

        #region 修改多列数据

        /// <summary>
        /// 修改多列方法1
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Item] set  ");
            // The parameter array is sized by columnName; value needs at least that many entries
            // or indexing throws, and surplus values go unused.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Parameters take the column name as their own name. {"name","orderid"} with id 5
                // builds set [name]=@name, [orderid]=@orderid Where id=5, so names must be unique
                // and valid as parameter names.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The int id is written into the text directly; its string form contains only digits
            // and possibly a minus sign.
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
        /// 修改多列方法2
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Item] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // A blank strWhere omits the where clause, so every row receives the new values.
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

        #endregion

        #region 执行SQL和QUERY


        public static int ComplexSQL(string strQuery)
        {
            // Executes the caller's statement as given and returns ExecuteSql's count; the table
            // is not involved unless the statement names it.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        /// <summary>
        /// 执行Query
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Executes the caller's query as given and returns the resulting rows.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        #endregion

        #region 获取指定字段的列表，分页，排序

        /// <summary>
        /// 获取列表数据
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Size -1 declares @Fields and @sqlWhere as nvarchar(max), so column lists and filters
            // of any length fit.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize",SqlDbType.Int),
                    new SqlParameter("@pageIndex",SqlDbType.Int),
                    new SqlParameter("@totalRecord",SqlDbType.Int),
                    new SqlParameter("@TotalPage",SqlDbType.Int)};
            // The procedure receives the fixed table name, the Row column list, the Order sort
            // field, the strWhere filter and the page size and index.
            parameters[0].Value = "[Product_Item]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // The procedure fills both outputs, but the method reads back only @totalRecord.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;

            // Calls the paging stored procedure, passing "page" as the table name argument to
            // RunProcedure.
            DataTable table = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output parameters are populated only once the procedure has finished, which is why
            // recordCount is read after the call; its text must parse as an int.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return table;
        }
        #endregion

        #endregion  ExtensionMethod

        #endregion  BasicMethod
	}
}
