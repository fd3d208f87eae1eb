/*
 * Static data access for the [User_Class] role table, which holds a name and a power text per row.
 * Each method builds SQL text or parameters and runs it through DBUtility.DbHelperSQL; nothing is
 * kept between calls. Single-record reads and writes use SqlParameters for their values, while
 * field names and where and order clauses are inserted into the text as given. Paged listing goes
 * through a stored procedure whose total record count comes back through an output parameter.
 */
using System;

namespace EvneTro.Data
{
	/// <summary>
	/// 角色模块类
	/// </summary>
	public class User_Class
	{
		public User_Class()
		{ }

        #region  BasicMethod

		/// <summary>
		/// 得到对应列的最大值 
		/// </summary>
		public static int GetMax(string Field, string strWhere)
		{
			// A max over no rows comes back as NULL, which is mapped to 0, so 0 stands for both
			// "no rows" and a real maximum of 0. strWhere is required because WHERE is always
			// written. Field must be an integer column, because the value is parsed with
			// int.Parse.
			object obj = DBUtility.DbHelperSQL.GetSingle("select max(" + Field + ") from [User_Class] where " + strWhere);
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}

		/// <summary>
		/// 得到对应列的最小值 
		/// </summary>
		public static int GetMin(string Field, string strWhere)
		{
			// Follows the same rules as GetMax: no match gives 0, a non-integer result makes
			// int.Parse throw, and strWhere may not be empty.
			object obj = DBUtility.DbHelperSQL.GetSingle("select min(" + Field + ") from [User_Class] where " + strWhere);
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}

