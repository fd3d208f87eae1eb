/*
 * Builds SQL against the [Job_Engage] table and runs it through DbHelperSQL, with every member
 * static, so no state is shared between calls. Single-value reads (max, min, count, one field)
 * come back through GetSingle or Query, and writes return a bool or a ReturnInfo that carries
 * success, a message and, for inserts, the new key. Most methods splice caller-supplied column
 * names and filter text straight into the statement, while record values travel as SqlParameters.
 * Whole records move between a row and an EvneTro.Model.Job_Engage through Add, Update and
 * GetModel, and paged listing goes through a stored procedure that also reports the total row
 * count.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.DBUtility;
using EvneTro.Model;//Please add references
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类: 招聘人才
	/// </summary>
	public class Job_Engage
	{
		#region  基本方法

        /// <summary>
        /// 获得最大 Field
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Field and strWhere are inserted as raw SQL text, so callers must pass a valid column
            // name and a non-empty condition, since the statement always contains " where ".
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Job_Engage] where " + strWhere + "");
            // A max over zero matching rows comes back empty rather than as a number, so that case
            // maps to 0 instead of reaching int.Parse; a result of "42" parses to 42.
            if (obj == null || obj.ToString() == "") return 0;
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获得最小
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax, so an empty match also yields 0, which callers cannot tell
            // apart from a real minimum of 0.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Job_Engage] where " + strWhere + "");
            if (obj == null || obj.ToString() == "") return 0;
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获取上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Takes the nearest smaller value of Field: filtering on Field < objectId and sorting
            // descending with top 1 gives the neighbour just below, e.g. ids 3, 5, 9 with objectId
            // 9 return the row with 5.
            strSql.Append("select top 1 * from [Job_Engage] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获取下一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: Field > objectId with an ascending sort and top 1 gives the next
            // larger key, and an empty table means there is no next record.
            strSql.Append("select top 1 * from [Job_Engage] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());
        }

		/// <summary>
		/// 获取记录总数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// An empty strWhere drops the where clause so all rows are counted; any other text is
			// used verbatim as the condition.
			if (strWhere != "")
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Job_Engage] where " + strWhere).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Job_Engage]").ToString());
			}
		}

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Job_Engage]");
			// strWhere is always appended after " where ", so an empty string does not count all
			// rows here as it does in GetCount.
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Job_Engage model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Job_Engage](");
			strSql.Append("memberid,jobid,naviid,realname,photo,seat,place,sex,age,education,jobexperience,professional,tel,email,onlinetools,address,explain,ip,os,browser,addtime");
			strSql.Append(") values (");
			strSql.Append("@memberid,@jobid,@naviid,@realname,@photo,@seat,@place,@sex,@age,@education,@jobexperience,@professional,@tel,@email,@onlinetools,@address,@explain,@ip,@os,@browser,@addtime");
			strSql.Append(") ");
			// Appending select @@IDENTITY to the same batch makes GetSingle return the identity
			// value produced by this insert.
			strSql.Append(";select @@IDENTITY");
			// Parameters are bound by name in the SQL, but values are assigned by array index
			// below, so this array order and the index assignments must stay in step when a column
			// is added.
			SqlParameter[] parameters={
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@jobid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@realname", SqlDbType.NVarChar,30),
					new SqlParameter("@photo", SqlDbType.NVarChar,80),
					new SqlParameter("@seat", SqlDbType.NVarChar,20),
					new SqlParameter("@place", SqlDbType.NVarChar,20),
					new SqlParameter("@sex", SqlDbType.Bit,1),
					new SqlParameter("@age", SqlDbType.Int,4),
					new SqlParameter("@education", SqlDbType.Text),
					new SqlParameter("@jobexperience", SqlDbType.Text),
					new SqlParameter("@professional", SqlDbType.Text),
					new SqlParameter("@tel", SqlDbType.NVarChar,200),
					new SqlParameter("@email", SqlDbType.NVarChar,200),
					new SqlParameter("@onlinetools", SqlDbType.NVarChar,200),
					new SqlParameter("@address", SqlDbType.NVarChar,200),
					new SqlParameter("@explain", SqlDbType.Text),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
			parameters[0].Value = model.memberid;
			parameters[1].Value = model.jobid;
			parameters[2].Value = model.naviid;
			parameters[3].Value = model.realname;
			parameters[4].Value = model.photo;
			parameters[5].Value = model.seat;
			parameters[6].Value = model.place;
			parameters[7].Value = model.sex;
			parameters[8].Value = model.age;
			parameters[9].Value = model.education;
			parameters[10].Value = model.jobexperience;
			parameters[11].Value = model.professional;
			parameters[12].Value = model.tel;
			parameters[13].Value = model.email;
			parameters[14].Value = model.onlinetools;
			parameters[15].Value = model.address;
			parameters[16].Value = model.explain;
			parameters[17].Value = model.ip;
			parameters[18].Value = model.os;
			parameters[19].Value = model.browser;
			parameters[20].Value = model.addtime;

			// A null scalar is treated as a failed insert; otherwise the new id is handed back as
			// the ReturnInfo payload for the caller to read.
			object obj=DbHelperSQL.GetSingle(strSql.ToString(),parameters);
				if (obj == null)
				{
					return new ReturnInfo(false,"添加数据失败");
				}
			return new ReturnInfo(true,(string)null,obj);
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Job_Engage model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Job_Engage] set ");
			strSql.Append(" memberid = @memberid , ");
			strSql.Append(" jobid = @jobid , ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" realname = @realname , ");
			strSql.Append(" photo = @photo , ");
			strSql.Append(" seat = @seat , ");
			strSql.Append(" place = @place , ");
			strSql.Append(" sex = @sex , ");
			strSql.Append(" age = @age , ");
			strSql.Append(" education = @education , ");
			strSql.Append(" jobexperience = @jobexperience , ");
			strSql.Append(" professional = @professional , ");
			strSql.Append(" tel = @tel , ");
			strSql.Append(" email = @email , ");
			strSql.Append(" onlinetools = @onlinetools , ");
			strSql.Append(" address = @address , ");
			strSql.Append(" explain = @explain , ");
			strSql.Append(" ip = @ip , ");
			strSql.Append(" os = @os , ");
			strSql.Append(" browser = @browser , ");
			strSql.Append(" addtime = @addtime  ");
			// Every column except id is overwritten from the model, so a model that is only partly
			// filled clears the other columns; the Amend overloads change single columns instead.
			strSql.Append(" where id=@id ");
			// Here @id sits at index 0, which shifts every other index by one compared with Add;
			// the assignments below follow that offset.
			SqlParameter[] parameters={
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@jobid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@realname", SqlDbType.NVarChar,30),
					new SqlParameter("@photo", SqlDbType.NVarChar,80),
					new SqlParameter("@seat", SqlDbType.NVarChar,20),
					new SqlParameter("@place", SqlDbType.NVarChar,20),
					new SqlParameter("@sex", SqlDbType.Bit,1),
					new SqlParameter("@age", SqlDbType.Int,4),
					new SqlParameter("@education", SqlDbType.Text),
					new SqlParameter("@jobexperience", SqlDbType.Text),
					new SqlParameter("@professional", SqlDbType.Text),
					new SqlParameter("@tel", SqlDbType.NVarChar,200),
					new SqlParameter("@email", SqlDbType.NVarChar,200),
					new SqlParameter("@onlinetools", SqlDbType.NVarChar,200),
					new SqlParameter("@address", SqlDbType.NVarChar,200),
					new SqlParameter("@explain", SqlDbType.Text),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.memberid;
			parameters[2].Value = model.jobid;
			parameters[3].Value = model.naviid;
			parameters[4].Value = model.realname;
			parameters[5].Value = model.photo;
			parameters[6].Value = model.seat;
			parameters[7].Value = model.place;
			parameters[8].Value = model.sex;
			parameters[9].Value = model.age;
			parameters[10].Value = model.education;
			parameters[11].Value = model.jobexperience;
			parameters[12].Value = model.professional;
			parameters[13].Value = model.tel;
			parameters[14].Value = model.email;
			parameters[15].Value = model.onlinetools;
			parameters[16].Value = model.address;
			parameters[17].Value = model.explain;
			parameters[18].Value = model.ip;
			parameters[19].Value = model.os;
			parameters[20].Value = model.browser;
			parameters[21].Value = model.addtime;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Success means at least one row matched the model's id, so an id that does not exist
			// returns false without an exception.
			if (rows > 0)
			{
				return true;
			}
			return false;
		}

		/// <summary>
		/// 删除一条数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Job_Engage] ");
			strSql.Append(" where "+strWhere);
			// rows starts at 0 and the delete runs only for a non-empty strWhere, so an empty
			// condition never clears the table and simply returns false.
			int rows=0;
			if(strWhere!="")
			{
				rows=DbHelperSQL.ExecuteSql(strSql.ToString());
			}
			if (rows > 0)
			{
				return true;
			}
			return false;
		}


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
		public static EvneTro.Model.Job_Engage GetModel(string Field,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, memberid, jobid, naviid, realname, photo, seat, place, sex, age, education, jobexperience, professional, tel, email, onlinetools, address, explain, ip, os, browser, addtime  ");
			strSql.Append("  from [Job_Engage] ");
            // Field names the column that is matched against @id, so the same method can look a
            // record up by id, memberid or jobid; only the first returned row is mapped.
            strSql.Append(" where " + Field + "=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// DbHelperSQL.Query with parameters returns a DataSet here, hence Tables[0], unlike
			// the parameterless overload that returns a DataTable.
			EvneTro.Model.Job_Engage model=new EvneTro.Model.Job_Engage();
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
				// A database NULL turns into "" through ToString, so numeric and date columns are
				// parsed only when non-empty and otherwise keep the model's default value.
				if(dt.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
				if(dt.Rows[0]["memberid"].ToString()!="")
				{
					model.memberid=int.Parse(dt.Rows[0]["memberid"].ToString());
				}
				if(dt.Rows[0]["jobid"].ToString()!="")
				{
					model.jobid=int.Parse(dt.Rows[0]["jobid"].ToString());
				}
				if(dt.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(dt.Rows[0]["naviid"].ToString());
				}
				// Text columns are copied as they are, so a NULL becomes an empty string rather
				// than null.
				model.realname=dt.Rows[0]["realname"].ToString();
				model.photo=dt.Rows[0]["photo"].ToString();
				model.seat=dt.Rows[0]["seat"].ToString();
				model.place=dt.Rows[0]["place"].ToString();
				if(dt.Rows[0]["sex"].ToString()!="")
				{
					// Accepts both "1" and a case-insensitive "true", covering a bit column
					// rendered as a boolean string; any other non-empty text sets false.
					if((dt.Rows[0]["sex"].ToString()=="1")||(dt.Rows[0]["sex"].ToString().ToLower()=="true"))
					{
						model.sex=true;
					}
					else
					{
						model.sex=false;
					}
				}
				if(dt.Rows[0]["age"].ToString()!="")
				{
					model.age=int.Parse(dt.Rows[0]["age"].ToString());
				}
				model.education=dt.Rows[0]["education"].ToString();
				model.jobexperience=dt.Rows[0]["jobexperience"].ToString();
				model.professional=dt.Rows[0]["professional"].ToString();
				model.tel=dt.Rows[0]["tel"].ToString();
				model.email=dt.Rows[0]["email"].ToString();
				model.onlinetools=dt.Rows[0]["onlinetools"].ToString();
				model.address=dt.Rows[0]["address"].ToString();
				model.explain=dt.Rows[0]["explain"].ToString();
				model.ip=dt.Rows[0]["ip"].ToString();
				model.os=dt.Rows[0]["os"].ToString();
				model.browser=dt.Rows[0]["browser"].ToString();
				if(dt.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(dt.Rows[0]["addtime"].ToString());
				}
				return model;
			}
			else
			{
				// No match returns null rather than an empty model, so callers must check before
				// using the result.
				return null;
			}
		}
        /// <summary>
		/// 获得字段值
		/// </summary>
		public static string GetFieldValue(string field,  string strWhere)
		{
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                // field is both the select list and the column name read back, so it must be a
                // single column or an alias whose name matches.
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Job_Engage] ");
            if (strWhere.Trim() != "")
            {
                // Without a condition the value comes from whatever row the database returns
                // first.
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Zero rows produce "", the same result as a NULL in the first row.
            if (dt.Rows.Count == 0) return "";
            return dt.Rows[0][field].ToString();
		}
		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of 0 or less returns every matching row; for example Top 5, strWhere "jobid=3"
			// and filedOrder "id desc" build select top 5 * FROM [Job_Engage] where jobid=3 order
			// by id desc.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Job_Engage] ");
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

        //修改字段
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column is wrapped in brackets while the value goes through @Value, so its SQL
            // type is inferred from the runtime type of value.
            strSql.Append("update [Job_Engage] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),new SqlParameter("@id", id)			};
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, (string)null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        //修改字段
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload the column name is not bracketed, and an empty strWhere
            // leaves off the where clause, so every row in the table is updated.
            strSql.Append("update [Job_Engage] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)			};
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, (string)null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        //修改字段
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Job_Engage] set  ");
            // columnName and value are paired by index, so value needs at least as many elements
            // as columnName; each column name also serves as its parameter name, so a column may
            // not appear twice.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // With id 7 and columns tel and email this builds update [Job_Engage] set [tel]=@tel,
            // [email]=@email Where id=7.
            strSql.Append(" Where id=" + id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, (string)null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        //修改字段
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Job_Engage] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As in the single-column string overload, an empty strWhere applies the set list to
            // all rows.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, (string)null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        #endregion
        #region SQL语句

        /// <summary>
        /// 执行SQL语句 count
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Runs the caller's statement verbatim and returns DbHelperSQL.ExecuteSql's count.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 根据条件查询数据库 count
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Passes any select straight through, so the result's columns depend entirely on
            // strQuery.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        /// <summary>
        /// 分页获取数据列表 strWhere 和orderby 两个字符加前缀
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // A size of -1 declares the nvarchar parameters as nvarchar(max), so long field lists
            // and conditions are not cut off.
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)};
            // The table name is fixed here, while the field list, order field and condition come
            // from the caller as SQL text for the procedure to use.
            parameters[0].Value = "[Job_Engage]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // @totalRecord and @TotalPage are filled in by the procedure, not supplied by this
            // method.
            parameters[6].Direction = ParameterDirection.Output;//设置为输出值
            parameters[7].Direction = ParameterDirection.Output;//设置为输出值

            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output parameter values exist only after the procedure has run, so recordCount must
            // be read after RunProcedure; PageSize and PageIndex are passed to the procedure
            // unchanged.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion
    }
}
