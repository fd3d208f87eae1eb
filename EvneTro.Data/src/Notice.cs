/*
 * Reads and writes rows of the Notice table through the static helpers of DbHelperSQL; every
 * method is static, so the class keeps no state and needs no call order. Most queries are built by
 * joining caller-supplied column names and where-clause text into the SQL string, while Add,
 * Update, GetModel and the Amend overloads pass values as SqlParameter objects. Add and Update map
 * each field of the Notice model onto a parameter of the same name, and GetModel maps a row back
 * onto a new model. Results come back as numbers, DataTables, booleans or ReturnInfo objects
 * carrying a success flag, a message and, for Add, the new identity.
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
	/// 数据访问类:Notice
	/// </summary>
	public class Notice
	{
		public Notice()
		{}
		#region  基本方法


        /// <summary>
        /// 获得最大一条字段值
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // The where keyword is always written, so strWhere must hold a condition; a caller
            // wanting every row passes something like "1=1".
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Notice] where " + strWhere);
            // MAX over no matching rows yields DBNull, which is reported as 0, so an empty match
            // and a real maximum of 0 look the same to the caller.
            if (obj == null || obj == DBNull.Value) return 0;
            // The value is parsed through its string form, so a column whose maximum is not an
            // integer, such as 3.5, makes int.Parse throw.
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// 获得最小一条字段值
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax: strWhere must be non-empty, and no matching rows gives 0.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Notice] where " + strWhere);
            if (obj == null || obj == DBNull.Value) return 0;
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// 获得前一条数据
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Descending order makes top 1 the nearest smaller value; for Field "id", objectId 10
            // and ids 4, 7 and 12, the row with id 7 comes back, and with no smaller id the table
            // is empty.
            strSql.Append("select top 1 * from [Notice] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 获得后一条数据
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Ascending order makes top 1 the nearest larger value; with the same ids and objectId
            // 10, the row with id 12 comes back.
            strSql.Append("select top 1 * from [Notice] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
        }


        /// <summary>
        /// 获得记录总数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Unlike GetMax, an empty strWhere is accepted here and counts every row in the table.
            if (strWhere != "")
            {
                // COUNT always returns a value, so the result of GetSingle can be parsed without a
                // null check.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Notice] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Notice]").ToString());
            }
        }

        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Notice]");
			// The where clause is always added, so strWhere must be a non-empty condition; the
			// true/false answer is decided by DbHelperSQL.Exists on this count query.
			strSql.Append(" where "+strWhere);
		
			return DbHelperSQL.Exists(strSql.ToString());
		}


        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Notice model)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Notice](");
            strSql.Append("title,t_isbold,t_color,content,keyword,description,clicks,userid,addtime,updatetime");
            strSql.Append(") values (");
            strSql.Append("@title,@t_isbold,@t_color,@content,@keyword,@description,@clicks,@userid,@addtime,@updatetime");
            strSql.Append(") ");
            // The second statement in the same batch returns the identity value produced by the
            // insert, and GetSingle hands back that value.
            strSql.Append(";select @@IDENTITY");
            // Parameter positions must match the indexes assigned below; title is at 0 and
            // updatetime at 9.
            SqlParameter[] parameters = {
					new SqlParameter("@title", SqlDbType.NVarChar,300),
					new SqlParameter("@t_isbold", SqlDbType.Bit,1),
					new SqlParameter("@t_color", SqlDbType.NVarChar,10),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime)};
            parameters[0].Value = model.title;
            parameters[1].Value = model.t_isbold;
            parameters[2].Value = model.t_color;
            parameters[3].Value = model.content;
            parameters[4].Value = model.keyword;
            parameters[5].Value = model.description;
            parameters[6].Value = model.clicks;
            parameters[7].Value = model.userid;
            parameters[8].Value = model.addtime;
            parameters[9].Value = model.updatetime;
            // A null result is the only case treated as failure.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {

                return new ReturnInfo(false, "添加数据失败");

            }
            else
            {

                // The identity returned by the batch travels as the third ReturnInfo argument so
                // the caller can learn the new row's id.
                return new ReturnInfo(true, null, obj);

            }

        }
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Notice model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Notice] set ");
			strSql.Append(" title = @title , ");
			strSql.Append(" t_isbold = @t_isbold , ");
			strSql.Append(" t_color = @t_color , ");
			strSql.Append(" content = @content , ");
			strSql.Append(" keyword = @keyword , ");
			strSql.Append(" description = @description , ");
			strSql.Append(" clicks = @clicks , ");
			strSql.Append(" userid = @userid , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" updatetime = @updatetime  ");
			// All ten columns are overwritten, including addtime and clicks, so the model should
			// be fully loaded, for example through GetModel, before calling Update, or its default
			// values replace the stored ones.
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@title", SqlDbType.NVarChar,300),
					new SqlParameter("@t_isbold", SqlDbType.Bit,1),
					new SqlParameter("@t_color", SqlDbType.NVarChar,10),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = model.title;
			parameters[1].Value = model.t_isbold;
			parameters[2].Value = model.t_color;
			parameters[3].Value = model.content;
			parameters[4].Value = model.keyword;
			parameters[5].Value = model.description;
			parameters[6].Value = model.clicks;
			parameters[7].Value = model.userid;
			parameters[8].Value = model.addtime;
			parameters[9].Value = model.updatetime;
			// The id parameter is the eleventh entry and selects the row to change.
			parameters[10].Value = model.id;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// True only when a row with the given id existed; an unknown id gives false.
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

            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Notice] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // With an empty strWhere no statement is sent, rows stays 0 and false comes back, so
            // an empty condition never deletes the whole table.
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
        public static EvneTro.Model.Notice GetModel(string Field, int id)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, title, t_isbold, t_color, content, keyword, description, clicks, userid, addtime, updatetime  ");
            strSql.Append("  from [Notice] ");
            // Field names the column compared with the id value; for example GetModel("userid", 5)
            // loads the first row whose userid is 5, and the value itself goes in as the @id
            // parameter.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
            parameters[0].Value = id;
            EvneTro.Model.Notice model = new EvneTro.Model.Notice();
            DataTable ds = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            // Only the first returned row is mapped; any further rows are ignored.
            if (ds.Rows.Count > 0)
            {
                // A NULL column turns into an empty string through ToString, so each empty check
                // leaves the model's default value in place for that field.
                if (ds.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Rows[0]["id"].ToString());
                }
                model.title = ds.Rows[0]["title"].ToString();
                if (ds.Rows[0]["t_isbold"].ToString() != "")
                {
                    // A bit column's string form is "True" or "False", so the lower-case
                    // comparison matches it, while "1" covers a value stored as a number.
                    if ((ds.Rows[0]["t_isbold"].ToString() == "1") || (ds.Rows[0]["t_isbold"].ToString().ToLower() == "true"))
                    {
                        model.t_isbold = true;
                    }
                    else
                    {
                        model.t_isbold = false;
                    }
                }
                model.t_color = ds.Rows[0]["t_color"].ToString();
                model.content = ds.Rows[0]["content"].ToString();
                model.keyword = ds.Rows[0]["keyword"].ToString();
                model.description = ds.Rows[0]["description"].ToString();
                if (ds.Rows[0]["clicks"].ToString() != "")
                {
                    model.clicks = int.Parse(ds.Rows[0]["clicks"].ToString());
                }
                if (ds.Rows[0]["userid"].ToString() != "")
                {
                    model.userid = int.Parse(ds.Rows[0]["userid"].ToString());
                }
                if (ds.Rows[0]["addtime"].ToString() != "")
                {
                    model.addtime = DateTime.Parse(ds.Rows[0]["addtime"].ToString());
                }
                if (ds.Rows[0]["updatetime"].ToString() != "")
                {
                    model.updatetime = DateTime.Parse(ds.Rows[0]["updatetime"].ToString());
                }
                return model;
            }
            else
            {
                // Null, not an empty model, signals that no row matched.
                return null;
            }
        }


        /// <summary>
        /// 得到一个对象实体 搜索某个字段的值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field serves both as the select list and as the column read from the result, so it
            // must be a single column name such as "title"; an empty field produces a select with
            // no columns.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Notice] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // No matching row gives an empty string, and so does a NULL value in the first row.
            if (dt.Rows.Count == 0) return "";
            return dt.Rows[0][field].ToString();
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less leaves out the TOP clause and returns every matching row.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Notice] ");
            // strWhere and filedOrder are trimmed, so they must not be null; empty or blank text
            // simply drops the where or order by part.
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

        //根据条件获取修改一条数据
        /// <summary>
        /// 根据条件获取修改一条数据
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets and the value is passed as a parameter whose
            // SQL type SqlParameter infers from the object given.
            strSql.Append("update [Notice] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] para = {
                                                new SqlParameter("@Value",value),
                                                new SqlParameter("@id",id)
                                            };
            // No row with that id means zero affected rows and a failed ReturnInfo.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), para) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }

        }

        /// <summary>
        /// 根据条件获取修改记录
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Here the column name is written without brackets, exactly as passed.
            strSql.Append("update [Notice] set " + columnName + " =@Value ");
            SqlParameter[] para = {
                                                new SqlParameter("@Value",value),
                                            };
            // A blank strWhere adds no where clause, so the new value is written to every row of
            // the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            if (DbHelperSQL.ExecuteSql(strSql.ToString(), para) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }

        }

        //根据条件获取修改一条数据
        /// <summary>
        /// 根据条件获取修改多条数据
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Notice] set  ");
            // columnName and value are paired by index, so value needs at least as many entries as
            // columnName, and columnName needs at least one entry or the set clause is empty.
            SqlParameter[] para = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i > 0) strSql.Append(",");
                // Parameter names come from the column names; {"title","clicks"} builds
                // "[title]=@title, [clicks]=@clicks".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                para[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is appended as an integer literal rather than as a parameter.
            strSql.Append(" Where id=" + id);

            if (DbHelperSQL.ExecuteSql(strSql.ToString(), para) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        //根据条件获取修改一条数据
        /// <summary>
        /// 根据条件获取修改多条数据
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Notice] set ");
            SqlParameter[] para = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i > 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                para[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // As in the single-column version, a blank strWhere updates every row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            if (DbHelperSQL.ExecuteSql(strSql.ToString(), para) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }

        //执行复杂SQL语句
        /// <summary>
        /// 执行复杂SQL语句
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // Runs any statement the caller supplies and returns the affected-row count reported
            // by ExecuteSql.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());

        }

        //执行复杂查询的SQL语句
        /// <summary>
        /// 执行复杂查询的SQL语句
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs any query the caller supplies and returns its rows as a DataTable.
            return DbHelperSQL.Query(strQuery.ToString());

        }

        #endregion  基本方法
        #region  扩展方法

        /// <summary>
        /// 分页获取数据列表
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Paging is done by a stored procedure that takes the table name, field list, order
            // field, condition, page size and page index, and reports the total record and page
            // counts as outputs.
            SqlParameter[] parameters = {
                    new SqlParameter("@TableName", SqlDbType.NVarChar,255),
                    new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
                    new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
                    new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)
            };
            //设置输入参数的值
            parameters[0].Value = "[Notice]";
            // Row is the field list to select, for example "*" or "id,title", and Order is the
            // ordering field the procedure pages by.
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            //设置输出参数的值
            parameters[6].Direction = ParameterDirection.Output;
            // Both count parameters are outputs; their values are only available after
            // RunProcedure has run.
            parameters[7].Direction = ParameterDirection.Output;
            //执行存储过程
            DataTable result = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");

            //返回存储过程的输出参数
            recordCount = int.Parse(parameters[6].Value.ToString());
            // recordCount has already been set from the @totalRecord output, so the caller gets
            // the total across all pages along with the rows of the requested page.
            return result;
        }


        #endregion  扩展方法
    }
}
