/*
 * Static data-access helpers read and write the [Slide] table of SQL Server through DbHelperSQL,
 * and the class keeps no state of its own. Column names, WHERE conditions and ORDER BY text from
 * the caller are pasted verbatim into the SQL string. Row values in Add, Update, GetModel and the
 * Amend overloads travel as SqlParameter objects instead. Results come back as a DataTable, a
 * Model.Slide, a bool, an int or a ReturnInfo that pairs a success flag with an optional message
 * or value. The paged GetList hands the query to a stored procedure and passes back its total-row
 * output through a ref argument.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Model;
using EvneTro.DBUtility;
using EvneTro.Common;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Slide
	/// </summary>
	public class Slide
	{
		/// <summary>
		/// Every member is static, so this constructor does nothing and no instance is needed.
		/// </summary>
		public Slide()
		{}
		#region  BasicMethod
        /// <summary>
        /// 得到最大ID或者符合某条件下的最大值
        /// </summary>
        public static int GetMax(string Field,string strWhere)
        {
            // If GetSingle returns null, the ?? swaps in 0, so the method returns 0; any other
            // result is turned into text and parsed as an int.
            return int.Parse((DbHelperSQL.GetSingle("select max(" + Field + ") from [Slide] where " + strWhere) ?? 0).ToString());
        }
        /// <summary>
        /// 得到最小ID或者符合某条件下的最小值
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same null-to-0 handling as GetMax, but with min().
            return int.Parse((DbHelperSQL.GetSingle("select min(" + Field + ") from [Slide] where " + strWhere) ?? 0).ToString());
        }
        /// <summary>
        /// 取得上一条资料
        /// </summary>
        public static DataTable GetPrev(string Field,int objectId,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Takes the nearest smaller value of Field by sorting descending and keeping one row.
            // For example, Field "orderid", objectId 5 and strWhere "naviid=2" give "select top 1
            // * from [Slide] where orderid<5 and naviid=2 order by orderid desc". strWhere always
            // goes after " and ", so it must hold some condition.
            strSql.Append("select top 1 * from [Slide] where "+Field+"<" +objectId+ " and " +strWhere+ " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 取得下一条资料
        /// </summary>
        public static DataTable GetNext(string Field,int objectId,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: a strict greater-than with an ascending sort gives the nearest
            // larger value of Field.
            strSql.Append("select top 1 * from [Slide] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());

        }
        /// <summary>
        /// 统计满足条件的数据信息条数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string drops the WHERE clause; a condition of spaces still gets
            // " where " added in front of it.
            if(strWhere !="")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Slide] where "+strWhere+"").ToString());
            }
            else
            {
                return int.Parse ( DbHelperSQL.GetSingle("select count(*) from [Slide]").ToString());
            }
        }
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// count(1) counts matching rows; DbHelperSQL.Exists decides what count means true.
			strSql.Append("select count(1) from [Slide]");
			// The WHERE clause is added every time, so strWhere must be a full condition here.
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Slide model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Slide](");
			strSql.Append("naviid,orderid,picpath,title,slogan,url,intro");
			strSql.Append(") values (");
			strSql.Append("@naviid,@orderid,@picpath,@title,@slogan,@url,@intro");
			strSql.Append(") ");
            // A second statement in the same batch returns @@IDENTITY, the last identity value
            // made on this connection. That way GetSingle returns the new row's id and no second
            // query is needed.
            strSql.Append(";select @@IDENTITY");
			// The order in this array must match the indexes used in the assignments below; the id
			// column is left out because the database assigns it.
			SqlParameter[] parameters = {
					 new SqlParameter("@naviid", SqlDbType.Int,4) , 
					 new SqlParameter("@orderid", SqlDbType.Int,4) , 
					 new SqlParameter("@picpath", SqlDbType.NVarChar,80) , 
					 new SqlParameter("@title", SqlDbType.NVarChar,200) , 
					 new SqlParameter("@slogan", SqlDbType.NVarChar,200) , 
					 new SqlParameter("@url", SqlDbType.Text) , 
					 new SqlParameter("@intro", SqlDbType.NVarChar,300) };
			
			parameters[0].Value = model.naviid;
			parameters[1].Value = model.orderid;
			parameters[2].Value = model.picpath;
			parameters[3].Value = model.title;
			parameters[4].Value = model.slogan;
			parameters[5].Value = model.url;
			parameters[6].Value = model.intro;

            // A null result means no identity came back. Any other result is handed to the caller
            // as the third argument of ReturnInfo.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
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
		public static bool Update(EvneTro.Model.Slide model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Slide] set ");

            strSql.Append(" naviid = @naviid , ");
            strSql.Append(" orderid = @orderid , ");
            strSql.Append(" picpath = @picpath , ");
            strSql.Append(" title = @title , ");
            strSql.Append(" slogan = @slogan , ");
            strSql.Append(" url = @url , ");
            strSql.Append(" intro = @intro  ");
			// Only the row whose id equals model.id is changed. All seven other columns are
			// overwritten, so fields left unset on the model are written as they are.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					 new SqlParameter("@id", SqlDbType.Int,4) , 
					 new SqlParameter("@naviid", SqlDbType.Int,4) , 
					 new SqlParameter("@orderid", SqlDbType.Int,4) , 
					 new SqlParameter("@picpath", SqlDbType.NVarChar,80) , 
					 new SqlParameter("@title", SqlDbType.NVarChar,200) , 
					 new SqlParameter("@slogan", SqlDbType.NVarChar,200) , 
					 new SqlParameter("@url", SqlDbType.Text) , 
					 new SqlParameter("@intro", SqlDbType.NVarChar,300) };

			// Index 0 is @id here, which shifts every other index up by one compared with Add.
			parameters[0].Value = model.id;
			parameters[1].Value = model.naviid;
			parameters[2].Value = model.orderid;
			parameters[3].Value = model.picpath;
			parameters[4].Value = model.title;
			parameters[5].Value = model.slogan;
			parameters[6].Value = model.url;
			parameters[7].Value = model.intro;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero rows affected, as when no row has model.id, gives false.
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
		/// 批量删除一批数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Slide] ");
			strSql.Append(" where "+strWhere);
            // rows starts at 0, so an empty strWhere skips the DELETE and the method returns false
            // rather than clearing the whole table.
            int rows=0;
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
		public static EvneTro.Model.Slide GetModel(string Field,int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, naviid, orderid, picpath, title, slogan, url, intro  ");
			strSql.Append("  from [Slide] ");
			// Field picks the column compared with @id, so a row can be found by naviid or orderid
			// as well as by id. When several rows match, only the first returned row is used.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Slide model=new EvneTro.Model.Slide();
			// This Query overload, which takes parameters, yields a DataSet, so its first table is
			// taken.
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
                // A NULL column turns into the empty string through ToString, so an int field is
                // parsed only when a value is present; otherwise it keeps the model's default.
                if (dt.Rows[0]["id"].ToString() != "")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
                if (dt.Rows[0]["naviid"].ToString() != "")
				{
					model.naviid=int.Parse(dt.Rows[0]["naviid"].ToString());
				}
                if (dt.Rows[0]["orderid"].ToString() != "")
				{
					model.orderid=int.Parse(dt.Rows[0]["orderid"].ToString());
				}
				// String columns are copied through ToString, so a NULL arrives as the empty
				// string, not null.
				model.picpath=dt.Rows[0]["picpath"].ToString();
				model.title=dt.Rows[0]["title"].ToString();
				model.slogan=dt.Rows[0]["slogan"].ToString();
				model.url=dt.Rows[0]["url"].ToString();
				model.intro=dt.Rows[0]["intro"].ToString();
				return model;
			}
			else
			{
				// Returning null, not an empty model, tells callers that no row matched.
				return null;
			}
		}
        /// <summary>
        /// 得到一个对象的某个属性值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select "); 
            // field is used twice: once as the select list and again below as the column name read
            // from the first row. So it must be a single plain column name that matches the result
            // column.
            if (field != "")
            {
               strSql.Append(field.ToString());
            }
			strSql.Append(" FROM [Slide] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row counts; when nothing matches, the empty string comes back.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less drops the TOP clause and returns every matching row. For example,
			// (5, "naviid=3", "orderid asc") builds "select top 5 * FROM [Slide] where naviid=3
			// order by orderid asc".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Slide] ");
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
            // The column name goes in square brackets, and the value is bound as @Value, whose SQL
            // type SqlParameter infers from the runtime object.
            strSql.Append("update [Slide] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
                    new SqlParameter("@id", id)
                                        };

            // Zero affected rows, such as an unknown id, turn into a failed ReturnInfo with a
            // message.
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
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, this one does not put the column name in brackets.
            strSql.Append("update [Slide] set " + columnName + " =@Value ");
            // A blank strWhere leaves out the WHERE clause, so every row in the table gets the new
            // value.
            if (strWhere.Trim()!="")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)
                                        };

            if(DbHelperSQL.ExecuteSql(strSql.ToString(),parameters)>0)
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
            strSql.Append("update [Slide] set  ");
            // One parameter per column; value is read at the same index as columnName, so it must
            // have at least as many entries.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Each parameter is named after its column. For example, {"title","url"} with id 7
                // builds "update [Slide] set   [title]=@title, [url]=@url Where id=7".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so it is joined to the text directly instead of being bound as a
            // parameter.
            strSql.Append(" Where id=" + id);

            if(DbHelperSQL.ExecuteSql(strSql.ToString(),parameters)>0)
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
            strSql.Append("update [Slide] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Builds the same SET list as the id overload; only the row filter differs.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As in the single-column overload, a blank strWhere updates every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            if(DbHelperSQL.ExecuteSql(strSql.ToString(),parameters)>0)
            {
               return new ReturnInfo(true, null);
            }
            else
            {
               return new ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 执行复杂sql语句,主要是确保安装系统安装用
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // The text is passed straight through, and the result is whatever row count
            // DbHelperSQL.ExecuteSql reports.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行sql语句查询数据
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs any SELECT text as given and returns its rows.
            return DbHelperSQL.Query(strQuery.ToString());
        }


        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="PageSize">每页数量</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhere">条件</param>
        /// <param name="Order">排序</param>
        /// <param name="Row">要获取的字段</param>
        /// <param name="recordCount">输出 总记录</param>
        /// <returns>datatable</returns>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref Int32 recordCount)
        {
            // The names and sizes here must match the stored procedure's own parameters; size -1
            // maps to nvarchar(max).
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar, 255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar, -1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar, 255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord",SqlDbType.Int),
                    new SqlParameter("@TotalPage",SqlDbType.Int)
            };
            // The table name is fixed, so only fields, order, condition and paging come from the
            // caller.
            parameters[0].Value = "[Slide]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // The last two parameters are outputs that the procedure fills in; they are read once
            // RunProcedure has returned.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            // "page" is the name given to the result table in DbHelperSQL.RunProcedure.
            DataTable dt =  DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Only the total record count goes back to the caller; the @TotalPage output is not
            // read.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion  BasicMethod
    }
}
