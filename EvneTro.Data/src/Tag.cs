/*
 * Static data access for the [Tag] table. Each method builds a SQL string or a parameter list,
 * hands it to DbHelperSQL, and turns the result into an int, bool, DataTable, ReturnInfo or
 * Model.Tag. No state is kept between calls, so the methods can be called in any order.
 * Caller-supplied field names, where clauses and order clauses go into the SQL text as given. Row
 * values in Add, Update, GetModel and the Amend overloads travel as SqlParameters. Paged listing
 * goes through a stored procedure that reports the total row count through an output parameter.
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
	/// 数据访问类:Tag
	/// </summary>
	public class Tag
	{
		/// <summary>
		/// All members are static, so an instance of this class holds nothing and gives access to
		/// nothing extra.
		/// </summary>
		public Tag()
		{}
		#region  BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public static int GetMax(string Field,string strWhere)
		{
			// A max over no matching rows comes back as NULL, seen here as null or DBNull, and is
			// mapped to 0; so 0 means either no rows or a real maximum of 0. Otherwise the text of
			// the value is parsed, so Field must be an integer column. strWhere must be a real
			// condition, because WHERE is always written; "1=1" matches every row.
			object obj=DbHelperSQL.GetSingle("select max("+Field+") from [Tag] where "+strWhere);
			if(obj==null||obj==DBNull.Value){return 0;}
			return int.Parse(obj.ToString());
		}
		/// <summary>
		/// 得到最小ID
		/// </summary>
		public static int GetMin(string Field,string strWhere)
		{
			// Follows the same rules as GetMax: no match gives 0, a non-integer result makes
			// int.Parse throw, and strWhere may not be empty.
			object obj=DbHelperSQL.GetSingle("select min("+Field+") from [Tag] where "+strWhere);
			if(obj==null||obj==DBNull.Value){return 0;}
			return int.Parse(obj.ToString());
		}
		/// <summary>
		/// 获取前一条记录
		/// </summary>
		public static DataTable GetPrev(string Field,int objectId,string strWhere)
		{
			StringBuilder sqlQuery=new StringBuilder();
			// Finds the nearest row whose Field is below objectId by sorting descending and
			// keeping the top one. For example, with ids 3, 7 and 9 and objectId 9, it returns the
			// row with id 7. An empty DataTable means there is no earlier row. " and " is always
			// joined in, so strWhere must hold a condition.
			sqlQuery.Append("select top 1 * from [Tag] where "+Field+"<"+objectId+" and "+strWhere+" order by "+Field+" desc ");
			return DbHelperSQL.Query(sqlQuery.ToString());
		}
		/// <summary>
		/// 获取后一条记录
		/// </summary>
		public static DataTable GetNext(string Field,int objectId,string strWhere)
		{
			StringBuilder sqlQuery=new StringBuilder();
			// This is the mirror of GetPrev: it sorts ascending and keeps the first row above
			// objectId. With ids 3, 7 and 9 and objectId 3, it returns the row with id 7.
			sqlQuery.Append("select top 1 * from [Tag] where "+Field+">"+objectId+" and "+strWhere+" order by "+Field+"");
			return DbHelperSQL.Query(sqlQuery.ToString());
		}
		/// <summary>
		/// 计算条数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// Only the exact empty string skips the WHERE clause; this test does not trim.
			// count(*) always yields one row, even with no matches, so the parse sees a number
			// such as 0.
			if(strWhere!=""){
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Tag] where "+strWhere).ToString());
			}
			else{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Tag]").ToString());
			}
		}
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			// The yes/no decision is left to DbHelperSQL.Exists, which receives a count(1) query;
			// a condition is required because WHERE is always appended.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Tag]");
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Tag model)
        {
            // Inserts the row and selects @@IDENTITY in the same batch, so the single value read
            // back is the identity produced by this insert. That value is passed as the third
            // argument of the success ReturnInfo.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Tag](");
            strSql.Append("name,url,isbold,color,issearch");
            strSql.Append(") values (");
            strSql.Append("@name,@url,@isbold,@color,@issearch");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // Parameter sizes set the limits sent to the server: name up to 30 characters, color
            // up to 10, and url as Text. Array order matches the index assignments below.
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@url", SqlDbType.Text),
					new SqlParameter("@isbold", SqlDbType.Bit,1),
					new SqlParameter("@color", SqlDbType.NVarChar,10),
					new SqlParameter("@issearch", SqlDbType.Bit,1)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.url;
            parameters[2].Value = model.isbold;
            parameters[3].Value = model.color;
            parameters[4].Value = model.issearch;

            object result = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // Only a null result counts as failure. Any returned value is taken as the new id.
            if (result == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new ReturnInfo(true, null, result);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static bool Update(EvneTro.Model.Tag model)
        {
            // Overwrites every editable column of the row whose id equals model.id; the id itself
            // is never changed. Returns true only when at least one row was affected, so an
            // unknown id gives false rather than an exception.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Tag] set ");
            strSql.Append("name = @name , ");
            strSql.Append("url = @url , ");
            strSql.Append("isbold = @isbold , ");
            strSql.Append("color = @color , ");
            strSql.Append("issearch = @issearch  ");
            strSql.Append(" where id=@id ");
            // @id sits at index 0 here, so the value indices below are shifted by one compared
            // with Add.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@url", SqlDbType.Text),
					new SqlParameter("@isbold", SqlDbType.Bit,1),
					new SqlParameter("@color", SqlDbType.NVarChar,10),
					new SqlParameter("@issearch", SqlDbType.Bit,1)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.url;
            parameters[3].Value = model.isbold;
            parameters[4].Value = model.color;
            parameters[5].Value = model.issearch;

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
			// Deletes every row matching strWhere and reports true when one or more rows were
			// removed.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Tag] ");
			strSql.Append(" where "+strWhere );
			int rows=0;
			// The delete runs only for a non-empty strWhere; otherwise rows stays 0 and the method
			// returns false without touching the table.
			if(strWhere!=""){rows=DbHelperSQL.ExecuteSql(strSql.ToString());}
			if (rows > 0)
			{return true;}
			else{return false;}
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public static EvneTro.Model.Tag GetModel(string Field, int id)
        {
            // Field chooses the lookup column, while the value goes in as the @id parameter. Only
            // the first matching row is mapped, and null is returned when no row matches.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, name, url, isbold, color, issearch  ");
            strSql.Append("  from [Tag] ");
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.Tag model = new EvneTro.Model.Tag();
            // The parameterised Query overload returns a DataSet, so the rows are taken from its
            // first table.
            DataTable ds = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            if (ds.Rows.Count > 0)
            {
                // Columns are read through ToString, so DBNull becomes an empty string; an empty
                // id leaves model.id at its default instead of reaching int.Parse.
                if (ds.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Rows[0]["id"].ToString());
                }
                model.name = ds.Rows[0]["name"].ToString();
                model.url = ds.Rows[0]["url"].ToString();
                if (ds.Rows[0]["isbold"].ToString() != "")
                {
                    // A bit column reads as a bool whose text is "True" or "False". Lowercasing it
                    // and also accepting "1" covers both the bool and the numeric form. An empty
                    // value leaves isbold at its default.
                    if ((ds.Rows[0]["isbold"].ToString() == "1") || (ds.Rows[0]["isbold"].ToString().ToLower() == "true"))
                    {
                        model.isbold = true;
                    }
                    else
                    {
                        model.isbold = false;
                    }
                }
                model.color = ds.Rows[0]["color"].ToString();
                // issearch is decoded with the same rule as isbold: "1" or "true" in any case
                // gives true, other text gives false, and empty text leaves the default.
                if (ds.Rows[0]["issearch"].ToString() != "")
                {
                    if ((ds.Rows[0]["issearch"].ToString() == "1") || (ds.Rows[0]["issearch"].ToString().ToLower() == "true"))
                    {
                        model.issearch = true;
                    }
                    else
                    {
                        model.issearch = false;
                    }
                }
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
		public static string GetFieldValue(string field,string strWhere)
		{
			// Selects one column from the matching rows and returns the first row's value as text,
			// or an empty string when nothing matches.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// field is also used as the key when reading the row, so it must equal the name of the
			// returned column, such as a plain column name or an alias.
			if(field!=""){strSql.Append(field.ToString());}
			strSql.Append(" FROM [Tag] ");
			if(strWhere.Trim()!=""){strSql.Append(" where "+strWhere);}
			DataTable dt=DbHelperSQL.Query(strSql.ToString());
			if(dt.Rows.Count==0){return "";}
			// Only the first row is read; with several matches, the value depends on the order in
			// which the database returns rows.
			return dt.Rows[0][field].ToString();
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			// Builds "select [top N] * from [Tag] [where ...] [order by ...]". A Top of 0 or below
			// returns all rows, and a blank strWhere or filedOrder (after Trim) drops that clause.
			// Example: Top 5, strWhere "issearch=1" and filedOrder "id desc" give "select  top 5 *
			// FROM [Tag]  where issearch=1 order by id desc".
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(Top>0)
			strSql.Append(" top "+Top.ToString());
			strSql.Append(" * ");
			strSql.Append(" FROM [Tag] ");
			if(strWhere.Trim()!=""){strSql.Append(" where "+strWhere);}
            if (filedOrder.Trim() != ""){strSql.Append(" order by " + filedOrder);}return DbHelperSQL.Query(strSql.ToString());
		}
        #region 修改某一字段值
        /// <summary>
        /// 修改一列数据
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            // Sets one column of the row with this id. The column name is wrapped in brackets, so
            // keyword-like names still work, and the new value travels as @Value, with its SQL
            // type inferred from its runtime type. Success means at least one row changed;
            // otherwise a failure ReturnInfo carries a message.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Tag] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
											new SqlParameter("@Value",value),
											new SqlParameter("@id",id)
										};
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
        /// 更改某一字段值
        /// </summary>
        /// <param name="columnName">字段名称</param>
        /// <param name="value">字段值</param>
        /// <param name="strWhere">查询条件</param>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            // Unlike the id overload, columnName is not bracketed here. A blank strWhere drops
            // WHERE, so every row in the table gets the value.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Tag] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters =
									{
											new SqlParameter("@Value",value)
										};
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
        ///更新某一列数据(多列)
        /// </summary>
        /// <param name="columnName">字段名数组</param>
        /// <param name="value">值数组</param>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            // Adds one SET item per column and names each parameter after its column. For example,
            // columns {"name","color"} with values {"hot","red"} and id 7 give "set
            // [name]=@name, [color]=@color Where id=7". value needs at least as many entries as
            // columnName, column names must be distinct because each becomes a parameter name, and
            // the id is written into the text as a number.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Tag] set  ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i] = new SqlParameter("@" + columnName[i] + "", value[i]);
            }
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
        /// 更新某一列(多列)
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            // Builds the same SET list as the id overload, but rows are picked by strWhere; a
            // blank strWhere updates the whole table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Tag] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i] = new SqlParameter("@" + columnName[i] + "", value[i]);
            }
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
        /// 更新一列(复杂)
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Runs the caller's statement as written and returns the count that ExecuteSql
            // reports; nothing ties it to the Tag table.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 通用查询
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs any query text and returns the resulting table; like ComplexSQL, it is not
            // limited to [Tag].
            return DbHelperSQL.Query(strQuery.ToString());
        }
        #endregion

        /// <summary>
        /// Hands paging to the stored procedure. The table name, the column list (Row), the order
        /// field, the where text, the page size and the page index go in. The total record count
        /// comes back through an output parameter and is copied into recordCount.
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // A size of -1 makes the NVarChar an nvarchar(max), so long field lists and where
            // clauses are passed whole.
            SqlParameter[] parameters =
				{
					new SqlParameter("@TableName",SqlDbType.NVarChar,255),
					new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere",SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize",SqlDbType.Int,4),
					new SqlParameter("@pageIndex",SqlDbType.Int,4),
					new SqlParameter("@totalRecord",SqlDbType.Int,4),
					new SqlParameter("@TotalPage",SqlDbType.Int)
				 };

            parameters[0].Value = "[Tag]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both counts are marked Output before the call so that the procedure can write them
            // back into these parameters.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;

            DataTable pageDataTable = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output value is read only after RunProcedure has executed, because that is when
            // the command fills it in.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return pageDataTable;
        }
		#endregion  BasicMethod
	}
}
