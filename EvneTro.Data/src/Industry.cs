/*
 * Gives static data access for the [Industry] table, whose rows hold an id and a name, following
 * the same pattern as DownLoad_Class. Each method composes one SQL statement or a stored-procedure
 * call and runs it through DbHelperSQL, returning a scalar, a DataTable, a bool or a ReturnInfo.
 * The name value and Amend values are sent as parameters, while conditions, field names and
 * ordering text are concatenated as given. Nothing is cached or shared, so the calls are
 * independent of each other.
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
	/// 数据访问类:Industry
	/// </summary>
	public class Industry
	{
		/// <summary>
		/// There are no instance members; every method is static.
		/// </summary>
		public Industry()
		{}
		#region  基本方法

		/// <summary>
		/// 获得最大值
		/// </summary>
		public static int GetMax(string Field,string strWhere)
		{
			// strWhere follows a fixed where, so it must be a non-empty predicate such as 1=1.
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Industry] where "+strWhere);
			// Besides null and DBNull, an empty text result also maps to 0, so no matching rows
			// and a real maximum of 0 both return 0.
			if (obj == null || obj == DBNull.Value || obj.ToString() == "") return 0;
			return int.Parse(obj.ToString());
		}
		
		/// <summary>
		/// 获得最小值
		/// </summary>
		public static int GetMin(string Field,string strWhere)
		{
			object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Industry] where "+strWhere);
			// Uses the same mapping to 0 for a missing minimum.
			if (obj == null || obj == DBNull.Value || obj.ToString() == "") return 0;
			return int.Parse(obj.ToString());
		}
		
		/// <summary>
		/// 得到上一条记录
		/// </summary>
		/// <param name="Field">自动增长字段名</param>
		/// <param name="objectId">Id</param>
		/// <param name="strWhere">查询条件</param>
		public static DataTable GetPrev(string Field, int objectId, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// For example, Field "id", objectId 4 and "1=1" select the row with the largest id
			// below 4, or return an empty table when 4 is the lowest.
			strSql.Append("select top 1 * from [Industry] where "+Field+"<"+objectId.ToString()+" and "+ strWhere +" order by "+Field+" desc ");
			return DbHelperSQL.Query(strSql.ToString());
		}
		
		/// <summary>
		/// 得到下一条记录
		/// </summary>
		/// <param name="Field">自动增长字段名</param>
		/// <param name="objectId">Id</param>
		/// <param name="strWhere">查询条件</param>
		public static DataTable GetNext(string Field, int objectId, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Ascending order returns the nearest larger value of Field, or an empty table when
			// objectId is the last.
			strSql.Append("select top 1 * from [Industry] where "+Field+">"+objectId.ToString()+" and "+ strWhere +" order by "+Field);
			return  DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public static int GetCount(string strWhere)
		{ 
            // Only an exactly empty string leaves out the where clause.
            if (strWhere != "")
            {
                // count(*) always yields one row, so the scalar can be parsed directly.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Industry] where " + strWhere).ToString());
            
            }
            else 
            {

                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Industry]").ToString());
            }
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Industry]");
			// The where is always written, so strWhere cannot be empty.
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static EvneTro.Common.ReturnInfo Add(EvneTro.Model.Industry model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Industry](");
			strSql.Append("name");
			strSql.Append(") values (");
			strSql.Append("@name");
			strSql.Append(") ");
			// The identity value generated by this insert comes back as the batch's scalar result.
			strSql.Append(";select @@IDENTITY");

			// name is the only inserted column; the id column is not listed in the insert.
			SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,800)};
			
			parameters[0].Value = model.name;
			
            object obj= DbHelperSQL.GetSingle(strSql.ToString(),parameters);
            // A null scalar is reported as a failed ReturnInfo with a message; otherwise the new
            // identity is the third argument.
            if (obj == null)
            {
                return new EvneTro.Common.ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(true, null, obj);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Industry model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Industry] set ");
			strSql.Append(" name = @name  ");
			strSql.Append(" where id=@id ");

			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,800)};
			
			// id is at index 0 and name at 1, matching the order of the array.
			parameters[0].Value = model.id;
			
			parameters[1].Value = model.name;
			
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// False when no row has model.id.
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
			strSql.Append("delete from [Industry] ");
			strSql.Append(" where "+strWhere);

            int rows = 0;
            // An empty condition never executes, so rows stays 0 and the result is false.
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
		/// 获得数据实体
		/// </summary>
		public static EvneTro.Model.Industry GetModel(string Field,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, name  ");
			strSql.Append("  from [Industry] ");
			// Field chooses which integer column is compared with @id.
			strSql.Append(" where "+ Field + "=@id");

			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Industry model=new EvneTro.Model.Industry();
			// The parameterised Query result is a DataSet, so its first table is used and only its
			// first row is read.
			DataTable ds=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
				
																// A NULL id reads back as "", leaving the default id
																// on the model.
																if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Rows[0]["id"].ToString());
				}
																// A NULL name becomes an empty string.
																model.name=ds.Rows[0]["name"].ToString();
																				
				return model;
			}
			else
			{
				// No matching row gives null, not an empty model.
				return null;
			}
		}
		/// <summary>
		/// 获得字段值
		/// </summary>
		public static string GetFieldValue(string field, string strWhere)
		{
		    StringBuilder strSql=new StringBuilder();
		    strSql.Append("select ");
            if(field!="")
            {
                // field doubles as the column read from the result, so it must be one plain column
                // name. For example, "name" with "id=2" returns that name, or "" when there is no
                // row.
                strSql.Append(field.ToString());
            }

		    strSql.Append(" FROM [Industry] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
		    DataTable dt = DbHelperSQL.Query(strSql.ToString());
		    return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of 0 or below drops the limit, so every matching row is returned.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Industry] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			if(filedOrder.Trim()!="")
			{
				// filedOrder is written straight after order by and may list several columns with
				// asc or desc.
				strSql.Append(" order by " + filedOrder);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 修改列
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed, and the type of @Value is inferred from the object
            // passed in.
            strSql.Append("update [Industry] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
                    new SqlParameter("@id", id)
                                        };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                // Success needs at least one row with this id to be updated.
                return new EvneTro.Common.ReturnInfo(true);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改一列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column is not bracketed here; a blank strWhere updates every row.
            strSql.Append("update [Industry] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)
                                    };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改多列
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Industry] set  ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                // A comma is written before every assignment except the first.
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                // Parameter names come from the column names, so duplicates would clash, and value
                // needs at least columnName.Length entries.
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is concatenated as integer text after the assignments.
            strSql.Append(" Where id=" + id);
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改多列
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Industry] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            if (strWhere.Trim() != "")
            {
                // With no condition the listed columns are set on every row.
                strSql.Append(" where " + strWhere);
            }
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new EvneTro.Common.ReturnInfo(true);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 执行万能SQL语句
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // The statement is executed as given, and the affected-row count from ExecuteSql is
            // passed back.
            int returnValue = DbHelperSQL.ExecuteSql(strQuery.ToString());

                return returnValue;
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // The query is run as given and may reference any table.
            return DbHelperSQL.Query(strQuery.ToString());
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            SqlParameter[] parameters = {
					    new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                        new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                        new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
                        new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                        new SqlParameter("@pageSize", SqlDbType.Int),
                        new SqlParameter("@pageIndex", SqlDbType.Int),
			            new SqlParameter("@totalRecord", SqlDbType.Int),
                        new SqlParameter("@TotalPage", SqlDbType.Int)};
            //需要访问的表名，也可是多个表联合查询
            parameters[0].Value = "[Industry]";
            //要显示的字段列表
            parameters[1].Value = Row;
            //排序字段（注不需要加order　by）
            parameters[2].Value = Order;
            //查询条件,注不需要加where
            parameters[3].Value = strWhere;
            //每页多少条记录
            parameters[4].Value = PageSize;
            //当前第几页
            parameters[5].Value = PageIndex;
            //输出总记录数
            parameters[6].Direction = ParameterDirection.Output;
            //输出总页数
            parameters[7].Direction = ParameterDirection.Output;

            // The procedure is called with "page" as the result name, and the output parameters
            // hold their values once it has returned.
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Only the total record count is read back, and the total page output is left unused.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
		#endregion  基本方法
	}
}
