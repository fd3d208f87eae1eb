/*
 * Static data-access helpers for the [Article_Review] table. Each method builds one SQL statement
 * or stored-procedure call and hands it to DbHelperSQL, and no state is kept between calls.
 * Caller-supplied conditions, field names and ordering are copied into the SQL text as they are,
 * so they must already be valid SQL. Most record values travel as SqlParameter objects. Add and
 * Update map the eleven data columns of an EvneTro.Model.Article_Review entity onto parameters,
 * and GetModel maps a fetched row back onto a new entity. Paged reads go through a stored
 * procedure that also reports the total row count.
 */
using System;
using System.Linq;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Model;
using EvneTro.DBUtility;
using EvneTro.Common;
namespace EvneTro.Data
{
    /// <summary>
    /// 数据访问类:[用户评论]
    /// </summary>
	public class Article_Review
	{
        /// <summary>
        /// 数据最大值
        /// </summary>
        /// <param name="Field">要取得最大值的字段</param>
        /// <param name="strWhere">条件</param>
        /// <returns>返回当前字段最大值</returns>
        public static int GetMax(string Field, string strWhere)
        {
            // Appending "" turns the scalar into a string, so a result that converts to an empty
            // string, such as null, becomes "" and is reported as 0. strWhere is always placed
            // after " where ", so it must not be empty; a condition such as "1=1" selects all
            // rows.
            string max = DbHelperSQL.GetSingle("select max(" + Field + ") from [Article_Review] where " + strWhere) + "";
            return max == "" ? 0 : int.Parse(max);
        }
        /// <summary>
        /// 数据最小值
        /// </summary>
        /// <param name="Field">要取得最小值的字段</param>
        /// <param name="strWhere">条件</param>
        /// <returns>返回当前字段最小值</returns>
        public static int GetMin(string Field, string strWhere)
        {
            // Unlike GetMax, there is no empty-string check before int.Parse. The result is parsed
            // directly, so the query must yield a numeric value.
            return int.Parse(DbHelperSQL.GetSingle("select min(" + Field + ") from [Article_Review] where " + strWhere) + "");
        }
        /// <summary>
        /// 获取上一条主题 注意：以当前主题为依据（此处采用"<"号）
        /// </summary>
        /// <param name="Field">要取得信息的字段名</param>
        /// <param name="objectId">当前对象的id</param>
        /// <param name="strWhere">条件(不能包含Order By)</param>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
         
            // Takes the nearest smaller value by filtering on Field < objectId and sorting
            // descending. With Field values 3, 7 and 9 and objectId 9, the row with 7 comes back.
            // strWhere follows " and ", so it must be a non-empty condition.
            strSql.Append("select top 1 * from [Article_Review] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");

            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取下一条主题 注意：以当前主题为依据（此处采用">"号）
        /// </summary>
        /// <param name="Field">要取得信息的字段名</param>
        /// <param name="objectId">当前对象的id值</param>
        /// <param name="strWhere">条件语句</param>
        /// <returns>DataTable</returns>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirrors GetPrev: it filters on Field > objectId and sorts ascending, so the smallest
            // larger value wins. With values 3, 7 and 9 and objectId 3, the row with 7 comes back.
            // An empty table means no match.
            strSql.Append("select top 1 * from [Article_Review] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 取得记录总数
        /// </summary>
        /// <param name="strWhere">条件语句</param>
        /// <returns>int</returns>
        public static int GetCount(string strWhere)
        {
            // An exactly empty condition counts the whole table. Any other string, including
            // whitespace, is used as the where clause.
            if (strWhere != "")
            {
                object obj = DbHelperSQL.GetSingle("select count(*) from [Article_Review] where " + strWhere);
                return int.Parse(obj.ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Article_Review]").ToString());
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Article_Review]");
            // The where clause is always appended, so callers must pass a real condition. The
            // count(1) query is handed to DbHelperSQL.Exists, which decides what counts as
            // existing.
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }
		/// <summary>
		/// 增加一条数据
        /// return 新增记录的id
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Article_Review model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Article_Review](");
            strSql.Append("articleid,naviid,memberid,nickname,content,addtime,ip,os,browser,ishide,isaudit");
			strSql.Append(") values (");
            strSql.Append("@articleid,@naviid,@memberid,@nickname,@content,@addtime,@ip,@os,@browser,@ishide,@isaudit");
            strSql.Append(") ");
            // The insert and "select @@IDENTITY" run as one batch, so the single scalar that comes
            // back is the identity value produced by the insert.
            strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@articleid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1)};
			
			// Index positions must match the parameter array above: 0 is articleid and 10 is
			// isaudit. Reordering one list without the other would put values into the wrong
			// columns.
			parameters[0].Value = model.articleid;
			parameters[1].Value = model.naviid;
			parameters[2].Value = model.memberid;
			parameters[3].Value = model.nickname;
			parameters[4].Value = model.content;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.ip;
			parameters[7].Value = model.os;
			parameters[8].Value = model.browser;
			parameters[9].Value = model.ishide;
			parameters[10].Value = model.isaudit;

