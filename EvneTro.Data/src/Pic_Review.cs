/*
 * Static data-access routines for the [Pic_Review] table: each method builds one SQL statement,
 * runs it through DBUtility.DbHelperSQL and turns the result into an int, bool, string, DataTable,
 * model object or ReturnInfo. Column names, where clauses and order-by text from the caller are
 * pasted into the statement as written, so callers must pass valid SQL fragments. Row values in
 * Add, Update, GetModel and the Amend overloads go through SqlParameter objects. No state is kept
 * between calls. The paged GetList relies on a stored procedure that returns one page of rows and
 * reports the total count through an output parameter.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
namespace EvneTro.Data
{
	/// <summary>
	/// 内容评论
	/// </summary>
	public class Pic_Review
	{
		public Pic_Review()
		{ }
		 
        #region  BasicMethod

        /// <summary>
        /// 获取最大值
        /// </summary>
        public static int GetMax(string Field,string strWhere)
        {
            // strWhere is always appended after "where", so it must hold a condition; pass
            // something like "1=1" when no filter is wanted.
            object obj = DBUtility.DbHelperSQL.GetSingle("select max("+Field+") from [Pic_Review] where "+strWhere);
            // MAX over no matching rows yields NULL, which maps to 0. Any other result is parsed
            // from its text, so Field must be an integer column: a datetime or decimal value makes
            // int.Parse throw.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获取最小值
        /// </summary>
        public static int GetMin(string Field,string strWhere)
        {
            object obj = DBUtility.DbHelperSQL.GetSingle("select min(" + Field + ") from [Pic_Review] where " + strWhere);
            // Works like GetMax: 0 when nothing matches, and Field must hold integers.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获取上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field,int objectId, string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            // Example: Field "id", objectId 10, strWhere "isaudit=1" gives "where id<10 and
            // isaudit=1 order by id desc", so the single row returned has the nearest smaller id.
            // The table is empty when there is none. strWhere is required because " and " is
            // always added.
            strSql.Append("select top 1 * from [Pic_Review] where "+Field+"<" + objectId + " and " + strWhere+" order by "+Field+" desc ");
            return DBUtility.DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取下一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The mirror of GetPrev: ">" with ascending order picks the nearest larger value of
            // Field.
            strSql.Append("select top 1 * from [Pic_Review] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DBUtility.DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>


        public static int GetCount(string strWhere)
        {
            // Only an exactly empty string skips the where clause. Whitespace is not trimmed here,
            // unlike in GetList and GetFieldValue.
            if (strWhere != "")
            {
                return int.Parse(DBUtility.DbHelperSQL.GetSingle("select count(*) from [Pic_Review] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DBUtility.DbHelperSQL.GetSingle("select count(*) from [Pic_Review]").ToString());
            }

        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // strWhere is always added after "where", so it cannot be empty. The true/false
            // decision on the count is made inside DbHelperSQL.Exists.
            strSql.Append("select count(1) from [Pic_Review]");
            strSql.Append(" where " + strWhere);
            return DBUtility.DbHelperSQL.Exists(strSql.ToString());
        }
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(Model.Pic_Review model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Pic_Review](");
            strSql.Append("memberid,naviid,picid,nickname,content,addtime,ip,os,browser,ishide,isaudit");
            strSql.Append(") values (");
            strSql.Append("@memberid,@naviid,@picid,@nickname,@content,@addtime,@ip,@os,@browser,@ishide,@isaudit");
            strSql.Append(") ");
            // Running the identity query in the same batch as the insert makes GetSingle return
            // the new row's id, which becomes the third argument of the success ReturnInfo.
            strSql.Append(";select @@IDENTITY");
            // The array positions must match the index assignments below. The declared sizes
            // follow the column widths, for example 30 for nickname and 20 for ip.
            SqlParameter[] parameters = {
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@picid", SqlDbType.Int,4),
					new SqlParameter("@nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1)};
            parameters[0].Value = model.memberid;
            parameters[1].Value = model.naviid;
            parameters[2].Value = model.picid;
            parameters[3].Value = model.nickname;
            parameters[4].Value = model.content;
            parameters[5].Value = model.addtime;
            parameters[6].Value = model.ip;
            parameters[7].Value = model.os;
            parameters[8].Value = model.browser;
            parameters[9].Value = model.ishide;
            parameters[10].Value = model.isaudit;
object obj = DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), parameters);
// A null scalar means no id came back. Otherwise the raw object from the database is passed on
// without conversion.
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
		public static bool Update(Model.Pic_Review model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Pic_Review] set ");
			            strSql.Append(" memberid = @memberid , ");
            strSql.Append(" naviid = @naviid , ");
            strSql.Append(" picid = @picid , ");
            strSql.Append(" nickname = @nickname , ");
            strSql.Append(" content = @content , ");
            strSql.Append(" addtime = @addtime , ");
            strSql.Append(" ip = @ip , ");
            strSql.Append(" os = @os , ");
            strSql.Append(" browser = @browser , ");
            strSql.Append(" ishide = @ishide , ");
            strSql.Append(" isaudit = @isaudit  ");
			// The row is chosen by model.id, and every other column is overwritten, including
			// addtime.
			strSql.Append(" where id=@id ");
			            // @id comes first here, so each index below is one higher than the
			            // matching index in Add.
			            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@picid", SqlDbType.Int,4),
					new SqlParameter("@nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1)};
			            parameters[0].Value = model.id;
            parameters[1].Value = model.memberid;
            parameters[2].Value = model.naviid;
            parameters[3].Value = model.picid;
            parameters[4].Value = model.nickname;
            parameters[5].Value = model.content;
            parameters[6].Value = model.addtime;
            parameters[7].Value = model.ip;
            parameters[8].Value = model.os;
            parameters[9].Value = model.browser;
            parameters[10].Value = model.ishide;
            parameters[11].Value = model.isaudit;

			int rows=DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// An id that matches no row gives 0 rows and therefore false.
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
			strSql.Append("delete from [Pic_Review] ");
			// strWhere is added without trimming, so a whitespace-only string still reaches
			// ExecuteSql.
			strSql.Append(" where "+strWhere);
			
			int rows=0;
			// An empty condition skips execution and returns false, so this method cannot delete
			// the whole table.
			if(strWhere!="")
			{
				rows=DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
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
		public static Model.Pic_Review GetModel(string Field,int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, memberid, naviid, picid, nickname, content, addtime, ip, os, browser, ishide, isaudit  ");
			strSql.Append("  from [Pic_Review] ");
			// Field is pasted in as the column name, while the id value is sent as a parameter.
			// GetModel("picid", 5) loads a row whose picid is 5.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			Model.Pic_Review model=new Model.Pic_Review();
			// This Query overload takes parameters, and its first table holds the rows.
			DataTable dt=DBUtility.DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			// When several rows match, only the first is read.
			if(dt.Rows.Count>0)
			{
				                // A NULL column turns into an empty string through ToString, so
				                // these checks skip NULLs and leave the model's default values in
				                // place.
				                if(dt.Rows[0]["id"].ToString()!="")
                {
                    model.id=int.Parse(dt.Rows[0]["id"].ToString());
                }
                if(dt.Rows[0]["memberid"].ToString()!="")
                {
                    model.memberid=int.Parse(dt.Rows[0]["memberid"].ToString());
                }
                if(dt.Rows[0]["naviid"].ToString()!="")
                {
                    model.naviid=int.Parse(dt.Rows[0]["naviid"].ToString());
                }
                if(dt.Rows[0]["picid"].ToString()!="")
                {
                    model.picid=int.Parse(dt.Rows[0]["picid"].ToString());
                }
                // String columns are assigned directly, so NULL becomes "".
                model.nickname=dt.Rows[0]["nickname"].ToString();
                model.content=dt.Rows[0]["content"].ToString();
                if(dt.Rows[0]["addtime"].ToString()!="")
                {
                    model.addtime=DateTime.Parse(dt.Rows[0]["addtime"].ToString());
                }
                model.ip=dt.Rows[0]["ip"].ToString();
                model.os=dt.Rows[0]["os"].ToString();
                model.browser=dt.Rows[0]["browser"].ToString();
                if(dt.Rows[0]["ishide"].ToString()!="")
                {
                    // A bit column comes back as a bool whose text is "True" or "False".
                    // Lower-casing it catches "true", and "1" covers a numeric form of the value.
                    if((dt.Rows[0]["ishide"].ToString()=="1")||(dt.Rows[0]["ishide"].ToString().ToLower()=="true"))
                    {
                        model.ishide=true;
                    }
                    else
                    {
                        model.ishide=false;
                    }
                }
                if(dt.Rows[0]["isaudit"].ToString()!="")
                {
                    if((dt.Rows[0]["isaudit"].ToString()=="1")||(dt.Rows[0]["isaudit"].ToString().ToLower()=="true"))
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
				// A null result means no row matched, so callers must check for it.
				return null;
			}
		}

		
		/// <summary>
		/// 获取字段值
		/// </summary>
		public static string GetFieldValue(string field, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// field is both selected and used below as the name of the result column. It must be a
			// single column, or an expression with that exact alias, or the lookup fails.
			if (field != "")
			{
				strSql.Append(field.ToString());
			}
			strSql.Append(" FROM [Pic_Review] ");
			// A whitespace-only strWhere counts as no filter, so the first row of the whole table
			// is read.
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}

			DataTable dt = DBUtility.DbHelperSQL.Query(strSql.ToString());
			// "" is returned both when no row matches and when the value is NULL; callers cannot
			// tell these apart.
			if (dt.Rows.Count == 0)
			{
				return "";
			}
			return dt.Rows[0][field].ToString();
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of zero or less returns every row. Example: GetList(5, "ishide=0", "addtime
			// desc") runs "select top 5 * FROM [Pic_Review] where ishide=0 order by addtime desc".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Pic_Review] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			if(filedOrder.Trim()!="")
			{
				strSql.Append(" order by " + filedOrder);
			}
			return DBUtility.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 修改一列数据
		/// </summary>
		public static ReturnInfo Amend(int id, string columnName, object value)
		{
			StringBuilder strSql=new StringBuilder();
			// The column name is put in square brackets. SqlParameter(name, object) takes its SQL
			// type from the runtime type of value.
			strSql.Append("update [Pic_Review] set [" + columnName + "] =@Value ");
			strSql.Append(" Where  id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@Value",value),
					new SqlParameter("@id", id)			};

			// Success means at least one row changed, so an unknown id gives the failure result.
			if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false,"修改数据失败");
			}
		}
		/// <summary>
		/// 根据表达式修改一列数据
		/// </summary>
		public static ReturnInfo Amend(string strWhere, string columnName, object value)
		{
			StringBuilder strSql=new StringBuilder();
			// The column name is not bracketed here. An empty strWhere leaves out the where
			// clause, so every row is updated.
			strSql.Append("update [Pic_Review] set " + columnName + " =@Value ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			SqlParameter[] parameters = {
					new SqlParameter("@Value",value)};

			if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters) > 0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false,"修改数据失败");
			}
		}

		/// <summary>
		/// 修改多列数据
		/// </summary>
		public static ReturnInfo Amend(int id, string[] columnName, object[] value)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Pic_Review] set  ");
			// Each parameter is named after its column, so value must have at least as many items
			// as columnName, and every name must also be valid as a parameter name.
			SqlParameter[] Parameter=new SqlParameter[columnName.Length];
			for (int i = 0; i < columnName.Length; i++)
			{
				// Commas go before every column except the first. Example: {"ishide","isaudit"}
				// with id 3 gives "set [ishide]=@ishide, [isaudit]=@isaudit Where id=3".
				if(i!=0)strSql.Append(",");
				strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
				Parameter[i]=new SqlParameter("@" + columnName[i] + "",value[i]);
			}

			// id is an int, so it is pasted in as digits rather than passed as a parameter.
			strSql.Append(" Where id=" + id + "");
			if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),Parameter) > 0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false,"修改数据失败");
			}
		}

		/// <summary>
		/// 根据表达式修改多列数据
		/// </summary>
		public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Pic_Review] set ");
			SqlParameter[] Parameter=new SqlParameter[columnName.Length];
			for (int i = 0; i < columnName.Length; i++)
			{
				if(i!=0)strSql.Append(",");
				strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
				Parameter[i]=new SqlParameter("@" + columnName[i] + "",value[i]);
			}

			// As in the single-column version, an empty strWhere updates every row.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),Parameter) > 0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false,"修改数据失败");
			}
		}

		/// <summary>
		/// 执行SQL语句
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// Runs any statement the caller supplies and returns ExecuteSql's result unchanged.
			return DBUtility.DbHelperSQL.ExecuteSql(strQuery.ToString());
		}
		/// <summary>
		/// 执行SQL语句
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			// Runs the caller's query text as written and returns the resulting table.
			return DBUtility.DbHelperSQL.Query(strQuery.ToString());
		}
		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// 获取由存储过程一次性完成记录的读取和总数量的统计
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {

            // These names must match the stored procedure's parameters. A size of -1 declares
            // nvarchar(max), so field lists and filters of any length fit.
            SqlParameter[] parameters = {
			        new SqlParameter("@TableName", SqlDbType.NVarChar, 255),
			        new SqlParameter("@Fields", SqlDbType.NVarChar, -1),
			        new SqlParameter("@OrderField", SqlDbType.NVarChar, 255),
			        new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1),
			        new SqlParameter("@pageSize", SqlDbType.Int),
			        new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)};
            parameters[0].Value = "[Pic_Review]";
            // Row is the column list and Order the sort field. They are passed as text, and the
            // procedure decides how they are combined with strWhere.
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Index 6 returns the total number of matching records and index 7 the page count.
            // Only the first is read back here.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt = DBUtility.DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");

            // Output values are only available after the procedure has run. The total is parsed
            // from its text, so the procedure must always set it.
            recordCount =Int32.Parse(parameters[6].Value.ToString());

            return dt;
        }

		#endregion  ExtensionMethod

    }
}
