/*
 * Static data-access methods for the [Job] table build T-SQL text and pass it to DbHelperSQL to
 * run. Callers supply WHERE predicates, column names and ORDER BY clauses as raw SQL fragments,
 * which are spliced straight into the statement. Add, Update, GetModel, the Amend overloads and
 * the paging GetList bind row values through SqlParameter arrays instead. Add and Update map model
 * fields to parameters by array position, so the column list, the parameter declarations and the
 * value assignments must stay in the same order. No state is kept between calls.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.DBUtility;
using EvneTro.Common;
namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Job
	/// </summary>
	public class Job
	{
		/// <summary>
		/// Every member is static, so an instance holds no state and none is needed to call the
		/// data methods.
		/// </summary>
		public Job()
		{}

        #region  BasicMethod



        /// <summary>
        /// Field is spliced inside max(...), so it can be a column name or any numeric expression.
        /// The WHERE keyword is always emitted, so strWhere must be a complete, non-empty predicate
        /// such as "naviid=3".
        /// </summary>
        public static int GetMax(string Field,string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Job] where " + strWhere);
            // MAX over zero matching rows yields SQL NULL. A null object, or a value whose text is
            // empty (DBNull converts to ""), maps to 0. Any other value goes through int.Parse, so
            // a non-integer result such as "3.5" throws instead of being rounded.
            return (obj == null || obj.ToString() == "") ? 0 : int.Parse(obj.ToString());
        }

        /// <summary>
        /// Mirrors GetMax with min(...): the same spliced Field, the mandatory strWhere predicate,
        /// and the same null-or-empty-to-0 conversion.
        /// </summary>
        public static int GetMin(string Field,string strWhere)
        {
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Job] where " + strWhere);
            return (obj == null || obj.ToString() == "") ? 0 : int.Parse(obj.ToString());
        }
        /// <summary>
        /// Finds the neighbouring row below objectId. It keeps values strictly less than objectId,
        /// sorts them descending and takes the top one. Example: Field "id", objectId 10, ids 4, 7,
        /// 12 present, so the row with id 7 is returned. No earlier row gives an empty table.
        /// </summary>
        public static System.Data.DataTable GetPrev(string  Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from [Job] where "+ Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(strSql.ToString());
        }

        /// <summary>
        /// Finds the neighbouring row above objectId, the counterpart of GetPrev. It uses a strict
        /// "&gt;" with ascending order, so with ids 4, 7, 12 and objectId 10 it returns id 12. With
        /// objectId 12 it returns no rows.
        /// </summary>
        public static System.Data.DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select top 1 * from [Job] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field );
            return DbHelperSQL.Query(strSql.ToString());
        }

        
        /// <summary>
        /// 根据条件得到记录数
        /// </summary>
        /// <param name="strWhere">条件</param>
        /// <returns></returns>
        public static int GetCount(string strWhere)
        {
            // Only an exactly empty string drops the WHERE clause. A whitespace-only strWhere
            // still takes this branch, unlike GetList and GetFieldValue, which trim before
            // testing.
            if (strWhere != "")
            {
                // COUNT(*) always returns one integer row, so the result is parsed straight to int
                // with no null check.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Job] where " + strWhere).ToString());
            }
            else 
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Job]").ToString());
            }
        }


		/// <summary>
		/// 是否存在该记录
		/// </summary>
		public static bool Exists(string strWhere)
		{
			// The WHERE keyword is always appended, so strWhere must hold a predicate. How the
			// count(1) result becomes true or false is decided inside DbHelperSQL.Exists.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select count(1) from [Job]");
			strSql.Append(" where " +strWhere);
			return DbHelperSQL.Exists(strSql.ToString());
		}


		/// <summary>
		/// 增加一条数据
		/// </summary>
		public static EvneTro.Common.ReturnInfo Add(EvneTro.Model.Job model)
		{
			// Builds one batch of two statements: an INSERT of every column except id, then a
			// SELECT that hands back the new identity value.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("insert into [Job](");
            // The column order here must match the @-name order on the values line and the
            // parameter array below. Values are matched to columns by position in the INSERT, not
            // by name.
            strSql.Append("naviid,jumplink,place,postname,t_isbold,t_color,clicks,department,postnumber,postask,postexplain,userid,memberid,starttime,lasttime,addtime,updatetime,pay,rewrite,attribute1,attribute2,attribute3,attribute4,attribute5,attribute6,attribute7,attribute8,expand1,expand2,expand3,expand4,expand5,expand6,expand7,expand8,expand9,expand10,expand11,expand12,expand13,expand14,expand15,expand16,expand17,expand18,expand19,expand20");
			strSql.Append(") values (");
            strSql.Append("@naviid,@jumplink,@place,@postname,@t_isbold,@t_color,@clicks,@department,@postnumber,@postask,@postexplain,@userid,@memberid,@starttime,@lasttime,@addtime,@updatetime,@pay,@rewrite,@attribute1,@attribute2,@attribute3,@attribute4,@attribute5,@attribute6,@attribute7,@attribute8,@expand1,@expand2,@expand3,@expand4,@expand5,@expand6,@expand7,@expand8,@expand9,@expand10,@expand11,@expand12,@expand13,@expand14,@expand15,@expand16,@expand17,@expand18,@expand19,@expand20");
			strSql.Append(") ");
            // @@IDENTITY returns the last identity value generated in the session. GetSingle reads
            // this value as the scalar result, which Add hands back as the new row's id.
            strSql.Append(";select @@IDENTITY");

			// Sizes follow the column types: Text for long free text, NVarChar lengths of 10 to
			// 800, and Bit for the flag columns. The 47 entries cover 19 named columns, attribute1
			// to attribute8 and expand1 to expand20, at indexes 0 to 46.
			SqlParameter[] parameters = {
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@jumplink", SqlDbType.Text),
					new SqlParameter("@place", SqlDbType.NVarChar,800),
					new SqlParameter("@postname", SqlDbType.NVarChar,30),
					new SqlParameter("@t_isbold", SqlDbType.Bit,1),
					new SqlParameter("@t_color", SqlDbType.NVarChar,10),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@department", SqlDbType.NVarChar,30),
					new SqlParameter("@postnumber", SqlDbType.Int,4),
					new SqlParameter("@postask", SqlDbType.Text),
					new SqlParameter("@postexplain", SqlDbType.Text),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@starttime", SqlDbType.DateTime),
					new SqlParameter("@lasttime", SqlDbType.DateTime),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@pay", SqlDbType.NVarChar,30),
					new SqlParameter("@rewrite", SqlDbType.NVarChar,100),
					new SqlParameter("@attribute1", SqlDbType.Bit,1),
					new SqlParameter("@attribute2", SqlDbType.Bit,1),
					new SqlParameter("@attribute3", SqlDbType.Bit,1),
					new SqlParameter("@attribute4", SqlDbType.Bit,1),
					new SqlParameter("@attribute5", SqlDbType.Bit,1),
					new SqlParameter("@attribute6", SqlDbType.Bit,1),
					new SqlParameter("@attribute7", SqlDbType.Bit,1),
					new SqlParameter("@attribute8", SqlDbType.Bit,1),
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
			// Each index below must line up with the declaration order above. For example, index
			// 19 is @attribute1 and index 27 is @expand1. Inserting a new field means shifting
			// every later index.
			parameters[0].Value = model.naviid;
			parameters[1].Value = model.jumplink;
			parameters[2].Value = model.place;
			parameters[3].Value = model.postname;
			parameters[4].Value = model.t_isbold;
			parameters[5].Value = model.t_color;
			parameters[6].Value = model.clicks;
			parameters[7].Value = model.department;
			parameters[8].Value = model.postnumber;
			parameters[9].Value = model.postask;
			parameters[10].Value = model.postexplain;
			parameters[11].Value = model.userid;
			parameters[12].Value = model.memberid;
			parameters[13].Value = model.starttime;
			parameters[14].Value = model.lasttime;
			parameters[15].Value = model.addtime;
			parameters[16].Value = model.updatetime;
			parameters[17].Value = model.pay;
			parameters[18].Value = model.rewrite;
			parameters[19].Value = model.attribute1;
			parameters[20].Value = model.attribute2;
			parameters[21].Value = model.attribute3;
			parameters[22].Value = model.attribute4;
			parameters[23].Value = model.attribute5;
			parameters[24].Value = model.attribute6;
			parameters[25].Value = model.attribute7;
			parameters[26].Value = model.attribute8;
			parameters[27].Value = model.expand1;
			parameters[28].Value = model.expand2;
			parameters[29].Value = model.expand3;
			parameters[30].Value = model.expand4;
			parameters[31].Value = model.expand5;
			parameters[32].Value = model.expand6;
			parameters[33].Value = model.expand7;
			parameters[34].Value = model.expand8;
			parameters[35].Value = model.expand9;
			parameters[36].Value = model.expand10;
			parameters[37].Value = model.expand11;
			parameters[38].Value = model.expand12;
			parameters[39].Value = model.expand13;
			parameters[40].Value = model.expand14;
			parameters[41].Value = model.expand15;
			parameters[42].Value = model.expand16;
			parameters[43].Value = model.expand17;
			parameters[44].Value = model.expand18;
			parameters[45].Value = model.expand19;
			parameters[46].Value = model.expand20;

            // GetSingle runs the whole batch. Its scalar result is the identity from the trailing
            // SELECT.
            object obj= DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is treated as a failed insert and produces a ReturnInfo carrying false
            // and a failure message.
            if (obj == null)
            {
                return new EvneTro.Common.ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // On success, the identity object is passed as the third constructor argument, so
                // callers read the new id from the ReturnInfo rather than from the model.
                return new EvneTro.Common.ReturnInfo(true, null, obj);
            }
		}
		/// <summary>
		/// 更新一条数据
		/// </summary>
		public static bool Update(EvneTro.Model.Job model)
		{
			// Every column except id is overwritten from the model. A caller holding a partly
			// filled model resets the other columns to the model's current values. Load the full
			// row first, for example with GetModel, or use Amend to change single columns.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("update [Job] set ");
			strSql.Append("naviid = @naviid , ");
			strSql.Append("jumplink = @jumplink , ");
			strSql.Append("place = @place , ");
			strSql.Append("postname = @postname , ");
			strSql.Append("t_isbold = @t_isbold , ");
			strSql.Append("t_color = @t_color , ");
			strSql.Append("clicks = @clicks , ");
			strSql.Append("department = @department , ");
			strSql.Append("postnumber = @postnumber , ");
			strSql.Append("postask = @postask , ");
			strSql.Append("postexplain = @postexplain , ");
			strSql.Append("userid = @userid , ");
			strSql.Append("memberid = @memberid , ");
			strSql.Append("starttime = @starttime , ");
			strSql.Append("lasttime = @lasttime , ");
			strSql.Append("addtime = @addtime , ");
			strSql.Append("updatetime = @updatetime , ");
			strSql.Append("pay = @pay , ");
			strSql.Append("rewrite = @rewrite , ");
			strSql.Append("attribute1 = @attribute1 , ");
			strSql.Append("attribute2 = @attribute2 , ");
			strSql.Append("attribute3 = @attribute3 , ");
			strSql.Append("attribute4 = @attribute4 , ");
			strSql.Append("attribute5 = @attribute5 , ");
			strSql.Append("attribute6 = @attribute6 , ");
			strSql.Append("attribute7 = @attribute7 , ");
			strSql.Append("attribute8 = @attribute8 , ");
			strSql.Append("expand1 = @expand1 , ");
			strSql.Append("expand2 = @expand2 , ");
			strSql.Append("expand3 = @expand3 , ");
			strSql.Append("expand4 = @expand4 , ");
			strSql.Append("expand5 = @expand5 , ");
			strSql.Append("expand6 = @expand6 , ");
			strSql.Append("expand7 = @expand7 , ");
			strSql.Append("expand8 = @expand8 , ");
			strSql.Append("expand9 = @expand9 , ");
			strSql.Append("expand10 = @expand10 , ");
			strSql.Append("expand11 = @expand11 , ");
			strSql.Append("expand12 = @expand12 , ");
			strSql.Append("expand13 = @expand13 , ");
			strSql.Append("expand14 = @expand14 , ");
			strSql.Append("expand15 = @expand15 , ");
			strSql.Append("expand16 = @expand16 , ");
			strSql.Append("expand17 = @expand17 , ");
			strSql.Append("expand18 = @expand18 , ");
			strSql.Append("expand19 = @expand19 , ");
			strSql.Append("expand20 = @expand20  ");
			// The row is chosen by id alone. The model's id must therefore be set, or no row
			// matches.
			strSql.Append(" where id=@id ");

			// @id sits at index 0, so every other parameter is one index higher than in Add. For
			// example, @attribute1 is 20 here and 19 there. Keep the two arrays in step when
			// adding columns.
			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@jumplink", SqlDbType.Text),
					new SqlParameter("@place", SqlDbType.NVarChar,800),
					new SqlParameter("@postname", SqlDbType.NVarChar,30),
					new SqlParameter("@t_isbold", SqlDbType.Bit,1),
					new SqlParameter("@t_color", SqlDbType.NVarChar,10),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@department", SqlDbType.NVarChar,30),
					new SqlParameter("@postnumber", SqlDbType.Int,4),
					new SqlParameter("@postask", SqlDbType.Text),
					new SqlParameter("@postexplain", SqlDbType.Text),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@starttime", SqlDbType.DateTime),
					new SqlParameter("@lasttime", SqlDbType.DateTime),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@pay", SqlDbType.NVarChar,30),
					new SqlParameter("@rewrite", SqlDbType.NVarChar,100),
					new SqlParameter("@attribute1", SqlDbType.Bit,1),
					new SqlParameter("@attribute2", SqlDbType.Bit,1),
					new SqlParameter("@attribute3", SqlDbType.Bit,1),
					new SqlParameter("@attribute4", SqlDbType.Bit,1),
					new SqlParameter("@attribute5", SqlDbType.Bit,1),
					new SqlParameter("@attribute6", SqlDbType.Bit,1),
					new SqlParameter("@attribute7", SqlDbType.Bit,1),
					new SqlParameter("@attribute8", SqlDbType.Bit,1),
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
			// Assignments follow the shifted layout: index 0 is id, and index 47 is expand20.
			parameters[0].Value = model.id;
			parameters[1].Value = model.naviid;
			parameters[2].Value = model.jumplink;
			parameters[3].Value = model.place;
			parameters[4].Value = model.postname;
			parameters[5].Value = model.t_isbold;
			parameters[6].Value = model.t_color;
			parameters[7].Value = model.clicks;
			parameters[8].Value = model.department;
			parameters[9].Value = model.postnumber;
			parameters[10].Value = model.postask;
			parameters[11].Value = model.postexplain;
			parameters[12].Value = model.userid;
			parameters[13].Value = model.memberid;
			parameters[14].Value = model.starttime;
			parameters[15].Value = model.lasttime;
			parameters[16].Value = model.addtime;
			parameters[17].Value = model.updatetime;
			parameters[18].Value = model.pay;
			parameters[19].Value = model.rewrite;
			parameters[20].Value = model.attribute1;
			parameters[21].Value = model.attribute2;
			parameters[22].Value = model.attribute3;
			parameters[23].Value = model.attribute4;
			parameters[24].Value = model.attribute5;
			parameters[25].Value = model.attribute6;
			parameters[26].Value = model.attribute7;
			parameters[27].Value = model.attribute8;
			parameters[28].Value = model.expand1;
			parameters[29].Value = model.expand2;
			parameters[30].Value = model.expand3;
			parameters[31].Value = model.expand4;
			parameters[32].Value = model.expand5;
			parameters[33].Value = model.expand6;
			parameters[34].Value = model.expand7;
			parameters[35].Value = model.expand8;
			parameters[36].Value = model.expand9;
			parameters[37].Value = model.expand10;
			parameters[38].Value = model.expand11;
			parameters[39].Value = model.expand12;
			parameters[40].Value = model.expand13;
			parameters[41].Value = model.expand14;
			parameters[42].Value = model.expand15;
			parameters[43].Value = model.expand16;
			parameters[44].Value = model.expand17;
			parameters[45].Value = model.expand18;
			parameters[46].Value = model.expand19;
			parameters[47].Value = model.expand20;

			// The result is true when at least one row was changed. An id with no matching row
			// gives 0 rows and false, not an exception from this code.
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
			
			// The statement is built before the emptiness check. It only runs when strWhere is
			// non-empty.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("delete from [Job] ");
			strSql.Append(" where "+strWhere);
			// rows starts at 0, so an empty strWhere skips execution and the method returns false.
			// The delete statement is never sent without a condition.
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


		/// <summary>
		/// 得到一个对象实体
		/// </summary>
        public static EvneTro.Model.Job GetModel(string Field,int id)
		{
			
			// Field names the column compared with @id. The value is bound as an Int parameter, so
			// Field should be an integer column such as id, naviid or userid.
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select id, naviid, jumplink, place, postname, t_isbold, t_color, clicks, department, postnumber, postask, postexplain, userid, memberid, starttime, lasttime, addtime, updatetime, pay, rewrite, attribute1, attribute2, attribute3, attribute4, attribute5, attribute6, attribute7, attribute8, expand1, expand2, expand3, expand4, expand5, expand6, expand7, expand8, expand9, expand10, expand11, expand12, expand13, expand14, expand15, expand16, expand17, expand18, expand19, expand20  ");
			strSql.Append("  from [Job] ");
			// Only the column name is spliced here. The compared value travels as a parameter.
			strSql.Append(" where "+Field+"=@id");

			SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)};
			parameters[0].Value = id;

			EvneTro.Model.Job model=new EvneTro.Model.Job();
			// This overload of Query yields a DataSet, and the single SELECT fills its first
			// table.
			DataSet ds=DbHelperSQL.Query(strSql.ToString(),parameters);
			// Only the first row is mapped. If Field is a non-unique column such as naviid, any
			// further matching rows are ignored, and which row comes first is up to the database
			// because there is no ORDER BY.
			if(ds.Tables[0].Rows.Count>0)
			{
                // The empty-string test skips NULL columns, because DBNull.ToString() gives "". A
                // NULL integer, bit or date column therefore keeps the model's default value
                // instead of throwing in Parse.
                if (ds.Tables[0].Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(ds.Tables[0].Rows[0]["id"].ToString());
                }
                if (ds.Tables[0].Rows[0]["naviid"].ToString() != "")
                {
                    model.naviid = int.Parse(ds.Tables[0].Rows[0]["naviid"].ToString());
                }
				// String columns are copied through ToString(), so a NULL text column becomes ""
				// in the model rather than null.
				model.jumplink=ds.Tables[0].Rows[0]["jumplink"].ToString();
				model.place=ds.Tables[0].Rows[0]["place"].ToString();
				model.postname=ds.Tables[0].Rows[0]["postname"].ToString();
                if (ds.Tables[0].Rows[0]["t_isbold"].ToString() != "")
                {
                    // A bit column read into a DataRow converts to "True" or "False". The
                    // lowercase comparison catches that form, and the "1" test covers a numeric
                    // representation. Any other text maps to false.
                    if ((ds.Tables[0].Rows[0]["t_isbold"].ToString() == "1") || (ds.Tables[0].Rows[0]["t_isbold"].ToString().ToLower() == "true"))
                    {
                        model.t_isbold = true;
                    }
                    else
                    {
                        model.t_isbold = false;
                    }
                }
				model.t_color=ds.Tables[0].Rows[0]["t_color"].ToString();
                if (ds.Tables[0].Rows[0]["clicks"].ToString() != "")
                {
                    model.clicks = int.Parse(ds.Tables[0].Rows[0]["clicks"].ToString());
                }
				model.department=ds.Tables[0].Rows[0]["department"].ToString();
                if (ds.Tables[0].Rows[0]["postnumber"].ToString() != "")
                {
                    model.postnumber = int.Parse(ds.Tables[0].Rows[0]["postnumber"].ToString());
                }
				model.postask=ds.Tables[0].Rows[0]["postask"].ToString();
				model.postexplain=ds.Tables[0].Rows[0]["postexplain"].ToString();
                if (ds.Tables[0].Rows[0]["userid"].ToString() != "")
                {
                    model.userid = int.Parse(ds.Tables[0].Rows[0]["userid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["memberid"].ToString() != "")
                {
                    model.memberid = int.Parse(ds.Tables[0].Rows[0]["memberid"].ToString());
                }
                if (ds.Tables[0].Rows[0]["starttime"].ToString() != "")
                {
                    // DateTime.Parse uses the current culture, the same culture that formatted the
                    // value in ToString. The text round-trips as long as the culture does not
                    // change between the two calls.
                    model.starttime = DateTime.Parse(ds.Tables[0].Rows[0]["starttime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["lasttime"].ToString() != "")
                {
                    model.lasttime = DateTime.Parse(ds.Tables[0].Rows[0]["lasttime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["addtime"].ToString() != "")
                {
                    model.addtime = DateTime.Parse(ds.Tables[0].Rows[0]["addtime"].ToString());
                }
                if (ds.Tables[0].Rows[0]["updatetime"].ToString() != "")
                {
                    model.updatetime = DateTime.Parse(ds.Tables[0].Rows[0]["updatetime"].ToString());
                }
				model.pay=ds.Tables[0].Rows[0]["pay"].ToString();
				model.rewrite=ds.Tables[0].Rows[0]["rewrite"].ToString();
                // The attribute1 to attribute8 flags repeat the t_isbold rule: NULL leaves the
                // default, "1" or "true" in any case gives true, and anything else gives false.
                if (ds.Tables[0].Rows[0]["attribute1"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute1"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute1"].ToString().ToLower() == "true"))
                    {
                        model.attribute1 = true;
                    }
                    else
                    {
                        model.attribute1 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute2"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute2"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute2"].ToString().ToLower() == "true"))
                    {
                        model.attribute2 = true;
                    }
                    else
                    {
                        model.attribute2 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute3"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute3"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute3"].ToString().ToLower() == "true"))
                    {
                        model.attribute3 = true;
                    }
                    else
                    {
                        model.attribute3 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute4"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute4"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute4"].ToString().ToLower() == "true"))
                    {
                        model.attribute4 = true;
                    }
                    else
                    {
                        model.attribute4 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute5"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute5"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute5"].ToString().ToLower() == "true"))
                    {
                        model.attribute5 = true;
                    }
                    else
                    {
                        model.attribute5 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute6"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute6"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute6"].ToString().ToLower() == "true"))
                    {
                        model.attribute6 = true;
                    }
                    else
                    {
                        model.attribute6 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute7"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute7"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute7"].ToString().ToLower() == "true"))
                    {
                        model.attribute7 = true;
                    }
                    else
                    {
                        model.attribute7 = false;
                    }
                }
                if (ds.Tables[0].Rows[0]["attribute8"].ToString() != "")
                {
                    if ((ds.Tables[0].Rows[0]["attribute8"].ToString() == "1") || (ds.Tables[0].Rows[0]["attribute8"].ToString().ToLower() == "true"))
                    {
                        model.attribute8 = true;
                    }
                    else
                    {
                        model.attribute8 = false;
                    }
                }
				// The expand columns are all plain strings, copied as text with NULL becoming "".
				model.expand1=ds.Tables[0].Rows[0]["expand1"].ToString();
				model.expand2=ds.Tables[0].Rows[0]["expand2"].ToString();
				model.expand3=ds.Tables[0].Rows[0]["expand3"].ToString();
				model.expand4=ds.Tables[0].Rows[0]["expand4"].ToString();
				model.expand5=ds.Tables[0].Rows[0]["expand5"].ToString();
				model.expand6=ds.Tables[0].Rows[0]["expand6"].ToString();
				model.expand7=ds.Tables[0].Rows[0]["expand7"].ToString();
				model.expand8=ds.Tables[0].Rows[0]["expand8"].ToString();
				model.expand9=ds.Tables[0].Rows[0]["expand9"].ToString();
				model.expand10=ds.Tables[0].Rows[0]["expand10"].ToString();
				model.expand11=ds.Tables[0].Rows[0]["expand11"].ToString();
				model.expand12=ds.Tables[0].Rows[0]["expand12"].ToString();
				model.expand13=ds.Tables[0].Rows[0]["expand13"].ToString();
				model.expand14=ds.Tables[0].Rows[0]["expand14"].ToString();
				model.expand15=ds.Tables[0].Rows[0]["expand15"].ToString();
				model.expand16=ds.Tables[0].Rows[0]["expand16"].ToString();
				model.expand17=ds.Tables[0].Rows[0]["expand17"].ToString();
				model.expand18=ds.Tables[0].Rows[0]["expand18"].ToString();
				model.expand19=ds.Tables[0].Rows[0]["expand19"].ToString();
				model.expand20=ds.Tables[0].Rows[0]["expand20"].ToString();
				return model;
			}
			else
			{
				// A null return, rather than an empty model, signals that no row matched. Callers
				// must check for it before reading fields.
				return null;
			}
		}
        /// <summary>
        /// Returns the value of one column from the first row found. The column is read back by
        /// name with dt.Rows[0][field], so field should be a single plain column name. For example,
        /// "postname" selects postname and reads the "postname" column.
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Job] ");
            // Trimming means a whitespace-only strWhere is treated as absent. The query then reads
            // from the whole table and returns whichever row comes first.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }

            System.Data.DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // No row yields "". A NULL column value also yields "" through DBNull.ToString(), so
            // callers cannot tell the two cases apart.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }
		/// <summary>
		/// 获得数据列表
		/// </summary>
        public static System.Data.DataTable GetList(int Top, string strWhere, string filedOrder)
		{			
			StringBuilder strSql=new StringBuilder();
			strSql.Append("select ");
            // A Top of 0 or less leaves out TOP, returning every matching row. Example: Top 5,
            // strWhere "naviid=3", filedOrder "id desc" produces "select  top 5 * FROM [Job] where
            // naviid=3 order by id desc".
            if (Top > 0)
			{
			strSql.Append(" top "+Top.ToString());
			}
			strSql.Append(" * ");
			strSql.Append(" FROM [Job] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Without filedOrder the row order is left to the database, which also decides which
            // rows a TOP keeps.
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }

            return DbHelperSQL.Query(strSql.ToString());
		}

        /// <summary>
        /// 字段修改
        /// </summary>
        /// <param name="id">赋值条件</param>
        /// <param name="columnName">要修改的字段名</param>
        /// <param name="value">修改的新值</param>
        /// <returns></returns>
        public static EvneTro.Common.ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in square brackets, so names that clash with keywords
            // still work. The new value is bound as @Value, so only the name is spliced.
            strSql.Append("update [Job] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            // SqlParameter(name, object) infers the SQL type from the runtime type of value. For
            // example, an int becomes Int and a string becomes NVarChar.
            SqlParameter[] parameters ={
                                    new SqlParameter("@Value", value),
                                    new SqlParameter("@id", id)
                                    };

            // Success means at least one row changed. An unknown id returns the failure ReturnInfo
            // with its message.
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
        /// 字段修改
        /// </summary>
        /// <param name="strWhere">修改的条件</param>
        /// <param name="columnName">要修改的字段名</param>
        /// <param name="value">修改的新值</param>
        /// <returns></returns>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name is not bracketed here. It is spliced exactly
            // as given.
            strSql.Append("update [Job] set " + columnName + " =@Value ");          
            // When strWhere is blank, no WHERE clause is added and every row in [Job] is set to
            // the new value.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters ={
                                    new SqlParameter("@Value", value)
                                    };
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
        /// 字段修改
        /// </summary>
        /// <param name="id">赋值条件</param>
        /// <param name="columnName">要修改的字段名称</param>
        /// <param name="value">修改的新值</param>
        /// <returns></returns>
        public static EvneTro.Common.ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            // Sets several columns of one row in a single UPDATE. Each column gets a parameter
            // named after itself, so value must have at least as many entries as columnName,
            // matched by index.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Job] set  ");
            SqlParameter[]  parameters=new SqlParameter[columnName.Length];
            for(int i=0;i<columnName.Length;i++)
            {
                // A comma goes before every assignment except the first. Example: columns
                // {"clicks","pay"}, values {5,"3k"}, id 7 gives "update [Job] set
                // [clicks]=@clicks, [pay]=@pay Where id=7".
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so it is appended as its decimal text rather than bound as a
            // parameter.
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
        /// 字段修改
        /// </summary>
        /// <param name="strWhere">修改的条件</param>
        /// <param name="columnName">要修改的字段名称</param>
        /// <param name="value">修改的新值</param>
        /// <returns></returns>
        public static EvneTro.Common.ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            // The multi-column form with a caller-supplied condition. It builds the SET list the
            // same way as the id overload, with one parameter per column.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Job] set ");
            SqlParameter[] parameters = new SqlParameter[columnName.Length];
            for(int i=0;i<columnName.Length;i++)
            {
                if (i != 0)
                    strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i] + "");
                parameters[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // A blank strWhere applies every assignment to all rows in [Job].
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


        /// <summary>
        /// 执行符合sql语句,返回受影响行数
        /// </summary>
        /// <param name="strQuery">执行的SQL语句</param>
        /// <returns></returns>
        public static int ComplexSQL(string strQuery)
        {
            // Runs any statement text as given, including INSERT, UPDATE, DELETE or a batch. It
            // returns the affected-row count reported by DbHelperSQL.ExecuteSql.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 查询符合条件的记录条数,返回DataTable，以便进行查看
        /// </summary>
        /// <param name="strQuery">执行的SQL语句</param>
        /// <returns></returns>
        public static System.Data.DataTable  QuerySQL(string strQuery)
        {
            // Runs arbitrary query text and returns its result table. Nothing restricts the query
            // to the [Job] table.
            return DbHelperSQL.Query(strQuery.ToString());


        }

		/// <summary>
		/// 获得数据列表
		/// </summary>
		public static DataTable GetList(int PageSize,int PageIndex,string strWhere,string Order,string Row,ref int recordCount)
		{			
			// Paging goes through a stored procedure. TableName, Fields, OrderField and sqlWhere
			// are passed as text, and the procedure assembles the page query from them. A size of
			// -1 declares nvarchar(max), so long column lists and conditions are not cut short.
			SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
					new SqlParameter("@TotalPage", SqlDbType.Int)};
			parameters[0].Value = "[Job]";
			// Row is the column list to return, for example "*" or "id,postname", and Order is the
			// ordering field the procedure pages by.
			parameters[1].Value = Row;
			parameters[2].Value = Order;
			parameters[3].Value = strWhere;
			parameters[4].Value = PageSize;
			// The meaning of PageIndex, whether it starts at 0 or 1, is defined by the stored
			// procedure.
			parameters[5].Value = PageIndex;
			// The two output parameters are filled by the procedure. Their Value can be read only
			// after RunProcedure returns.
			parameters[6].Direction = ParameterDirection.Output;
			parameters[7].Direction = ParameterDirection.Output;
            // "page" is the table name handed to RunProcedure for the result set that comes back
            // as dt.
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
			// Only the total record count is copied into recordCount. The TotalPage output is
			// filled but not passed on, so callers work out page counts themselves, for example 45
			// records at PageSize 10 give 5 pages.
			recordCount=int.Parse(parameters[6].Value.ToString()); //总记录
			return dt;										
		}
		#endregion  BasicMethod

	}
}
