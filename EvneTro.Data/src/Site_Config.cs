/*
 * Static data-access helpers for the [Site_Config] table. Each method builds a SQL text and hands
 * it to DbHelperSQL to run. Record values in Add, Update, GetModel and the Amend methods travel as
 * SqlParameter objects. Field, where and order arguments are spliced in as raw SQL fragments. No
 * state is kept between calls and every method is static. Results come back as ints, bools,
 * DataTables, Model.Site_Config objects, or ReturnInfo values that carry a success flag and a
 * message.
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
	///Site_Config系统管理
	/// </summary>
	public class Site_Config
	{
		public Site_Config()
		{}
		#region 基本方法=====================================

		/// <summary>
		/// 取得最大值
		/// </summary>
		///<param name="Field">要查询的栏目</param>
		///<param name="strWhere">查询条件</param>
		public static int GetMax(string Field,string strWhere)
		{
            // Field is spliced in as raw SQL, so it may be a column or an expression. strWhere
            // cannot be empty because " where " is always appended.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Site_Config] where " + strWhere);
            // MAX over no matching rows gives NULL, which arrives as DBNull. Both that and null
            // map to 0, so an empty table also reports 0.
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            // int.Parse works on the text form, so a non-integer aggregate such as 3.5 throws
            // instead of being truncated.
            return int.Parse(obj.ToString());
		}

		/// <summary>
		/// 取得最小值
		/// </summary>
		///<param name="Field">要查询的栏目</param>
		///<param name="strWhere">查询条件</param>
		public static int GetMin(string Field,string strWhere)
		{
            // Same shape as GetMax: a NULL minimum from no matching rows becomes 0, and the result
            // must parse as an int.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Site_Config] where " + strWhere);
            if (obj == null || obj == DBNull.Value)
            {
                return 0;
            }
            return int.Parse(obj.ToString());
		}

        /// <summary>
        /// 取得上一条记录
        /// </summary>
        public static System.Data.DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Takes the nearest smaller key: rows with Field below objectId, sorted descending,
            // top 1. With Field "id", objectId 7 and ids 3, 5 and 9 present, the row with id 5
            // comes back. strWhere is joined with " and ", so it cannot be empty; a condition such
            // as 1=1 stands in when no filter is wanted.
            strSql.Append("select top 1 * from [Site_Config] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }


        /// <summary>
        /// 取得下一条记录
        /// </summary>
        public static System.Data.DataTable GetNext(string Field, int objectId, string strWhere)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Mirror of GetPrev, sorted ascending: with objectId 7 and ids 3, 5 and 9, the row
            // with id 9 comes back, and no larger key gives an empty table.
            strSql.Append("select top 1 * from [Site_Config] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }
		
		/// <summary>
		/// 计算记录数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// An empty condition counts the whole table instead of adding a dangling where
			// keyword.
			if (strWhere != "")
			{
                // A COUNT query always yields one row, so its result is parsed without a null
                // check.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Site_Config] where " + strWhere).ToString());
			}
            return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Site_Config]").ToString());
		}
		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Site_Config]");
			// Unlike GetCount, the where keyword is added unconditionally, so strWhere must be
			// non-empty. DbHelperSQL.Exists turns the count(1) result into the bool.
			strSql.Append(" where "+strWhere+"" );
			return DbHelperSQL.Exists(strSql.ToString());
		}


		#endregion  基本方法

		#region 扩展方法=====================================
        #region 增、删、改=====================================
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Site_Config model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Site_Config](");
            strSql.Append("name,logo,keyword,description,notice,copyright,icp,statiscode,template,suffix,isvisit");
            strSql.Append(") values (");
            strSql.Append("@name,@logo,@keyword,@description,@notice,@copyright,@icp,@statiscode,@template,@suffix,@isvisit");
            strSql.Append(") ");
            // Appending select @@IDENTITY to the same batch returns the identity value the insert
            // generated, and GetSingle hands it back as obj.
            strSql.Append(";select @@IDENTITY");
            // The parameter sizes are the column text limits. Each array index must line up with
            // the model field assigned to it below.
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,300),
					new SqlParameter("@logo", SqlDbType.NVarChar,80),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@notice", SqlDbType.Text),
					new SqlParameter("@copyright", SqlDbType.Text),
					new SqlParameter("@icp", SqlDbType.NVarChar,200),
					new SqlParameter("@statiscode", SqlDbType.NVarChar,1000),
					new SqlParameter("@template", SqlDbType.NVarChar,80),
					new SqlParameter("@suffix", SqlDbType.NVarChar,20),
					new SqlParameter("@isvisit", SqlDbType.Bit,1)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.logo;
            parameters[2].Value = model.keyword;
            parameters[3].Value = model.description;
            parameters[4].Value = model.notice;
            parameters[5].Value = model.copyright;
            parameters[6].Value = model.icp;
            parameters[7].Value = model.statiscode;
            parameters[8].Value = model.template;
            parameters[9].Value = model.suffix;
            parameters[10].Value = model.isvisit;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is treated as a failed insert. Otherwise the new identity is passed as
            // the third ReturnInfo argument for the caller to read.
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
		public static bool Update(EvneTro.Model.Site_Config model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Site_Config] set ");
			strSql.Append(" name = @name , ");
			strSql.Append(" logo = @logo , ");
			strSql.Append(" keyword = @keyword , ");
			strSql.Append(" description = @description , ");
			strSql.Append(" notice = @notice , ");
			strSql.Append(" copyright = @copyright , ");
			strSql.Append(" icp = @icp , ");
			strSql.Append(" statiscode = @statiscode , ");
			strSql.Append(" template = @template , ");
			strSql.Append(" suffix = @suffix , ");
			strSql.Append(" isvisit = @isvisit  ");
			strSql.Append(" where id=@id ");
			// @id sits first here, so every index below is shifted by one compared with Add.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,300),
					new SqlParameter("@logo", SqlDbType.NVarChar,80),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@notice", SqlDbType.Text),
					new SqlParameter("@copyright", SqlDbType.Text),
					new SqlParameter("@icp", SqlDbType.NVarChar,200),
					new SqlParameter("@statiscode", SqlDbType.NVarChar,1000),
					new SqlParameter("@template", SqlDbType.NVarChar,80),
					new SqlParameter("@suffix", SqlDbType.NVarChar,20),
					new SqlParameter("@isvisit", SqlDbType.Bit,1)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.logo;
			parameters[3].Value = model.keyword;
			parameters[4].Value = model.description;
			parameters[5].Value = model.notice;
			parameters[6].Value = model.copyright;
			parameters[7].Value = model.icp;
			parameters[8].Value = model.statiscode;
			parameters[9].Value = model.template;
			parameters[10].Value = model.suffix;
			parameters[11].Value = model.isvisit;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero affected rows, as when no record carries model.id, gives false.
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
			strSql.Append("delete from [Site_Config] ");
			strSql.Append(" where "+strWhere);
			int rows=0;
			// An empty condition skips the statement entirely, so rows stays 0 and false is
			// returned instead of clearing the table.
			if (strWhere!="")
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

        #endregion

        #region 关于model
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static EvneTro.Model.Site_Config GetModel(string Field, int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, name, logo, keyword, description, notice, copyright, icp, statiscode, template, suffix, isvisit  ");
            strSql.Append("  from [Site_Config] ");
            // Field names the column compared against the integer parameter, so the lookup can go
            // by id or any other integer column. Only the first returned row is used.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.Site_Config model = new EvneTro.Model.Site_Config();
            // The parameterized Query call is read through Tables[0], whereas the unparameterized
            // calls elsewhere use their table result directly.
            DataTable dt = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            if (dt.Rows.Count > 0)
            {

                // DBNull converts to an empty string, so empty text marks a NULL id and leaves
                // model.id at its default.
                if (dt.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(dt.Rows[0]["id"].ToString());
                }
                // Text columns are copied through ToString, which turns NULL into an empty string
                // rather than null.
                model.name = dt.Rows[0]["name"].ToString();
                model.logo = dt.Rows[0]["logo"].ToString();
                model.keyword = dt.Rows[0]["keyword"].ToString();
                model.description = dt.Rows[0]["description"].ToString();
                model.notice = dt.Rows[0]["notice"].ToString();
                model.copyright = dt.Rows[0]["copyright"].ToString();
                model.icp = dt.Rows[0]["icp"].ToString();
                model.statiscode = dt.Rows[0]["statiscode"].ToString();
                model.template = dt.Rows[0]["template"].ToString();
                model.suffix = dt.Rows[0]["suffix"].ToString();
                if (dt.Rows[0]["isvisit"].ToString() != "")
                {
                    // The bit column may render as "1" or "True"; both count as true, and any
                    // other non-empty text counts as false. An empty (NULL) value leaves isvisit
                    // at its default.
                    if ((dt.Rows[0]["isvisit"].ToString() == "1") || (dt.Rows[0]["isvisit"].ToString().ToLower() == "true"))
                    {
                        model.isvisit = true;
                    }
                    else
                    {
                        model.isvisit = false;
                    }
                }

                return model;
            }
            else
            {
                // With no matching row the method returns null, not the empty model built above,
                // so callers must check for null.
                return null;
            }

        }

        #endregion

        #region 取得某个字段值====================
        /// <summary> 
        /// 取得某个字段值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                // The same field text is used below as the column key into the result, so it must
                // be a plain column name. For example, "name" with where "id=1" returns that row's
                // name.
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Site_Config] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // No rows gives an empty string, which looks the same as a NULL or empty value.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

        #endregion 取得某个字段值
        #region 获取列表==========================
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of zero or below leaves the row count unlimited.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Site_Config] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (filedOrder.Trim() != "")
            {
                // Example: Top 5, where "isvisit=1" and order "id desc" build "select  top 5 *
                // FROM [Site_Config]  where isvisit=1 order by id desc".
                strSql.Append(" order by " + filedOrder);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion 获取列表
        #region 改变数据===========================
        /// <summary>
        /// 更改一个列
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed and spliced in; only the value and id are parameters.
            // SqlParameter infers the SQL type from the runtime type of value.
            strSql.Append("update [Site_Config] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
            new SqlParameter("@Value",value),
            new SqlParameter("@id",id)};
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
        /// 更改表中的一个列
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload does not bracket columnName. An empty strWhere drops the where clause,
            // so every row is updated.
            strSql.Append("update [Site_Config] set " + columnName + " =@Value ");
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
        /// 更改几个列
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Site_Config] set  ");
            // There is one parameter per column, named after that column, so column names must be
            // distinct. value needs at least as many entries as columnName, matched by position.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                // Example: columns {"name","suffix"} with id 1 build "set   [name]=@name,
                // [suffix]=@suffix Where id=1".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is appended as literal text, not as a parameter.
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
        /// 更改几个列
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Site_Config] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As in the single-column overload, a blank condition updates all rows.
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

        #endregion 改变数据
        #region 执行==========================
        /// <summary>
        /// 执行无返回结果SQL
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Runs the text as given and returns the affected-row count from
            // DbHelperSQL.ExecuteSql.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行查询语句，返回DataTable
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Returns whatever table DbHelperSQL.Query produces for the raw text.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        #endregion 执行
        #region 分页==========================
        /// <summary>
        /// 得到分页数据
        /// </summary>
        /// <param name="PageSize">每页记录数</param>
        /// <param name="PageIndex">页码</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="Order">排序字段</param>
        /// <param name="Row">查询字段</param>
        /// <param name="recordCount">总记录数</param>
        /// <returns>DataTable</returns>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Paging is delegated to a stored procedure that receives the table name, field list,
            // ordering and condition as text. A size of -1 declares those text parameters as
            // nvarchar(max).
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar, 255),
                    new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),  //总记录数
					new SqlParameter("@TotalPage", SqlDbType.Int)           //总页数
					};
            parameters[0].Value = "[Site_Config]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both counts are declared as outputs, but only totalRecord is read back; TotalPage
            // stays in the array unused.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;

            DataTable result = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values are filled in only after the procedure has run, so the total is read
            // after the call and returned through the ref argument.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return result;
        }
        #endregion 分页
        #endregion 扩展方法
    }
}
