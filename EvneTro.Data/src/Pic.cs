/*
 * Provides all reading and writing of the [Pic] table in SQL Server as static methods. Each method
 * builds one statement or one stored procedure call and runs it through DbHelperSQL, and no state
 * is kept between calls. Column names, conditions and sort orders arrive from callers as SQL text
 * and are spliced into the statement, while row data in Add, Update and Amend and the key in
 * GetModel travel as SqlParameters. Add, Update and GetModel share one fixed set of 63 data
 * columns plus id and map them between the Pic model and the table, so a column change must be
 * made in all three together. Results come back as ints, bools, DataTables, a single mapped model,
 * or ReturnInfo objects carrying a success flag and a message.
 */
using System;
using System.Data;
using System.Text;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.Model;
using EvneTro.DBUtility;

namespace EvneTro.Data
{
	/// <summary>
	/// 数据访问类:Pic
	/// </summary>
	public class Pic
	{
        #region  语句
	    /// <summary>
	    /// 获取某列的最大ID
	    /// </summary>
	    public static int GetMax(string Field, string strWhere)
		{
		   // Field and strWhere are spliced into the statement as written, so Field must name a
		   // column of [Pic] and strWhere must be a non-empty condition; a caller that wants every
		   // row passes something like "1=1". For Field "id" and strWhere "naviid=3" the text
		   // becomes "select max(id) from [Pic] where naviid=3".
		   object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Pic] where " + strWhere);
		   // MAX over no matching rows yields NULL, which arrives as DBNull or null, so an empty
		   // match reports 0 instead of throwing. Any other result is parsed from its text form,
		   // so the column must hold whole numbers within int range; a maximum of 57 returns 57.
		   return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
	    }
	     /// <summary>
	    /// 获取某列的最小ID
	    /// </summary>
	    public static int GetMin(string Field, string strWhere)
		{
		   // Built the same way as GetMax with min in place of max. It also needs a non-empty
		   // strWhere and returns 0 when nothing matches, so a result of 0 can mean either no rows
		   // or a real minimum of 0.
		   object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Pic] where " + strWhere);
		   return (obj == null || obj == DBNull.Value) ? 0 : int.Parse(obj.ToString());
	    }
	    /// <summary>
	    /// 获取某对象ID的前一条实体
	    /// </summary>
	    public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            // Finds the neighbour just below objectId: rows with Field smaller than objectId are
            // sorted descending and only the first is kept. With Field "id", objectId 50 and
            // strWhere "naviid=3", ids 12, 30 and 48 in that category give the row with id 48.
            // strWhere is joined with " and ", so it must be a non-empty condition, and the result
            // is a DataTable with no rows when there is no earlier entry.
            builder.Append("select top 1 * from [Pic] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(builder.ToString());
        }
        /// <summary>
        /// 获取某对象ID的下一条实体
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            // Mirror of GetPrev, using strict greater-than and ascending order so that the
            // smallest Field above objectId is taken. With ids 12, 30 and 48, objectId 30 returns
            // the row with id 48, and objectId 48 returns an empty table.
            builder.Append("select top 1 * from [Pic] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(builder.ToString());
        }
        /// <summary>
        /// 获取总记录数
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // An empty condition counts the whole table; any other text is appended after where.
            // The count comes back as a scalar and is parsed from its text form.
            if (strWhere != "")
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Pic] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Pic]").ToString());
            }
        }
          /// <summary>
        /// 是否存在
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // Only the number of matching rows is selected, and DbHelperSQL.Exists turns that
            // statement into the returned bool. strWhere is required here, because no branch
            // leaves out the where clause.
            strSql.Append("select count(1) from [Pic]");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }
		#endregion
		 
        #region  添加修改
        /// <summary>
        /// 增加一条数据
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Pic model)
        {
            // Inserts one row from the model and returns the new identity value. The column names,
            // the @ placeholders, the parameter array and the value assignments are four parallel
            // lists of the same 63 columns, so adding or removing a column means editing all four
            // at the same position.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Pic](");
            // id is not in the list because the table generates it. Every other column is written
            // from the model, including clicks, addtime and updatetime, which take whatever values
            // the model holds.
            strSql.Append("title,t_isbold,t_color,content,naviid,jumplink,clicks,userid,memberid,keyword,description,addtime,updatetime,picpath,rewrite,value1,value2,value3,value4,value5,value6,value7,value8,value9,value10,value11,value12,value13,value14,value15,value16,value17,value18,value19,value20,attribute1,attribute2,attribute3,attribute4,attribute5,attribute6,attribute7,attribute8,expand1,expand2,expand3,expand4,expand5,expand6,expand7,expand8,expand9,expand10,expand11,expand12,expand13,expand14,expand15,expand16,expand17,expand18,expand19,expand20");
            strSql.Append(") values (");
            strSql.Append("@title,@t_isbold,@t_color,@content,@naviid,@jumplink,@clicks,@userid,@memberid,@keyword,@description,@addtime,@updatetime,@picpath,@rewrite,@value1,@value2,@value3,@value4,@value5,@value6,@value7,@value8,@value9,@value10,@value11,@value12,@value13,@value14,@value15,@value16,@value17,@value18,@value19,@value20,@attribute1,@attribute2,@attribute3,@attribute4,@attribute5,@attribute6,@attribute7,@attribute8,@expand1,@expand2,@expand3,@expand4,@expand5,@expand6,@expand7,@expand8,@expand9,@expand10,@expand11,@expand12,@expand13,@expand14,@expand15,@expand16,@expand17,@expand18,@expand19,@expand20");
            strSql.Append(") ");
            // The select runs in the same batch as the insert, so @@IDENTITY reads the identity
            // value just generated in this session, and it is the single scalar the batch returns.
            strSql.Append(";select @@IDENTITY");
            // Each parameter declares a type and size. For variable-length strings the size caps
            // what is sent: a title is limited to 30 characters and a picpath to 80, and each
            // value and expand field to 800. content and jumplink use Text.
            SqlParameter[] parameters = {
					new SqlParameter("@title", SqlDbType.NVarChar,30),
					new SqlParameter("@t_isbold", SqlDbType.Bit,1),
					new SqlParameter("@t_color", SqlDbType.NVarChar,10),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@jumplink", SqlDbType.Text),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@rewrite", SqlDbType.NVarChar,100),
					new SqlParameter("@value1", SqlDbType.NVarChar,800),
					new SqlParameter("@value2", SqlDbType.NVarChar,800),
					new SqlParameter("@value3", SqlDbType.NVarChar,800),
					new SqlParameter("@value4", SqlDbType.NVarChar,800),
					new SqlParameter("@value5", SqlDbType.NVarChar,800),
					new SqlParameter("@value6", SqlDbType.NVarChar,800),
					new SqlParameter("@value7", SqlDbType.NVarChar,800),
					new SqlParameter("@value8", SqlDbType.NVarChar,800),
					new SqlParameter("@value9", SqlDbType.NVarChar,800),
					new SqlParameter("@value10", SqlDbType.NVarChar,800),
					new SqlParameter("@value11", SqlDbType.NVarChar,800),
					new SqlParameter("@value12", SqlDbType.NVarChar,800),
					new SqlParameter("@value13", SqlDbType.NVarChar,800),
					new SqlParameter("@value14", SqlDbType.NVarChar,800),
					new SqlParameter("@value15", SqlDbType.NVarChar,800),
					new SqlParameter("@value16", SqlDbType.NVarChar,800),
					new SqlParameter("@value17", SqlDbType.NVarChar,800),
					new SqlParameter("@value18", SqlDbType.NVarChar,800),
					new SqlParameter("@value19", SqlDbType.NVarChar,800),
					new SqlParameter("@value20", SqlDbType.NVarChar,800),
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
            // Indexes follow the order of the array above, not the order of names in the SQL.
            // Index 0 is @title, 35 to 42 are the eight attribute flags, and 43 to 62 are expand1
            // to expand20. Parameters bind by their @ name, so a value placed at the wrong index
            // is written to the wrong column.
            parameters[0].Value = model.title;
            parameters[1].Value = model.t_isbold;
            parameters[2].Value = model.t_color;
            parameters[3].Value = model.content;
            parameters[4].Value = model.naviid;
            parameters[5].Value = model.jumplink;
            parameters[6].Value = model.clicks;
            parameters[7].Value = model.userid;
            parameters[8].Value = model.memberid;
            parameters[9].Value = model.keyword;
            parameters[10].Value = model.description;
            // addtime and updatetime are written exactly as the model holds them; nothing in this
            // method sets the current time.
            parameters[11].Value = model.addtime;
            parameters[12].Value = model.updatetime;
            parameters[13].Value = model.picpath;
            parameters[14].Value = model.rewrite;
            parameters[15].Value = model.value1;
            parameters[16].Value = model.value2;
            parameters[17].Value = model.value3;
            parameters[18].Value = model.value4;
            parameters[19].Value = model.value5;
            parameters[20].Value = model.value6;
            parameters[21].Value = model.value7;
            parameters[22].Value = model.value8;
            parameters[23].Value = model.value9;
            parameters[24].Value = model.value10;
            parameters[25].Value = model.value11;
            parameters[26].Value = model.value12;
            parameters[27].Value = model.value13;
            parameters[28].Value = model.value14;
            parameters[29].Value = model.value15;
            parameters[30].Value = model.value16;
            parameters[31].Value = model.value17;
            parameters[32].Value = model.value18;
            parameters[33].Value = model.value19;
            parameters[34].Value = model.value20;
            // attribute1 to attribute8 go to Bit parameters, so they are stored as true or false
            // flags.
            parameters[35].Value = model.attribute1;
            parameters[36].Value = model.attribute2;
            parameters[37].Value = model.attribute3;
            parameters[38].Value = model.attribute4;
            parameters[39].Value = model.attribute5;
            parameters[40].Value = model.attribute6;
            parameters[41].Value = model.attribute7;
            parameters[42].Value = model.attribute8;
            parameters[43].Value = model.expand1;
            parameters[44].Value = model.expand2;
            parameters[45].Value = model.expand3;
            parameters[46].Value = model.expand4;
            parameters[47].Value = model.expand5;
            parameters[48].Value = model.expand6;
            parameters[49].Value = model.expand7;
            parameters[50].Value = model.expand8;
            parameters[51].Value = model.expand9;
            parameters[52].Value = model.expand10;
            parameters[53].Value = model.expand11;
            parameters[54].Value = model.expand12;
            parameters[55].Value = model.expand13;
            parameters[56].Value = model.expand14;
            parameters[57].Value = model.expand15;
            parameters[58].Value = model.expand16;
            parameters[59].Value = model.expand17;
            parameters[60].Value = model.expand18;
            parameters[61].Value = model.expand19;
            parameters[62].Value = model.expand20;
            // GetSingle runs the insert and the identity select together and returns the identity
            // scalar.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            // A null scalar is treated as a failed insert and reported with a failure message; any
            // other result counts as success.
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // The identity object is passed back as the third ReturnInfo argument with no
                // message. It is not converted to an int here, so callers convert it themselves.
                return new ReturnInfo(true, null,obj);
            }
        }
        /// <summary>
        /// 更新一条数据
        /// </summary>
        public static bool Update(EvneTro.Model.Pic model)
        {
            // Overwrites all 63 data columns of the row whose id equals model.id. The model should
            // be fully loaded first, for example through GetModel, because any property left at
            // its default is written back as that default.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Pic] set ");
            strSql.Append(" title = @title , ");
            strSql.Append(" t_isbold = @t_isbold , ");
            strSql.Append(" t_color = @t_color , ");
            strSql.Append(" content = @content , ");
            strSql.Append(" naviid = @naviid , ");
            strSql.Append(" jumplink = @jumplink , ");
            strSql.Append(" clicks = @clicks , ");
            strSql.Append(" userid = @userid , ");
            strSql.Append(" memberid = @memberid , ");
            strSql.Append(" keyword = @keyword , ");
            strSql.Append(" description = @description , ");
            strSql.Append(" addtime = @addtime , ");
            strSql.Append(" updatetime = @updatetime , ");
            strSql.Append(" picpath = @picpath , ");
            strSql.Append(" rewrite = @rewrite , ");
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
            strSql.Append(" value20 = @value20 , ");
            strSql.Append(" attribute1 = @attribute1 , ");
            strSql.Append(" attribute2 = @attribute2 , ");
            strSql.Append(" attribute3 = @attribute3 , ");
            strSql.Append(" attribute4 = @attribute4 , ");
            strSql.Append(" attribute5 = @attribute5 , ");
            strSql.Append(" attribute6 = @attribute6 , ");
            strSql.Append(" attribute7 = @attribute7 , ");
            strSql.Append(" attribute8 = @attribute8 , ");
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
            // Only rows whose id matches model.id are affected. An id with no row leaves the table
            // unchanged, and Update then returns false.
            strSql.Append(" where id=@id ");
            // Holds the same 63 column parameters as Add with @id added at index 0, so each
            // column's index here is one higher than in Add: @title is at 1 instead of 0, and
            // @expand20 is at 63 instead of 62.
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@title", SqlDbType.NVarChar,30),
					new SqlParameter("@t_isbold", SqlDbType.Bit,1),
					new SqlParameter("@t_color", SqlDbType.NVarChar,10),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@jumplink", SqlDbType.Text),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@keyword", SqlDbType.NVarChar,300),
					new SqlParameter("@description", SqlDbType.NVarChar,300),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@rewrite", SqlDbType.NVarChar,100),
					new SqlParameter("@value1", SqlDbType.NVarChar,800),
					new SqlParameter("@value2", SqlDbType.NVarChar,800),
					new SqlParameter("@value3", SqlDbType.NVarChar,800),
					new SqlParameter("@value4", SqlDbType.NVarChar,800),
					new SqlParameter("@value5", SqlDbType.NVarChar,800),
					new SqlParameter("@value6", SqlDbType.NVarChar,800),
					new SqlParameter("@value7", SqlDbType.NVarChar,800),
					new SqlParameter("@value8", SqlDbType.NVarChar,800),
					new SqlParameter("@value9", SqlDbType.NVarChar,800),
					new SqlParameter("@value10", SqlDbType.NVarChar,800),
					new SqlParameter("@value11", SqlDbType.NVarChar,800),
					new SqlParameter("@value12", SqlDbType.NVarChar,800),
					new SqlParameter("@value13", SqlDbType.NVarChar,800),
					new SqlParameter("@value14", SqlDbType.NVarChar,800),
					new SqlParameter("@value15", SqlDbType.NVarChar,800),
					new SqlParameter("@value16", SqlDbType.NVarChar,800),
					new SqlParameter("@value17", SqlDbType.NVarChar,800),
					new SqlParameter("@value18", SqlDbType.NVarChar,800),
					new SqlParameter("@value19", SqlDbType.NVarChar,800),
					new SqlParameter("@value20", SqlDbType.NVarChar,800),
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
            // model.id fills index 0 to match @id, and every other value is shifted by one against
            // Add; for example, model.attribute1 sits at 36 here and at 35 in Add.
            parameters[0].Value = model.id;
            parameters[1].Value = model.title;
            parameters[2].Value = model.t_isbold;
            parameters[3].Value = model.t_color;
            parameters[4].Value = model.content;
            parameters[5].Value = model.naviid;
            parameters[6].Value = model.jumplink;
            parameters[7].Value = model.clicks;
            parameters[8].Value = model.userid;
            parameters[9].Value = model.memberid;
            parameters[10].Value = model.keyword;
            parameters[11].Value = model.description;
            parameters[12].Value = model.addtime;
            parameters[13].Value = model.updatetime;
            parameters[14].Value = model.picpath;
            parameters[15].Value = model.rewrite;
            parameters[16].Value = model.value1;
            parameters[17].Value = model.value2;
            parameters[18].Value = model.value3;
            parameters[19].Value = model.value4;
            parameters[20].Value = model.value5;
            parameters[21].Value = model.value6;
            parameters[22].Value = model.value7;
            parameters[23].Value = model.value8;
            parameters[24].Value = model.value9;
            parameters[25].Value = model.value10;
            parameters[26].Value = model.value11;
            parameters[27].Value = model.value12;
            parameters[28].Value = model.value13;
            parameters[29].Value = model.value14;
            parameters[30].Value = model.value15;
            parameters[31].Value = model.value16;
            parameters[32].Value = model.value17;
            parameters[33].Value = model.value18;
            parameters[34].Value = model.value19;
            parameters[35].Value = model.value20;
            parameters[36].Value = model.attribute1;
            parameters[37].Value = model.attribute2;
            parameters[38].Value = model.attribute3;
            parameters[39].Value = model.attribute4;
            parameters[40].Value = model.attribute5;
            parameters[41].Value = model.attribute6;
            parameters[42].Value = model.attribute7;
            parameters[43].Value = model.attribute8;
            parameters[44].Value = model.expand1;
            parameters[45].Value = model.expand2;
            parameters[46].Value = model.expand3;
            parameters[47].Value = model.expand4;
            parameters[48].Value = model.expand5;
            parameters[49].Value = model.expand6;
            parameters[50].Value = model.expand7;
            parameters[51].Value = model.expand8;
            parameters[52].Value = model.expand9;
            parameters[53].Value = model.expand10;
            parameters[54].Value = model.expand11;
            parameters[55].Value = model.expand12;
            parameters[56].Value = model.expand13;
            parameters[57].Value = model.expand14;
            parameters[58].Value = model.expand15;
            parameters[59].Value = model.expand16;
            parameters[60].Value = model.expand17;
            parameters[61].Value = model.expand18;
            parameters[62].Value = model.expand19;
            parameters[63].Value = model.expand20;
            // ExecuteSql returns the affected row count, and any positive count means the row
            // existed and was rewritten.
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
        /// <summary>
        /// 删除一条数据
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            // Deletes every row that matches strWhere, with the condition text used as written.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Pic] ");
            strSql.Append(" where " + strWhere);
            // rows starts at 0 and the delete runs only for a non-empty condition, so DeleData("")
            // deletes nothing and returns false instead of clearing the table.
            int rows = 0;
            if (strWhere != "")
            {
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
            }
            // Returns true when at least one row was removed; a condition that matches nothing
            // also gives false.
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
        public static EvneTro.Model.Pic GetModel(string Field, int id)
        {
            // Loads one row into a new Pic model by matching column Field against id. Field is
            // spliced into the text, while id is sent as an Int parameter; with Field "id" and id
            // 7, the statement ends in "where id=@id" with @id set to 7. If several rows match,
            // only the first one returned is mapped.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, title, t_isbold, t_color, content, naviid, jumplink, clicks, userid, memberid, keyword, description, addtime, updatetime, picpath, rewrite, value1, value2, value3, value4, value5, value6, value7, value8, value9, value10, value11, value12, value13, value14, value15, value16, value17, value18, value19, value20, attribute1, attribute2, attribute3, attribute4, attribute5, attribute6, attribute7, attribute8, expand1, expand2, expand3, expand4, expand5, expand6, expand7, expand8, expand9, expand10, expand11, expand12, expand13, expand14, expand15, expand16, expand17, expand18, expand19, expand20  ");
            strSql.Append("  from [Pic] ");
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            // The model is created before the query, but it is returned only when a row is found.
            EvneTro.Model.Pic model = new EvneTro.Model.Pic();
            // This Query overload takes parameters and returns a DataSet, hence Tables[0]. The
            // overload without parameters, used by GetPrev and GetList, returns a DataTable
            // directly.
            DataTable dt = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            // When no row matches, the method returns null instead of an empty model, so callers
            // must check for null before use.
            if (dt.Rows.Count > 0)
            {
                // Non-string columns are read through their text form. An empty string means the
                // value was DBNull, because DBNull converts to "". In that case the property keeps
                // the value the new Pic instance started with, and nothing is parsed.
                if (dt.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(dt.Rows[0]["id"].ToString());
                }
                // String columns are copied straight from ToString, so a NULL in the database
                // becomes an empty string in the model, never null.
                model.title = dt.Rows[0]["title"].ToString();
                if (dt.Rows[0]["t_isbold"].ToString() != "")
                {
                    // A bit column reads back as a bool whose text is "True" or "False".
                    // Lowercasing lets "True" match "true", and "1" covers a column that returns a
                    // number. Any other non-empty text, such as "False" or "0", sets false.
                    if ((dt.Rows[0]["t_isbold"].ToString() == "1") || (dt.Rows[0]["t_isbold"].ToString().ToLower() == "true"))
                    {
                        model.t_isbold = true;
                    }
                    else
                    {
                        model.t_isbold = false;
                    }
                }
                model.t_color = dt.Rows[0]["t_color"].ToString();
                model.content = dt.Rows[0]["content"].ToString();
                if (dt.Rows[0]["naviid"].ToString() != "")
                {
                    model.naviid = int.Parse(dt.Rows[0]["naviid"].ToString());
                }
                model.jumplink = dt.Rows[0]["jumplink"].ToString();
                if (dt.Rows[0]["clicks"].ToString() != "")
                {
                    model.clicks = int.Parse(dt.Rows[0]["clicks"].ToString());
                }
                if (dt.Rows[0]["userid"].ToString() != "")
                {
                    model.userid = int.Parse(dt.Rows[0]["userid"].ToString());
                }
                if (dt.Rows[0]["memberid"].ToString() != "")
                {
                    model.memberid = int.Parse(dt.Rows[0]["memberid"].ToString());
                }
                model.keyword = dt.Rows[0]["keyword"].ToString();
                model.description = dt.Rows[0]["description"].ToString();
                // Dates are parsed from their text form and are set only when the column is not
                // NULL.
                if (dt.Rows[0]["addtime"].ToString() != "")
                {
                    model.addtime = DateTime.Parse(dt.Rows[0]["addtime"].ToString());
                }
                if (dt.Rows[0]["updatetime"].ToString() != "")
                {
                    model.updatetime = DateTime.Parse(dt.Rows[0]["updatetime"].ToString());
                }
                model.picpath = dt.Rows[0]["picpath"].ToString();
                model.rewrite = dt.Rows[0]["rewrite"].ToString();
                // value1 to value20 are copied as plain strings in the same way as title, with
                // NULL becoming an empty string.
                model.value1 = dt.Rows[0]["value1"].ToString();
                model.value2 = dt.Rows[0]["value2"].ToString();
                model.value3 = dt.Rows[0]["value3"].ToString();
                model.value4 = dt.Rows[0]["value4"].ToString();
                model.value5 = dt.Rows[0]["value5"].ToString();
                model.value6 = dt.Rows[0]["value6"].ToString();
                model.value7 = dt.Rows[0]["value7"].ToString();
                model.value8 = dt.Rows[0]["value8"].ToString();
                model.value9 = dt.Rows[0]["value9"].ToString();
                model.value10 = dt.Rows[0]["value10"].ToString();
                model.value11 = dt.Rows[0]["value11"].ToString();
                model.value12 = dt.Rows[0]["value12"].ToString();
                model.value13 = dt.Rows[0]["value13"].ToString();
                model.value14 = dt.Rows[0]["value14"].ToString();
                model.value15 = dt.Rows[0]["value15"].ToString();
                model.value16 = dt.Rows[0]["value16"].ToString();
                model.value17 = dt.Rows[0]["value17"].ToString();
                model.value18 = dt.Rows[0]["value18"].ToString();
                model.value19 = dt.Rows[0]["value19"].ToString();
                model.value20 = dt.Rows[0]["value20"].ToString();
                // attribute1 to attribute8 follow the same rule as t_isbold. NULL keeps the
                // default, "1" or any casing of "true" gives true, and everything else gives
                // false.
                if (dt.Rows[0]["attribute1"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute1"].ToString() == "1") || (dt.Rows[0]["attribute1"].ToString().ToLower() == "true"))
                    {
                        model.attribute1 = true;
                    }
                    else
                    {
                        model.attribute1 = false;
                    }
                }
                if (dt.Rows[0]["attribute2"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute2"].ToString() == "1") || (dt.Rows[0]["attribute2"].ToString().ToLower() == "true"))
                    {
                        model.attribute2 = true;
                    }
                    else
                    {
                        model.attribute2 = false;
                    }
                }
                if (dt.Rows[0]["attribute3"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute3"].ToString() == "1") || (dt.Rows[0]["attribute3"].ToString().ToLower() == "true"))
                    {
                        model.attribute3 = true;
                    }
                    else
                    {
                        model.attribute3 = false;
                    }
                }
                if (dt.Rows[0]["attribute4"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute4"].ToString() == "1") || (dt.Rows[0]["attribute4"].ToString().ToLower() == "true"))
                    {
                        model.attribute4 = true;
                    }
                    else
                    {
                        model.attribute4 = false;
                    }
                }
                if (dt.Rows[0]["attribute5"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute5"].ToString() == "1") || (dt.Rows[0]["attribute5"].ToString().ToLower() == "true"))
                    {
                        model.attribute5 = true;
                    }
                    else
                    {
                        model.attribute5 = false;
                    }
                }
                if (dt.Rows[0]["attribute6"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute6"].ToString() == "1") || (dt.Rows[0]["attribute6"].ToString().ToLower() == "true"))
                    {
                        model.attribute6 = true;
                    }
                    else
                    {
                        model.attribute6 = false;
                    }
                }
                if (dt.Rows[0]["attribute7"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute7"].ToString() == "1") || (dt.Rows[0]["attribute7"].ToString().ToLower() == "true"))
                    {
                        model.attribute7 = true;
                    }
                    else
                    {
                        model.attribute7 = false;
                    }
                }
                if (dt.Rows[0]["attribute8"].ToString() != "")
                {
                    if ((dt.Rows[0]["attribute8"].ToString() == "1") || (dt.Rows[0]["attribute8"].ToString().ToLower() == "true"))
                    {
                        model.attribute8 = true;
                    }
                    else
                    {
                        model.attribute8 = false;
                    }
                }
                // Like the value fields, expand1 to expand20 map NULL to an empty string.
                model.expand1 = dt.Rows[0]["expand1"].ToString();
                model.expand2 = dt.Rows[0]["expand2"].ToString();
                model.expand3 = dt.Rows[0]["expand3"].ToString();
                model.expand4 = dt.Rows[0]["expand4"].ToString();
                model.expand5 = dt.Rows[0]["expand5"].ToString();
                model.expand6 = dt.Rows[0]["expand6"].ToString();
                model.expand7 = dt.Rows[0]["expand7"].ToString();
                model.expand8 = dt.Rows[0]["expand8"].ToString();
                model.expand9 = dt.Rows[0]["expand9"].ToString();
                model.expand10 = dt.Rows[0]["expand10"].ToString();
                model.expand11 = dt.Rows[0]["expand11"].ToString();
                model.expand12 = dt.Rows[0]["expand12"].ToString();
                model.expand13 = dt.Rows[0]["expand13"].ToString();
                model.expand14 = dt.Rows[0]["expand14"].ToString();
                model.expand15 = dt.Rows[0]["expand15"].ToString();
                model.expand16 = dt.Rows[0]["expand16"].ToString();
                model.expand17 = dt.Rows[0]["expand17"].ToString();
                model.expand18 = dt.Rows[0]["expand18"].ToString();
                model.expand19 = dt.Rows[0]["expand19"].ToString();
                model.expand20 = dt.Rows[0]["expand20"].ToString();

                // At this point all 64 selected columns, id included, have been copied into the
                // model.
                return model;
            }
            else
            {

                return null;
            }
        }


        /// <summary>
        /// 获取字段值
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            // Reads one column of the first matching row as text. field is used twice: it is
            // spliced into the select list and then used to index the result row. So it works as a
            // plain column name: for field "title" and strWhere "id=7", the result is the title of
            // row 7.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Pic] ");
            // A blank or whitespace-only condition leaves out the where clause, so the first row
            // of the whole table is read. No order is given, so the database decides which row
            // that is.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
           
           DataTable dt = DbHelperSQL.Query(strSql.ToString());
           // Returns an empty string when there is no row. A NULL value also gives an empty
           // string, so the caller sees both cases the same way.
           return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

        /// <summary>
        /// 获得数据列表
        /// </summary>
        public static DataTable GetList(int Top,string strWhere, string filedOrder)
        {
            // Builds a plain select over [Pic] from three optional parts. For Top 10, strWhere
            // "naviid=3" and filedOrder "id desc", the text is "select  top 10 *  FROM [Pic]
            // where naviid=3 order by id desc".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // A Top of 0 or less adds no limit, so every matching row is returned.
            if (Top > 0)
            {
                strSql.Append(" top " +Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Pic] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where "+strWhere);
            }
            // An empty order leaves the row order to the database, so callers that rely on which
            // rows come first should pass one.
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
		
		    /// <summary>
        /// 修改字段值
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="columnName">字段名</param>
        /// <param name="value">用于修改的值</param>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder builder = new StringBuilder();
            // Sets one column on the row with the given id. The column name is wrapped in brackets
            // and spliced in, while the new value and the id are sent as parameters whose SQL
            // types are inferred from their .NET values.
            builder.Append("update [Pic] set [" + columnName + "] =@Value ");
            builder.Append(" Where  id=@id");
            SqlParameter[] parameters = new SqlParameter[] { new SqlParameter("@Value", value), new SqlParameter("@id", id) };
            // A positive affected-row count means success. If no row has that id, a failure with a
            // message is returned.
            if (DbHelperSQL.ExecuteSql(builder.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改字段值
        /// </summary>
        /// <param name="strWhere">更改的条件</param>
        /// <param name="columnName">字段名</param>
        /// <param name="value">用于修改的值</param>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder builder = new StringBuilder();
            // Unlike the id overload, this one splices the column name in without brackets, and
            // only the new value is a parameter.
            builder.Append("update [Pic] set " + columnName + " =@Value ");
            SqlParameter[] parameters;
            // A blank condition leaves out the where clause, so the update then applies to every
            // row in [Pic].
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            parameters = new SqlParameter[] { new SqlParameter("@Value", value) };
            // Success means at least one row changed; a condition that matches nothing returns the
            // failure message.
            if (DbHelperSQL.ExecuteSql(builder.ToString(), parameters) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改指定Id多个字段的值
        /// </summary>
        /// <param name="id">id</param>
        /// <param name="columnName">字段名数组</param>
        /// <param name="value">字段值数组</param>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            // Sets several columns of one row in a single statement. columnName[i] pairs with
            // value[i], and each value becomes a parameter named after its column. With columns
            // {"title","clicks"}, values {"New",0} and id 5, the text is "update [Pic] set
            // [title]=@title, [clicks]=@clicks Where id=5".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Pic] set  ");
            // The parameter array is sized by columnName, so value needs at least as many entries;
            // any extra values are ignored.
            SqlParameter[] parameter = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                // A comma goes before every entry except the first, so no trailing comma is left
                // before the Where clause.
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameter[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so it is appended as digits instead of being bound as a parameter.
            strSql.Append(" Where id="+id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameter) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// 修改多个字段的值
        /// </summary>
        /// <param name="strWhere">更改的条件</param>
        /// <param name="columnName">字段名</param>
        /// <param name="value">用于修改的值</param>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            // Uses the same pairing of column names and values as the id overload, but strWhere
            // chooses the rows. A blank condition updates every row of [Pic].
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Pic] set ");
            SqlParameter[] parameter = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameter[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // Success is reported when any row changed; otherwise the failure message is returned.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameter) > 0)
            {
                return new ReturnInfo(true, null);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }



        /// <summary>
        /// 执行SQL语句返回影响行数
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        /// <returns>影响行数</returns>
        public static int ComplexSQL(string strQuery)
        {
            // Runs any statement text unchanged and returns the affected row count from
            // ExecuteSql. It is not tied to [Pic], so the text can affect other tables.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// 执行SQL语句返回DataTable
        /// </summary>
        /// <param name="strQuery">SQL语句</param>
        /// <returns>DataTable</returns>
        public static DataTable QuerySQL(string strQuery)
        {
            // Runs any query text unchanged and returns its rows as a DataTable, through the same
            // overload that GetList uses.
            return DbHelperSQL.Query(strQuery.ToString());
        }
		  #endregion

        #region  后台分页
        /// <summary>
        /// 获得数据列表
        /// </summary>
        /// <param name="PageSize">所取的条数</param>
        /// <param name="PageIndex">当前页数</param>
        /// <param name="strWhere">查询条件</param>
        /// <param name="Order">排序</param>
        /// <param name="Row">查询字段</param>
        /// <param name="recordCount">返回记录数</param>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // Paging is handled by a stored procedure. It receives the table name, column list,
            // order, condition, page size and page index as inputs, and reports totals through two
            // output parameters.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord", SqlDbType.Int),
                    new SqlParameter("@TotalPage", SqlDbType.Int)};
            // The table name is fixed to [Pic]. Row goes to @Fields, Order to @OrderField and
            // strWhere to @sqlWhere, all as text.
            parameters[0].Value = "[Pic]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // Both totals are marked as outputs, so their values exist only after the procedure
            // has run.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            // RunProcedure executes the procedure with these parameters and returns the rows of
            // the requested page as a DataTable.
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // recordCount is read from @totalRecord only after the call returns, because the value
            // is filled in by the execution. The value is whatever the procedure reports, parsed
            // from its text form.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion

       
	}
}
