/*
 * Maps the [Product_Brand] table to static methods that compose SQL strings and run them through
 * DbHelperSQL, with no stored state and no required order of calls. Callers pass where clauses,
 * column names and ordering as SQL fragments, which are concatenated into the statement. Field
 * data travels as typed SqlParameter values. Add, Update and GetModel cover the name, orderid,
 * naviid, picpath, keyword, description, parent and intro columns plus id. The Amend overloads
 * edit chosen columns by id or by condition, and the paged GetList calls a stored procedure that
 * also reports how many rows matched.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.DBUtility;//Please add references
using EvneTro.Model;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Product_Brand
	/// </summary>
	public class Product_Brand
	{
		/// <summary>
		/// No fields exist, and every method is static, so no instance is needed.
		/// </summary>
		public Product_Brand()
		{}
		#region BasicMethod

		/// <summary>
		/// 得到最大ID
		/// </summary>
		public static int GetMax(string Field,string strWhere)
		{
			// Field and strWhere are joined into the text, and strWhere is always placed after
			// where, so an empty one leaves a bare where.
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Product_Brand] where "+strWhere+"");
			// max over no rows gives NULL, which becomes 0 here. Other results are parsed as int,
			// so ids 8 and 15 return 15.
			if (obj == null || obj == DBNull.Value) return 0;
			return int.Parse(obj.ToString());
		}

        /// <summary>
        /// 得到最小ID
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax with min, and the same 0 result for a null or DBNull value.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Product_Brand] where "+strWhere+"");
            if (obj == null || obj == DBNull.Value) return 0;
            return int.Parse(obj.ToString());
        }
        /// <summary>
        /// 得到前一条记录
        /// </summary>
        public static DataTable GetPrev(string Field,int objectId,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // objectId is written in as a number. Less-than with descending order yields the
            // nearest lower row: with ids 2, 7 and 10 and objectId 10, the row with id 7.
            strSql.Append("select top 1 * from [Product_Brand] where "+Field+"<"+objectId+" and "+strWhere+" order by "+Field+" desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 得到后一条记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId,string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Greater-than with ascending order yields the nearest higher row: with ids 2, 7 and
            // 10 and objectId 2, the row with id 7. No higher row gives an empty table.
            strSql.Append("select top 1 * from [Product_Brand] where "+Field+">"+objectId+" and "+strWhere+" order by "+Field+"" );
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 获取记录总数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // An exact empty string counts all rows; any other text is used as the condition.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Brand] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Brand]").ToString());
            }
        }
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("select count(1) from [Product_Brand]");
			// strWhere is mandatory here because it always follows where; DbHelperSQL.Exists turns
			// the count into the result.
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Product_Brand model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Product_Brand](");			
			// id is not listed, so the table supplies it.
			strSql.Append("name,orderid,naviid,picpath,keyword,description,parent,intro");
			strSql.Append(") values (");
            strSql.Append("@name,@orderid,@naviid,@picpath,@keyword,@description,@parent,@intro");            
            strSql.Append(") ");
            // The trailing select returns the identity created by this insert within the same
            // batch.
            strSql.Append(";select @@IDENTITY");
			// The order of this array must match the value assignments below, since values are set
			// by index.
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
			// intro is bound as the Text type, with no length limit on the parameter.
			parameters[7].Value = model.intro;
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result means no identity was returned and yields a failure message; otherwise
            // the identity rides in ReturnInfo's third argument.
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
		public static bool Update(EvneTro.Model.Product_Brand model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Product_Brand] set ");
			strSql.Append(" name = @name , ");
			strSql.Append(" orderid = @orderid , ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" picpath = @picpath , ");
			strSql.Append(" keyword = @keyword , ");
			strSql.Append(" description = @description , ");
			strSql.Append(" parent = @parent , ");
			strSql.Append(" intro = @intro  ");			
			// Every listed column is overwritten for the row whose id equals model.id, so unset
			// model fields are written too.
			strSql.Append(" where id=@id ");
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
			// id sits first in this array, so each later index is shifted by one from the Add
			// method.
			parameters[0].Value = model.id;
			parameters[1].Value = model.name;
			parameters[2].Value = model.orderid;
			parameters[3].Value = model.naviid;
			parameters[4].Value = model.picpath;
			parameters[5].Value = model.keyword;
			parameters[6].Value = model.description;
			parameters[7].Value = model.parent;
			parameters[8].Value = model.intro;

			// Any changed row means true; an id that matches nothing gives false.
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
		/// 批量删除数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Product_Brand] ");
			strSql.Append(" where "+strWhere);
            int rows = 0;
            // The delete runs only for a non-empty condition. A blank strWhere returns false
            // without deleting.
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
		public static EvneTro.Model.Product_Brand GetModel(string Field,int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, name, orderid, naviid, picpath, keyword, description, parent, intro  ");			
			strSql.Append("  from [Product_Brand] ");
			// Field names the column compared with @id, and only the first result row is mapped.
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Product_Brand model=new EvneTro.Model.Product_Brand();
			// The parameterised Query returns a DataSet; its first table holds the row.
			DataTable ds=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
            if (ds.Rows.Count > 0)
			{
								// Integer columns are parsed only when non-empty, so a NULL leaves
								// the model's default value rather than failing in int.Parse.
								if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Rows[0]["id"].ToString());
				}
																				// String columns are copied directly, and a NULL
																				// becomes an empty string.
																				model.name=ds.Rows[0]["name"].ToString();
																if(ds.Rows[0]["orderid"].ToString()!="")
				{
					model.orderid=int.Parse(ds.Rows[0]["orderid"].ToString());
				}
																if(ds.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(ds.Rows[0]["naviid"].ToString());
				}
																model.picpath=ds.Rows[0]["picpath"].ToString();
																model.keyword=ds.Rows[0]["keyword"].ToString();
																model.description=ds.Rows[0]["description"].ToString();
																if(ds.Rows[0]["parent"].ToString()!="")
				{
					model.parent=int.Parse(ds.Rows[0]["parent"].ToString());
				}
																model.intro=ds.Rows[0]["intro"].ToString();
						            return model;
            }
            else
            {
                // No row found returns null.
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
            // An empty field adds nothing to the select list.
            if (field != "")
                strSql.Append(field.ToString());
            strSql.Append(" FROM [Product_Brand] ");
            if (strWhere.Trim() != "")
                strSql.Append(" where "+ strWhere);
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // No matching rows returns an empty string.
            if (dt.Rows.Count == 0) return "";
            // field also indexes the result column, so it must be one bare column name matching
            // the result. The first row is used, and without ordering that row is not fixed when
            // several match.
            return dt.Rows[0][field].ToString();
        }
		/// <summary>
		/// 获得前几行数据
		/// </summary>
		public static DataTable GetList(int Top, string strWhere,string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// A Top of zero or below omits the limit.
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Product_Brand] ");
			// A whitespace-only condition or order is ignored. Trim on a null argument would
			// throw.
			if(strWhere.Trim()!="")
            {
				strSql.Append(" where "+strWhere);
            }
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
			return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 修改一个字段值
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed. @Value and @id are bound, and their SQL types are
            // inferred from the values passed.
            strSql.Append("update [Product_Brand] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");

            SqlParameter[] parameters = {
                                        new SqlParameter("@Value",value ),
					                    new SqlParameter("@id", id)                       
					                    };
            // Success needs at least one updated row; otherwise the result carries a failure
            // message.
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
        /// 修改一个字段值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload does not bracket columnName.
            strSql.Append("update [Product_Brand] set " + columnName + " =@Value ");

            SqlParameter[] parameters = { new SqlParameter("@Value", value) };
            // A blank condition omits where and updates every row.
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
        /// 修改一个编辑（多个字段）
        /// </summary> 
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Brand] set  ");
            //数组参数
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            // Adds one assignment and one same-named parameter per column. For example, columns
            // {"orderid","parent"} with values {5,0} and id 9 build update [Product_Brand] set
            // [orderid]=@orderid, [parent]=@parent Where id=9.
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                // value is read by the same index, so it must be at least as long as columnName.
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is appended as digits, not bound.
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
        /// 修改一个编辑（多个字段）
        /// </summary> 
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Brand] set ");
            //数组参数
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // With no condition, the listed columns change on every row.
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
        /// 快速执行SQL语句
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Runs the given SQL as is and returns the affected row count.
            return EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strQuery.ToString());
        }


        /// <summary>
        /// 快速执行SQL语句
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs the given SQL as is and returns the rows in a DataTable.
            return EvneTro.DBUtility.DbHelperSQL.Query(strQuery.ToString());
        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public static DataTable GetList(int PageSize,int PageIndex,string strWhere,string Order,string Row,ref int recordCount)
		{
			// Parameters for the paging stored procedure. The -1 size declares nvarchar(max) for
			// the field list and condition.
			SqlParameter[] prams = {					
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize",SqlDbType.Int),
					new SqlParameter("@pageIndex",SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)};
			// The inputs are the bracketed table name, Row as the select list, Order as the
			// ordering, the condition, and the page size and page index.
			prams[0].Value = "[Product_Brand]";
			prams[1].Value = Row;
			prams[2].Value = Order;
			prams[3].Value = strWhere;
			prams[4].Value= PageSize;
			prams[5].Value= PageIndex;
			// Two outputs receive the matching row total and the page total.
			prams[6].Direction = ParameterDirection.Output;
			prams[7].Direction = ParameterDirection.Output;

			// The page rows are returned as a table named page.
			DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page",prams,"page");
			// The output is read after execution; recordCount gets the row total, and the page
			// total is dropped.
			recordCount = int.Parse(prams[6].Value.ToString());
			return dt;

		}
		
		#endregion  BasicMethod

	}
}
