/*
 * Static data-access methods for the [Member] table, where each call builds one SQL statement and
 * hands it to DbHelperSQL to run, so no state is kept between calls. Methods that take strWhere,
 * Field, columnName or filedOrder paste those strings straight into the SQL text, while Add,
 * Update, GetModel and the Amend values bind their data through SqlParameter objects. Add and
 * Update write the same column set in a fixed positional order, and GetModel reads that set back
 * by column name into an EvneTro.Model.Member. The paged GetList hands the work to a stored
 * procedure and returns the total row count through a ref argument.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.DBUtility;   //请先添加引用
using EvneTro.Common;
using EvneTro.Model;
namespace EvneTro.Data
{
	/// <summary>
    /// 数据访问类:Member
	/// </summary>
	public class Member
	{
		/// <summary>
		/// Every member is static, so an instance carries nothing and is never needed to call them.
		/// </summary>
		public Member()
		{}
		#region BasicMethod

        #region ExistsMethod

        /// <summary>
        /// 返回字段的最大数
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // " where " is always appended, so strWhere must be a non-empty condition such as
            // "classid=3" for the statement to parse.
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Member] where " + strWhere);
            // MAX over no matching rows gives NULL, which maps to 0, so 0 means either "no rows"
            // or a real maximum of 0. int.Parse throws FormatException for a non-integer column.
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// 返回字段的最小数
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax: a NULL result becomes 0, and a non-integer value makes
            // int.Parse throw.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Member] where " + strWhere);
            return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
        }

        /// <summary>
        /// 返回前一条记录的记录
        /// </summary>
        /// <param name="Field">返回的字段</param>
        /// <param name="objectId">当前的值</param>
        /// <param name="strWhere">查询的条件</param>
        /// <returns>DataTable</returns>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // The strict "<" with a descending sort and top 1 picks the nearest smaller value.
            // With Field "id", objectId 10 and ids 3, 7 and 12, it returns the row with id 7. The
            // table is empty when nothing is smaller.
            strSql.Append("select top 1 * from [Member] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// 返回后一条记录的记录
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Mirror of GetPrev: ">" with the default ascending order returns the nearest larger
            // value. With the same ids 3, 7, 12 and objectId 10, it returns the row with id 12.
            strSql.Append("select top 1 * from [Member] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field + "");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 返回字段的记录条数
        /// </summary>
        /// <param name="strWhere"></param>
        /// <returns></returns>
        public static int GetCount(string strWhere)
        {
            // Only the exact empty string drops the WHERE clause; a whitespace-only condition
            // still gets " where " appended.
            if (strWhere != "")
            { 
                // COUNT(*) always yields one integer row, so GetSingle has a value to parse here.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Member] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Member]").ToString());            
            }
        }
        /// <summary>
        /// 是否存在该记录
        /// </summary>
        public static bool Exists(string strWhere)
        {
            // A count query is built, and DbHelperSQL.Exists turns its single result into the
            // boolean.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select count(1) from [Member]");
            strSql.Append(" where "+strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }
        #endregion ExistsMethod


        #region Add Method
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Member model)
        {
            // The column list, the @ placeholder list, the parameter array and the index
            // assignments below must stay in the same order. A column added to one must be added
            // to all four at the matching position.
            StringBuilder strSql=new StringBuilder();
            strSql.Append("insert into [Member](");
            // id is absent because the database generates it; the caller receives it through the
            // result of this method.
            strSql.Append("classid,membername,password,picpath,nicheng,realname,sex,age,email,phone,online,seat1,seat2,seat3,gold,explain,isaudit,addtime,lastlogintime,lastloginip,loginnumber,expand1,expand2,expand3,expand4,expand5,expand6,expand7,expand8,expand9,expand10,expand11,expand12,expand13,expand14,expand15,expand16,expand17,expand18,expand19,expand20");
            strSql.Append(") values (");
            strSql.Append("@classid,@membername,@password,@picpath,@nicheng,@realname,@sex,@age,@email,@phone,@online,@seat1,@seat2,@seat3,@gold,@explain,@isaudit,@addtime,@lastlogintime,@lastloginip,@loginnumber,@expand1,@expand2,@expand3,@expand4,@expand5,@expand6,@expand7,@expand8,@expand9,@expand10,@expand11,@expand12,@expand13,@expand14,@expand15,@expand16,@expand17,@expand18,@expand19,@expand20");
            strSql.Append(") ");
            // Sending SELECT @@IDENTITY in the same batch as the insert makes GetSingle return the
            // identity value created by that insert.
            strSql.Append(";select @@IDENTITY");
            // Sizes set the declared parameter length, such as NVarChar 30 for membername. Bit and
            // Int carry their storage size.
            SqlParameter[] parameters = {
					new SqlParameter("@classid", SqlDbType.Int,4),
					new SqlParameter("@membername", SqlDbType.NVarChar,30),
					new SqlParameter("@password", SqlDbType.NVarChar,50),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@nicheng", SqlDbType.NVarChar,200),
					new SqlParameter("@realname", SqlDbType.NVarChar,30),
					new SqlParameter("@sex", SqlDbType.Bit,1),
					new SqlParameter("@age", SqlDbType.Int,4),
					new SqlParameter("@email", SqlDbType.NVarChar,200),
					new SqlParameter("@phone", SqlDbType.NVarChar,200),
					new SqlParameter("@online", SqlDbType.NVarChar,300),
					new SqlParameter("@seat1", SqlDbType.Int,4),
					new SqlParameter("@seat2", SqlDbType.Int,4),
					new SqlParameter("@seat3", SqlDbType.Int,4),
					new SqlParameter("@gold", SqlDbType.Int,4),
					new SqlParameter("@explain", SqlDbType.Text),
					new SqlParameter("@isaudit", SqlDbType.Bit,1),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@lastlogintime", SqlDbType.DateTime),
					new SqlParameter("@lastloginip", SqlDbType.NVarChar,20),
					new SqlParameter("@loginnumber", SqlDbType.Int,4),
					new SqlParameter("@expand1", SqlDbType.NVarChar,800),
					new SqlParameter("@expand2", SqlDbType.NVarChar,800),
					new SqlParameter("@expand3", SqlDbType.NVarChar,800),
					new SqlParameter("@expand4", SqlDbType.NVarChar,800),
					new SqlParameter("@expand5", SqlDbType.NVarChar,800),
					new SqlParameter("@expand6", SqlDbType.NVarChar,800),
					new SqlParameter("@expand7", SqlDbType.NVarChar,800),
					new SqlParameter("@expand8", SqlDbType.NVarChar,800),
					new SqlParameter("@expand9", SqlDbType.NVarChar,800),
					new SqlParameter("@expand10", SqlDbType.NVarChar,800),
					new SqlParameter("@expand11", SqlDbType.NVarChar,800),
					new SqlParameter("@expand12", SqlDbType.NVarChar,800),
					new SqlParameter("@expand13", SqlDbType.NVarChar,800),
					new SqlParameter("@expand14", SqlDbType.NVarChar,800),
					new SqlParameter("@expand15", SqlDbType.NVarChar,800),
					new SqlParameter("@expand16", SqlDbType.NVarChar,800),
					new SqlParameter("@expand17", SqlDbType.NVarChar,800),
					new SqlParameter("@expand18", SqlDbType.NVarChar,800),
					new SqlParameter("@expand19", SqlDbType.NVarChar,800),
					new SqlParameter("@expand20", SqlDbType.NVarChar,800)};
			// Indexes 0 to 40 follow the array above one for one; expand1 to expand20 sit at
			// indexes 21 to 40.
			parameters[0].Value = model.classid;
			parameters[1].Value = model.membername;
			parameters[2].Value = model.password;
			parameters[3].Value = model.picpath;
			parameters[4].Value = model.nicheng;
			parameters[5].Value = model.realname;
			parameters[6].Value = model.sex;
			parameters[7].Value = model.age;
			parameters[8].Value = model.email;
			parameters[9].Value = model.phone;
			parameters[10].Value = model.online;
			parameters[11].Value = model.seat1;
			parameters[12].Value = model.seat2;
			parameters[13].Value = model.seat3;
			parameters[14].Value = model.gold;
			parameters[15].Value = model.explain;
			parameters[16].Value = model.isaudit;
			parameters[17].Value = model.addtime;
			parameters[18].Value = model.lastlogintime;
			parameters[19].Value = model.lastloginip;
			parameters[20].Value = model.loginnumber;
			parameters[21].Value = model.expand1;
			parameters[22].Value = model.expand2;
			parameters[23].Value = model.expand3;
			parameters[24].Value = model.expand4;
			parameters[25].Value = model.expand5;
			parameters[26].Value = model.expand6;
			parameters[27].Value = model.expand7;
			parameters[28].Value = model.expand8;
			parameters[29].Value = model.expand9;
			parameters[30].Value = model.expand10;
			parameters[31].Value = model.expand11;
			parameters[32].Value = model.expand12;
			parameters[33].Value = model.expand13;
			parameters[34].Value = model.expand14;
			parameters[35].Value = model.expand15;
			parameters[36].Value = model.expand16;
			parameters[37].Value = model.expand17;
			parameters[38].Value = model.expand18;
			parameters[39].Value = model.expand19;
			parameters[40].Value = model.expand20;
			// GetSingle returns the first column of the first row. A null means no identity came
			// back and is reported as failure.
			object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // SQL Server returns @@IDENTITY as a numeric value, so callers should convert this
                // object rather than cast it straight to int.
                return new ReturnInfo(true, null, obj);
            }
		}
		#endregion  Add Method

		#region Update Method
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Member model)
		{
			// Every column is overwritten, so the model should be fully loaded (for example by
			// GetModel) before changing it. Any field left at its default replaces the stored
			// value.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Member] set ");
			strSql.Append(" classid = @classid , ");
			strSql.Append(" membername = @membername , ");
			strSql.Append(" password = @password , ");
			strSql.Append(" picpath = @picpath , ");
			strSql.Append(" nicheng = @nicheng , ");
			strSql.Append(" realname = @realname , ");
			strSql.Append(" sex = @sex , ");
			strSql.Append(" age = @age , ");
			strSql.Append(" email = @email , ");
			strSql.Append(" phone = @phone , ");
			strSql.Append(" online = @online , ");
			strSql.Append(" seat1 = @seat1 , ");
			strSql.Append(" seat2 = @seat2 , ");
			strSql.Append(" seat3 = @seat3 , ");
			strSql.Append(" gold = @gold , ");
			strSql.Append(" explain = @explain , ");
			strSql.Append(" isaudit = @isaudit , ");
			strSql.Append(" addtime = @addtime , ");
			strSql.Append(" lastlogintime = @lastlogintime , ");
			strSql.Append(" lastloginip = @lastloginip , ");
			strSql.Append(" loginnumber = @loginnumber , ");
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
			// Only the row whose id equals model.id is changed; no match gives 0 rows and a false
			// result.
			strSql.Append(" where id=@id ");
            // Unlike Add, index 0 here is @id, so every other parameter sits one index higher than
            // in Add.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@classid", SqlDbType.Int,4),
					new SqlParameter("@membername", SqlDbType.NVarChar,30),
					new SqlParameter("@password", SqlDbType.NVarChar,50),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@nicheng", SqlDbType.NVarChar,200),
					new SqlParameter("@realname", SqlDbType.NVarChar,30),
					new SqlParameter("@sex", SqlDbType.Bit,1),
					new SqlParameter("@age", SqlDbType.Int,4),
					new SqlParameter("@email", SqlDbType.NVarChar,200),
					new SqlParameter("@phone", SqlDbType.NVarChar,200),
					new SqlParameter("@online", SqlDbType.NVarChar,300),
					new SqlParameter("@seat1", SqlDbType.Int,4),
					new SqlParameter("@seat2", SqlDbType.Int,4),
					new SqlParameter("@seat3", SqlDbType.Int,4),
					new SqlParameter("@gold", SqlDbType.Int,4),
					new SqlParameter("@explain", SqlDbType.Text),
					new SqlParameter("@isaudit", SqlDbType.Bit,1),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@lastlogintime", SqlDbType.DateTime),
					new SqlParameter("@lastloginip", SqlDbType.NVarChar,20),
					new SqlParameter("@loginnumber", SqlDbType.Int,4),
					new SqlParameter("@expand1", SqlDbType.NVarChar,800),
					new SqlParameter("@expand2", SqlDbType.NVarChar,800),
					new SqlParameter("@expand3", SqlDbType.NVarChar,800),
					new SqlParameter("@expand4", SqlDbType.NVarChar,800),
					new SqlParameter("@expand5", SqlDbType.NVarChar,800),
					new SqlParameter("@expand6", SqlDbType.NVarChar,800),
					new SqlParameter("@expand7", SqlDbType.NVarChar,800),
					new SqlParameter("@expand8", SqlDbType.NVarChar,800),
					new SqlParameter("@expand9", SqlDbType.NVarChar,800),
					new SqlParameter("@expand10", SqlDbType.NVarChar,800),
					new SqlParameter("@expand11", SqlDbType.NVarChar,800),
					new SqlParameter("@expand12", SqlDbType.NVarChar,800),
					new SqlParameter("@expand13", SqlDbType.NVarChar,800),
					new SqlParameter("@expand14", SqlDbType.NVarChar,800),
					new SqlParameter("@expand15", SqlDbType.NVarChar,800),
					new SqlParameter("@expand16", SqlDbType.NVarChar,800),
					new SqlParameter("@expand17", SqlDbType.NVarChar,800),
					new SqlParameter("@expand18", SqlDbType.NVarChar,800),
					new SqlParameter("@expand19", SqlDbType.NVarChar,800),
					new SqlParameter("@expand20", SqlDbType.NVarChar,800)};
			parameters[0].Value = model.id;
			parameters[1].Value = model.classid;
			parameters[2].Value = model.membername;
			parameters[3].Value = model.password;
			parameters[4].Value = model.picpath;
			parameters[5].Value = model.nicheng;
			parameters[6].Value = model.realname;
			parameters[7].Value = model.sex;
			parameters[8].Value = model.age;
			parameters[9].Value = model.email;
			parameters[10].Value = model.phone;
			parameters[11].Value = model.online;
			parameters[12].Value = model.seat1;
			parameters[13].Value = model.seat2;
			parameters[14].Value = model.seat3;
			parameters[15].Value = model.gold;
			parameters[16].Value = model.explain;
			parameters[17].Value = model.isaudit;
			parameters[18].Value = model.addtime;
			parameters[19].Value = model.lastlogintime;
			parameters[20].Value = model.lastloginip;
			parameters[21].Value = model.loginnumber;
			parameters[22].Value = model.expand1;
			parameters[23].Value = model.expand2;
			parameters[24].Value = model.expand3;
			parameters[25].Value = model.expand4;
			parameters[26].Value = model.expand5;
			parameters[27].Value = model.expand6;
			parameters[28].Value = model.expand7;
			parameters[29].Value = model.expand8;
			parameters[30].Value = model.expand9;
			parameters[31].Value = model.expand10;
			parameters[32].Value = model.expand11;
			parameters[33].Value = model.expand12;
			parameters[34].Value = model.expand13;
			parameters[35].Value = model.expand14;
			parameters[36].Value = model.expand15;
			parameters[37].Value = model.expand16;
			parameters[38].Value = model.expand17;
			parameters[39].Value = model.expand18;
			parameters[40].Value = model.expand19;
			parameters[41].Value = model.expand20;

			// ExecuteSql gives the affected-row count, and any positive count counts as success.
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
        /// 删除一条数据
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            // Deletes every row matching strWhere; an empty condition skips the statement
            // entirely, so it never deletes the whole table.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Member] ");
            strSql.Append(" where " + strWhere);
            // rows stays 0 when the statement is skipped, which makes the method return false.
            int rows = 0; ;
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
        #endregion  Update Method

        #region GetMethod
        /// <summary>
        /// 得到一个对象实体
        /// </summary>
        public static EvneTro.Model.Member GetModel(string Field, int id)
        {

            // Field names the column compared with the integer parameter, so the same method can
            // look up by id, classid or any other int column. When several rows match, only the
            // first is used.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, classid, membername, password, picpath, nicheng, realname, sex, age, email, phone, online, seat1, seat2, seat3, gold, explain, isaudit, addtime, lastlogintime, lastloginip, loginnumber, expand1, expand2, expand3, expand4, expand5, expand6, expand7, expand8, expand9, expand10, expand11, expand12, expand13, expand14, expand15, expand16, expand17, expand18, expand19, expand20  ");
            strSql.Append("  from [Member] ");
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;


            EvneTro.Model.Member model = new EvneTro.Model.Member();
            // This parameterised Query overload returns a DataSet, whose first table holds the
            // result.
            DataSet ds = DbHelperSQL.Query(strSql.ToString(), parameters);
            if (ds.Tables[0].Rows.Count > 0)
            {
                DataRow row = ds.Tables[0].Rows[0];
                // A NULL column's ToString() is "", so these checks skip NULLs and leave the
                // model's default. String columns take "" for NULL rather than null.
                if (row["id"].ToString() != "")
                {
                    model.id = int.Parse(row["id"].ToString());
                }
                if (row["classid"].ToString() != "")
                {
                    model.classid = int.Parse(row["classid"].ToString());
                }
                model.membername = row["membername"].ToString();
                model.password = row["password"].ToString();
                model.picpath = row["picpath"].ToString();
                model.nicheng = row["nicheng"].ToString();
                model.realname = row["realname"].ToString();
                if (row["sex"].ToString() != "")
                {
                    // A bit column read as bool prints as "True" or "False"; the lower-case
                    // compare handles that, and "1" covers a numeric form.
                    if ((row["sex"].ToString() == "1") || (row["sex"].ToString().ToLower() == "true"))
                    {
                        model.sex = true;
                    }
                    else
                    {
                        model.sex = false;
                    }
                }
                if (row["age"].ToString() != "")
                {
                    model.age = int.Parse(row["age"].ToString());
                }
                model.email = row["email"].ToString();
                model.phone = row["phone"].ToString();
                model.online = row["online"].ToString();
                if (row["seat1"].ToString() != "")
                {
                    model.seat1 = int.Parse(row["seat1"].ToString());
                }
                if (row["seat2"].ToString() != "")
                {
                    model.seat2 = int.Parse(row["seat2"].ToString());
                }
                if (row["seat3"].ToString() != "")
                {
                    model.seat3 = int.Parse(row["seat3"].ToString());
                }
                if (row["gold"].ToString() != "")
                {
                    model.gold = int.Parse(row["gold"].ToString());
                }
                model.explain = row["explain"].ToString();
                if (row["isaudit"].ToString() != "")
                {
                    if ((row["isaudit"].ToString() == "1") || (row["isaudit"].ToString().ToLower() == "true"))
                    {
                        model.isaudit = true;
                    }
                    else
                    {
                        model.isaudit = false;
                    }
                }
                // DateTime.Parse reads the text that ToString produced under the same current
                // culture, so the value round-trips.
                if (row["addtime"].ToString() != "")
                {
                    model.addtime = DateTime.Parse(row["addtime"].ToString());
                }
                if (row["lastlogintime"].ToString() != "")
                {
                    model.lastlogintime = DateTime.Parse(row["lastlogintime"].ToString());
                }
                model.lastloginip = row["lastloginip"].ToString();
                if (row["loginnumber"].ToString() != "")
                {
                    model.loginnumber = int.Parse(row["loginnumber"].ToString());
                }
                model.expand1 = row["expand1"].ToString();
                model.expand2 = row["expand2"].ToString();
                model.expand3 = row["expand3"].ToString();
                model.expand4 = row["expand4"].ToString();
                model.expand5 = row["expand5"].ToString();
                model.expand6 = row["expand6"].ToString();
                model.expand7 = row["expand7"].ToString();
                model.expand8 = row["expand8"].ToString();
                model.expand9 = row["expand9"].ToString();
                model.expand10 = row["expand10"].ToString();
                model.expand11 = row["expand11"].ToString();
                model.expand12 = row["expand12"].ToString();
                model.expand13 = row["expand13"].ToString();
                model.expand14 = row["expand14"].ToString();
                model.expand15 = row["expand15"].ToString();
                model.expand16 = row["expand16"].ToString();
                model.expand17 = row["expand17"].ToString();
                model.expand18 = row["expand18"].ToString();
                model.expand19 = row["expand19"].ToString();
                model.expand20 = row["expand20"].ToString();
                return model;
            }
            else
            {
                // No matching row gives null rather than an empty model, so callers must check for
                // null.
                return null;
            }
        }

        /// <summary>
        /// 返回字段的值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            // field is used both in the select list and as the column name when reading the
            // result, so it must be one column name (or alias) that matches the returned column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Member] ");
            // strWhere.Trim() needs a non-null string; a blank condition reads from the whole
            // table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row is read. "" is returned both when no row matches and when the
            // value is NULL.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }


        #endregion

        /// <summary>
        /// 获得显示的列表
        /// </summary>
        /// <param name="Top">要选择的行数 0为选择全部</param>
        /// <param name="strWhere">条件</param>
        /// <param name="filedOrder">排序字段，注意 必须带 asc 或 desc</param>
        /// <returns>获得的数据集</returns>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            // Top > 0 limits the rows; 0 or less returns all of them. For example, Top 10,
            // strWhere "isaudit=1" and filedOrder "id desc" give "select  top 10  *  FROM [Member]
            // where isaudit=1 order by id desc".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Member] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is pasted as written, and a blank value leaves the order to the database.
            // strWhere and filedOrder must both be non-null because Trim() is called on them.
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// 修改任何数据 如果value为int的类型 不需要加单引号
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in brackets, and the value is bound as a parameter whose
            // SQL type is inferred from its runtime .NET type. That binding is why no quoting of
            // the value is needed.
            strSql.Append("update [Member] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value),new SqlParameter("@id", id)};
            // A false result means no row has that id, or the update changed nothing.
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
        /// 批量修改
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Here columnName is not bracketed, and an empty strWhere updates every row in the
            // table.
            strSql.Append("update [Member] set " + columnName + " =@Value ");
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
        /// 修改任何数据多个字段 如果value为int的类型 不需要加单引号
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Member] set  ");
            // Each parameter is named after its column. With columnName {"gold","age"}, value
            // {100,20} and id 5, the text becomes "update [Member] set   [gold]=@gold, [age]=@age
            // Where id=5".
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) { strSql.Append(","); }
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                // value must have at least as many entries as columnName or indexing throws; extra
                // values are ignored. A column listed twice produces two parameters with the same
                // name.
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so concatenating it adds only digits to the statement.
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
        /// 批量修改
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            // Builds the same SET list as the id overload, followed by a pasted condition.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Member] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) { strSql.Append(","); }
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // With a blank strWhere no WHERE clause is added, so every row receives the values.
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
        /// 执行SQL
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {

            // Runs any caller-supplied statement as is and returns the affected-row count from
            // ExecuteSql.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());

        }

        /// <summary>
        /// 查询SQL
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {

            // Runs any caller-supplied query as is and returns its result table.
            return DbHelperSQL.Query(strQuery.ToString());

        }

		/// <summary>
		/// 分页获取数据列表
		/// </summary>
		public static DataTable GetList(int PageSize,int PageIndex,string strWhere,string Order,string Row,ref int recordCount)
		{
			// The parameters are matched to the stored procedure by name. NVarChar with size -1
			// declares nvarchar(max) for the field list and the condition.
			SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage",SqlDbType.Int)					};
				// The table name goes in bracketed. Row is the column list, and Order is the
				// ordering field passed to the procedure.
				parameters[0].Value = "[Member]";
				parameters[1].Value = Row;
				parameters[2].Value = Order;
				parameters[3].Value = strWhere;
				parameters[4].Value = PageSize;
				parameters[5].Value = PageIndex;
				// totalRecord and TotalPage are filled in by the procedure; only totalRecord is
				// read back below.
				parameters[6].Direction = ParameterDirection.Output;
				parameters[7].Direction = ParameterDirection.Output;
			// The third argument names the result table "page".
			DataTable dt=DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page",parameters,"page");
			// Output values are only available after the procedure has run. A NULL total would
			// make int.Parse throw, because DBNull prints as "".
			recordCount =int.Parse( parameters[6].Value.ToString());
			 return dt;
			
		}


        #endregion  BasicMethod

	}
}
