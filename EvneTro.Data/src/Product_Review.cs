/*
 * Static data-access helpers for the Product_Review table. Each method builds a SQL statement,
 * hands it to DbHelperSQL and turns the result into an int, bool, DataTable, model or ReturnInfo,
 * with no state kept between calls. Many reads take a caller-supplied where fragment and field
 * names that are spliced into the statement text as given. Add, Update, GetModel and the Amend
 * overloads send row values as SqlParameter objects instead. The paged GetList delegates to a
 * stored procedure and returns the total match count through its ref argument.
 */
using System;
using System.Data;
using System.Text;
using System.Data.Common;
using EvneTro.DBUtility;
using System.Data.SqlClient;

namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Product_Review
	/// </summary>
	public class Product_Review
	{
        #region  常用方法

        /// <summary>
		/// 得到最大ID或者最大排序ID
		/// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Field is placed inside max(), and the where keyword is always emitted, so strWhere
            // must hold a condition.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Product_Review] where " + strWhere);
            // With no matching rows, max() yields SQL NULL, which arrives as DBNull; that case and
            // a null result both map to 0. For ids 4, 9 and 12 the result is 12. A non-integer
            // value such as 3.5 would make int.Parse throw.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 得到最小ID或者最小排序ID
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax but with min(); ids 4, 9 and 12 give 4, and no match gives 0.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Product_Review] where " + strWhere);
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 上一条数据
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Takes the nearest row strictly below objectId by sorting on Field descending and
            // keeping the top one. For ids 3, 7 and 10 with objectId 10 it returns row 7. With
            // nothing lower the table is empty. strWhere is joined with "and", so it must be a
            // non-empty condition.
            strSql.Append("select top 1 * from [Product_Review] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            // The overload without parameters yields a DataTable here, while GetModel's
            // parameterized call receives a DataSet.
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 下一条数据
        /// </summary>
        /// <param name="objectId"></param>
        /// <returns></returns>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: ascending order with a strict greater-than. For ids 3, 7 and 10
            // with objectId 3 it returns row 7.
            strSql.Append("select top 1 * from [Product_Review] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 数据总数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string takes the unfiltered branch. Whitespace or null falls
            // into the filtered one and leaves a bare "where".
            if (strWhere != "")
            {
                // count(*) always returns one numeric row, so the result is parsed without a null
                // check.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Review] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Product_Review]").ToString());
            }
        }
        /// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            // count(1) over the filtered rows; the where keyword is appended unconditionally, so
            // strWhere must contain a condition.
            strSql.Append("select count(1) from [Product_Review]");
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}

		/// <summary>
		/// 增加一条数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Add(EvneTro.Model.Product_Review model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Product_Review](");
            strSql.Append("memberid,naviid,productid,nickname,content,addtime,ip,os,browser,ishide,isaudit");
            strSql.Append(") values (");
            strSql.Append("@memberid,@naviid,@productid,@nickname,@content,@addtime,@ip,@os,@browser,@ishide,@isaudit");
            strSql.Append(") ");
            // Running the identity select in the same batch lets GetSingle return the key of the
            // row just inserted.
            strSql.Append(";select @@IDENTITY");
            // The array order fixes the indexes used below. The sizes bound the inputs, for
            // example 30 characters for nickname and 20 for ip.
            SqlParameter[] parameters = {
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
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
            parameters[2].Value = model.productid;
            parameters[3].Value = model.nickname;
            parameters[4].Value = model.content;
            parameters[5].Value = model.addtime;
            parameters[6].Value = model.ip;
            parameters[7].Value = model.os;
            parameters[8].Value = model.browser;
            parameters[9].Value = model.ishide;
            parameters[10].Value = model.isaudit;

            // @@IDENTITY comes back from SQL Server as a numeric value, not an int, so callers
            // reading the third ReturnInfo argument must convert it.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is treated as a failed insert. Otherwise the new identity travels in
            // the ReturnInfo.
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
        public static bool Update(EvneTro.Model.Product_Review model)
		{
			StringBuilder strSql=new StringBuilder();
            // Every column except id is overwritten from the model, so fields left at their
            // defaults replace the stored values.
            strSql.Append("update [Product_Review] set ");
			strSql.Append(" memberid = @memberid , ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" productid = @productid , ");
			strSql.Append(" nickname = @nickname , ");
			strSql.Append(" content = @content , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" ip = @ip , ");
			strSql.Append(" os = @os , ");
			strSql.Append(" browser = @browser , ");
			strSql.Append(" ishide = @ishide , ");
			strSql.Append(" isaudit = @isaudit  ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@nickname", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1)};
			// Here @id sits at index 0, so every other index is one higher than in Add.
			parameters[0].Value = model.id;
			parameters[1].Value = model.memberid;
			parameters[2].Value = model.naviid;
			parameters[3].Value = model.productid;
			parameters[4].Value = model.nickname;
			parameters[5].Value = model.content;
			parameters[6].Value = model.addtime;
			parameters[7].Value = model.ip;
			parameters[8].Value = model.os;
			parameters[9].Value = model.browser;
			parameters[10].Value = model.ishide;
			parameters[11].Value = model.isaudit;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// Zero affected rows means no row has that id, and the method reports false.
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
		/// 批量删除一批数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
            strSql.Append("delete from [Product_Review] ");
            // The statement is built before the guard, but it only runs when strWhere is
            // non-empty.
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // An empty clause leaves rows at 0 and returns false, so this method never deletes the
            // whole table.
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
		public static EvneTro.Model.Product_Review GetModel(string Field, int id)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, memberid, naviid, productid, nickname, content, addtime, ip, os, browser, ishide, isaudit  ");
			strSql.Append("  from [Product_Review] ");
            // Field picks which column is matched against the id parameter. For example,
            // "productid" finds a review of that product. With several matches only the first row
            // is read, and without an order by, which row comes first is not fixed.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			// The model is created before the query but is dropped in favour of null when no row
			// matches.
			EvneTro.Model.Product_Review model=new EvneTro.Model.Product_Review();
			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			if(ds.Tables[0].Rows.Count>0)
			{
                // A NULL column arrives as DBNull, whose ToString is empty. Each numeric field is
                // therefore parsed only when non-empty and otherwise keeps the model's default.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["memberid"].ToString() != "")
                {
                    model.memberid = int.Parse(ds.Tables[0].Rows[0]["memberid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["naviid"].ToString() != "")
                {
                    model.naviid = int.Parse(ds.Tables[0].Rows[0]["naviid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["productid"].ToString() != "")
                {
                    model.productid = int.Parse(ds.Tables[0].Rows[0]["productid"].ToString());
                }
                // String columns are assigned directly, so a NULL becomes an empty string rather
                // than null.
                model.nickname = ds.Tables[0].Rows[0]["nickname"].ToString();
                model.content = ds.Tables[0].Rows[0]["content"].ToString();
                if (ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    // The value goes through ToString and DateTime.Parse, both using the current
                    // culture, so the round trip depends on the culture staying the same.
                    model.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
                model.ip = ds.Tables[0].Rows[0]["ip"].ToString();
                model.os = ds.Tables[0].Rows[0]["os"].ToString();
                model.browser = ds.Tables[0].Rows[0]["browser"].ToString();
                if (ds.Tables[0].Rows[0]["ishide"].ToString() != "")
                {
                    // A bit column read as bool prints "True" or "False", which the lower-cased
                    // comparison catches; "1" covers a numeric form. Any other non-empty text sets
                    // false.
                    if ((ds.Tables[0].Rows[0]["ishide"].ToString() == "1") || (ds.Tables[0].Rows[0]["ishide"].ToString().ToLower() == "true"))
                    {
                        model.ishide = true;
                    }
                    else
                    {
                        model.ishide = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["isaudit"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["isaudit"].ToString() == "1") || (ds.Tables[0].Rows[0]["isaudit"].ToString().ToLower() == "true"))
                    {
                        model.isaudit = true;
                    }
                    else
                    {
                        model.isaudit = false;
                    }
                }
				return model;
			}
			else
			{
				return null;
			}
		}

        public static string GetFieldValue(string field, string strWhere)
        {
            // Returns the first row's value of field as text, or an empty string when nothing
            // matches. For example, field "nickname" with strWhere "id=5" returns that review's
            // nickname.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Product_Review] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // The result column is looked up by the same name that was selected, so field must be
            // a single column name or an expression aliased to that exact name.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

        /// <summary>
        /// 获得数据列表为DataTable类型
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // When Top is 0 or less there is no top clause and every matching row comes back.
            // Empty where and order strings are left out.
            if (Top > 0)
            {
                // Top 5 with "isaudit=1" and "addtime desc" builds "select top 5 * FROM
                // [Product_Review] where isaudit=1 order by addtime desc".
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Product_Review] ");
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
        /// 修改一列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed, and the value is sent as a parameter whose SQL type is
            // inferred from the object's runtime type.
            strSql.Append("update [Product_Review] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = { new SqlParameter("@Value", value),
										  new SqlParameter("@id", id)
									  };
            // Success means at least one row with this id was changed. A missing id yields the
            // failure ReturnInfo.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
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
            // Unlike the id overload, the column name is not bracketed here.
            strSql.Append("update [Product_Review] set " + columnName + " =@Value ");
            // An empty or blank strWhere drops the where clause, so the update applies to every
            // row in the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = { new SqlParameter("@Value", value) };
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改多列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Review] set  ");
            // There is one parameter per column, named after that column. value must have at least
            // as many entries as columnName, or value[i] throws.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // {"ishide","isaudit"} with {true,false} and id 5 builds "set [ishide]=@ishide,
                // [isaudit]=@isaudit Where id=5".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is an int, so it is appended directly instead of being sent as a parameter.
            strSql.Append(" Where id=" + id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 修改多列数据
        /// </summary>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Review] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As with the single-column overload, a blank strWhere updates every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new EvneTro.Common.ReturnInfo(true, null);
            }
            else
            {
                return new EvneTro.Common.ReturnInfo(false, "修改数据失败");
            }
        }

        public static int ComplexSQL(string strQuery)//执行增删改的复杂操作
        {
            // Passes the statement straight through and returns the affected-row count from
            // ExecuteSql.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        public static DataTable QuerySQL(string strQuery)//执行复杂查询操作
        {
            // Passes the query straight through and returns its rows as a DataTable.
            return DbHelperSQL.Query(strQuery.ToString());
        }

        #endregion  常用方法

        #region  扩展方法

        /// <summary>
        /// Row is the select list, Order the sort field and PageIndex the page to fetch.
        /// recordCount receives the total number of matches, not the size of the returned page.
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // The parameter names must match those the stored procedure declares. A size of -1
            // maps to nvarchar(max) for the field list and the filter.
            SqlParameter[] parameters ={
                                  new SqlParameter("@TableName",SqlDbType.NVarChar,255),
                                  new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
                                  new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
                                  new SqlParameter("@sqlWhere",SqlDbType.NVarChar,-1),
                                  new SqlParameter("@pageSize",SqlDbType.Int),
                                  new SqlParameter("@pageIndex",SqlDbType.Int),
                                  new SqlParameter("@totalRecord",SqlDbType.Int),
                                 new SqlParameter("@TotalPage",SqlDbType.Int)};
            // The table name is passed already bracketed, so the procedure can splice it into its
            // own statement.
            parameters[0].Value = "[Product_Review]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both totals are output parameters; only @totalRecord is read afterwards, and
            // @TotalPage is ignored.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dr = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values are filled only once RunProcedure returns, so this read must follow
            // the call.
            recordCount = int.Parse(parameters[6].Value.ToString());

            return dr;
        }

        #endregion  扩展方法
    }
}
