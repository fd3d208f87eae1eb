/*
 * Builds SQL text for the [Upload] table and runs it through DbHelperSQL, using static methods
 * only, so no state is kept between calls. Add, Update and GetModel move the name, folder, suffix,
 * isuse, useinfo and timestamp columns between typed SqlParameters or result rows and
 * EvneTro.Model.Upload. Many other methods splice caller-given columns, conditions and ordering
 * into the statement text. Outcomes are returned as DataTables, as bools based on affected rows,
 * or as a ReturnInfo with a success flag, a message and, for Add, the new identity. Paging goes
 * through a stored procedure that also reports the total record count.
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
	/// 数据访问类:Upload
	/// </summary>
	public class Upload
	{
		/// <summary>
		/// Empty constructor; all members are static.
		/// </summary>
		public Upload()
		{}

        #region BasicMethod

        #region GetMax

        /// <summary>
        /// Returns the largest Field value among rows matching strWhere, which always follows where
        /// and so must be a non-empty predicate. Example: with strWhere "isuse=1" over ids 4, 9 and
        /// 15, where only 4 and 9 are in use, the result is 9.
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Upload] where " + strWhere);
            // A NULL aggregate arrives as DBNull, whose text is empty, so this check returns 0
            // when nothing matched; a real maximum of 0 looks identical.
            if (obj == null || obj.ToString() == "")
            {
                return 0;
            }
            // The value must print as a whole number within int range, otherwise int.Parse throws.
            return int.Parse(obj.ToString());
        }

        #endregion GetMax

        #region GetMin

        /// <summary>
        /// Returns the smallest Field value among matching rows, with the same rule of returning 0
        /// when nothing matched.
        /// </summary>
        public static int GetMin(string Field, string strWhere)
		{
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Upload] where " + strWhere);
            if (obj == null || obj.ToString() == "")
            {
                return 0;
            }
            return int.Parse(obj.ToString());
		}

        #endregion GetMin

        /// <summary>
        /// Returns the nearest row below objectId in Field order. With ids 2, 5 and 8 and objectId
        /// 6, the filter keeps 2 and 5, and the descending sort makes 5 the single returned row.
        /// strWhere follows and, so it must be a real predicate such as "1=1". An empty result
        /// table means no earlier row exists.
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from [Upload] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Returns the nearest row above objectId: with the same ids and objectId 6, the ascending
        /// sort returns row 8.
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from [Upload] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到记录数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // An empty condition counts every row; otherwise the text becomes the where predicate.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Upload] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Upload]").ToString());
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // where is always added, so strWhere must not be empty; how the count becomes a bool
            // is left to DbHelperSQL.Exists.
            strSql.Append("select count(1) from [Upload]");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Upload model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Upload](");
            strSql.Append("name,folder,suffix,isuse,useinfo,addtime,updatetime");
			strSql.Append(") values (");
			strSql.Append("@name,@folder,@suffix,@isuse,@useinfo,@addtime,@updatetime)");
			// Running select @@IDENTITY in the same batch makes GetSingle return the id assigned
			// to the inserted row. @@IDENTITY is numeric in SQL Server, so the boxed value is a
			// decimal.
			strSql.Append(";select @@IDENTITY");
			// name, folder and suffix are declared as nvarchar with sizes 200, 80 and 10, and
			// isuse is sent as a bit.
			SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,200),
					new SqlParameter("@folder", SqlDbType.NVarChar,80),
					new SqlParameter("@suffix", SqlDbType.NVarChar,10),
					new SqlParameter("@isuse", SqlDbType.Bit,1),
					new SqlParameter("@useinfo", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
			parameters[0].Value = model.name;
			parameters[1].Value = model.folder;
			parameters[2].Value = model.suffix;
			parameters[3].Value = model.isuse;
			parameters[4].Value = model.useinfo;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.updatetime;
			object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
			// A null scalar means no identity came back and is reported as failure; otherwise the
			// id is passed back as the third ReturnInfo argument.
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
		public static bool Update(EvneTro.Model.Upload model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Upload] set ");
            strSql.Append("name = @name,");
            strSql.Append("folder = @folder,");
            strSql.Append("suffix = @suffix,");
            strSql.Append("isuse = @isuse,");
            strSql.Append("useinfo = @useinfo,");
            strSql.Append("addtime = @addtime,");
            strSql.Append("updatetime = @updatetime");
			// All seven data columns are overwritten from the model and the row is found only by
			// model.id, so the model should be fully populated, for example by GetModel, before
			// the call.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,200),
					new SqlParameter("@folder", SqlDbType.NVarChar,80),
					new SqlParameter("@suffix", SqlDbType.NVarChar,10),
					new SqlParameter("@isuse", SqlDbType.Bit,1),
					new SqlParameter("@useinfo", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.folder;
			parameters[3].Value = model.suffix;
			parameters[4].Value = model.isuse;
			parameters[5].Value = model.useinfo;
			parameters[6].Value = model.addtime;
			parameters[7].Value = model.updatetime;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero affected rows, meaning no row has that id, yields false.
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
            strSql.Append("delete from [Upload] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // The delete runs only when strWhere is non-empty; otherwise rows stays 0 and false is
            // returned without calling the database.
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
            // false covers both the skipped call and a condition that matched no rows.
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
        public static EvneTro.Model.Upload GetModel(string Field, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, name, folder, suffix, isuse, useinfo, addtime, updatetime  ");
			strSql.Append("  from [Upload] ");
			// Field names the column matched against id, so a lookup by any integer column works;
			// only the first returned row is mapped.
			strSql.Append(" where " + Field + "=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Upload model=new EvneTro.Model.Upload();
			// The parameterised Query overload yields a DataSet, so the first table is taken.
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
                // A NULL column prints as an empty string, and these checks keep the model's
                // default in that case rather than letting a parse throw.
                if (dt.Rows[0]["id"].ToString() != "")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
				// name, folder and suffix are copied as text, so NULL becomes an empty string.
				model.name=dt.Rows[0]["name"].ToString();
				model.folder=dt.Rows[0]["folder"].ToString();
				model.suffix=dt.Rows[0]["suffix"].ToString();
				if(dt.Rows[0]["isuse"].ToString()!="")
				{
					// A bit column reads back as a bool whose text is "True" or "False", which the
					// lower-cased comparison with "true" catches, while "1" covers a numeric form.
					// Any other non-empty text sets false, and NULL leaves the default.
					if((dt.Rows[0]["isuse"].ToString()=="1")||(dt.Rows[0]["isuse"].ToString().ToLower()=="true"))
					{
						model.isuse=true;
					}
					else
					{
						model.isuse=false;
					}
				}
				model.useinfo=dt.Rows[0]["useinfo"].ToString();
				if(dt.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(dt.Rows[0]["addtime"].ToString());
				}
				if(dt.Rows[0]["updatetime"].ToString()!="")
				{
					model.updatetime=DateTime.Parse(dt.Rows[0]["updatetime"].ToString());
				}
				return model;
			}
			else
			{
				// null means no row matched Field = id.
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
            // field is both the select list and the column read from the result, so it must be one
            // plain column name such as "folder"; an aliased or computed column would not be found
            // under that name.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Upload] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // No matching row returns an empty string; a NULL value returns one too, so the two
            // look alike.
            if (dt.Rows.Count == 0)
            {
                return "";
            }
            // When several rows match, only the first row's value is used.
            return dt.Rows[0][field].ToString();
        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or below means no top clause, so all matching rows are returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
            strSql.Append(" FROM [Upload] ");
			// A blank strWhere or filedOrder drops that clause. Example: Top 0, strWhere "isuse=0"
			// and filedOrder "" give select * FROM [Upload] where isuse=0 with no ordering.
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
            // The column name is wrapped in brackets; value and id are parameters whose SQL types
            // come from their runtime types.
            strSql.Append("update [Upload] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = { 
					 new SqlParameter("@Value", value),
                     new SqlParameter("@id", id)  
										};

            // An id with no matching row gives a failed ReturnInfo with a message.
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
            // No brackets are added here, so the caller controls how columnName is quoted.
            strSql.Append("update [Upload] set " + columnName + " =@Value ");
            
            // A blank strWhere leaves out where, so the update applies to the whole table.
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
            strSql.Append("update [Upload] set  ");
            // Each columnName[i] is paired with value[i] and also names its parameter, so value
            // must be at least as long as columnName and names must not repeat. Example:
            // {"isuse","useinfo"} with id 12 builds set [isuse]=@isuse, [useinfo]=@useinfo Where
            // id=12.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is concatenated as digits rather than bound as a parameter.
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
            strSql.Append("update [Upload] set ");
            // Built like the id overload, but a blank strWhere omits where and so updates every
            // row.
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

        #endregion BasicMethod

        #region ExtensionMethod

        /// <summary>
        /// Executes the given statement unchanged and returns the affected-row count from
        /// ExecuteSql.
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        /// <summary>
        /// Executes the given query unchanged and returns its rows.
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
            // The stored procedure does the paging from the table name, the field list Row, the
            // sort Order, the condition, and the page size and index. The -1 sizes mean
            // nvarchar(max), and the last two parameters are outputs.
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage",SqlDbType.Int)};
            parameters[0].Value = "[Upload]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt= DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output is read only after RunProcedure has executed. Only @totalRecord is copied
            // out, into recordCount, whose incoming value is ignored, and @TotalPage is not read.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion ExtensionMethod
    }
}
