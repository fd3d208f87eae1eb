/*
 * Provides static access to the [Product_Class] SQL Server table, one stateless call per
 * operation, each building a statement and running it through DbHelperSQL. Inserts, full updates
 * and single-row loads go through EvneTro.Model.Product_Class with typed parameters for every
 * column. Counting, existence, lookups, neighbour rows, listing, deletes and partial updates
 * instead take SQL fragments from the caller: column names, conditions and sort clauses. Outcomes
 * come back as plain values, DataTables, models, or ReturnInfo objects that carry a success flag,
 * a message and, for inserts, the new identity. A stored procedure does the paging and writes back
 * the total count.
 */
using System;
using System.Data;       //加入数据集    用到.Tables[0]时需要引入这个名称空间
using System.Text;       //加入 StringBuilder的引用    
using System.Data.SqlClient;
using EvneTro.DBUtility; //加入 调用公共类下的 DbHelperSQL.cs 数据访问类
using EvneTro.Common;

namespace EvneTro.Data
{
	/// <summary>
	/// 产品类型表
	/// </summary>
	public class Product_Class
	{
		public Product_Class()
		{}

		#region 开放方法 ,给各个表调用，需要传入表名:[Product_Class]
		/// <summary>
		/// 得到某表某字段的最大值
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="strWhere">where条件</param>
		public static  int GetMax(string Field, string strWhere) 
		{
			// The statement always ends in "where " plus strWhere, so an empty condition cannot be
			// used; pass "1=1" to cover the table. If nothing matches, the NULL aggregate becomes
			// 0. For orderid values 2, 4 and 9 the result is 9. A value that is not an integer
			// makes int.Parse throw.
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Product_Class] where " + strWhere);
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}
		/// <summary>
		/// 得到某表某字段的最小值
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="strWhere">where条件</param>
		public static  int GetMin(string Field, string strWhere)
		{
			// Like GetMax, this needs a non-empty condition and returns 0 when nothing matches.
			// Orderid values 2, 4 and 9 give 2.
			object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Product_Class] where " + strWhere);
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}
		/// <summary>
		/// 得到某表某字段  上一条 记录，如果没有返回一个空DataTable
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="objectId">条件值</param>
		/// <param name="strWhere">where条件(不包括ID条件)</param>
		public static  DataTable GetPrev(string Field,int objectId,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Only values strictly below objectId qualify, and descending order makes the first of
			// them the closest. With ids 1, 6 and 8 and objectId 6 the row with id 1 is returned,
			// and for objectId 1 the table is empty. strWhere follows AND, so it must be a full
			// condition.
			strSql.Append("select top 1 * from [Product_Class] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 得到某表某字段  下一条 记录，如果没有返回一个空DataTable
		/// </summary>
		/// <param name="Field">字段名</param>
		/// <param name="objectId">条件值</param>
		/// <param name="strWhere">where条件(不包括ID条件)</param>
		public static  DataTable GetNext(string Field,int objectId,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Values strictly above objectId in ascending order put the closest first. Ids 1, 6, 8
			// with objectId 6 return id 8, and objectId 8 returns an empty table.
			strSql.Append("select top 1 * from [Product_Class] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 得到记录数 无条件，返回表全部记录数
		/// </summary>
		public static  int GetCount(string strWhere)
		{
			// The test is against the exact empty string with no trim. A whitespace-only argument
			// therefore still appends WHERE, while "" counts the whole table.
			if (strWhere !="")
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Class] where " + strWhere).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Class]").ToString());
			}
		}
		/// <summary>
		/// 判断 一个记录是否存在
		/// </summary>
		/// <param name="strWhere">where条件</param>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Product_Class]");
			// Trimming means both "" and "  " query the whole table.
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			return DbHelperSQL.Exists(strSql.ToString());
		}
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Product_Class model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Product_Class](");
            strSql.Append("name,orderid,naviid,picpath,keyword,description,parent,intro");
            strSql.Append(") values (");
            strSql.Append("@name,@orderid,@naviid,@picpath,@keyword,@description,@parent,@intro");
            strSql.Append(") ");
            // Appending SELECT @@IDENTITY to the same batch returns the identity assigned to the
            // new row as the only scalar. No id value is supplied. The value is numeric in SQL
            // Server rather than int.
            strSql.Append(";select @@IDENTITY");
            // Each parameter carries a declared SQL type and size that matches its column position
            // in the INSERT list, with intro sent as Text.
            SqlParameter[] parameters = {
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@orderid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@parent", SqlDbType.Int,4),
					new SqlParameter("@intro", SqlDbType.Text)};
            parameters[0].Value = model.name;
            parameters[1].Value = model.orderid;
            parameters[2].Value = model.naviid;
            parameters[3].Value = model.picpath;
            parameters[4].Value = model.keyword;
            parameters[5].Value = model.description;
            parameters[6].Value = model.parent;
            parameters[7].Value = model.intro;

            // Null from GetSingle becomes a failure ReturnInfo. Otherwise the identity is returned
            // as ReturnInfo's third argument.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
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
		public static bool Update(EvneTro.Model.Product_Class model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Product_Class] set ");
			strSql.Append(" name = @name , ");
			strSql.Append(" orderid = @orderid , ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" picpath = @picpath , ");
			strSql.Append(" keyword = @keyword , ");
			strSql.Append(" description = @description , ");
			strSql.Append(" parent = @parent , ");
			strSql.Append(" intro = @intro  ");
			strSql.Append(" where id=@id ");
			// @id leads the array though it closes the statement. Because parameters are matched
			// by name, adding a column means adding it both to the SET list and to this array with
			// its value.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@orderid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@parent", SqlDbType.Int,4),
					new SqlParameter("@intro", SqlDbType.Text)};
			// All eight data columns are replaced by the model's values. A model built from
			// scratch would blank keyword, intro and the rest, so load it with GetModel first.
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.orderid;
			parameters[3].Value = model.naviid;
			parameters[4].Value = model.picpath;
			parameters[5].Value = model.keyword;
			parameters[6].Value = model.description;
			parameters[7].Value = model.parent;
			parameters[8].Value = model.intro;

			// True only if some row had the model's id. An unknown id gives false without an
			// error.
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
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
		/// 删除一条数据，可批量删除
		/// </summary>
        public static bool DeleData(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Product_Class] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // An empty string skips the database entirely and reports false, so nothing is
            // deleted. A non-empty condition such as "parent=3" can remove several rows in one
            // call and reports true if any were removed.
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
		/// 得到一个对象实体，可按不同的键值字段得到不同的对象实体
		/// </summary>
		/// <param name="id">记录Id值</param>
		/// <param name="Field">字段名</param>
		public static  EvneTro.Model.Product_Class GetModel(string Field,int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, name, orderid, naviid, picpath, keyword, description, parent, intro  ");
			strSql.Append("  from [Product_Class] ");
			// The column to match comes from Field and the value is bound as @id.
			// GetModel("parent", 5) thus returns the first row whose parent is 5; which one is not
			// fixed without ORDER BY.
			strSql.Append(" where " + Field + "=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Product_Class model=new EvneTro.Model.Product_Class();
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
				// NULL columns read back as "", so the integer guards skip parsing and leave the
				// model's defaults. The string columns below simply receive "".
				if(dt.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(dt.Rows[0]["id"].ToString());
				}
				model.name=dt.Rows[0]["name"].ToString();
				if(dt.Rows[0]["orderid"].ToString()!="")
				{
					model.orderid=int.Parse(dt.Rows[0]["orderid"].ToString());
				}
				if(dt.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(dt.Rows[0]["naviid"].ToString());
				}
				model.picpath=dt.Rows[0]["picpath"].ToString();
				model.keyword=dt.Rows[0]["keyword"].ToString();
				model.description=dt.Rows[0]["description"].ToString();
				if(dt.Rows[0]["parent"].ToString()!="")
				{
					model.parent=int.Parse(dt.Rows[0]["parent"].ToString());
				}
				model.intro=dt.Rows[0]["intro"].ToString();
				return model;
			}
			else
			{
				// The result is null when no row matched, so callers must test it before use.
				return null;
			}
		}
		/// <summary>
		///  执行SQL语句，得到某一个记录的数据容器 field只能填一个字段
		/// </summary>
		public static  string GetFieldValue(string field,string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			if(field!="")
			{
				strSql.Append(field.ToString());
			}
			strSql.Append(" FROM [Product_Class] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where " + strWhere );
			}
			DataTable dt = DbHelperSQL.Query(strSql.ToString());
			// No matching row gives "" instead of an index error. The column is looked up by the
			// same field text, so it must be a bare column name, not an expression or a list.
			if (dt.Rows.Count == 0)
			{
				return "";
			}
			return dt.Rows[0][field].ToString();  
		}
		/// <summary>
		/// 获得数据列表(比DataSet效率高，推荐使用)
		/// </summary>
		public static  DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top 0 or negative puts no row limit on the result. GetList(0, "parent=5", "orderid")
			// lists every row with parent 5 sorted by orderid, and blank arguments drop their
			// clauses.
			if(Top>0)
			{
				strSql.Append(" top " + Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Product_Class] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where " + strWhere);
			}
			if(filedOrder.Trim()!="")
			{
				strSql.Append(" order by " + filedOrder);
			}
			return DbHelperSQL.Query(strSql.ToString());
		}
		
        /// <summary>
        /// 更新一个字段的值
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column is bracketed and concatenated, while value and id are bound with types
            // inferred at run time. A ReturnInfo with false means no row had that id.
            strSql.Append("update [Product_Class] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value),
					new SqlParameter("@id",id)
            };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更新一个字段的值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Without brackets the column name goes in bare. When strWhere is blank there is no
            // WHERE, so every row receives the value.
            strSql.Append("update [Product_Class] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value",value)
            };
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更新多个字段的值
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Class] set  ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            // Column i pairs with value[i] through a parameter named after the column. Both arrays
            // need matching lengths and at least one entry, and a name listed twice clashes. For
            // {"orderid","parent"}, {1,5} and id 3 the SET list reads [orderid]=@orderid,
            // [parent]=@parent, followed by Where id=3.
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i]=new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            // The id goes in as literal integer text, not as a parameter.
            strSql.Append(" Where id=" + id);
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 更新多个字段的值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Class] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i]=new SqlParameter("@" + columnName[i] + "", value[i]);
            }
            // A blank condition leaves no WHERE, so all rows take the listed values.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            if (rows > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// Runs whatever statement the caller supplies and returns the affected-row count from
			// ExecuteSql.
			return DbHelperSQL.ExecuteSql(strQuery.ToString());
		}
		/// <summary>
		/// 执行一条查询语句，得到数据集
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			// Any SELECT text is passed through as given, so it may read tables other than
			// [Product_Class].
			return DbHelperSQL.Query(strQuery.ToString());
		}
		/// <summary>
		/// 通用数据列表分页存储过程
		/// </summary>
		/// <param name="PageSize">显示大小</param>
		/// <param name="PageIndex">页码</param>
		/// <param name="strWhere">条件,条件必须用括号,如:(id = 1),如果没有传递空格</param>
		/// <param name="Order">排序,如:id desc,name asc,如果没有传递空格</param>
		/// <param name="Row">显示字段,如:id,guid,title,click,注意不需要写select,如果没有传递空格</param>
		public static DataTable GetList(int PageSize,int PageIndex,string strWhere,string Order,string Row,ref int recordCount)
		{
			SqlParameter[] parameters =
					{
						new SqlParameter("@TableName", SqlDbType.NVarChar,255),
						new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
						new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
						new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
						new SqlParameter("@pageSize",SqlDbType.Int),
						new SqlParameter("@pageIndex",SqlDbType.Int),
						new SqlParameter("@totalRecord",SqlDbType.Int),
						new SqlParameter("@TotalPage",SqlDbType.Int)
					};
			// The bracketed table name, the field list, the sort, the condition and the page
			// arguments are passed as typed parameters. Size -1 declares nvarchar(max) for the
			// field list and condition.
			parameters[0].Value = "[Product_Class]";
			parameters[1].Value = Row;
			parameters[2].Value = Order;
			parameters[3].Value = strWhere;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
		    // Both totals are output parameters, but only @totalRecord is read back.
		    parameters[6].Direction = ParameterDirection.Output;
		    parameters[7].Direction = ParameterDirection.Output;
			
			DataTable dt=DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page",parameters,"page");
			
			// This read must follow RunProcedure, because output values are filled in only once it
			// completes. A NULL total becomes "" and makes int.Parse throw.
			recordCount = int.Parse(parameters[6].Value.ToString());
			
			return dt;
		}

		#endregion  开放方法
	}
}