        /// <summary>
		/// 取得这个字段指定记录的上一条记录
		/// </summary>
		public static System.Data.DataTable GetPrev(string Field, int objectId, string strWhere)
		{
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            // Sorting descending and taking the top row yields the closest lower value. For
            // example, with ids 2, 5 and 8 and objectId 5, it returns the row with id 2; an empty
            // table means there is no earlier row.
            strSql.Append("select top 1 * from [User_Class] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");

			return DBUtility.DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 取得这个字段指定记录的下一条记录
		/// </summary>
		public static System.Data.DataTable GetNext(string Field, int objectId, string strWhere)
		{
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			// Sorts ascending and takes the first row above objectId. With ids 2, 5 and 8 and
			// objectId 5, it returns the row with id 8.
			strSql.Append("select top 1 * from [User_Class] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");

			return DBUtility.DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
		/// 记录总数
		/// </summary>
		public static int GetCount(string strWhere)
		{
			// Only the exact empty string skips WHERE. count(*) returns one row even with no
			// matches, so the result is 0 rather than null in that case.
			if (strWhere != "")
			{
				return int.Parse(DBUtility.DbHelperSQL.GetSingle("select count(*) from [User_Class] where " + strWhere).ToString());
			}
			else
			{
				return int.Parse(DBUtility.DbHelperSQL.GetSingle("select count(*) from [User_Class]").ToString());
			}
		}

		/// <summary>
		/// 是否存在唯一字段 
		/// </summary>
		public static bool Exists(string strWhere)
		{
			// The decision is left to DbHelperSQL.Exists, which receives a count(1) query; a
			// condition is required because WHERE is always appended.
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("select count(1) from [User_Class]");
			strSql.Append(" where " + strWhere);
			return DBUtility.DbHelperSQL.Exists(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static Common.ReturnInfo Add(Model.User_Class model)
		{
			// Inserts name and power and, in the same batch, selects @@IDENTITY, so the new row's
			// id comes back as the scalar. That value is carried as the third argument of a
			// successful ReturnInfo.
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("insert into [User_Class](");
            strSql.Append("name,power");
			strSql.Append(") values (");
            strSql.Append("@name,@power)");
            strSql.Append(";select @@IDENTITY");
            // The parameter size caps name at 200 characters, and power is sent as Text.
            System.Data.SqlClient.SqlParameter[] parameters = {
					new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.NVarChar,200),
					new System.Data.SqlClient.SqlParameter("@power", System.Data.SqlDbType.Text)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.power;

            object obj = DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // Only a null scalar counts as failure; any returned value is taken as the new id.
            if (obj == null)
            {
                return new Common.ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new Common.ReturnInfo(true, null, obj);
            }
		}

		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(Model.User_Class model)
		{
			// Overwrites name and power for the row whose id is model.id and returns true when at
			// least one row was changed; an id with no row yields false.
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("update [User_Class] set ");
            strSql.Append("name = @name,");
            strSql.Append("power = @power");
			strSql.Append(" where id=@id ");
            // The id parameter comes first, so name and power sit at indices 1 and 2 below.
            System.Data.SqlClient.SqlParameter[] parameters = {
					new System.Data.SqlClient.SqlParameter("@id", System.Data.SqlDbType.Int,4),
					new System.Data.SqlClient.SqlParameter("@name", System.Data.SqlDbType.NVarChar,200),
					new System.Data.SqlClient.SqlParameter("@power", System.Data.SqlDbType.Text)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.name;
            parameters[2].Value = model.power;

            int rows = DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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
			// Deletes all rows matching strWhere; true means at least one row was removed.
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("delete from [User_Class] ");
			strSql.Append(" where " + strWhere);
			int rows = 0;
			// An empty strWhere skips execution, leaves rows at 0 and returns false, so the empty
			// string never reaches the database as a condition.
			if (strWhere != "")
			{
				rows = DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString());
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
		public static Model.User_Class GetModel(string Field, int id)
		{
			// Field names the column compared with @id, so callers can look up a row by id or by
			// another int column. The first matching row becomes a Model.User_Class, and no match
			// gives null.
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select id, name, power  ");
			strSql.Append("  from [User_Class] ");
			strSql.Append(" where " + Field + "=@id");
            System.Data.SqlClient.SqlParameter[] parameters = {
					new System.Data.SqlClient.SqlParameter("@id", System.Data.SqlDbType.Int,4)			};
			parameters[0].Value = id;

			Model.User_Class model = new Model.User_Class();
			// This Query overload takes parameters and returns a DataSet, whose first table holds
			// the rows.
			System.Data.DataTable dataTable = DBUtility.DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
			if (dataTable.Rows.Count > 0)
			{
				// DBNull reads as an empty string through ToString, so an empty id leaves model.id
				// at its default instead of failing int.Parse; name and power simply become empty
				// strings.
				if (dataTable.Rows[0]["id"].ToString() != "")
				{
					model.id = int.Parse(dataTable.Rows[0]["id"].ToString());
				}
				model.name = dataTable.Rows[0]["name"].ToString();
				model.power = dataTable.Rows[0]["power"].ToString();
				return model;
			}
			else
			{
				return null;
			}
		}

        /// <summary>
        /// 得到指定条件的 指定列
        /// </summary>
        /// <param name="field">所要读取的字段</param>
        /// <param name="strWhere">Where条件</param>
        /// <returns></returns>
        public static string GetFieldValue(string field, string strWhere)
        {
            // Returns the first matching row's value of field as text, or "" when no row matches.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("select ");
            // field is used both in the select list and as the column key when reading, so it has
            // to be the name that the result column will carry, such as a plain column name or an
            // alias.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [User_Class] ");
            // A blank or whitespace-only strWhere reads from all rows, and the first row returned
            // supplies the value.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            System.Data.DataTable dt = DBUtility.DbHelperSQL.Query(strSql.ToString());
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

		/// <summary>
		/// 得到一个列表
		/// </summary>
		public static System.Data.DataTable GetList(int Top, string strWhere, string filedOrder)
		{
			// A Top of 0 or less omits the top clause, and blank filters are dropped after Trim.
			// For example, Top 0, strWhere "" and filedOrder "name" give "select  *  FROM
			// [User_Class]  order by name".
			System.Text.StringBuilder strSql = new System.Text.StringBuilder();
			strSql.Append("select ");
			if (Top > 0)
			{
				strSql.Append(" top " + Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [User_Class] ");
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
			if (filedOrder.Trim() != "")
			{
				strSql.Append(" order by " + filedOrder);
			}
			return DBUtility.DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 更改一个列
        /// </summary>
        /// <param name="id">Id</param>
        /// <param name="columnName">ColumnName</param>
        /// <param name="value">Value</param>
        public static Common.ReturnInfo Amend(int id, string columnName, object value)
        {
            // Changes one bracketed column on the row with this id. The value and the id are both
            // sent as parameters, with their SQL types inferred from their runtime types. Success
            // means at least one row changed.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update [User_Class] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            System.Data.SqlClient.SqlParameter[] parameters = {
				       new System.Data.SqlClient.SqlParameter("@Value", value),
					   new System.Data.SqlClient.SqlParameter("@id", id)};

            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new Common.ReturnInfo(true);

            }
            else
            {
                return new Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// Here the column name goes in without brackets, and a blank strWhere leaves out WHERE, so
        /// every row of the table is updated.
        /// </summary>
        public static Common.ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update [User_Class] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            System.Data.SqlClient.SqlParameter[] parameters = {
					   new System.Data.SqlClient.SqlParameter("@Value", value)};

            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new Common.ReturnInfo(true);
            }
            else
            {
                return new Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 批量修改数据
        /// </summary>
        public static Common.ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            // Each column adds "[col]=@col" to the SET list, plus a parameter of the same name,
            // with commas after the first. For example, {"name","power"} with id 3 gives "set
            // [name]=@name, [power]=@power Where id=3". value is indexed alongside columnName, so
            // it needs at least as many items, and the id is written into the text as a number.
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update [User_Class] set  ");
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new System.Data.SqlClient.SqlParameter("@" + columnName[i], value[i]);
            }
            strSql.Append(" Where id=" + id);
            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new Common.ReturnInfo(true);
            }
            else
            {
                return new Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// Builds the same SET list as the id version, then adds an optional WHERE from strWhere;
        /// when strWhere is blank, all rows are updated.
        /// </summary>
        public static Common.ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            System.Text.StringBuilder strSql = new System.Text.StringBuilder();
            strSql.Append("update [User_Class] set ");
            System.Data.SqlClient.SqlParameter[] parameters = new System.Data.SqlClient.SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new System.Data.SqlClient.SqlParameter("@" + columnName[i], value[i]);
            }
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new Common.ReturnInfo(true);
            }
            else
            {
                return new Common.ReturnInfo(false, "修改数据失败");
            }
        }

		/// <summary>
		/// 在标准数据库执行语句
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			
			// Passes the caller's statement straight to ExecuteSql and returns its count; the
			// statement is not tied to the User_Class table.
			return DBUtility.DbHelperSQL.ExecuteSql(strQuery.ToString());
		}

		/// <summary>
		/// 从标准数据库取得数据
		/// </summary>
		public static System.Data.DataTable QuerySQL(string strQuery)
		{
			
			// Runs any query text and returns the resulting table, whatever tables it reads.
			return DBUtility.DbHelperSQL.Query(strQuery.ToString());
		}

		#endregion  BasicMethod
		#region  ExtensionMethod

        /// <summary>
        /// 得到分页数据
        /// </summary>
        /// <param name="PageSize">页大小</param>
        /// <param name="PageIndex">当前页</param>
        /// <param name="strWhere">Where条件</param>
        /// <param name="Order">排序</param>
        /// <param name="Row">列字符，如0,1,2,3</param>
        /// <param name="recordCount">返回记录总数</param>
        /// <returns>DataTable</returns>
        public static System.Data.DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {

            // These parameters are matched to the stored procedure by name. The two NVarChar(-1)
            // entries are nvarchar(max), so long column lists and conditions pass whole, and the
            // table name is sent already bracketed.
            System.Data.SqlClient.SqlParameter[] parameters = {
					new System.Data.SqlClient.SqlParameter("@TableName", System.Data.SqlDbType.NVarChar,255),
					new System.Data.SqlClient.SqlParameter("@Fields", System.Data.SqlDbType.NVarChar,-1),
					new System.Data.SqlClient.SqlParameter("@OrderField", System.Data.SqlDbType.NVarChar,255),
					new System.Data.SqlClient.SqlParameter("@sqlWhere", System.Data.SqlDbType.NVarChar,-1),
					new System.Data.SqlClient.SqlParameter("@pageSize", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@pageIndex", System.Data.SqlDbType.Int),
					new System.Data.SqlClient.SqlParameter("@totalRecord", System.Data.SqlDbType.Int),	
					new System.Data.SqlClient.SqlParameter("@TotalPage", System.Data.SqlDbType.Int)
				    };
            parameters[0].Value = "[User_Class]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // The total record and page counts are marked Output so that the procedure can write
            // them back.
            parameters[6].Direction = System.Data.ParameterDirection.Output;
            parameters[7].Direction = System.Data.ParameterDirection.Output;
            System.Data.DataTable result = DBUtility.DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // recordCount is set from the output value after the procedure has run. This gives the
            // caller the total across all matching rows, while the DataTable holds what the
            // procedure returned for the requested page.
            recordCount = int.Parse(parameters[6].Value.ToString());

            return result;
        }

		#endregion  ExtensionMethod
	}
}
