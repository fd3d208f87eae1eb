/*
 * Provides static data access to the [Member_Class] table. Each method builds a SQL string and
 * passes it to DbHelperSQL to run, and the class keeps no state and needs no call order. Many
 * methods take SQL fragments written by the caller, such as a where clause, a column name or an
 * order clause, and place them in the statement text as given. Record values from the model or
 * from Amend travel as SqlParameter objects. Add and Update write the name column, GetModel maps
 * one row back to a model, and the Amend overloads change one or several columns by id or by
 * condition. The paged GetList hands its work to a stored procedure that also reports the total
 * row count.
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
	/// 数据访问类:Member_Class
	/// </summary>
	public class Member_Class
	{
		/// <summary>
		/// Every member is static, so callers use the class without creating an instance.
		/// </summary>
		public Member_Class()
		{}
		#region  BasicMethod

		#region  ExtensionMethod

		/// <summary>
		/// 得到最大ID或者字段的最大值
		/// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Field and strWhere go into the statement as written, and strWhere always follows
            // where, so it must be a non-empty condition. When no row matches, max yields NULL,
            // and Convert.ToString turns that DBNull, or a null result, into an empty string.
            string value = Convert.ToString(DbHelperSQL.GetSingle("select max(" + Field + ") from [Member_Class] where " + strWhere));
            // An empty result becomes 0; anything else is parsed, so the maximum must be integer
            // text. For example, matching ids 4 and 9 give "9" and then 9, and no matching rows
            // give 0.
            return value == "" ? 0 : int.Parse(value);
        }
        /// <summary>
		/// 得到最小ID或者字段的最小值
		/// </summary>
		public static int GetMin(string Field, string strWhere)
        {
            // Built like GetMax with min in place of max, and strWhere must likewise be a
            // non-empty condition.
            string value = Convert.ToString(DbHelperSQL.GetSingle("select min(" + Field + ") from [Member_Class] where " + strWhere));
            // No match also gives 0, which the caller cannot tell apart from a real minimum of 0.
            return value == "" ? 0 : int.Parse(value);
		}
        /// <summary>
        /// 得到一个对象的上一条记录
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId ,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // objectId is written into the text as a number. A strict less-than with descending
            // order makes top 1 the nearest smaller value. With Field id holding 3, 5 and 9 and
            // objectId 5, the result is the row with id 3; with objectId 3 the table comes back
            // empty.
            strSql.Append("select top 1 * from [Member_Class] where "+ Field + "<" + objectId+" and "+ strWhere  +" order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 得到一个对象的下一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirrors GetPrev: a strict greater-than and ascending order pick the nearest larger
            // value, so objectId 5 over ids 3, 5 and 9 returns the row with id 9.
            strSql.Append("select top 1 * from [Member_Class] where " + Field + ">" + objectId+" and "+ strWhere  +" order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion  ExtensionMethod

        #region  BasicMethod
        /// <summary>
		/// 记录数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// Only the exact empty string drops the where clause and counts every row; any other
			// condition is inserted verbatim.
			if(strWhere!="")
			{
				// count(*) always yields a single value, so its text is parsed straight to int.
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Member_Class] where "+strWhere).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Member_Class]").ToString());
			}
		}

		
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Member_Class]");
			strSql.Append(" where "+strWhere );
			// DbHelperSQL.Exists decides what the count means. strWhere is required, because it
			// always follows where.
			return DbHelperSQL.Exists(strSql.ToString());
		}
		/// <summary>
		/// 增加一条数据
		/// </summary>
        public static ReturnInfo Add(EvneTro.Model.Member_Class model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Member_Class](");
			strSql.Append("name");
			strSql.Append(") values (");
			strSql.Append("@name)");		
            // A second statement in the same batch reads back the identity value made by the
            // insert, and GetSingle returns it as the first value of the result.
            strSql.Append(";select @@IDENTITY");
			SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,200)				};
			// Only name is written; the table assigns id.
			parameters[0].Value = model.name;
			object obj = DbHelperSQL.GetSingle(strSql.ToString(),parameters);
            // A null result means no identity came back and is reported as failure with a message.
            // Otherwise the new identity travels in the third argument of ReturnInfo.
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new ReturnInfo(true, null,obj);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
        public static bool Update(EvneTro.Model.Member_Class model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Member_Class] set ");
			strSql.Append("name=@name");
			// The row is chosen by model.id, so the model must carry the id of a stored row.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,200)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Any affected row counts as success; an id with no row gives false rather than an
			// exception.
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
			strSql.Append("delete from [Member_Class] ");
			// The statement is built first but runs only when strWhere is non-empty.
			strSql.Append(" where "+strWhere );
			int rows=0;
			// An empty condition skips execution and leaves rows at 0, so a blank strWhere deletes
			// nothing and returns false.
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
        public static EvneTro.Model.Member_Class GetModel(string Field, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, name  ");
			strSql.Append("  from [Member_Class] ");
			// Field picks the integer column to match against @id, and only the first matching row
			// becomes the model.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            EvneTro.Model.Member_Class model = new EvneTro.Model.Member_Class();
			// The parameterised Query overload yields a DataSet here, so its first table is taken.
			DataTable ds=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
                // A NULL id reads as an empty string and leaves model.id at its default instead of
                // reaching int.Parse.
                if (ds.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Rows[0]["id"].ToString());
                }
                model.name = ds.Rows[0]["name"].ToString();
				return model;
			}
			else
			{
				// No matching row gives null, not an empty model.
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
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
			strSql.Append(" FROM [Member_Class] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			DataTable dt = DbHelperSQL.Query(strSql.ToString());
			// field is also the key for reading the first row, so it must be one plain column name
			// that matches the result column. No rows gives an empty string. There is no order
			// clause, so which row is picked among several matches is not fixed.
			return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
		}

        /// <summary>
        /// 获得前几行数据
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less leaves out the top clause and returns every matching row.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Member_Class] ");
            // A blank or whitespace-only condition or order adds no clause. Neither may be null,
            // since Trim is called on both.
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
            // The column name goes inside square brackets. The new value is bound through @Value,
            // whose SQL type SqlParameter infers from the object passed.
            strSql.Append("update [Member_Class] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value),
				 new SqlParameter("@id",id)};

            // Success means at least one row changed; an unknown id yields a failure ReturnInfo
            // with a message.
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
            // Unlike the id overload, columnName is not bracketed. A blank strWhere leaves out the
            // where clause, so every row in the table gets the value.
            strSql.Append("update [Member_Class] set " + columnName + " =@Value ");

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
            strSql.Append("update [Member_Class] set  ");
            // Each column gets one parameter named after it. For example, columns {"name"} with
            // value {"A"} and id 7 build update [Member_Class] set [name]=@name Where id=7. value
            // needs at least as many entries as columnName.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                // Every column except the first is preceded by a comma.
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is written into the text rather than bound; as an int it renders as plain digits.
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
            strSql.Append("update [Member_Class] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                // Parameters are named the same way as in the id overload. A blank strWhere below
                // updates every row.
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

		/// <summary>
        /// 执行SQL语句，更新数据，返回影响的行数
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// Runs the caller's SQL unchanged and returns the affected row count from ExecuteSql.
			return DbHelperSQL.ExecuteSql(strQuery.ToString());
		}

		/// <summary>
		/// 执行sql语句，返回数据集
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			// Runs the caller's SQL unchanged and returns the result rows as a DataTable.
			return DbHelperSQL.Query(strQuery.ToString());
		}
        #endregion  BasicMethod

        #region  ExtensionMethod
        /// <summary>
        /// 返回指定条件的记录列表
        /// </summary>
        public static System.Data.DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Eight parameters for the paging stored procedure. Size -1 on NVarChar declares an
            // nvarchar(max) value for the field list and the where clause.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
				 	new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
				 	new SqlParameter("@pageSize",SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)	};
            // The table name is passed already bracketed. Row supplies the selected columns, Order
            // the ordering, and PageSize with PageIndex the page.
            parameters[0].Value = "[Member_Class]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // The last two are output parameters that the procedure fills with the total matching
            // rows and the total pages.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            // The page rows come back as a table named page.
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values can be read only after the procedure has run. Only the row total goes
            // back through recordCount; the page total is not used.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;

        }
		#endregion  ExtensionMethod
		#endregion  BasicMethod
	}
}
