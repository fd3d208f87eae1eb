/*
 * Builds SQL text for the [Message_Reply] table and runs it through DbHelperSQL, using static
 * methods only, so no state is kept between calls. Add, Update and GetModel bind record values as
 * typed SqlParameters and map them to and from EvneTro.Model.Message_Reply. Many other methods
 * splice caller-given column names, conditions and ordering straight into the statement text.
 * Results come back as DataTables, as bools based on affected rows, or as a ReturnInfo holding a
 * success flag, a message and, for Add, the new identity. Paging is done by a stored procedure
 * whose total-record output is copied into a ref argument.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.DBUtility;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Message_Reply
	/// </summary>
	public class Message_Reply
	{
		/// <summary>
		/// The constructor does nothing; every member is static, so callers use the class name
		/// directly.
		/// </summary>
		public Message_Reply()
		{}

        #region BasicMethod

        #region GetMax

        /// <summary>
        /// Returns the largest Field value among rows matching strWhere, or 0 when no row matches,
        /// because MAX over an empty set yields NULL, which arrives as DBNull. strWhere always
        /// follows where, so it must be a non-empty predicate such as "messageid=5". A real maximum
        /// of 0 and an empty match look the same to the caller.
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Message_Reply] where " + strWhere);
            // int.Parse works on the text form, so Field must hold whole numbers within int range;
            // a column whose value does not print as a whole number, such as a date, makes it
            // throw.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }

        #endregion GetMax

        #region GetMin

        /// <summary>
        /// Mirror of GetMax using MIN: it returns the smallest Field value among rows matching
        /// strWhere, or 0 when no row matches.
        /// </summary>
        public static int GetMin(string Field, string strWhere)
		{
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Message_Reply] where " + strWhere);
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}

        #endregion GetMin

        /// <summary>
        /// Fetches the row whose Field value is the nearest below objectId: the filter keeps
        /// smaller values and the descending sort puts the closest first. Example with ids 3, 7 and
        /// 12 and objectId 10: rows 3 and 7 pass, descending order puts 7 first, and top 1 returns
        /// that row. strWhere is joined with and, so pass a predicate such as "1=1" when no extra
        /// filter is wanted. An empty result table means there is no previous row.
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from [Message_Reply] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Counterpart of GetPrev: it keeps values above objectId and sorts ascending, so with ids
        /// 3, 7 and 12 and objectId 10 it returns row 12. The same non-empty strWhere requirement
        /// applies.
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from [Message_Reply] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到记录数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // An empty condition drops the where clause and counts the whole table; any other text
            // is used verbatim as the predicate.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Message_Reply] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Message_Reply]").ToString());
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            // Unlike GetCount, this always appends the where keyword, so strWhere must be
            // non-empty. The count query is handed to DbHelperSQL.Exists, which decides how the
            // count becomes the bool result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Message_Reply]");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Message_Reply model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Message_Reply](");
            strSql.Append("messageid,content,addtime,updatetime,userid");
			strSql.Append(") values (");
			strSql.Append("@messageid,@content,@addtime,@updatetime,@userid)");
			// The second statement in the same batch returns the identity generated by the insert,
			// so GetSingle yields the new row's id rather than a row count; id is absent from the
			// column list because the database assigns it. In SQL Server @@IDENTITY is numeric, so
			// the boxed value is a decimal that callers must convert.
			strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@messageid", SqlDbType.Int,4),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@userid", SqlDbType.Int,4)};
			parameters[0].Value = model.messageid;
			parameters[1].Value = model.content;
			parameters[2].Value = model.addtime;
			parameters[3].Value = model.updatetime;
			parameters[4].Value = model.userid;
			object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
			// A null scalar is reported as failure with a message; otherwise the identity is
			// passed back as the third ReturnInfo argument.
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
		public static bool Update(EvneTro.Model.Message_Reply model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Message_Reply] set ");
            strSql.Append("messageid = @messageid,");
            strSql.Append("content = @content,");
            strSql.Append("addtime = @addtime,");
            strSql.Append("updatetime = @updatetime,");
            strSql.Append("userid = @userid");
			// Every column is rewritten from the model and the row is found only by model.id, so
			// callers should start from a fully populated model, for example one returned by
			// GetModel.
			strSql.Append(" where id=@id ");
			// Parameters bind by name, so listing @id first here, although it comes last in the
			// SQL, does not matter.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@messageid", SqlDbType.Int,4),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@userid", SqlDbType.Int,4)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.messageid;
			parameters[2].Value = model.content;
			parameters[3].Value = model.addtime;
			parameters[4].Value = model.updatetime;
			parameters[5].Value = model.userid;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Returns false when no row has model.id, since the statement then affects zero rows.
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
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from [Message_Reply] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // With an empty condition the delete is never executed and rows stays 0, so the method
            // returns false instead of sending a where clause with nothing after it.
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
            // True when at least one row was deleted. A condition that matches nothing also
            // returns false, so false does not distinguish a skipped call from a miss.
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
        public static EvneTro.Model.Message_Reply GetModel(string Field, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, messageid, content, addtime, updatetime, userid  ");
			strSql.Append("  from [Message_Reply] ");
			// Field is the column compared with id, so the same method can look a record up by id,
			// messageid or userid. When several rows match, only the first is mapped.
			strSql.Append(" where " + Field + "=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Message_Reply model=new EvneTro.Model.Message_Reply();
			// This parameterised Query overload returns a DataSet, hence Tables[0], whereas the
			// unparameterised calls elsewhere in this class receive a DataTable directly.
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
                // DBNull prints as an empty string, so each empty check keeps the model field's
                // default when the column is NULL, instead of letting int.Parse or DateTime.Parse
                // throw. content needs no check because an empty string is an acceptable value.
                if (dt.Rows[0]["id"].ToString() != "")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
				if(dt.Rows[0]["messageid"].ToString()!="")
				{
					model.messageid=int.Parse(dt.Rows[0]["messageid"].ToString());
				}
				model.content=dt.Rows[0]["content"].ToString();
				if(dt.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(dt.Rows[0]["addtime"].ToString());
				}
				if(dt.Rows[0]["updatetime"].ToString()!="")
				{
					model.updatetime=DateTime.Parse(dt.Rows[0]["updatetime"].ToString());
				}
				if(dt.Rows[0]["userid"].ToString()!="")
				{
					model.userid=int.Parse(dt.Rows[0]["userid"].ToString());
				}
				return model;
			}
			else
			{
				// null signals no matching row; callers must test for it before using the result.
				return null;
			}
		}

        /// <summary>
        /// 获得一个字段值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field is both the select list and, below, the column name used to read the result,
            // so it must be one plain column such as "content". An expression like "max(id)"
            // produces a result column with another name, so the indexer would not find it. An
            // empty field leaves nothing between select and FROM, which the server rejects.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Message_Reply] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row's value is returned, as text. No match gives an empty string, and
            // so does a NULL value, so the two cannot be told apart.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or less omits the top clause and returns every matching row.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
            strSql.Append(" FROM [Message_Reply] ");
			// Each clause is added only when its text is non-blank. Example: Top 5, strWhere
			// "messageid=3" and filedOrder "addtime desc" produce select top 5 * FROM
			// [Message_Reply] where messageid=3 order by addtime desc.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			if(filedOrder.Trim()!="")
			{
				strSql.Append(" order by " + filedOrder);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 修改列
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed so reserved words work as names, while value and id
            // travel as parameters. The SqlParameter constructor infers the database type from the
            // runtime type of value.
            strSql.Append("update [Message_Reply] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = { 
					 new SqlParameter("@Value", value),
                     new SqlParameter("@id", id)  
										};

            // Fails with a message when no row has this id.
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
        /// 修改列
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload does not bracket the column name, so a name that needs quoting must
            // come bracketed from the caller.
            strSql.Append("update [Message_Reply] set " + columnName + " =@Value ");
            
            // A blank strWhere omits the where clause, so the update then applies to every row of
            // the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = { 
					 new SqlParameter("@Value", value)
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
        /// <summary>
        /// 修改列
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Message_Reply] set  ");
            // columnName and value are paired by index, so value needs at least as many entries as
            // columnName or the loop throws IndexOutOfRangeException. Each column name doubles as
            // its parameter name, so names must be distinct and valid in a parameter identifier.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Example: columnName {"content","updatetime"} with id 7 builds set
                // [content]=@content, [updatetime]=@updatetime Where id=7 and binds two
                // parameters.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so appending it as text yields only digits.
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
        /// 修改列
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Message_Reply] set ");
            // Built the same way as the id overload, but a blank strWhere omits where, so every
            // row is updated.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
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

        #endregion  BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// Runs caller-built SQL unchanged and returns the affected-row count reported by
        /// ExecuteSql; this class's table name plays no part.
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        /// <summary>
        /// Runs caller-built SQL unchanged and returns its result rows.
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            return DbHelperSQL.Query(strQuery.ToString());
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // A stored procedure does the paging. It receives the table name, Row as the select
            // list, Order as the sort, strWhere, and the page size and index, and writes the
            // totals into two output parameters. The -1 size marks nvarchar(max), so the field
            // list and condition are not cut short.
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage",SqlDbType.Int)};
            parameters[0].Value = "[Message_Reply]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            // Output parameter values are filled only after the procedure has run, so recordCount
            // is read after RunProcedure. @TotalPage is requested but not read here, and the value
            // recordCount held on entry is ignored.
            DataTable dt= DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion ExtensionMethod
    }
}
