/*
 * Static data-access helpers for the Search_Feedback table. Each method builds SQL text and hands
 * it to DbHelperSQL, which runs it through GetSingle, Query, ExecuteSql, Exists or RunProcedure.
 * Most methods splice caller-supplied column names, where clauses and order clauses straight into
 * that text. Add, Update, GetModel and the Amend methods pass row values as SqlParameter objects
 * instead. The methods share no state, and results come back as an int, bool, DataTable, model
 * object or ReturnInfo carrying a success flag, message and optional payload.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.Model;
using EvneTro.DBUtility;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Search_Feedback
	/// </summary>
	public class Search_Feedback
	{
		/// <summary>
		/// Every member is static, so an instance holds nothing and is never needed to call them.
		/// </summary>
		public Search_Feedback()
		{}
		#region  BasicMethod

		#region  ExtensionMethod

		/// <summary>
		/// 得到最大ID或者字段的最大值
		/// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // strWhere is appended after "where" without a check, so the caller must pass a
            // condition, for example "1=1" to cover all rows.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Search_Feedback] where " + strWhere);
            // max over no matching rows comes back as SQL NULL, which arrives as DBNull; it is
            // mapped to 0, so an empty match and a real maximum of 0 both return 0.
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            // The value is parsed from its text form, so Field must name an integer column; a
            // datetime or decimal column such as addtime would make int.Parse throw.
            return int.Parse(obj.ToString());
        }
        /// <summary>
		/// 得到最小ID或者字段的最小值
		/// </summary>
		public static int GetMin(string Field, string strWhere)
        {
            // Mirrors GetMax with min, with the same required condition, the same 0 for no
            // matching rows and the same integer-column requirement.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Search_Feedback] where " + strWhere);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            return int.Parse(obj.ToString());
		}
        /// <summary>
        /// 得到一个对象的上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId ,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Example: GetPrev("id", 10, "1=1") runs "select top 1 * ... where id<10 and 1=1 order
            // by id desc", giving the row with the nearest smaller id, or an empty table when none
            // exists.
            strSql.Append("select top 1 * from [Search_Feedback] where "+ Field + "<" + objectId+" and "+ strWhere  +" order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象的下一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Ascending counterpart of GetPrev: GetNext("id", 10, "1=1") returns the row with the
            // nearest larger id, or an empty table.
            strSql.Append("select top 1 * from [Search_Feedback] where " + Field + ">" + objectId+" and "+ strWhere  +" order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion  ExtensionMethod

        #region  BasicMethod
        /// <summary>
		/// 记录数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// Only the exact empty string drops the where clause; count(*) never yields NULL, so
			// the parse always receives a number.
			if(strWhere!="")
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Search_Feedback] where "+strWhere).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Search_Feedback]").ToString());
			}
		}

		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// The condition is appended unconditionally, so strWhere must hold a valid predicate;
			// the count query is passed to DbHelperSQL.Exists to produce the bool.
			strSql.Append("select count(1) from [Search_Feedback]");
			strSql.Append(" where "+strWhere );
			return DbHelperSQL.Exists(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public static ReturnInfo Add(EvneTro.Model.Search_Feedback model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Search_Feedback](");
            strSql.Append("memberid,keyword,ismeet,result,intro,ip,os,browser,addtime");
			strSql.Append(") values (");
			strSql.Append("@memberid,@keyword,@ismeet,@result,@intro,@ip,@os,@browser,@addtime");		
			strSql.Append(") ");
            // Running SELECT @@IDENTITY in the same batch makes GetSingle return the identity
            // value created by this insert; SQL Server returns it as numeric, not int.
            strSql.Append(";select @@IDENTITY");
			// Parameters are filled by position below, so this list and the assignments after it
			// must stay in the same order when a column is added.
			SqlParameter[] parameters = {
				new SqlParameter("@memberid", SqlDbType.Int,4),
				new SqlParameter("@keyword", SqlDbType.NVarChar,300),
				new SqlParameter("@ismeet", SqlDbType.Bit,1),
				new SqlParameter("@result", SqlDbType.Int,4),
				new SqlParameter("@intro", SqlDbType.Text),
				new SqlParameter("@ip", SqlDbType.NVarChar,20),
				new SqlParameter("@os", SqlDbType.NVarChar,30),
				new SqlParameter("@browser", SqlDbType.NVarChar,30),
				new SqlParameter("@addtime", SqlDbType.DateTime)};
			parameters[0].Value = model.memberid;
			parameters[1].Value = model.keyword;
			parameters[2].Value = model.ismeet;
			parameters[3].Value = model.result;
			parameters[4].Value = model.intro;
			parameters[5].Value = model.ip;
			parameters[6].Value = model.os;
			parameters[7].Value = model.browser;
			parameters[8].Value = model.addtime;
			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
            // A null scalar is treated as failure; otherwise the new identity is carried as the
            // ReturnInfo payload.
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
        public static bool Update(EvneTro.Model.Search_Feedback model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Search_Feedback] set ");
			strSql.Append("memberid=@memberid,");
			strSql.Append("keyword=@keyword,");
			strSql.Append("ismeet=@ismeet,");
			strSql.Append("result=@result,");
			strSql.Append("intro=@intro,");
			strSql.Append("ip=@ip,");
			strSql.Append("os=@os,");
			strSql.Append("browser=@browser,");
			strSql.Append("addtime=@addtime ");
			// All nine data columns are overwritten for the row whose id equals model.id, so
			// fields left unset on the model are written back as their defaults.
			strSql.Append(" where id=@id ");
			// @id sits at index 0 here, so the value indices are shifted by one compared with Add.
			SqlParameter[] parameters = {
				new SqlParameter("@id", SqlDbType.Int,4),
				new SqlParameter("@memberid", SqlDbType.Int,4),
				new SqlParameter("@keyword", SqlDbType.NVarChar,300),
				new SqlParameter("@ismeet", SqlDbType.Bit,1),
				new SqlParameter("@result", SqlDbType.Int,4),
				new SqlParameter("@intro", SqlDbType.Text),
				new SqlParameter("@ip", SqlDbType.NVarChar,20),
				new SqlParameter("@os", SqlDbType.NVarChar,30),
				new SqlParameter("@browser", SqlDbType.NVarChar,30),
				new SqlParameter("@addtime", SqlDbType.DateTime)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.memberid;
			parameters[2].Value = model.keyword;
			parameters[3].Value = model.ismeet;
			parameters[4].Value = model.result;
			parameters[5].Value = model.intro;
			parameters[6].Value = model.ip;
			parameters[7].Value = model.os;
			parameters[8].Value = model.browser;
			parameters[9].Value = model.addtime;
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Returns false when no row has that id.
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
			strSql.Append("delete from [Search_Feedback] ");
			strSql.Append(" where "+strWhere );
			int rows=0;
			// With an empty condition no statement runs and rows stays 0, so the method returns
			// false instead of deleting every row.
			if(strWhere!="")
			{
				rows=DbHelperSQL.ExecuteSql(strSql.ToString());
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
        public static EvneTro.Model.Search_Feedback GetModel(string Field, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select id, memberid, keyword, ismeet, result, intro, ip, os, browser, addtime  ");
			strSql.Append("  from [Search_Feedback] ");
			// Field chooses which column is compared with id; GetModel("memberid", 5) fills the
			// model from the first row returned for memberid 5, and without an order by SQL Server
			// guarantees no particular row.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            EvneTro.Model.Search_Feedback model = new EvneTro.Model.Search_Feedback();
			DataTable ds=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
                // A NULL column's ToString gives "", so these checks leave the model's default
                // values for NULL columns instead of failing to parse.
                if (ds.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Rows[0]["id"].ToString());
                }
                if (ds.Rows[0]["memberid"].ToString() != "")
                {
                    model.memberid = int.Parse(ds.Rows[0]["memberid"].ToString());
                }
                model.keyword = ds.Rows[0]["keyword"].ToString();
                if (ds.Rows[0]["ismeet"].ToString() != "")
                {
                    // A bit column read into a DataTable gives "True" or "False", which the
                    // lower-cased comparison matches; "1" covers values that arrive as text.
                    if ((ds.Rows[0]["ismeet"].ToString() == "1") || (ds.Rows[0]["ismeet"].ToString().ToLower() == "true"))
                    {
                        model.ismeet = true;
                    }
                    else
                    {
                        model.ismeet = false;
                    }
                }
                if (ds.Rows[0]["result"].ToString() != "")
                {
                    model.result = int.Parse(ds.Rows[0]["result"].ToString());
                }
                model.intro = ds.Rows[0]["intro"].ToString();
                model.ip = ds.Rows[0]["ip"].ToString();
                model.os = ds.Rows[0]["os"].ToString();
                model.browser = ds.Rows[0]["browser"].ToString();
                if (ds.Rows[0]["addtime"].ToString() != "")
                {
                    // The date is formatted and parsed again in the current culture, so the round
                    // trip depends on both steps using the same culture.
                    model.addtime = DateTime.Parse(ds.Rows[0]["addtime"].ToString());
                }
				return model;
			}
			else
			{
				// null means no row matched, distinct from a row whose columns are all NULL.
				return null;
			}
		}
		
		/// <summary>
		/// 获得某字段的值
		/// </summary>
		public static string GetFieldValue(string field, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // field should be a single column name, because the result is read back by that name
            // from the first row.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
			strSql.Append(" FROM [Search_Feedback] ");
			// strWhere must not be null, since Trim is called on it; a blank value selects from
			// the whole table.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			DataTable dt = DbHelperSQL.Query(strSql.ToString());
			if (dt.Rows.Count == 0)
			{
				// An empty string is returned both when no row matches and when the first row's
				// value is NULL.
				return "";
			}
			return dt.Rows[0][field].ToString();
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of 0 or less omits the limit; GetList(5, "ismeet=1", "addtime desc") builds
            // "select  top 5 * FROM [Search_Feedback] where ismeet=1 order by addtime desc".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Search_Feedback] ");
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
        /// 更新某一个内容值
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets, and the parameter's SQL type is inferred
            // from the runtime type of value.
            strSql.Append("update [Search_Feedback] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value),
				 new SqlParameter("@id",id)};

            // Failure is reported when no row has the given id.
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
        /// 更新某条件的内容值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name is not bracketed, and a blank strWhere
            // updates every row in the table.
            strSql.Append("update [Search_Feedback] set " + columnName + " =@Value ");

            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value)};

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
        /// 更新某一条记录的多个内容值
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Search_Feedback] set  ");
            // columnName and value are paired by index, so value needs at least as many entries;
            // each parameter is named after its column.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                // Example: columns {"ip","os"} with id 7 build "set   [ip]=@ip, [os]=@os Where
                // id=7".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so it is appended as digits rather than bound as a parameter.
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
        /// 更新某条件的内容值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Search_Feedback] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                // The same pairing and naming rules as the id overload apply here.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // A blank condition leaves out the where clause, so every row receives the new values.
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
        /// 执行SQL语句，更新数据，返回影响的行数
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// Runs the caller's statement unchanged and returns the affected-row count reported by
			// DbHelperSQL.
			return DbHelperSQL.ExecuteSql(strQuery.ToString());
		}

		/// <summary>
		/// 执行sql语句，返回数据集
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			// Runs the caller's query unchanged and returns its rows.
			return DbHelperSQL.Query(strQuery.ToString());
		}
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 返回指定条件的记录列表
        /// </summary>
        public static System.Data.DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // The arguments go to the paging stored procedure: table name, field list (Row), order
            // field, condition, page size and page index, plus two output parameters for the
            // totals.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
				 	new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
				 	new SqlParameter("@pageSize",SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)	};
            parameters[0].Value = "[Search_Feedback]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both totals are output parameters, so their values are only available after
            // RunProcedure has run.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // recordCount receives the total matching-row count reported by the procedure, apart
            // from the rows of the returned page.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;

        }
		#endregion  ExtensionMethod
		#endregion  BasicMethod
	}
}
