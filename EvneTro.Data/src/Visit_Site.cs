/*
 * Static data-access methods for the [Visit_Site] table. Each method builds a SQL string and hands
 * it to DbHelperSQL. Field names, where clauses and order clauses from the caller are put into the
 * SQL text exactly as given. Row values are sent as SqlParameter objects in Add, Update,
 * GetModel's id and the Amend values. No method depends on another or on earlier calls, so they
 * can be called in any order, and results come back as a DataTable, number, bool, model or
 * ReturnInfo.
 */
using System;
using System.Text;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.DBUtility;
namespace EvneTro.Data
{
    /// <summary>
    /// 数据层 待访地点表
    /// </summary>
	public class Visit_Site
	{
		/// <summary>
		/// The constructor does nothing, because every member shown is static and needs no
		/// instance.
		/// </summary>
		public Visit_Site()
		{

		}
    #region  BasicMethod

		#region  ExtensionMethod
		/// <summary>
		/// 取得最大值
		/// </summary>
		/// <param name="Field">字段名称</param>
		/// <param name="strWhere">自定义条件</param>
		/// <returns>最大值</returns>
		public static int GetMax(string Field, string strWhere)
		{
			// strWhere must hold a real condition because " where " is always added; pass "1=1" to
			// cover every row.
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Visit_Site] where " + strWhere );
			// With no matching rows, max returns SQL NULL, which arrives as DBNull and is returned
			// as 0, the same as an empty result.
			if (obj == null || obj == DBNull.Value)
				return 0;
			// The value goes through text to int, so a column whose maximum is not an integer,
			// such as a date, throws FormatException here.
			return int.Parse(obj.ToString());
		}
		/// <summary>
		/// 取得最小值
		/// </summary>
		/// <param name="Field">字段名称</param>
		/// <param name="strWhere">自定义条件</param>
		public static int GetMin(string Field, string strWhere)
		{
			// This works like GetMax: NULL or no result gives 0, and strWhere must not be empty.
			object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Visit_Site] where " + strWhere);
			if (obj == null || obj == DBNull.Value)
				return 0;
			return int.Parse(obj.ToString());
		}
		/// <summary>
		/// 获取指定字段的上一条记录
		/// </summary>
		/// <param name="Field">字段名称</param>
		/// <param name="strWhere">自定义条件语句</param>
		public static DataTable GetPrev(string Field,int objectId, string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// This finds the row with the largest Field value below objectId; for ids 3, 7 and 9
			// with objectId 9 it returns the row with id 7, and it returns an empty table when
			// none is lower.
			strSql.Append("select top 1 * from [Visit_Site] where "+Field+"<"+objectId+" and " + strWhere + " order by "+Field+" desc ");
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 获取指定字段的下一条记录
		/// </summary>
		/// <param name="Field">字段名称</param>
		/// <param name="strWhere">自定义条件语句</param>
		public static DataTable GetNext(string Field,int objectId, string strWhere)
		{
			StringBuilder strSql = new StringBuilder();
			// This finds the smallest Field value above objectId; for ids 3, 7 and 9 with objectId
			// 3 it returns the row with id 7, and ascending order makes top 1 pick the nearest.
			strSql.Append("select top 1 * from [Visit_Site] where "+Field+">"+objectId+" and " + strWhere + " order by "+Field+"");
			return DbHelperSQL.Query(strSql.ToString());
		}
		/// <summary>
		/// 取得表中总记录数
		/// </summary>
		/// <param name="strWhere">自定义条件语句</param>
		/// <returns>int</returns>
		public static int GetCount(string strWhere)
		{
			// Only an exact empty string drops the where clause; a string of spaces still takes
			// this branch, unlike GetList and GetFieldValue, which trim first.
			if (strWhere != "") 
			{
			
			// count(*) always returns one row, even with no matches, so the parse gets "0" and not
			// an empty value.
			return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Visit_Site] where " + strWhere ).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Visit_Site]").ToString());
			}
		}


		#endregion  ExtensionMethod
		#region  ComplexMethod

		#region 是否存在该记录
		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			// strWhere is always added after " where ", so callers must pass a condition.
			strSql.Append("select count(1) from [Visit_Site]");
			strSql.Append(" where "+strWhere+"");
			return DbHelperSQL.Exists(strSql.ToString());
		}
		#endregion

		#region 增加一条数据
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Visit_Site model)
		{
			// The id column is left out because the database assigns it; the trailing "select
			// @@IDENTITY" in the same batch makes GetSingle return that new id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Visit_Site](");
			strSql.Append("pagename,pageurl,ip,os,browser,addtime,updatetime,number,naviid");
			strSql.Append(") values (");
			strSql.Append("@pagename,@pageurl,@ip,@os,@browser,@addtime,@updatetime,@number,@naviid");
			strSql.Append(") ");
			strSql.Append(";select @@IDENTITY");
			// The array order here must match the index assignments below; moving one entry
			// without the other puts values in the wrong columns.
			SqlParameter[] parameters = {
					new SqlParameter("@pagename", SqlDbType.NVarChar,800),
					new SqlParameter("@pageurl", SqlDbType.NVarChar,800),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@number", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4)};
			parameters[0].Value = model.pagename;
			parameters[1].Value = model.pageurl;
			parameters[2].Value = model.ip;
			parameters[3].Value = model.os;
			parameters[4].Value = model.browser;
			parameters[5].Value = model.addtime;
			parameters[6].Value = model.updatetime;
			parameters[7].Value = model.number;
			parameters[8].Value = model.naviid;

            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null result counts as failure; otherwise the identity object is passed to
            // ReturnInfo as it came back, without being converted to int.
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                return new ReturnInfo(true, null, obj);
            }
		}
		#endregion

		#region 更新一条数据
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Visit_Site model)
		{
			// All nine columns are overwritten from the model, and the row is matched only by
			// model.id.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Visit_Site] set ");
			strSql.Append(" pagename = @pagename , ");
			strSql.Append(" pageurl = @pageurl , ");
			strSql.Append(" ip = @ip , ");
			strSql.Append(" os = @os , ");
			strSql.Append(" browser = @browser , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" updatetime = @updatetime , ");
			strSql.Append(" number = @number , ");
			strSql.Append(" naviid = @naviid  ");
			strSql.Append(" where id=@id ");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@pagename", SqlDbType.NVarChar,800),
					new SqlParameter("@pageurl", SqlDbType.NVarChar,800),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@number", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4)};
			// @id comes first in this array, so every other index is one higher than in Add.
			parameters[0].Value = model.id;
			parameters[1].Value = model.pagename;
			parameters[2].Value = model.pageurl;
			parameters[3].Value = model.ip;
			parameters[4].Value = model.os;
			parameters[5].Value = model.browser;
			parameters[6].Value = model.addtime;
			parameters[7].Value = model.updatetime;
			parameters[8].Value = model.number;
			parameters[9].Value = model.naviid;

			int rows=DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// False means no row had model.id; no exception is raised for a missing row.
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

		#region 删除一条数据
		/// <summary>
		/// 删除一条数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			
			// When strWhere is exactly "", rows stays 0 and nothing is run, so the method returns
			// false without touching the table.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Visit_Site] ");
			strSql.Append(" where "+strWhere);
			int rows=0;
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

		#region  获得数据实体
		/// <summary>
		/// 获得数据实体
		/// </summary>
		public static EvneTro.Model.Visit_Site GetModel(string Field, int id)
		{
			
			// Field names the column compared with id; for example "naviid" with 5 matches rows
			// whose naviid is 5, and only the first returned row is used.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, pagename, pageurl, ip, os, browser, addtime, updatetime, number, naviid  ");
			strSql.Append("  from [Visit_Site] ");
			strSql.Append(" where "+Field+"=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            EvneTro.Model.Visit_Site model = new EvneTro.Model.Visit_Site();
			// The Query overload with parameters returns a DataSet, so the first table is taken;
			// the overload without parameters used elsewhere gives a DataTable directly.
			DataTable ds = DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
				// DBNull.ToString() gives "", so these checks leave the model's own value in place
				// for NULL columns instead of letting the parse throw.
				if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id= int.Parse(ds.Rows[0]["id"].ToString());
				}
				// String columns are copied without a check, so a NULL becomes "" and not null.
				model.pagename= ds.Rows[0]["pagename"].ToString();
				model.pageurl= ds.Rows[0]["pageurl"].ToString();
				model.ip= ds.Rows[0]["ip"].ToString();
				model.os= ds.Rows[0]["os"].ToString();
				model.browser= ds.Rows[0]["browser"].ToString();
				if(ds.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Rows[0]["addtime"].ToString());
				}
				if(ds.Rows[0]["updatetime"].ToString()!="")
				{
					model.updatetime=DateTime.Parse(ds.Rows[0]["updatetime"].ToString());
				}
				if(ds.Rows[0]["number"].ToString()!="")
				{
					model.number= int.Parse(ds.Rows[0]["number"].ToString());
				}
				if(ds.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid= int.Parse(ds.Rows[0]["naviid"].ToString());
				}

				return model;
			}
			else
			{
				// Null, not an empty model, signals that no row matched.
				return null;
			}
		}
		#endregion

		#region 得到指定字段内容
		/// <summary>
		/// 得到指定字段内容
		/// </summary>
		public static string GetFieldValue(string field, string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // field is used both in the select list and as the column name when the row is read
            // back, so it must be one column name (or alias) that matches the result column; for
            // example "pagename" returns the first row's pagename.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
			strSql.Append(" FROM [Visit_Site] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // "" is returned both when no row matches and when the value is NULL.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
		}
		#endregion

		#region 根据条件获得数据行
		/// <summary>
		/// 根据条件获得数据行
		/// </summary>
		public static DataTable GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
			// Top of 0 or less means no limit; the where and order clauses are each left out when
			// blank after trimming. For example 10, "naviid=3", "addtime desc" gives "select  top
			// 10 * FROM [Visit_Site] where naviid=3 order by addtime desc".
			if(Top>0)
			{
				strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Visit_Site] ");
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
		#endregion

		#region 根据页大小读取指定页索引数据行record
		/// <summary>
		/// 根据页大小读取指定页索引数据行record
		/// </summary>
		public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
		{
			// Paging is done by a stored procedure. Row is the field list, Order the sort field
			// and strWhere the filter, all sent as parameters, and the last two are output
			// parameters.
			SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
                    new SqlParameter("@pageSize", SqlDbType.Int),
                    new SqlParameter("@pageIndex", SqlDbType.Int),
                    new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)};
			parameters[0].Value = "[Visit_Site]";
			parameters[1].Value = Row;
			parameters[2].Value = Order;
			parameters[3].Value = strWhere;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			parameters[6].Direction = ParameterDirection.Output;
			parameters[7].Direction = ParameterDirection.Output;
			DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
			
			// Output values are only filled once RunProcedure returns, so this read must come
			// after the call; only the record total is passed back, and @TotalPage is not read.
			recordCount = int.Parse(parameters[6].Value.ToString());
			return dt;
		}
		#endregion

		#region 执行其它SQL
		/// <summary>
		/// 执行修改数据库一列的的内容
		/// </summary>
		public static ReturnInfo Amend(int id, string columnName, object value) 
		{	  
			StringBuilder strSql=new StringBuilder();
			// The column name is placed in brackets, and SqlParameter works out the SQL type from
			// the runtime type of value.
			strSql.Append("update [Visit_Site] set ["+columnName+"] =@Value ");
			strSql.Append(" Where  id=@id");
			SqlParameter[] parameters = {
					new SqlParameter("@Value", value ),
					new SqlParameter("@id", id)};
			if(DbHelperSQL.ExecuteSql(strSql.ToString(),parameters)>0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false, "修改数据失败");
			}
		}
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Here the column name is not placed in brackets, and a blank condition leaves off the
            // where clause, so the update covers every row.
            strSql.Append("update [Visit_Site] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value )};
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
		/// 更新多个字段
		/// </summary>
		/// <param name="columnName">字段名数组</param>
		/// <param name="value">内容数据</param>
		public static ReturnInfo Amend(int id, string[] columnName, object[] value)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Visit_Site] set  ");	
			// Parameter names come from the column names, so each name must be unique and valid as
			// a parameter name; value[i] pairs with columnName[i], so value needs at least as many
			// items. For example {"os","number"} with {"Linux",3} and id 5 gives "set  [os]=@os,
			// [number]=@number Where id=5".
			SqlParameter[] parameters=new SqlParameter[columnName.Length];
			for(int i=0;i<columnName.Length;i++)
			{
				if (i!=0)
					strSql.Append(",");
				strSql.Append(" ["+columnName[i]+"]=@"+columnName[i]);
				parameters[i]=new SqlParameter("@"+columnName[i],value[i]);
			}
			// id is an int, so adding it straight into the text yields only digits.
			strSql.Append(" Where id="+id);
			if(DbHelperSQL.ExecuteSql(strSql.ToString(),parameters)>0)
			{
				return new ReturnInfo(true, null);
			}
			else
			{
				return new ReturnInfo(false, "修改数据失败");
			}
		}
        /// <summary>
        /// 更新多个字段
        /// </summary>
        /// <param name="columnName">字段名数组</param>
        /// <param name="value">内容数据</param>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Visit_Site] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // Like the single-column version, a blank condition updates the named columns on every
            // row.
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
		/// 实现不确定的的增、删、改操作
		/// </summary>
		public static int ComplexSQL(string strQuery)
		{
			// The statement runs unchanged; the result is the count from ExecuteSql, which the
			// other methods here treat as rows affected.
			return DbHelperSQL.ExecuteSql(strQuery.ToString ());

		}

		/// <summary>
		/// 实现不确定的查询操作
		/// </summary>
		public static DataTable QuerySQL(string strQuery)
		{
			// Any query text is run as given, and the overload without parameters returns its
			// result as a DataTable.
			return DbHelperSQL.Query(strQuery.ToString());
		}
		#endregion ExtensionMethod
		#endregion  ComplexMethod

    #endregion  BasicMethod
    }
}
