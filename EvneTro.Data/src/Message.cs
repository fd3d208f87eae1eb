/*
 * Reads and writes rows of the [Message] table through static methods that each build one SQL
 * statement and hand it to DbHelperSQL; no state is kept between calls. Add, Update and GetModel
 * bind a Message model's fields through SqlParameter arrays whose order must match the column
 * lists, and GetModel reads a result row back into a new model. Most other methods splice
 * caller-supplied column names, WHERE fragments and ORDER BY text directly into the SQL. The paged
 * GetList instead calls a stored procedure and reads the total row count from an output parameter.
 */
using System;
using System.Text;
using System.Data.SqlClient;
using System.Data;
using EvneTro.DBUtility;
using EvneTro.Common;
using EvneTro.Model;
namespace EvneTro.Data
{
	/// <summary>
	///留言板数据访问层
	/// </summary>
	public class Message
	{
		#region 获取指定字段条件范围内最大值--int GetMax
		/// <summary>
		/// 获取指定字段条件范围内的最大值
		/// </summary>
		public static int GetMax(string Field, string strWhere)
		{		
			// The "where " keyword is always appended, so strWhere must be a non-empty condition
			// such as "1=1". For example, GetMax("id", "naviid=3") runs "select max(id) from
			// [Message] where naviid=3".
			object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Message] where " + strWhere);
			// When no row matches, max() yields NULL and 0 is returned, so a caller cannot tell
			// "no rows" from a real maximum of 0. Values that are not integer text make int.Parse
			// throw.
			return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}
		#endregion