            object obj = EvneTro.DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                // A null scalar is treated as a failed insert. The Chinese message means "failed
                // to add data".
                return new ReturnInfo(false,"添加数据失败");
            }
            else
            {
                // On success the new row's identity value is carried as the third ReturnInfo
                // argument, as returned by GetSingle, without conversion.
                return new ReturnInfo(true, null, obj);
            }
		}
		/// <summary>
		/// 修改一条数据
        /// return true Or false
		/// </summary>
		public static bool Update(EvneTro.Model.Article_Review model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Article_Review] set ");
			strSql.Append(" articleid = @articleid , ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" memberid = @memberid , ");
			strSql.Append(" nickname = @nickname , ");
			strSql.Append(" content = @content , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" ip = @ip , ");
			strSql.Append(" os = @os , ");
			strSql.Append(" browser = @browser , ");
			strSql.Append(" ishide = @ishide , ");
			strSql.Append(" isaudit = @isaudit  ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@articleid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1)};
			
			// Here @id takes index 0, so every data column sits one index higher than in Add. For
			// example, isaudit is 11 here and 10 there.
			parameters[0].Value = model.id;
			parameters[1].Value = model.articleid;
			parameters[2].Value = model.naviid;
			parameters[3].Value = model.memberid;
			parameters[4].Value = model.nickname;
			parameters[5].Value = model.content;
			parameters[6].Value = model.addtime;
			parameters[7].Value = model.ip;
			parameters[8].Value = model.os;
			parameters[9].Value = model.browser;
			parameters[10].Value = model.ishide;
			parameters[11].Value = model.isaudit;
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// True only when at least one row had the given id. A model whose id matches no row
			// returns false without raising an error.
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
        /// 根据条件删除若干条数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns>true Or false</returns>
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Article_Review] ");
            strSql.Append(" where "+strWhere);
            int rows = 0;
            // An empty condition skips the delete entirely, so rows stays 0 and the method returns
            // false instead of clearing the table.
            if (strWhere != "")
            {
                rows = EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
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
		public static EvneTro.Model.Article_Review GetModel(string Field,int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, articleid, naviid, memberid, nickname, content, addtime, ip, os, browser, ishide, isaudit  ");
			strSql.Append("  from [Article_Review] ");
			// Field is chosen by the caller and compared with the parameterized id. It can
			// therefore be the key or another integer column such as articleid, and only the first
			// matching row is mapped.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            EvneTro.Model.Article_Review model = new EvneTro.Model.Article_Review();
			DataSet ds=EvneTro.DBUtility.DbHelperSQL.Query(strSql.ToString(),parameters);
			// When no row matches, the method returns null, not an empty entity, so callers must
			// check for null.
			if(ds.Tables[0].Rows.Count>0)
			{
						// A NULL column converts to an empty string, so each numeric and date
						// field is parsed only when text is present. Otherwise the field keeps the
						// default of a newly constructed model.
						if(ds.Tables[0].Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
				}
						if(ds.Tables[0].Rows[0]["articleid"].ToString()!="")
				{
					model.articleid=int.Parse(ds.Tables[0].Rows[0]["articleid"].ToString());
				}
						if(ds.Tables[0].Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(ds.Tables[0].Rows[0]["naviid"].ToString());
				}
						if(ds.Tables[0].Rows[0]["memberid"].ToString()!="")
				{
					model.memberid=int.Parse(ds.Tables[0].Rows[0]["memberid"].ToString());
				}
																																// String columns are copied without a check, so a
																																// NULL nickname, content, ip, os or browser becomes
																																// an empty string.
																																model.nickname=ds.Tables[0].Rows[0]["nickname"].ToString();
																								model.content=ds.Tables[0].Rows[0]["content"].ToString();
																if(ds.Tables[0].Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
				}
																																model.ip=ds.Tables[0].Rows[0]["ip"].ToString();
																								model.os=ds.Tables[0].Rows[0]["os"].ToString();
																								model.browser=ds.Tables[0].Rows[0]["browser"].ToString();
																if(ds.Tables[0].Rows[0]["ishide"].ToString()!="")
				{
					// A bit value may arrive as "1" or as a boolean's "True". Both are accepted,
					// case-insensitively, and any other non-empty text gives false.
					if((ds.Tables[0].Rows[0]["ishide"].ToString()=="1")||(ds.Tables[0].Rows[0]["ishide"].ToString().ToLower()=="true"))
					{
					model.ishide=true;
					}
					else
					{
						model.ishide=false;
					}
				}
						if(ds.Tables[0].Rows[0]["isaudit"].ToString()!="")
				{
					if((ds.Tables[0].Rows[0]["isaudit"].ToString()=="1")||(ds.Tables[0].Rows[0]["isaudit"].ToString().ToLower()=="true"))
					{
					model.isaudit=true;
					}
					else
					{
						model.isaudit=false;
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
        /// 获取单个字段值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                // The same field string is used both in the select list and as the column name
                // read from the result. The two must match, which a plain column name does.
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Article_Review] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row's value is returned. An empty result gives "" rather than null.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or less drops the limit. For example, Top=5, strWhere "isaudit=1" and
            // filedOrder "id desc" build "select top 5 * FROM [Article_Review] where isaudit=1
            // order by id desc".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Article_Review] ");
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
        /// 修改单条字段
        /// Return true Or false
        /// </summary>
        /// <param name="id">要修改数据的ID</param>
        /// <param name="columnName">要修改的 字段</param>
        /// <param name="value">修改后的</param>
        /// <returns>ReturnInfo</returns>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets, while the new value and the id go as
            // parameters. Their SQL types are inferred from the runtime types of value and id.
            strSql.Append("update [Article_Review] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", id)};
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                // Success means at least one row changed. A missing id gives the failure result,
                // whose message means "failed to modify data".
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改单条字段
        /// return true Or false
        /// </summary>
        /// <param name="strWhere">要修改的 条件</param>
        /// <param name="value">修改后的</param>
        /// <returns>ReturnInfo</returns>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name is not bracketed. An empty or whitespace
            // condition omits the where clause, so the update then applies to every row.
            strSql.Append("update [Article_Review] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)};
            if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false,"修改数据失败");
            }
        }
        /// <summary>
        /// 批量修改信息
        /// return true Or false
        /// </summary>
        /// <param name="id">要批量更新的ID</param>
        /// <param name="columnName">要批量修改的字段</param>
        /// <param name="value">修改后的</param>
        /// <returns></returns>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Article_Review] set  ");
            // Builds one assignment and one parameter per column, each parameter named after its
            // column. For example, {"ishide","isaudit"} with id 5 produces "set [ishide]=@ishide,
            // [isaudit]=@isaudit Where id=5". The value array must be at least as long as
            // columnName, or indexing it throws.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                // A comma goes before every assignment except the first, so the list carries no
                // trailing separator.
                if (i > 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            // The id is an int, so appending it as text adds only digits to the statement.
            strSql.Append(" Where id=" + id);
            if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false,"修改数据失败");
            }
        }
        /// <summary>
        /// 批量修改信息
        /// return true Or false
        /// </summary>
        /// <param name="strWhere">条件控制</param>
        /// <param name="columnName">要修改的字段</param>
        /// <param name="value">修改后的</param>
        /// <returns>ReturnInfo</returns>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Article_Review] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i > 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            // The columns are built the same way as in the id overload. A blank condition leaves
            // out the where clause, so every row in the table receives the new values.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false,"修改数据失败");
            }
        }
        /// <summary>
        /// 执行一条SQL语句
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        /// <returns>受影响的行数</returns>
        public static int ComplexSQL(string strQuery)
        {
            // Passes the statement straight to DbHelperSQL and returns its affected-row count.
            // Nothing here ties it to this table.
            return EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行一条SQL返回DataTable表
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        /// <returns></returns>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs any query text as given and returns its result table. Nothing here adds the
            // table name or a condition.
            return EvneTro.DBUtility.DbHelperSQL.Query(strQuery.ToString());
        }

        /// <summary>
        /// 分页获取数据列表
        /// return DataTable
        /// </summary>
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhere">条件</param>
        /// <param name="Order">排序</param>
        /// <param name="recordCount">输出参数，总记录数</param>
        /// <returns>DataTable</returns>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row,ref int recordCount)
        {
            // The eight parameters feed the paging procedure in this order. @totalRecord and
            // @TotalPage are outputs; the rest are inputs.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar, -1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)
                 };
           parameters[0].Value = "[Article_Review]";
           // Row is the selected field list, and Order is the ordering expression the procedure
           // pages by. Both are passed as text for the procedure to use.
           parameters[1].Value = Row;
           parameters[2].Value= Order;
           parameters[3].Value = strWhere;
           parameters[4].Value = PageSize;
           parameters[5].Value = PageIndex ;
           // Output direction must be set before the call so that the procedure's values can be
           // read back from these parameter objects afterwards.
           parameters[6].Direction = ParameterDirection.Output;
           parameters[7].Direction = ParameterDirection.Output;
           DataTable dt = EvneTro.DBUtility.DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
           // Only the total record count is copied out; the @TotalPage output is left unread. The
           // value is read only after RunProcedure has returned.
           recordCount = int.Parse(parameters[6].Value.ToString());
           return dt;
        }
	}
}
