/*
 * Static data-access methods for the Product_Pic table, all routed through DbHelperSQL. Most
 * methods build SQL text by splicing in caller-supplied field names, conditions and order clauses.
 * Add, Update, GetModel and the Amend overloads pass their values as SqlParameters instead.
 * Results come back as ints, bools, DataTables, a Model.Product_Pic, or a ReturnInfo carrying
 * success, an optional message and, for Add, the new id. No state is shared between calls, and the
 * paged GetList hands its work to a stored procedure and reads the total row count from an output
 * parameter.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EvneTro.Common;
using EvneTro.DBUtility;//Please add references

namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:Product_Pic
    /// </summary>
    public class Product_Pic
    {
        /// <summary>
        /// Every member is static, so an instance holds nothing and is not needed to call them.
        /// </summary>
        public Product_Pic()
        { }

        #region  BasicMethod

        /// <summary>
        /// 得到最大Id
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Field and strWhere are inserted as raw SQL text, and " where " is always appended,
            // so strWhere must be a non-empty condition. When no row matches, max returns NULL,
            // which arrives as DBNull and maps to 0.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Product_Pic] where " + strWhere);
            // The scalar is parsed through its string form, so Field must be an integer column; a
            // datetime column such as addtime would make int.Parse throw.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 得到最小Id
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Product_Pic] where " + strWhere);
            // For example, with ids 3, 7 and 9 matching strWhere and Field "id", this returns 3;
            // with no matching rows it returns 0.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 得到前一记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The previous record is the one with the largest Field value below objectId, taken by
            // sorting descending and keeping the top row. For ids 3, 7 and 9 and objectId 7, it
            // returns the row with id 3, or an empty table when nothing is lower.
            strSql.Append("select top 1 * from [Product_Pic] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 得到后一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Ascending order with top 1 gives the smallest value above objectId; for ids 3, 7 and
            // 9 and objectId 7 that is the row with id 9.
            strSql.Append("select top 1 * from [Product_Pic] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获得记录总数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string counts the whole table; any other value, including
            // whitespace, is appended after " where ".
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Pic] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Pic]").ToString());
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // count(1) over the matching rows is passed to DbHelperSQL.Exists, which makes the
            // decision; strWhere is always required because " where " is always added.
            strSql.Append("select count(1) from [Product_Pic]");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Product_Pic model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Product_Pic](");
            strSql.Append("naviid,productid,name,picpath,addtime");
            strSql.Append(") values (");
            strSql.Append("@naviid,@productid,@name,@picpath,@addtime)");
            // The appended select returns @@IDENTITY, the last identity value created in this
            // session, so GetSingle yields the new row's id rather than a row count.
            strSql.Append(";select @@IDENTITY");
            // The declared sizes limit name to 30 characters and picpath to 80; the id column is
            // not listed because the database assigns it.
            SqlParameter[] parameters = {
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
            parameters[0].Value = model.naviid;
            parameters[1].Value = model.productid;
            parameters[2].Value = model.name;
            parameters[3].Value = model.picpath;
            parameters[4].Value = model.addtime;


            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar means no id came back and is reported as failure with a message;
            // otherwise the new id travels in the ReturnInfo as the object GetSingle returned.
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new ReturnInfo(true, null, obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static bool Update(EvneTro.Model.Product_Pic model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Pic] set ");
            strSql.Append("naviid = @naviid,");
            strSql.Append("productid = @productid,");
            strSql.Append("name = @name,");
            strSql.Append("picpath = @picpath,");
            strSql.Append("addtime = @addtime");
            // The row is matched by model.id, and all five data columns are overwritten, so any
            // model field left unset writes its default value.
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.naviid;
            parameters[2].Value = model.productid;
            parameters[3].Value = model.name;
            parameters[4].Value = model.picpath;
            parameters[5].Value = model.addtime;


            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Zero affected rows, meaning no row had that id, gives false.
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
            strSql.Append("delete from [Product_Pic] ");
            // The statement is built before strWhere is checked, but it only runs for a non-empty
            // condition.
            strSql.Append(" where " + strWhere);

            int rows = 0;
            // An empty strWhere skips execution, leaves rows at 0 and returns false, so this
            // method cannot delete the whole table with "".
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

        public static EvneTro.Model.Product_Pic GetModel(string Field, int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, naviid, productid, name, picpath, addtime  ");
            strSql.Append("  from [Product_Pic] ");
            // The caller picks the column compared with @id. With Field "productid", several rows
            // may match, and the first row returned is used because the query has no order by.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;


            EvneTro.Model.Product_Pic model = new EvneTro.Model.Product_Pic();
            // This parameterised Query overload returns a DataSet, so Tables[0] is taken, whereas
            // the unparameterised Query used elsewhere returns a DataTable directly.
            DataTable ds = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            if (ds.Rows.Count > 0)
            {

                // A NULL column reads as DBNull, whose ToString is "", so NULL numeric and date
                // columns keep the model's default values instead of being parsed.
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
                // NULL name or picpath become empty strings rather than null.
                model.name = ds.Rows[0]["name"].ToString();
                model.picpath = ds.Rows[0]["picpath"].ToString();
                if (ds.Rows[0]["addtime"].ToString() != "")
                {
                    model.addtime = DateTime.Parse(ds.Rows[0]["addtime"].ToString());
                }
                return model;
            }
            else
            {
                // No matching row returns null rather than an empty model.
                return null;
            }
        }
        /// <summary>
        /// 获得某字段的值
        /// </summary>     
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field serves both as the select list and as the column read from the result row, so
            // it must be a single column whose result name equals the text, for example "picpath".
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Product_Pic] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row is read; no rows gives "".
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of zero or less removes the limit. For example, Top 5, strWhere "productid=3"
            // and order "id desc" produce select top 5 * from the table where productid=3 order by
            // id desc.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Product_Pic] ");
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
        /// 修改一列数据
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed, and @Value takes its SQL type from the runtime type of
            // value; zero updated rows returns a failure ReturnInfo with a message.
            strSql.Append("update [Product_Pic] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
									new SqlParameter("@Value",value),new SqlParameter("@id",id)};
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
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
            // Here the column is not bracketed, and an empty or blank strWhere omits the where
            // clause, updating every row.
            strSql.Append("update [Product_Pic] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
									new SqlParameter("@Value",value)};
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改列数据
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Pic] set  ");
            // columnName and value are parallel arrays; value needs at least as many elements as
            // columnName, and each parameter is named after its column.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // For example, columns name and picpath with id 12 produce set [name]=@name,
                // [picpath]=@picpath Where id=12.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so it is appended as a literal rather than a parameter.
            strSql.Append(" Where id=" + id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改列数据
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Pic] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As in the single-column overload, a blank strWhere applies the update to every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 执行SQL语句,返回影响的记录数
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Runs any statement text as given and returns the affected-row count reported by
            // DbHelperSQL.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        /// <summary>
        /// 得到一个SQL语句的查询结果
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Returns the result of any query text as a DataTable.
            return DbHelperSQL.Query(strQuery.ToString());
        }

        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        /// <param name="PageSize">每页显示多少条</param>
        /// <param name="PageIndex">第几页</param>
        /// <param name="strWhere">筛选条件</param>
        /// <param name="Order">排序</param>
        /// <param name="Row">要显示的字段</param>
        /// <param name="recordCount">输出查询记录总数</param>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // A size of -1 declares nvarchar(max) for the field list and the where text.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                   new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                   new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)
                    };
            parameters[0].Value = "[Product_Pic]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // totalRecord and TotalPage are filled by the procedure rather than sent, so their
            // directions must be set to Output before the call.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;

            // The table name, field list, order, filter and page values are passed to the paging
            // stored procedure, and its rows come back in a table named "page".
            DataTable result = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output value is only available after the procedure has run, so recordCount is
            // parsed after RunProcedure returns.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return result;
        }
        #endregion  ExtensionMethod
    }
}