        #region 获取指定字段条件范围内最小值--int GetMin
		/// <summary>
		/// 获取指定字段条件范围内的最小值
		/// </summary>
        public static int GetMin(string Field, string strWhere)
		{
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Message] where " + strWhere);
            // Uses the same NULL-to-0 rule as GetMax, so 0 also comes back when nothing matches.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
		}
		#endregion

        #region 获取指定字段条件范围内的前一个上一个关键字--DataTable GetPrev GetNext
		/// <summary>
		/// 获取指定字段条件范围内的前一个关键字
		/// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
            // Selects the nearest smaller key. For Field "id", objectId 10 and strWhere
            // "isaudit=1", rows with id<10 are sorted descending and top 1 picks the highest, for
            // example 9. strWhere follows " and " directly, so it must not be empty.
            strSql.Append("select top 1 * from [Message] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
		}

		/// <summary>
		/// 获取指定字段条件范围内的后一个关键字
		/// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
		{
            StringBuilder strSql = new StringBuilder();
            // This mirrors GetPrev with ">" and an ascending sort, so top 1 is the nearest larger
            // key, for example 11 after 10. The table is empty when objectId is already the
            // largest.
            strSql.Append("select top 1 * from [Message] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(strSql.ToString());
		}
		
		#endregion

        #region  总数量--int GetCount
		/// <summary>
		/// 获取总数量
		/// </summary>
		/// <param name="strWhere">条件语句</param>
		public static int GetCount(string strWhere)
		{
			// An empty string drops the WHERE clause and counts every row. count(*) always returns
			// one row, so the result is parsed as an integer.
			if(strWhere != "")
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Message] where "+strWhere).ToString());
			}
			else
			{
				return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Message]").ToString());
			}
		}
		#endregion

        #region  是否存在--bool Exists()
		/// <summary>
		/// 是否存在，条件查询 strWhere
		/// </summary>
		public static bool Exists(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Message]");
			// The WHERE clause is added unconditionally, so an empty strWhere leaves a bare "
			// where " in the statement.
			strSql.Append(" where "+strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}
        #endregion

        #region  增加--ReturnInfo Add()
		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static ReturnInfo Add(EvneTro.Model.Message model)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Message](");
			strSql.Append("naviid,userid,memberid,nickname,content,contact,ip,os,browser,addtime,ishide,isaudit,expand1,expand2,expand3,expand4,expand5,expand6,expand7,expand8,expand9,expand10,expand11,expand12,expand13,expand14,expand15,expand16,expand17,expand18,expand19,expand20");
			strSql.Append(") values (");
			strSql.Append("@naviid,@userid,@memberid,@nickname,@content,@contact,@ip,@os,@browser,@addtime,@ishide,@isaudit,@expand1,@expand2,@expand3,@expand4,@expand5,@expand6,@expand7,@expand8,@expand9,@expand10,@expand11,@expand12,@expand13,@expand14,@expand15,@expand16,@expand17,@expand18,@expand19,@expand20");
			strSql.Append(") ");
			// The batch returns the identity of the row just inserted as its single scalar value,
			// and this is what GetSingle picks up.
			strSql.Append(";select @@IDENTITY");

			// Entry i must line up with the i-th column in the insert list above. The assignments
			// below fill them by index, so adding a column means changing the column list, the
			// placeholder list, this array and the index assignments together.
			SqlParameter[] parameters = {
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
                    new SqlParameter("@memberid", SqlDbType.Int,4),
                    new SqlParameter("@nickname", SqlDbType.NVarChar,30),
                    new SqlParameter("@content", SqlDbType.Text),
                    new SqlParameter("@contact", SqlDbType.NVarChar,1000),
                    new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
                    new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1),
					new SqlParameter("@expand1", SqlDbType.Text),
					new SqlParameter("@expand2", SqlDbType.Text),
					new SqlParameter("@expand3", SqlDbType.Text),
					new SqlParameter("@expand4", SqlDbType.Text),
					new SqlParameter("@expand5", SqlDbType.Text),
					new SqlParameter("@expand6", SqlDbType.Text),
					new SqlParameter("@expand7", SqlDbType.Text),
					new SqlParameter("@expand8", SqlDbType.Text),
					new SqlParameter("@expand9", SqlDbType.Text),
					new SqlParameter("@expand10", SqlDbType.Text),
					new SqlParameter("@expand11", SqlDbType.Text),
					new SqlParameter("@expand12", SqlDbType.Text),
					new SqlParameter("@expand13", SqlDbType.Text),
					new SqlParameter("@expand14", SqlDbType.Text),
					new SqlParameter("@expand15", SqlDbType.Text),
					new SqlParameter("@expand16", SqlDbType.Text),
					new SqlParameter("@expand17", SqlDbType.Text),
					new SqlParameter("@expand18", SqlDbType.Text),
					new SqlParameter("@expand19", SqlDbType.Text),
					new SqlParameter("@expand20", SqlDbType.Text)};

			parameters[0].Value = model.naviid;
			parameters[1].Value = model.userid;
			parameters[2].Value = model.memberid;
			parameters[3].Value = model.nickname;
			parameters[4].Value = model.content;
			parameters[5].Value = model.contact;
			parameters[6].Value = model.ip;
			parameters[7].Value = model.os;
			parameters[8].Value = model.browser;
			parameters[9].Value = model.addtime;
			parameters[10].Value = model.ishide;
			parameters[11].Value = model.isaudit;
			parameters[12].Value = model.expand1;
			parameters[13].Value = model.expand2;
			parameters[14].Value = model.expand3;
			parameters[15].Value = model.expand4;
			parameters[16].Value = model.expand5;
			parameters[17].Value = model.expand6;
			parameters[18].Value = model.expand7;
			parameters[19].Value = model.expand8;
			parameters[20].Value = model.expand9;
			parameters[21].Value = model.expand10;
			parameters[22].Value = model.expand11;
			parameters[23].Value = model.expand12;
			parameters[24].Value = model.expand13;
			parameters[25].Value = model.expand14;
			parameters[26].Value = model.expand15;
			parameters[27].Value = model.expand16;
			parameters[28].Value = model.expand17;
			parameters[29].Value = model.expand18;
			parameters[30].Value = model.expand19;
			parameters[31].Value = model.expand20;

			// A null scalar is reported as failure. Otherwise the identity value is passed as the
			// third ReturnInfo argument, and callers must convert it to an int themselves.
			Object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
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
       
        #region  修改--bool Update()
        /// <summary>
        /// 修改数据
        /// </summary>
        public static bool Update(EvneTro.Model.Message model)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Message] set ");
            strSql.Append(" naviid = @naviid , ");
            strSql.Append(" userid = @userid , ");
            strSql.Append(" memberid = @memberid , ");
            strSql.Append(" nickname = @nickname , ");
            strSql.Append(" content = @content , ");
            strSql.Append(" contact = @contact , ");
            strSql.Append(" ip = @ip , ");
            strSql.Append(" os = @os , ");
            strSql.Append(" browser = @browser , ");
            strSql.Append(" addtime = @addtime , ");
            strSql.Append(" ishide = @ishide , ");
            strSql.Append(" isaudit = @isaudit , ");
            strSql.Append(" expand1 = @expand1 , ");
            strSql.Append(" expand2 = @expand2 , ");
            strSql.Append(" expand3 = @expand3 , ");
            strSql.Append(" expand4 = @expand4 , ");
            strSql.Append(" expand5 = @expand5 , ");
            strSql.Append(" expand6 = @expand6 , ");
            strSql.Append(" expand7 = @expand7 , ");
            strSql.Append(" expand8 = @expand8 , ");
            strSql.Append(" expand9 = @expand9 , ");
            strSql.Append(" expand10 = @expand10 , ");
            strSql.Append(" expand11 = @expand11 , ");
            strSql.Append(" expand12 = @expand12 , ");
            strSql.Append(" expand13 = @expand13 , ");
            strSql.Append(" expand14 = @expand14 , ");
            strSql.Append(" expand15 = @expand15 , ");
            strSql.Append(" expand16 = @expand16 , ");
            strSql.Append(" expand17 = @expand17 , ");
            strSql.Append(" expand18 = @expand18 , ");
            strSql.Append(" expand19 = @expand19 , ");
            strSql.Append(" expand20 = @expand20  ");
            // Every column is overwritten, so the model must carry the full current values. Fields
            // left at their defaults will replace the stored data.
            strSql.Append(" where id=@id ");

            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
                    new SqlParameter("@memberid", SqlDbType.Int,4),
                    new SqlParameter("@nickname", SqlDbType.NVarChar,30),
                    new SqlParameter("@content", SqlDbType.Text),
                    new SqlParameter("@contact", SqlDbType.NVarChar,1000),
                    new SqlParameter("@ip", SqlDbType.NVarChar,20),
					new SqlParameter("@os", SqlDbType.NVarChar,30),
                    new SqlParameter("@browser", SqlDbType.NVarChar,30),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@ishide", SqlDbType.Bit,1),
					new SqlParameter("@isaudit", SqlDbType.Bit,1),
					new SqlParameter("@expand1", SqlDbType.Text),
					new SqlParameter("@expand2", SqlDbType.Text),
					new SqlParameter("@expand3", SqlDbType.Text),
					new SqlParameter("@expand4", SqlDbType.Text),
					new SqlParameter("@expand5", SqlDbType.Text),
					new SqlParameter("@expand6", SqlDbType.Text),
					new SqlParameter("@expand7", SqlDbType.Text),
					new SqlParameter("@expand8", SqlDbType.Text),
					new SqlParameter("@expand9", SqlDbType.Text),
					new SqlParameter("@expand10", SqlDbType.Text),
					new SqlParameter("@expand11", SqlDbType.Text),
					new SqlParameter("@expand12", SqlDbType.Text),
					new SqlParameter("@expand13", SqlDbType.Text),
					new SqlParameter("@expand14", SqlDbType.Text),
					new SqlParameter("@expand15", SqlDbType.Text),
					new SqlParameter("@expand16", SqlDbType.Text),
					new SqlParameter("@expand17", SqlDbType.Text),
					new SqlParameter("@expand18", SqlDbType.Text),
					new SqlParameter("@expand19", SqlDbType.Text),
					new SqlParameter("@expand20", SqlDbType.Text)};
			
            // Index 0 holds @id here, so every model field sits one slot later than in Add. For
            // example, nickname is parameters[4] here but parameters[3] in Add.
            parameters[0].Value = model.id;
            parameters[1].Value = model.naviid;
            parameters[2].Value = model.userid;
			parameters[3].Value = model.memberid;
			parameters[4].Value = model.nickname;
			parameters[5].Value = model.content;
			parameters[6].Value = model.contact;
			parameters[7].Value = model.ip;
			parameters[8].Value = model.os;
			parameters[9].Value = model.browser;
			parameters[10].Value = model.addtime;
			parameters[11].Value = model.ishide;
			parameters[12].Value = model.isaudit;
			parameters[13].Value = model.expand1;
			parameters[14].Value = model.expand2;
			parameters[15].Value = model.expand3;
			parameters[16].Value = model.expand4;
			parameters[17].Value = model.expand5;
			parameters[18].Value = model.expand6;
			parameters[19].Value = model.expand7;
			parameters[20].Value = model.expand8;
			parameters[21].Value = model.expand9;
			parameters[22].Value = model.expand10;
			parameters[23].Value = model.expand11;
			parameters[24].Value = model.expand12;
			parameters[25].Value = model.expand13;
			parameters[26].Value = model.expand14;
			parameters[27].Value = model.expand15;
			parameters[28].Value = model.expand16;
			parameters[29].Value = model.expand17;
			parameters[30].Value = model.expand18;
			parameters[31].Value = model.expand19;
			parameters[32].Value = model.expand20;

            // Success means at least one row matched the model's id. A missing id gives 0 rows and
            // returns false.
            int rows = DbHelperSQL.ExecuteSql(strSql.ToString(), parameters);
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

        #region  删除--bool DeleData
		/// <summary>
		/// 删除数据
		/// </summary>
		public static bool DeleData(string strWhere)
		{
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Message] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // An empty strWhere skips the statement, leaves rows at 0 and returns false, so
            // passing "" never deletes the whole table.
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
			if (rows > 0)
			{
				return true;    //删除成功
			}
			else
			{
				return false;   //删除失败
			}
		}
        #endregion

        #region  反射Model数据--Model GetModel
        /// <summary>
		/// 得到一个对象实体
		/// </summary>
        public static EvneTro.Model.Message GetModel(string Field, int id)
		{
			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, naviid, userid, memberid, nickname, content, contact, ip, os, browser, addtime, ishide, isaudit, expand1, expand2, expand3, expand4, expand5, expand6, expand7, expand8, expand9, expand10, expand11, expand12, expand13, expand14, expand15, expand16, expand17, expand18, expand19, expand20  ");			
			strSql.Append("  from [Message] ");
			// Field names the column compared with @id. For example, GetModel("naviid", 5) loads
			// the first row returned with naviid=5, and the query sets no order, so which row
			// comes first is not fixed.
			strSql.Append(" where " + Field + "=@id");

            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
			parameters[0].Value = id;

            EvneTro.Model.Message model = new EvneTro.Model.Message();
			// Only row 0 is read. Any further matching rows are ignored.
			DataTable ds=DbHelperSQL.Query(strSql.ToString(),parameters).Tables[0];
			if(ds.Rows.Count>0)
			{
				
				// A NULL column turns into "" through ToString, so each numeric or date field is
				// parsed only when its text is non-empty. Otherwise the field keeps the value it
				// got from the new model.
				if(ds.Rows[0]["id"].ToString()!="")
				{
					model.id=int.Parse(ds.Rows[0]["id"].ToString());
				}
				if(ds.Rows[0]["naviid"].ToString()!="")
				{
					model.naviid=int.Parse(ds.Rows[0]["naviid"].ToString());
				}
				if(ds.Rows[0]["userid"].ToString()!="")
				{
					model.userid=int.Parse(ds.Rows[0]["userid"].ToString());
				}
				if(ds.Rows[0]["memberid"].ToString()!="")
				{
					model.memberid=int.Parse(ds.Rows[0]["memberid"].ToString());
				}
				// Text columns are copied through ToString, so a NULL in the database comes back
				// as "" rather than null.
				model.nickname=ds.Rows[0]["nickname"].ToString();
				model.content=ds.Rows[0]["content"].ToString();
				model.contact=ds.Rows[0]["contact"].ToString();
				model.ip=ds.Rows[0]["ip"].ToString();
				model.os=ds.Rows[0]["os"].ToString();
				model.browser=ds.Rows[0]["browser"].ToString();
				if(ds.Rows[0]["addtime"].ToString()!="")
				{
					model.addtime=DateTime.Parse(ds.Rows[0]["addtime"].ToString());
				}
				if(ds.Rows[0]["ishide"].ToString()!="")
				{
					// A bit column read into the table converts to "True" or "False", which
					// lowercases to "true". The "1" check also accepts numeric text. Any other
					// non-empty value sets false.
					if((ds.Rows[0]["ishide"].ToString()=="1")||(ds.Rows[0]["ishide"].ToString().ToLower()=="true"))
					{
					model.ishide=true;
					}
					else
					{
						model.ishide=false;	
					}
				}
				if(ds.Rows[0]["isaudit"].ToString()!="")
				{
					if((ds.Rows[0]["isaudit"].ToString()=="1")||(ds.Rows[0]["isaudit"].ToString().ToLower()=="true"))
					{
					model.isaudit=true;
					}
					else
					{
						model.isaudit=false;	
					}
				}
				model.expand1=ds.Rows[0]["expand1"].ToString();
				model.expand2=ds.Rows[0]["expand2"].ToString();
				model.expand3=ds.Rows[0]["expand3"].ToString();
				model.expand4=ds.Rows[0]["expand4"].ToString();
				model.expand5=ds.Rows[0]["expand5"].ToString();
				model.expand6=ds.Rows[0]["expand6"].ToString();
				model.expand7=ds.Rows[0]["expand7"].ToString();
				model.expand8=ds.Rows[0]["expand8"].ToString();
				model.expand9=ds.Rows[0]["expand9"].ToString();
				model.expand10=ds.Rows[0]["expand10"].ToString();
                model.expand11 = ds.Rows[0]["expand11"].ToString();
                model.expand12 = ds.Rows[0]["expand12"].ToString();
                model.expand13 = ds.Rows[0]["expand13"].ToString();
                model.expand14 = ds.Rows[0]["expand14"].ToString();
                model.expand15 = ds.Rows[0]["expand15"].ToString();
                model.expand16 = ds.Rows[0]["expand16"].ToString();
                model.expand17 = ds.Rows[0]["expand17"].ToString();
                model.expand18 = ds.Rows[0]["expand18"].ToString();
                model.expand19 = ds.Rows[0]["expand19"].ToString();
                model.expand20 = ds.Rows[0]["expand20"].ToString();
				return model;
			}
			else
			{
				// No matching row gives null, not an empty model, so callers must check the result
				// before use.
				return null;
			}
		}

        /// <summary>
        /// 获取指定字段的值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // field serves both as the select list and as the column key read from row 0 below. It
            // therefore has to be one column name whose result column keeps that same name.
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Message] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row is read, and the query has no order, so with several matches the
            // row chosen is not fixed. No match gives "".
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
        #endregion

        #region  获得数据列表--DataTable GetList
        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less omits the TOP clause and returns all matching rows. For example,
            // GetList(5, "isaudit=1", "id desc") builds "select  top 5  *  FROM [Message]  where
            // isaudit=1 order by id desc".
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Message] ");
            // strWhere and filedOrder are trimmed before the test, so neither may be null. Blank
            // or whitespace-only values drop their clause.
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
        #endregion

        #region 获得查询分页数据--DataTable GetList(int PageSize,int PageIndex,string strWhere)
        /// <summary>
        /// 获得查询分页数据
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // The size -1 on @Fields and @sqlWhere declares them as nvarchar(max). Entries 0 to 5
            // are inputs and entries 6 and 7 are filled by the procedure.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex",SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)};
            parameters[0].Value = "[Message]";
            // Row is the column list for the procedure and Order is its sort field. The argument
            // order of this method differs from the procedure's parameter order, so the names must
            // be matched carefully.
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both totals are marked as output before the call so that the procedure's values can
            // be read back from the array. @TotalPage is set up but never read here.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;

            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // The output values are only available after RunProcedure returns, so recordCount is
            // read at this point. It holds the number of matching rows across all pages, not only
            // the rows on this page.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion

        #region 独立功能模块--如果应用建立使用一定的关系条件或拥有条件，则可转如下类进行特殊调用，然后加以修改
        #region 字段更新--ReturnInfo Amend
        /// <summary>
        /// 修改一个字段
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets, and only the new value and the id are sent
            // as parameters.
            strSql.Append("update [Message] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");

            // The parameter type is inferred from the runtime type of value, so the column must
            // accept that type.
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),
					new SqlParameter("@id", id)};
            // A failure result comes back both when no row has this id and when the value was left
            // unchanged only if the row is missing, since an update to an existing row still
            // counts as affected.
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
        /// 按条件更新某字段的值
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name here is not bracketed.
            strSql.Append("update [Message] set " + columnName + " =@Value ");
            // A blank strWhere leaves out the WHERE clause, so the new value is written to every
            // row of the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)};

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
        /// 修改多个不固定的字段
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Message] set  ");
            // value[i] is paired with columnName[i], so value needs at least as many entries as
            // columnName. Each column name is also used as its parameter name, for example
            // "@ishide".
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                // For an id of 7, columnName {"ishide","isaudit"} and value {true,false}, the loop
                // produces "set [ishide]=@ishide, [isaudit]=@isaudit", and the id is appended
                // after it.
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // The id is an int, so it is written into the text directly instead of being bound as
            // a parameter.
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
        /// 按条件更新多个不固定的字段
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Message] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // This overload builds the SET list the same way as the id overload. With a blank
            // strWhere, every row receives the new values.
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
        #endregion

        #region 执行复杂语句
        /// <summary>
        /// 执行复杂语句
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // The statement text is run exactly as given. The return value is whatever
            // DbHelperSQL.ExecuteSql reports for that statement.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        /// <summary>
        /// 查询复杂语句
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // Any SELECT text is passed straight through, and its result comes back as a
            // DataTable.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        #endregion
        #endregion
    }
}
