/*
 * Reads and writes rows of the [Product_Order] table through static methods that build SQL text
 * and pass it to DBUtility.DbHelperSQL. Add and Update bind the fields of
 * EvneTro.Model.Product_Order as typed parameters in a fixed order, and GetModel maps one row back
 * into that model. The other methods take condition, column and ordering fragments from the caller
 * and place them into the statement as SQL text, so those fragments must already be valid T-SQL.
 * The class has no fields, so no call depends on an earlier one.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;

namespace  EvneTro.Data
{
	/// <summary>
	/// 数据访问
	/// </summary>
	public class Product_Order
	{
		public Product_Order()
		{}
		#region  代码

        #region 获得数据列表
        /// <summary>
        /// 获得最大值
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // A MAX over no matching rows yields NULL, which arrives as DBNull and is turned into
            // 0 below.
            object obj = DBUtility.DbHelperSQL.GetSingle("select max(" + Field + ") from [Product_Order] where " + strWhere + "");
            // The value is read back through its text with int.Parse, so the column must hold
            // whole numbers; for example, a max of 42 returns 42, and an empty match returns 0.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 获得最小值
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            object obj = DBUtility.DbHelperSQL.GetSingle("select min(" + Field + ") from [Product_Order] where " + strWhere + "");
            // As with GetMax, an empty match gives 0, and the minimum must print as an integer for
            // int.Parse to accept it.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// Returns at most one row: the one whose Field value is the largest below objectId. For
        /// values 3, 7 and 9 and objectId 7, the descending order makes the top row 3. strWhere is
        /// joined with "and", so it must be a non-empty condition such as "1=1".
        /// </summary>
        public static DataTable GetPrev(string Field,int objectId,string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select top 1 * from [Product_Order] where "+Field+"<"+objectId+" and "+strWhere+" order by "+Field+" desc ");
            return DBUtility.DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// Mirrors GetPrev: the ascending order makes the top row the smallest Field value above
        /// objectId. For values 3, 7 and 9 and objectId 7 this gives 9. The result is an empty
        /// table when nothing is larger.
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql=new StringBuilder();
            strSql.Append("select top 1 * from [Product_Order] where "+Field+">"+objectId+" and "+strWhere+" order by "+Field+"");
            return DBUtility.DbHelperSQL.Query(strSql.ToString());
        }
        #endregion

        #region 获得记录数
        /// <summary>
        /// 获得记录数
        /// </summary>
        /// <param name="strWhere">过滤条件</param>
        public static int GetCount(string strWhere)
        {
            // An empty filter counts every row in the table. Any other string is placed after
            // "where" as SQL text.
            if (strWhere != "")
            return int.Parse(DBUtility.DbHelperSQL.GetSingle("select count(*) from [Product_Order] where " + strWhere + "").ToString());			
            else
            return int.Parse(DBUtility.DbHelperSQL.GetSingle("select count(*) from [Product_Order]").ToString());			
		}
        #endregion

        #region 是否存在数据
        /// <summary>
        /// 是否存在数据
        /// </summary>
        /// <param name="strWhere">过滤条件</param>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Product_Order]");
            // The " where " is always appended, so the caller must pass a real condition here.
            strSql.Append(" where "+strWhere);
            return DBUtility.DbHelperSQL.Exists(strSql.ToString());
        }
        #endregion

        #region  增加一条数据
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Product_Order model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Product_Order](");
			strSql.Append("barcode,naviid,memberid,productid,explain,number,ip,browser,os,state,addtime,value1,value2,value3,value4,value5,value6,value7,value8,value9,value10,value11,value12,value13,value14,value15,value16,value17,value18,value19,value20");
			strSql.Append(") values (");
			strSql.Append("@barcode,@naviid,@memberid,@productid,@explain,@number,@ip,@browser,@os,@state,@addtime,@value1,@value2,@value3,@value4,@value5,@value6,@value7,@value8,@value9,@value10,@value11,@value12,@value13,@value14,@value15,@value16,@value17,@value18,@value19,@value20");
			strSql.Append(") ");
            // The second statement in the batch returns @@IDENTITY, the last identity value made
            // in this session. GetSingle therefore yields the new row's key rather than a row
            // count.
            strSql.Append(";select @@IDENTITY");

			// Each entry's position must match the column list and placeholder list above and the
			// index assignments below. Adding or removing a column means editing all four in step.
			SqlParameter[] parameters = {
					new SqlParameter("@barcode", SqlDbType.NVarChar,300),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@explain", SqlDbType.Text),
					new SqlParameter("@number", SqlDbType.Int,4),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@state", SqlDbType.Bit,1),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@value1", SqlDbType.Text),
					new SqlParameter("@value2", SqlDbType.Text),
					new SqlParameter("@value3", SqlDbType.Text),
					new SqlParameter("@value4", SqlDbType.Text),
					new SqlParameter("@value5", SqlDbType.Text),
					new SqlParameter("@value6", SqlDbType.Text),
					new SqlParameter("@value7", SqlDbType.Text),
					new SqlParameter("@value8", SqlDbType.Text),
					new SqlParameter("@value9", SqlDbType.Text),
					new SqlParameter("@value10", SqlDbType.Text),
					new SqlParameter("@value11", SqlDbType.Text),
					new SqlParameter("@value12", SqlDbType.Text),
					new SqlParameter("@value13", SqlDbType.Text),
					new SqlParameter("@value14", SqlDbType.Text),
					new SqlParameter("@value15", SqlDbType.Text),
					new SqlParameter("@value16", SqlDbType.Text),
					new SqlParameter("@value17", SqlDbType.Text),
					new SqlParameter("@value18", SqlDbType.Text),
					new SqlParameter("@value19", SqlDbType.Text),
					new SqlParameter("@value20", SqlDbType.Text)};
			// The index assignments follow the array order exactly; value1 to value20 fill slots
			// 11 to 30.
			parameters[0].Value = model.barcode;
			parameters[1].Value = model.naviid;
			parameters[2].Value = model.memberid;
			parameters[3].Value = model.productid;
			parameters[4].Value = model.explain;
			parameters[5].Value = model.number;
			parameters[6].Value = model.ip;
			parameters[7].Value = model.browser;
			parameters[8].Value = model.os;
			parameters[9].Value = model.state;
			parameters[10].Value = model.addtime;
			parameters[11].Value = model.value1;
			parameters[12].Value = model.value2;
			parameters[13].Value = model.value3;
			parameters[14].Value = model.value4;
			parameters[15].Value = model.value5;
			parameters[16].Value = model.value6;
			parameters[17].Value = model.value7;
			parameters[18].Value = model.value8;
			parameters[19].Value = model.value9;
			parameters[20].Value = model.value10;
			parameters[21].Value = model.value11;
			parameters[22].Value = model.value12;
			parameters[23].Value = model.value13;
			parameters[24].Value = model.value14;
			parameters[25].Value = model.value15;
			parameters[26].Value = model.value16;
			parameters[27].Value = model.value17;
			parameters[28].Value = model.value18;
			parameters[29].Value = model.value19;
			parameters[30].Value = model.value20;

            object obj = DBUtility.DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar means no identity came back, which is reported as a failed insert with
            // a message.
            if (obj == null)
            {
                return new ReturnInfo(false,"添加数据失败");
            }
            else
            {
                // The third argument carries the new key, as returned by the identity query, to
                // the caller.
                return new ReturnInfo(true,null, obj);
            }
		}
		#endregion

		#region  更新一条数据
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool  Update(EvneTro.Model.Product_Order model)
		{
			// Every column except id is overwritten, so the model must be fully loaded (for
			// example from GetModel) before it is passed in. Otherwise the fields it leaves unset
			// overwrite the stored values.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Product_Order] set ");
			strSql.Append(" barcode = @barcode , ");
			strSql.Append(" naviid = @naviid , ");
			strSql.Append(" memberid = @memberid , ");
			strSql.Append(" productid = @productid , ");
			strSql.Append(" explain = @explain , ");
			strSql.Append(" number = @number , ");
			strSql.Append(" ip = @ip , ");
			strSql.Append(" browser = @browser , ");
			strSql.Append(" os = @os , ");
			strSql.Append(" state = @state , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" value1 = @value1 , ");
			strSql.Append(" value2 = @value2 , ");
			strSql.Append(" value3 = @value3 , ");
			strSql.Append(" value4 = @value4 , ");
			strSql.Append(" value5 = @value5 , ");
			strSql.Append(" value6 = @value6 , ");
			strSql.Append(" value7 = @value7 , ");
			strSql.Append(" value8 = @value8 , ");
			strSql.Append(" value9 = @value9 , ");
			strSql.Append(" value10 = @value10 , ");
			strSql.Append(" value11 = @value11 , ");
			strSql.Append(" value12 = @value12 , ");
			strSql.Append(" value13 = @value13 , ");
			strSql.Append(" value14 = @value14 , ");
			strSql.Append(" value15 = @value15 , ");
			strSql.Append(" value16 = @value16 , ");
			strSql.Append(" value17 = @value17 , ");
			strSql.Append(" value18 = @value18 , ");
			strSql.Append(" value19 = @value19 , ");
			strSql.Append(" value20 = @value20  ");
			strSql.Append(" where id=@id ");

			// @id comes first in this array, so every model field sits one index higher than in
			// Add.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@barcode", SqlDbType.NVarChar,300),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@productid", SqlDbType.Int,4),
					new SqlParameter("@explain", SqlDbType.Text),
					new SqlParameter("@number", SqlDbType.Int,4),
					new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
					new SqlParameter("@state", SqlDbType.Bit,1),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@value1", SqlDbType.Text),
					new SqlParameter("@value2", SqlDbType.Text),
					new SqlParameter("@value3", SqlDbType.Text),
					new SqlParameter("@value4", SqlDbType.Text),
					new SqlParameter("@value5", SqlDbType.Text),
					new SqlParameter("@value6", SqlDbType.Text),
					new SqlParameter("@value7", SqlDbType.Text),
					new SqlParameter("@value8", SqlDbType.Text),
					new SqlParameter("@value9", SqlDbType.Text),
					new SqlParameter("@value10", SqlDbType.Text),
					new SqlParameter("@value11", SqlDbType.Text),
					new SqlParameter("@value12", SqlDbType.Text),
					new SqlParameter("@value13", SqlDbType.Text),
					new SqlParameter("@value14", SqlDbType.Text),
					new SqlParameter("@value15", SqlDbType.Text),
					new SqlParameter("@value16", SqlDbType.Text),
					new SqlParameter("@value17", SqlDbType.Text),
					new SqlParameter("@value18", SqlDbType.Text),
					new SqlParameter("@value19", SqlDbType.Text),
					new SqlParameter("@value20", SqlDbType.Text)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.barcode;
			parameters[2].Value = model.naviid;
			parameters[3].Value = model.memberid;
			parameters[4].Value = model.productid;
			parameters[5].Value = model.explain;
			parameters[6].Value = model.number;
			parameters[7].Value = model.ip;
			parameters[8].Value = model.browser;
			parameters[9].Value = model.os;
			parameters[10].Value = model.state;
			parameters[11].Value = model.addtime;
			parameters[12].Value = model.value1;
			parameters[13].Value = model.value2;
			parameters[14].Value = model.value3;
			parameters[15].Value = model.value4;
			parameters[16].Value = model.value5;
			parameters[17].Value = model.value6;
			parameters[18].Value = model.value7;
			parameters[19].Value = model.value8;
			parameters[20].Value = model.value9;
			parameters[21].Value = model.value10;
			parameters[22].Value = model.value11;
			parameters[23].Value = model.value12;
			parameters[24].Value = model.value13;
			parameters[25].Value = model.value14;
			parameters[26].Value = model.value15;
			parameters[27].Value = model.value16;
			parameters[28].Value = model.value17;
			parameters[29].Value = model.value18;
			parameters[30].Value = model.value19;
			parameters[31].Value = model.value20;

			int rows=DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(),parameters);
			// The result is true only when some row had this id; a missing id updates nothing and
			// gives false.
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

		#region  批量删除数据
		/// <summary>
		/// 批量删除数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Product_Order] ");
			strSql.Append(" where "+strWhere);
			int rows=0;
            // An empty filter skips the statement entirely, so rows stays 0 and the method returns
            // false. A non-empty condition is needed to delete anything.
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
		#endregion

		#region  根据ID获得数据对象
        /// <summary>
        /// 根据ID获得数据对象
        /// </summary>
        public static EvneTro.Model.Product_Order GetModel(string Field, int id)
		{
            
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, barcode, naviid, memberid, productid, explain, number, ip, browser, os, state, addtime, value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, value11, value12, value13, value14, value15, value16, value17, value18, value19, value20  ");			
			strSql.Append("  from [Product_Order] ");
			// Field is the name of the column to match and is placed into the text as is; only the
			// id value is bound as a parameter.
			strSql.Append(" where "+Field+"=@id");

			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

			EvneTro.Model.Product_Order model=new EvneTro.Model.Product_Order();
			// Only the first matching row is used, so a Field that is not unique silently picks
			// one row.
			DataTable ds= DBUtility.DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
																																												// A NULL column turns into an empty string through
																																												// ToString, so each numeric or date field is parsed
																																												// only when its text is non-empty. A NULL value
																																												// leaves the model's default in place.
																																												if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Rows[0]["id"].ToString());
				}
																// String columns are copied straight from ToString,
																// so NULL becomes an empty string rather than null.
																model.barcode=ds.Rows[0]["barcode"].ToString();
																if(ds.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(ds.Rows[0]["naviid"].ToString());
				}
																if(ds.Rows[0]["memberid"].ToString()!="")
				{
					model.memberid=int.Parse(ds.Rows[0]["memberid"].ToString());
				}
																if(ds.Rows[0]["productid"].ToString()!="")
				{
					model.productid=int.Parse(ds.Rows[0]["productid"].ToString());
				}
																model.explain=ds.Rows[0]["explain"].ToString();
																if(ds.Rows[0]["number"].ToString()!="")
				{
					model.number=int.Parse(ds.Rows[0]["number"].ToString());
				}
																model.ip=ds.Rows[0]["ip"].ToString();
																model.browser=ds.Rows[0]["browser"].ToString();
																model.os=ds.Rows[0]["os"].ToString();
																// A bit column arrives as a bool whose text is
																// "True" or "False". The check accepts "1" or any
																// casing of "true" as true, and treats anything else
																// non-empty as false.
																if(ds.Rows[0]["state"].ToString()!="")
				{
					if((ds.Rows[0]["state"].ToString()=="1")||(ds.Rows[0]["state"].ToString().ToLower()=="true"))
					{
						model.state=true;
					}
					else
					{
						model.state=false;
					}
				}
																if(ds.Rows[0]["addtime"].ToString()!="")
				{
					// The date is turned into text and parsed back in the current culture, so both
					// conversions use the same format.
					model.addtime=DateTime.Parse(ds.Rows[0]["addtime"].ToString());
				}
																model.value1=ds.Rows[0]["value1"].ToString();
																model.value2=ds.Rows[0]["value2"].ToString();
																model.value3=ds.Rows[0]["value3"].ToString();
																model.value4=ds.Rows[0]["value4"].ToString();
																model.value5=ds.Rows[0]["value5"].ToString();
																model.value6=ds.Rows[0]["value6"].ToString();
																model.value7=ds.Rows[0]["value7"].ToString();
																model.value8=ds.Rows[0]["value8"].ToString();
																model.value9=ds.Rows[0]["value9"].ToString();
																model.value10=ds.Rows[0]["value10"].ToString();
																model.value11=ds.Rows[0]["value11"].ToString();
																model.value12=ds.Rows[0]["value12"].ToString();
																model.value13=ds.Rows[0]["value13"].ToString();
																model.value14=ds.Rows[0]["value14"].ToString();
																model.value15=ds.Rows[0]["value15"].ToString();
																model.value16=ds.Rows[0]["value16"].ToString();
																model.value17=ds.Rows[0]["value17"].ToString();
																model.value18=ds.Rows[0]["value18"].ToString();
																model.value19=ds.Rows[0]["value19"].ToString();
																model.value20=ds.Rows[0]["value20"].ToString();
																return model;
			}
			else
			{
				// No matching row gives null, so callers must check the result before using it.
				return null;
			}
		}
		#endregion

        #region 返回某个字段的值
        /// <summary>
        /// 返回某个字段的值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field goes in as the select list and is reused below to index the result row. It
            // must therefore be a single column name whose result column has the same name.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Product_Order] ");
            // Blank or whitespace-only filters are dropped, so the first row of the whole table is
            // read.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DBUtility.DbHelperSQL.Query(strSql.ToString());
            // An empty result returns an empty string, as does a NULL value in the first row.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
        #endregion

		#region  获得数据列表
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // Top of zero or less means no row limit. For example, Top 10, filter "state=1" and
            // order "id desc" give "select  top 10 *  FROM [Product_Order]  where state=1 order by
            // id desc".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
			strSql.Append(" * ");
			strSql.Append(" FROM [Product_Order] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Like strWhere, a blank ordering is dropped, and the rows then come back in whatever
            // order the server chooses.
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
			return DBUtility.DbHelperSQL.Query(strSql.ToString());
		}
		#endregion

        #region  修改一列数据
        /// <summary>
        /// 修改一列数据
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets. Both the value and the id are bound as
            // parameters, and each parameter's SQL type is inferred from the runtime type of the
            // object passed in.
            strSql.Append("update [Product_Order] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),new SqlParameter("@id", id)			  			};

            int Result = DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
            // Success means at least one row was changed; an unknown id is reported as failure
            // with a message.
            if(Result>0)
            {
                return new ReturnInfo(true,null);
            }
            else
            {
                return new ReturnInfo(false,"修改数据失败");
            }
        }
        /// <summary>
        /// 修改一列数据
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name is not bracketed, so it must already be a
            // valid column reference.
            strSql.Append("update [Product_Order] set " + columnName + " =@Value ");
            // A blank filter leaves out the where clause, so every row in the table receives the
            // value.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere );
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)			  			};

            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true,null);
            }
            else
            {
				return new ReturnInfo(false,"修改数据失败");
            }
        }

        /// <summary>
        /// 修改一行数据
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Order] set  ");
            // columnName and value are parallel arrays: value[i] is written to columnName[i].
            // value must have at least as many entries as columnName, and any extra entries are
            // ignored.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // Each parameter is named after its column. For example, columns
                // {"state","number"} with values {true,5} and id 42 give "update [Product_Order]
                // set   [state]=@state, [number]=@number Where id=42".
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so only its digits are appended to the text.
            strSql.Append(" Where id=" + id);
            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true,null);
            }
            else
            {
                return new ReturnInfo(false,"修改数据失败");
            }
        }
        /// <summary>
        /// 修改一行数据
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {

            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Product_Order] set ");
            // This uses the same parallel-array rule as the id overload: one parameter per column,
            // named after that column.
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // A blank filter leaves out the where clause, so the listed columns are set on every
            // row.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            if (DBUtility.DbHelperSQL.ExecuteSql(strSql.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true,null);
            }
            else
            {
				return new ReturnInfo(false,"修改数据失败");
            }
        }
        #endregion

		#region  执行简单SQL语句

		/// <summary>
		/// 执行SQL语句，返回影响的记录数
		/// </summary>
		public static int ComplexSQL( string strQuery )
		{
			// The text is run exactly as given and the affected row count from ExecuteSql is
			// returned; it is not tied to this table.
			return DBUtility.DbHelperSQL.ExecuteSql( strQuery.ToString() );
		}

        /// <summary>
        /// 执行SQL语句，返回DataTable
        /// </summary>
        public static DataTable QuerySQL( string strQuery )
        {
            // The query is passed through unchanged, so it may read any table the connection can
            // reach.
            return DBUtility.DbHelperSQL.Query( strQuery.ToString() );
        }
		#endregion

		/// <summary>
		/// Fetches one page through the paging stored procedure: Row is the field list, Order the
		/// sort field and strWhere the filter. The total number of matching records is returned
		/// through recordCount.
		/// </summary>
		public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
		{
			// Size -1 on an NVarChar parameter means nvarchar(max), so field lists and filters are
			// not cut to a fixed length.
			SqlParameter[] parameters = {
				new SqlParameter("@TableName", SqlDbType.NVarChar,255),	//表名
				new SqlParameter("@Fields", SqlDbType.NVarChar,-1),	//查询字段
				new SqlParameter("@OrderField", SqlDbType.NVarChar,255),	//排序字段
				new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),	//Where条件
				new SqlParameter("@pageSize", SqlDbType.Int),				//每页大小
				new SqlParameter("@pageIndex", SqlDbType.Int),			//当前页
				new SqlParameter("@totalRecord", SqlDbType.Int),			//总记录数
				new SqlParameter("@TotalPage", SqlDbType.Int)				//总页数
			};
			// The table name is fixed here, so this overload always pages Product_Order.
			parameters[0].Value = "[Product_Order]";
			parameters[1].Value = Row;
			parameters[2].Value = Order; ;
			parameters[3].Value = strWhere;
			parameters[4].Value = PageSize;
			parameters[5].Value = PageIndex;
			// Both totals are output parameters that the procedure fills. Only the record total is
			// read back below; the page total is left unused.
			parameters[6].Direction = ParameterDirection.Output;
			parameters[7].Direction = ParameterDirection.Output;
			DataTable adt = DBUtility.DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
			// The output value is available only after the procedure has run, which is why this
			// read comes after RunProcedure. It is parsed from its text, so it must come back as a
			// number.
			recordCount = int.Parse(parameters[6].Value.ToString());

			return adt;
		}
		#endregion
	}
}
