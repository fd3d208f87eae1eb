/*
 * Static data-access helpers for the [Video_Review] table, all routed through DbHelperSQL, with no
 * shared state between calls. Most methods splice caller-supplied column names, where clauses and
 * order clauses straight into the SQL text, so callers must pass valid SQL fragments. Add, Update,
 * GetModel and the Amend overloads bind row values through SqlParameter arrays instead. Results
 * come back as scalars, DataTables, a model instance, bools or ReturnInfo objects, and the paged
 * GetList hands the total row count back through a ref argument.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EvneTro.Common;
using EvneTro.DBUtility;
using EvneTro.Model;
namespace EvneTro.Data
{
	/// <summary>
	/// Video_Review
	/// </summary>
	public class Video_Review
	{
		public Video_Review()
		{}
		#region  BasicMethod
        /// <summary>
        /// 获得最大值
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Max over no matching rows yields a database NULL, which the next line turns into 0.
            // int.Parse means Field must be a column whose value prints as an integer; a datetime
            // column, for example, throws FormatException.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Video_Review] where " + strWhere);
            if (obj == null || obj == DBNull.Value) return 0;
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获得最小值
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Returns 0 both when nothing matches and when the true minimum is 0, so callers
            // cannot tell those cases apart.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Video_Review] where " + strWhere);
            if (obj == null || obj == DBNull.Value) return 0;
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Finds the nearest smaller value by keeping only rows below objectId, sorting
            // descending and taking the first. With ids 3, 7 and 12 and objectId 10, row 7 comes
            // back. " and " is always appended, so strWhere must be a non-empty condition such as
            // "1=1". An empty table means there is no previous row.
            strSql.Append("select top 1 * from [Video_Review] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 下一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev in ascending order. With ids 3, 7 and 12 and objectId 10, row 12
            // comes back.
            strSql.Append("select top 1 * from [Video_Review] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得记录总数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string selects the unfiltered count. count(*) always yields a
            // number, so the Parse below does not see NULL.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Video_Review] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Video_Review]").ToString());
            }
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Video_Review]");
            // The where keyword is always appended, so an empty strWhere produces an incomplete
            // statement.
            strSql.Append(" where " + strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Video_Review model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Video_Review](");
			strSql.Append("videoid,naviid,memberid,nickname,content,addtime,ip,os,browser,ishide,isaudit");
			strSql.Append(") values (");
			strSql.Append("@videoid,@naviid,@memberid,@nickname,@content,@addtime,@ip,@os,@browser,@ishide,@isaudit");
			strSql.Append(") ");
			// The batch ends with a select of the identity value, so GetSingle returns the new
			// row's id rather than a row count.
			strSql.Append(";select @@IDENTITY");
			// Add binds parameters by array position, so this order must match the value
			// assignments below. The sizes cap the text fields, for example 30 characters for
			// nickname and 20 for ip.
			SqlParameter[] parameters = {
					new SqlParameter("@videoid", SqlDbType.Int,4),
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
			parameters[0].Value = model.videoid;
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

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar means the insert produced no identity to return.
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            // The identity travels as the third ReturnInfo argument. @@IDENTITY is numeric in SQL
            // Server, so obj is a decimal and callers needing an int must convert it.
            return new ReturnInfo(true, null, obj);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Video_Review model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Video_Review] set ");
			strSql.Append(" videoid = @videoid , ");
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
			// Here @id sits at index 0, so every other value lands one slot later than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@videoid", SqlDbType.Int,4),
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
			parameters[0].Value = model.id;
			parameters[1].Value = model.videoid;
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

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
			// True only when a row with model.id exists; updating an unknown id returns false
			// without an error.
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
		/// 批量删除数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Video_Review] ");
            // The statement is built even for an empty condition, but the guard below skips
            // execution, so an empty strWhere deletes nothing and returns false.
            strSql.Append(" where " + strWhere);
            int rows = 0;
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
		public static EvneTro.Model.Video_Review GetModel(string Field,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, videoid, naviid, memberid, nickname, content, addtime, ip, os, browser, ishide, isaudit  ");
			strSql.Append("  from [Video_Review] ");
            // Field picks the column compared with id. Passing "videoid" with 42, for example,
            // loads a review of video 42 rather than review 42. The value itself is bound as a
            // parameter.
            strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// The model is only returned when a row is found; otherwise the method returns null.
			EvneTro.Model.Video_Review model=new EvneTro.Model.Video_Review();
            DataTable dt = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
			// Only the first row is read; if several rows match Field, which one comes first is
			// not fixed because there is no order by.
			if(dt.Rows.Count>0)
			{
				// A database NULL prints as "", so each of these checks leaves the property at its
				// default instead of letting Parse throw.
				if(dt.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
				if(dt.Rows[0]["videoid"].ToString()!="")
				{
					model.videoid=int.Parse(dt.Rows[0]["videoid"].ToString());
				}
				if(dt.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(dt.Rows[0]["naviid"].ToString());
				}
				if(dt.Rows[0]["memberid"].ToString()!="")
				{
					model.memberid=int.Parse(dt.Rows[0]["memberid"].ToString());
				}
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
					// A bit column arrives as a bool that prints "True", so lower-casing matches
					// "true"; "1" is also accepted, and any other non-empty text counts as false.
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
				return null;
			}
		}
        /// <summary>
        /// 获得数据表一行的某一个字段
        /// </summary>
        /// <param name="field">字段</param>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            // Produces, for example, "select nickname FROM [Video_Review]  where id=5".
            strSql.Append(" FROM [Video_Review] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            if (dt.Rows.Count == 0) return "";
            // The result column is looked up by the same text that was selected, so field must be
            // a single plain column name. Any rows after the first are ignored, and no rows gives
            // "".
            return dt.Rows[0][field].ToString();
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // A Top of 0 or less means no limit. Top 5, "isaudit=1" and "id desc" give "select
            // top 5 * FROM [Video_Review] where isaudit=1 order by id desc". A null strWhere or
            // filedOrder throws on Trim.
            if (Top > 0)
			{
                strSql.Append(" top " + Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Video_Review] ");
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
        ///修改一列数据
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed while the value is bound. The two-argument SqlParameter
            // constructor infers the database type from the value's runtime type.
            strSql.Append("update [Video_Review] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
                    new SqlParameter("@id",id)
                                        };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            return new ReturnInfo(false, "修改数据失败");
        }
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name here is not bracketed.
            strSql.Append("update [Video_Review] set " + columnName + " =@Value ");
            // An empty or whitespace strWhere leaves out the where clause, so every row in the
            // table is updated.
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
            return new ReturnInfo(false, "修改数据失败");
        }
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Video_Review] set  ");
            // One parameter per column, and value is read at the same index. A shorter value array
            // throws IndexOutOfRangeException, and extra values are ignored.
            SqlParameter[] parame = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Each parameter is named after its column. {"ishide","isaudit"} with id 5 builds
                // "set [ishide]=@ishide, [isaudit]=@isaudit Where id=5".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parame[i] = new SqlParameter("@" + columnName[i], value[i]);

            }
            // id is an int, so it is appended to the text directly instead of being bound.
            strSql.Append(" Where id=" + id);
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parame);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            return new ReturnInfo(false, "修改数据失败");
        }
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Video_Review] set ");
            SqlParameter[] parame = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parame[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As in the single-column overload, a blank strWhere applies the update to all rows.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parame);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            return new ReturnInfo(false, "修改数据失败");
        }


        /// <summary>
        /// 执行复杂SQL语句
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Returns whatever DbHelperSQL.ExecuteSql reports for the statement, typically the
            // affected row count.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行查询SQL语句
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs arbitrary query text and returns its result as a DataTable.
            return DbHelperSQL.Query(strQuery.ToString());
        }

        #endregion  BasicMethod

        /// <summary>
        /// 一般显示列表
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // A size of -1 on NVarChar maps to nvarchar(max), so the column list and where clause
            // have no length limit.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar, 255),				// 表名
                    new SqlParameter("@Fields", SqlDbType.NVarChar, -1),// 需要返回的列
                    new SqlParameter("@OrderField", SqlDbType.NVarChar, 255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1),
					new SqlParameter("@pageSize", SqlDbType.Int),				// 每页多少条记录
                    new SqlParameter("@pageIndex", SqlDbType.Int),// 当前第几页
					new SqlParameter("@totalRecord", SqlDbType.Int),    // 总记录数
                    new SqlParameter("@TotalPage", SqlDbType.Int)
                                        };
            // The stored procedure receives the table name, column list (Row), order field and
            // filter as text, and pages the results server-side.
            parameters[0].Value = "[Video_Review]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;

            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both counts are output parameters filled by the procedure, but only totalRecord is
            // handed back to the caller.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values exist only after RunProcedure returns, so this read must stay after
            // the call. A NULL count prints as "" and makes Parse throw.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
	}
}
