/*
 * Static data access for the [Visit_Search] table, built on DbHelperSQL: each method composes a
 * SQL string, often splicing caller-supplied column names, WHERE conditions and ORDER BY text
 * directly into it, and hands it to DbHelperSQL for a scalar, a DataTable or an affected-row
 * count. Add, Update, GetModel and the Amend overloads bind at least some values as SqlParameter
 * objects, while the other methods expect the caller to pass complete SQL fragments. Writes report
 * success as a bool or a ReturnInfo based on affected rows. The paged GetList passes paging to the
 * stored procedure RenroraCorp_Proc_Page and hands back its total record count through a ref
 * argument. No state is kept between calls.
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
	/// 数据访问类:Visit_Search
	/// </summary>
	public class Visit_Search
	{
		/// <summary>
		/// Every member is static, so callers use the class without creating an instance.
		/// </summary>
		public Visit_Search()
		{}
		#region  基本方法

		/// <summary>
		/// 获得最大值
		/// </summary>
		public static int GetMax(string Field,string strWhere)
		{
			// " where " is always appended, so strWhere must hold a condition; Field is inserted
			// as raw SQL inside max().
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Visit_Search] where "+strWhere);
			// A null result or a DBNull (whose ToString is "") becomes 0, so an aggregate over no
			// matching rows returns 0; int.Parse throws if the column holds non-integer values.
			return (obj == null || obj.ToString() == "") ? 0 : int.Parse(obj.ToString());
		}
		
		/// <summary>
		/// 获得最小值
		/// </summary>
		public static int GetMin(string Field,string strWhere)
		{
			// Same handling as GetMax, so a result of 0 can mean either no matching rows or a true
			// minimum of 0.
			object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Visit_Search] where "+strWhere);
			return (obj == null || obj.ToString() == "") ? 0 : int.Parse(obj.ToString());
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
			// Takes the largest Field value below objectId; with ids 7, 9 and 12 and objectId 10
			// the row with 9 is returned, and when nothing qualifies the DataTable has no rows;
			// strWhere is required because " and " is always added.
			strSql.Append("select top 1 * from [Visit_Search] where "+Field+"<"+objectId.ToString()+" and "+ strWhere +" order by "+Field+" desc ");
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
			// Mirror of GetPrev, taking the smallest Field value above objectId; with the same ids
			// 7, 9, 12 and objectId 10 this returns the row with 12.
			strSql.Append("select top 1 * from [Visit_Search] where "+Field+">"+objectId.ToString()+" and "+ strWhere +" order by "+Field);
			return  DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获得记录总数
		/// </summary>
		public static int GetCount(string strWhere)
		{ 
            // An empty condition drops the where clause and counts every row of the table.
            if (strWhere != "")
            {
                // count(*) always returns exactly one row, so the scalar is parsed directly.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Visit_Search] where " + strWhere).ToString());
            
            }
            else 
            {

                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Visit_Search]").ToString());
            }
        }

		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// Unlike GetCount, an empty strWhere is not checked, so the caller must always supply
			// a condition.
			strSql.Append("select count(1) from [Visit_Search]");
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static EvneTro.Common.ReturnInfo Add(EvneTro.Model.Visit_Search model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Visit_Search](");
			strSql.Append("keyword,pinyin,result,number,addtime,updatetime");
			strSql.Append(") values (");
			strSql.Append("@keyword,@pinyin,@result,@number,@addtime,@updatetime");
			strSql.Append(") ");
			// Appending this to the same batch makes the new identity value the scalar that
			// GetSingle reads; SQL Server returns @@IDENTITY as numeric, so the value arrives as a
			// decimal rather than an int.
			strSql.Append(";select @@IDENTITY");

			// id is not inserted because the database assigns it; the array indices below must
			// stay in step with this order.
			SqlParameter[] parameters = {
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@pinyin", SqlDbType.NVarChar,300),
					new SqlParameter("@result", SqlDbType.Int,4),
					new SqlParameter("@number", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
			
			parameters[0].Value = model.keyword;
			
			parameters[1].Value = model.pinyin;
			
			parameters[2].Value = model.result;
			
			parameters[3].Value = model.number;
			
			parameters[4].Value = model.addtime;
			
			parameters[5].Value = model.updatetime;
			
            // A null scalar means no identity came back and is reported as failure; otherwise the
            // new id is passed as the third ReturnInfo argument.
            object obj= DbHelperSQL.GetSingle(strSql.ToString(),parameters);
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
		public static bool Update(EvneTro.Model.Visit_Search model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Visit_Search] set ");
			strSql.Append(" keyword = @keyword , ");
			strSql.Append(" pinyin = @pinyin , ");
			strSql.Append(" result = @result , ");
			strSql.Append(" number = @number , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" updatetime = @updatetime  ");
			// Every column, addtime included, is overwritten from the model, so a model should be
			// loaded with GetModel first when only some fields change.
			strSql.Append(" where id=@id ");

			// @id comes first here, so each value index is one higher than in Add.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@pinyin", SqlDbType.NVarChar,300),
					new SqlParameter("@result", SqlDbType.Int,4),
					new SqlParameter("@number", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
			
			parameters[0].Value = model.id;
			
			parameters[1].Value = model.keyword;
			
			parameters[2].Value = model.pinyin;
			
			parameters[3].Value = model.result;
			
			parameters[4].Value = model.number;
			
			parameters[5].Value = model.addtime;
			
			parameters[6].Value = model.updatetime;
			
			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero affected rows means no row had that id, and false is returned.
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
			strSql.Append("delete from [Visit_Search] ");
			strSql.Append(" where "+strWhere);

            int rows = 0;
            // An empty condition skips execution entirely, leaving rows at 0 and returning false
            // instead of deleting the whole table.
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
		public static EvneTro.Model.Visit_Search GetModel(string Field,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, keyword, pinyin, result, number, addtime, updatetime  ");
			strSql.Append("  from [Visit_Search] ");
			// Field is spliced in as the column compared with @id, so a lookup can use any integer
			// column; only the first returned row is read when several match.
			strSql.Append(" where "+ Field + "=@id");

			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Visit_Search model=new EvneTro.Model.Visit_Search();
			DataTable ds=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
				
																// A database NULL turns into "" through ToString, so
																// these checks leave the model's default value for
																// NULL columns instead of letting Parse throw.
																if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Rows[0]["id"].ToString());
				}
																// keyword and pinyin copy the text directly, so a
																// NULL becomes an empty string.
																model.keyword=ds.Rows[0]["keyword"].ToString();
																model.pinyin=ds.Rows[0]["pinyin"].ToString();
																if(ds.Rows[0]["result"].ToString()!="")
				{
					model.result=int.Parse(ds.Rows[0]["result"].ToString());
				}
																if(ds.Rows[0]["number"].ToString()!="")
				{
					model.number=int.Parse(ds.Rows[0]["number"].ToString());
				}
																if(ds.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Rows[0]["addtime"].ToString());
				}
																if(ds.Rows[0]["updatetime"].ToString()!="")
				{
					model.updatetime=DateTime.Parse(ds.Rows[0]["updatetime"].ToString());
				}
																				
				return model;
			}
			else
			{
				// No matching row yields null, which callers must check before use.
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
            // field serves as the select list and as the column read back from the result, so it
            // must be one column name or alias present in the output.
            if(field!="")
            {
                strSql.Append(field.ToString());
            }

		    strSql.Append(" FROM [Visit_Search] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
		    DataTable dt = DbHelperSQL.Query(strSql.ToString());
		    // Only the first row is read; an empty result and a NULL value both return "".
		    return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
		}

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int Top,string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of 0 or less leaves out TOP and returns every match; Top 5 produces "select  top
			// 5 * ...".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Visit_Search] ");
			if(strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			// filedOrder is passed without the words "order by", for example "id desc".
			if(filedOrder.Trim()!="")
			{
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
            // The column name is bracketed so it is read as an identifier, and the parameter's SQL
            // type is inferred from the runtime type of value.
            strSql.Append("update [Visit_Search] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
                    new SqlParameter("@id", id)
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
        /// 修改一列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload does not bracket the column name, and an empty strWhere updates every
            // row in the table.
            strSql.Append("update [Visit_Search] set " + columnName + " =@Value ");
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
            strSql.Append("update [Visit_Search] set  ");
            // One parameter is made per column and named after it, so columnName and value must be
            // parallel, with value at least as long; a duplicate column name also duplicates the
            // parameter name.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // For {"number","result"}, i=0 writes " [number]=@number" and i=1 writes "," then
                // " [result]=@result", giving "set   [number]=@number, [result]=@result".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is appended as literal digits rather than bound as a parameter.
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
            strSql.Append("update [Visit_Search] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // An empty condition means the listed columns are changed on every row of the table.
            if (strWhere.Trim() != "")
            {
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
            // Runs whatever statement it is given and returns the affected-row count reported by
            // ExecuteSql.
            int returnValue = DbHelperSQL.ExecuteSql(strQuery.ToString());

                return returnValue;
        }

        /// <summary>
        /// 执行查询语句
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs any query text and returns the resulting DataTable without changing it.
            return DbHelperSQL.Query(strQuery.ToString());
        }

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Size -1 on the NVarChar parameters means nvarchar(max), so field lists and
            // conditions have no length limit.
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
            parameters[0].Value = "[Visit_Search]";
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

            // "page" is the name under which RunProcedure stores the procedure's result table.
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values are only available once the procedure has run, so recordCount is read
            // afterwards; @TotalPage is requested but not passed back to the caller.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
		#endregion  基本方法
	}
}
