/*
 * Static data-access methods for the DownLoad_Pic table, with no shared state, so callers never
 * need an instance. Most methods build SQL by joining caller-supplied field names, conditions and
 * orderings with fixed text, then hand it to DbHelperSQL, which returns a scalar, an affected-row
 * count or a DataTable. Data column values in Add, Update, GetModel and the Amend overloads travel
 * as SqlParameter values instead. Add, Update and GetModel map the id column and five data columns
 * to and from the EvneTro.Model.DownLoad_Pic object. The paged GetList hands table, fields, order
 * and condition to a stored procedure and returns the total row count through its ref argument.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EvneTro.DBUtility;
using EvneTro.Common;
using EvneTro.Model;

namespace EvneTro.Data
{
    public class DownLoad_Pic
    {
        public DownLoad_Pic() { }

        #region 根据条件获取数据
        /// <summary>
        /// 最大ID
        /// </summary>
        /// <param name="Field">要获取的字段</param>
        /// <param name="strWhere">条件</param> 
        public static int GetMax(string Field, string strWhere)
        {
           // " where " is always appended, so strWhere must be a non-empty condition. MAX gives
           // NULL when no row matches, and that is returned as 0: with ids 3, 7 and 9 under the
           // condition the result is 9, with none it is 0. The value goes through int.Parse on its
           // text, so Field must hold whole numbers.
           object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [DownLoad_Pic] where " + strWhere);
           return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }

        /// <summary>
        /// 最小ID
        /// </summary>
        /// <param name="Field">要获取的字段</param>
        /// <param name="strWhere">条件</param>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax with MIN. A result of 0 cannot tell "no matching row" from a
            // real minimum of 0.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [DownLoad_Pic] where " + strWhere);
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }

        /// <summary>
        /// 上一条
        /// </summary>
        /// <param name="objectId">当前ID</param>
        /// <param name="strWhere">条件</param>
        public static DataTable GetPrev(string Field,int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Takes the rows whose Field is below objectId, sorts them descending and keeps the
            // first, which is the nearest lower one. With ids 3, 7 and 9 and objectId 7 this
            // returns the row with id 3. With no lower row the table is empty. strWhere must not
            // be empty because " and " always precedes it.
            strSql.Append("select top 1 * from [DownLoad_Pic] where " + Field + "<" + objectId + " and " + strWhere + " order by "+Field+" desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 下一条
        /// </summary>
        /// <param name="objectId">当前ID</param>
        /// <param name="strWhere">条件</param>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: rows above objectId sorted ascending, first kept. With ids 3, 7
            // and 9 and objectId 7 this gives 9, and for objectId 9 an empty table.
            strSql.Append("select top 1 * from [DownLoad_Pic] where " + Field + ">" + objectId + " and " + strWhere + " order by "+Field);
            return DbHelperSQL.Query(strSql.ToString());
        }

       /// <summary>
        /// 计算记录数
       /// </summary>
       /// <param name="strWhere">条件</param>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string drops the WHERE clause and counts the whole table. Any
            // other text is used as the condition.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [DownLoad_Pic] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [DownLoad_Pic]").ToString());
            }
        }

         /// <summary>
        /// 检查是否已经存在
        /// </summary>
        public static bool Exists(string strWhere)
        {
            // The count(1) query is passed to DbHelperSQL.Exists, which turns the count into the
            // bool. The WHERE clause is always added, so a condition is required.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [DownLoad_Pic]");
            strSql.Append(" where "+strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }
        #endregion 根据条件获取数据
        #region 增加一条数据

        /// <summary>
        /// 增加新数据
        /// </summary>
        /// <param name="model">model对象</param>
        public static ReturnInfo Add(EvneTro.Model.DownLoad_Pic model)
        {
            // The INSERT and "select @@IDENTITY" run as one batch in a single GetSingle call. That
            // makes the scalar returned the identity value created by this insert. id is not in
            // the column list; the database assigns it.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [DownLoad_Pic](");
            strSql.Append("naviid,downloadid,name,picpath,addtime");
            strSql.Append(") values (");
            strSql.Append("@naviid,@downloadid,@name,@picpath,@addtime");
            strSql.Append(") ");
            strSql.Append(";select @@IDENTITY");
            // Array positions must match the value assignments below: index 0 is naviid through
            // index 4 addtime. name is declared as NVarChar(30) and picpath as NVarChar(80).
            SqlParameter[] parameters = {
					new SqlParameter("@naviid", SqlDbType.Int,4),
                    new SqlParameter("@downloadid", SqlDbType.Int,4),
                    new SqlParameter("@name", SqlDbType.NVarChar,30),
                    new SqlParameter("@picpath", SqlDbType.NVarChar,80),
                    new SqlParameter("@addtime", SqlDbType.DateTime)
            };
            parameters[0].Value = model.naviid;
            parameters[1].Value = model.downloadid;
            parameters[2].Value = model.name;
            parameters[3].Value = model.picpath;
            parameters[4].Value = model.addtime;
            
           object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
           // A null scalar is reported as a failed ReturnInfo carrying a message. Otherwise the
           // success ReturnInfo carries the identity object as its third argument, for callers
           // that need the new id.
           if (obj == null) 
           {
               return new ReturnInfo(false,"添加数据失败");
           }
           else
           {
               return new ReturnInfo(true, null, obj);
           }
        }
        #endregion

        #region 修改一条数据
         /// <summary>
        /// 修改一条数据
        /// </summary>
        /// <param name="model">model对象</param>
        /// <returns>是否修改成功</returns>
        public static bool Update(EvneTro.Model.DownLoad_Pic model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [DownLoad_Pic] set ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" downloadid = @downloadid , ");
			strSql.Append(" name = @name , ");
			strSql.Append(" picpath = @picpath , ");
			strSql.Append(" addtime = @addtime  ");
			strSql.Append(" where id=@id ");
            // @id comes first in the array though last in the SQL. Parameters are matched by name,
            // so only the array index used for each value assignment has to line up.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@downloadid", SqlDbType.Int,4),
					new SqlParameter("@name", SqlDbType.NVarChar,30),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@addtime", SqlDbType.DateTime)};
            parameters[0].Value = model.id;
            parameters[1].Value = model.naviid;
            parameters[2].Value = model.downloadid;
            parameters[3].Value = model.name;
            parameters[4].Value = model.picpath;
            parameters[5].Value = model.addtime;

            // The return is true when at least one row had the model's id. A model whose id
            // matches no row gives false without an error.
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
        #endregion

        #region 删除一条或多条数据
        /// <summary>
		/// 删除数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			// The DELETE text is built first but is run only when strWhere is not the empty
			// string. An empty condition leaves rows at 0 and returns false, so this method cannot
			// delete the whole table with an empty condition.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [DownLoad_Pic] ");
			strSql.Append(" where "+strWhere);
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
        #endregion

        #region 根据ID获取对象
         /// <summary>
        /// 根据ID获取对象
        /// </summary>
        /// <param name="id">ID</param>
        /// <returns>对象</returns>
		public static EvneTro.Model.DownLoad_Pic GetModel(string Field,int id)
		{
            // Field names the column compared with @id, so the lookup can run on id, naviid or
            // downloadid. For example, Field "downloadid" with 12 finds rows whose downloadid is
            // 12. Only the first returned row is mapped, and no ordering is given. The
            // parameterised Query overload returns a DataSet, hence .Tables[0].
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select id, naviid, downloadid, name, picpath, addtime  ");
			strSql.Append("  from [DownLoad_Pic] ");
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.DownLoad_Pic model=new EvneTro.Model.DownLoad_Pic();
			DataTable dt=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(dt.Rows.Count>0)
			{
								// A NULL column becomes "" through ToString. Each int or DateTime
								// column is parsed only when its text is non-empty, so NULLs leave
								// the model's default value in place.
								if(dt.Rows[0]["id"].ToString()!="")
                {
                    model.id=int.Parse(dt.Rows[0]["id"].ToString());
                }
																if(dt.Rows[0]["naviid"].ToString()!="")
                {
                    model.naviid=int.Parse(dt.Rows[0]["naviid"].ToString());
                }
																if(dt.Rows[0]["downloadid"].ToString()!="")
                {
                    model.downloadid=int.Parse(dt.Rows[0]["downloadid"].ToString());
                }
																													// name and picpath are copied as text without a
																													// check, so a NULL in either becomes an empty string
																													// on the model.
																													model.name=dt.Rows[0]["name"].ToString();
																model.picpath=dt.Rows[0]["picpath"].ToString();
																if(dt.Rows[0]["addtime"].ToString()!="")
                {
                    model.addtime=DateTime.Parse(dt.Rows[0]["addtime"].ToString());
                }
																
						// When no row matches, null is returned rather than an empty model.
						// Callers must test for null before using the result.
						return model;
			}
			else
			{
				return null;
			}
		}
        #endregion

        #region 根据条件获取某个字段的值(首行)
        /// <summary>
		/// 根据条件获取某个字段的值(只返回首行)
		/// </summary>
		/// <param name="field">字段名[如:id]</param>
		/// <param name="strWhere">条件[如:zt=1]</param>
		public static string GetFieldValue(string field, string strWhere)
		{
			// field is used twice: as the select list and as the column key read from the first
			// result row. It must therefore be a plain column name the result keeps under that
			// name. Unlike the other builders, a blank strWhere drops the WHERE clause.
			StringBuilder strSql = new StringBuilder();
			strSql.Append("select " );
			if (field != "")
			{
				strSql.Append(field.ToString());
			}
			strSql.Append(" FROM [DownLoad_Pic] ");
			if (strWhere.Trim() != "")
			{
				strSql.Append(" where " + strWhere);
			}
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // An empty result gives "" rather than null, so "no row" and "empty value" look the
            // same to the caller.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
		}
        #endregion

        #region 获取一组对象
        /// <summary>
        /// 根据条件获取一组对象
        /// </summary>
        /// <param name="Top">条数,0为不限制</param>
        /// <param name="strWhere">条件</param>
        /// <param name="filedOrder">排序</param>
        /// <returns>数据源</returns>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            // Top of 0 or below adds no TOP clause, and blank strWhere or filedOrder skip their
            // clauses. With Top 5, "naviid=2" and "addtime desc", the query reads the first five
            // rows with naviid 2, newest first. Without an order, which rows TOP keeps is not
            // fixed.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select ");
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [DownLoad_Pic] ");
			if (strWhere.Trim()!="")
			{
				strSql.Append(" where "+strWhere);
			}
			if (filedOrder.Trim() != "")
			{
				strSql.Append(" order by " + filedOrder);
			}
            return DbHelperSQL.Query(strSql.ToString());
        }
        #endregion
        #region 修改字段的值
        /// <summary>
        /// 自定义字段修改一条数据
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="columnName">自定义字段名称</param>
        /// <param name="value">自定义字段的值</param>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is bracketed and joined into the text, while the value and id go as
            // parameters. SqlParameter(name, object) takes its SQL type from the value's runtime
            // type. A missing id gives the failure ReturnInfo with its message.
            strSql.Append("update [DownLoad_Pic] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 自定义字段和条件修改一条数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="columnName">自定义字段名称</param>
        /// <param name="value">自定义字段的值</param>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // This overload does not bracket columnName. When strWhere is blank no WHERE is added,
            // and the column is set on every row of the table.
            strSql.Append("update [DownLoad_Pic] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = { new SqlParameter("@Value", value) };
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        /// <summary>
        /// 多个自定义字段修改一条数据
        /// </summary>
        /// <param name="id">主键ID</param>
        /// <param name="columnName">自定义字段名称</param>
        /// <param name="value">自定义字段的值</param>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [DownLoad_Pic] set  ");
            // Each column gets one parameter named after it, and its value is taken from value at
            // the same index. value must have at least as many entries as columnName. For {"name",
            // "picpath"} and id 5 the statement becomes "update [DownLoad_Pic] set [name]=@name,
            // [picpath]=@picpath Where id=5". Here id is written into the text as a number.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i > 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            strSql.Append(" Where id=" + id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 多个自定义字段和条件修改一条数据
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <param name="columnName">自定义字段名称</param>
        /// <param name="value">自定义字段的值</param>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            // Same column and parameter pairing as the id-based overload. The rows come from
            // strWhere, and a blank condition updates every row in the table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [DownLoad_Pic] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i > 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        #endregion

        #region 增删查改操作
        #region 增加修改删除操作
        /// <summary>
        /// 增删改操作
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        public static int ComplexSQL(string strQuery)
        {
            // The caller's whole statement is run as is. The result is the affected-row count from
            // DbHelperSQL.ExecuteSql.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        #endregion
        #region 查询
        /// <summary>
        /// 执行查询
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs the caller's complete query text unchanged and returns the resulting DataTable.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        #endregion
        #region 分页取值
        /// <summary>
        /// 查询分页数据
        /// </summary>
        /// <param name="PageSize">页尺寸</param>
        /// <param name="PageIndex">页码（下标从1开始）</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="Order">排序方式</param>
        /// <param name="Row">所有字段</param>
        /// <param name="recordCount">记录总数</param>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Sizes of -1 declare the field list and condition as NVarChar(max). The table name is
            // fixed to this table, and the other inputs pass through unchanged. @totalRecord and
            // @TotalPage are outputs. Only @totalRecord is read back after the call, and the page
            // count is discarded.
            SqlParameter[] parameters ={
				                        new SqlParameter("@TableName",SqlDbType.NVarChar,255),
				                        new SqlParameter("@Fields",SqlDbType.NVarChar,-1),
				                        new SqlParameter("@OrderField",SqlDbType.NVarChar,255),
				                        new SqlParameter("@sqlWhere",SqlDbType.NVarChar,-1),
				                        new SqlParameter("@pageSize",SqlDbType.Int),
				                        new SqlParameter("@pageIndex",SqlDbType.Int),
				                        new SqlParameter("@totalRecord",SqlDbType.Int),
				                        new SqlParameter("@TotalPage",SqlDbType.Int),
				                        };
            parameters[0].Value = "[DownLoad_Pic]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values are filled only once the procedure has run, so this read must follow
            // RunProcedure. int.Parse requires the procedure to set @totalRecord.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion
        #endregion
    }
}
