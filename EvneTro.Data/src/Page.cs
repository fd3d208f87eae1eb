/*
 * Static data access for the [Page] table on SQL Server, with every call going through
 * DbHelperSQL. Most methods build a statement by pasting caller-supplied column names,
 * where-clause text and order text straight into the SQL, so callers must pass valid SQL
 * fragments. Add and Update send record values as typed parameters in a fixed order that matches
 * their column lists. GetModel maps a single row back into an EvneTro.Model.Page. The paged
 * GetList passes its arguments to a stored procedure and returns the total match count through a
 * ref argument.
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
    /// 数据访问类:Page
    /// </summary>
    public class Page
    {
        /// <summary>
        /// Every member is static and the class has no fields, so an instance carries no state.
        /// </summary>
        public Page()
        { }

        #region  BasicMethod
        /// <summary>
        /// describe:获得最大值
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            // Field and strWhere are spliced in verbatim and " where " is always added, so
            // strWhere must be a complete predicate such as "naviid=3" or "1=1".
            object obj = DbHelperSQL.GetSingle("select max(" + Field + ") from [Page] where " + strWhere);
            // MAX over zero matching rows gives SQL NULL, which arrives as DBNull, so an empty
            // match yields 0. A 0 here therefore also means "no rows", not only a stored value of
            // 0.
            if (obj == null || obj == DBNull.Value) return 0;
            // The value is parsed through its string form, so Field must name a column whose
            // values print as whole numbers; a value such as "3.5" makes int.Parse throw.
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// describe:获得最小值
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            // Same shape as GetMax: the raw Field and strWhere text form the statement, and
            // strWhere cannot be empty.
            object obj = DbHelperSQL.GetSingle("select min(" + Field + ") from [Page] where " + strWhere);
            // No matching rows gives DBNull and returns 0, which cannot be told apart from a real
            // minimum of 0.
            if (obj == null || obj == DBNull.Value) return 0;
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// describe:获得前条记录的实体类
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder sql = new StringBuilder();
            // A strict less-than, a descending order and top 1 pick the nearest lower value. With
            // Field "id", objectId 10 and ids 3, 7 and 12, the row with id 7 comes back. The table
            // is empty when nothing is lower.
            sql.Append("select top 1 * from [Page] where " + Field + "<" + objectId + " and " + strWhere + " order by " + Field + " desc ");
            return DbHelperSQL.Query(sql.ToString());
        }

        /// <summary>
        /// describe:获得后条记录的实体类
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder sql = new StringBuilder();
            // This mirrors GetPrev with greater-than and an ascending order. With the same ids 3,
            // 7 and 12 and objectId 10, the row with id 12 comes back.
            sql.Append("select top 1 * from [Page] where " + Field + ">" + objectId + " and " + strWhere + " order by " + Field);
            return DbHelperSQL.Query(sql.ToString());
        }

        /// <summary>
        /// describe:获取总数量
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static int GetCount(string strWhere)
        {
            // Only an exact empty string picks the unfiltered count; any other text is used as the
            // where clause.
            if (strWhere != "")
            {
                // COUNT always returns one row, so the scalar is parsed directly into the total.
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Page] where " + strWhere).ToString());
            }
            else
            {
                return int.Parse(DbHelperSQL.GetSingle("select count(*) from [Page]").ToString());
            }
        }

        /// <summary>
        /// describe:是否存在该记录
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder strSql = new StringBuilder();
            // COUNT(1) over the filtered rows is built here, and DbHelperSQL.Exists turns that
            // count into the boolean result.
            strSql.Append("select count(1) from [Page]");
            strSql.Append(" where " + strWhere);
            return DbHelperSQL.Exists(strSql.ToString());
        }

        /// <summary>
        /// describe:增加一条数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static ReturnInfo Add(EvneTro.Model.Page model)
        {
            // id is not in the column list. The value the insert generates is read back by the
            // trailing select in the same batch.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("insert into [Page](");
            // The column order here must match the @-name order on the values line below; the two
            // lists pair by position, not by name.
            strSql.Append("title,content,naviid,picpath,clicks,userid,memberid,addtime,updatetime,expand1,expand2,expand3,expand4,expand5,expand6,expand7,expand8,expand9,expand10,expand11,expand12,expand13,expand14,expand15,expand16,expand17,expand18,expand19,expand20");
            strSql.Append(") values (");
            strSql.Append("@title,@content,@naviid,@picpath,@clicks,@userid,@memberid,@addtime,@updatetime,@expand1,@expand2,@expand3,@expand4,@expand5,@expand6,@expand7,@expand8,@expand9,@expand10,@expand11,@expand12,@expand13,@expand14,@expand15,@expand16,@expand17,@expand18,@expand19,@expand20");
            strSql.Append(") ");
            // @@IDENTITY returns the last identity value made in the session, and it runs in the
            // same batch as the insert, so it reports this row's new key.
            strSql.Append(";select @@IDENTITY");
            // The parameter array is filled by index further down, so its order is the contract.
            // Adding or removing a column means changing this array, both column lists and every
            // index assignment together.
            SqlParameter[] parameters = {
					new SqlParameter("@title", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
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
            // Index 0 is @title here. In Update the indices are shifted by one because @id comes
            // first there.
            parameters[0].Value = model.title;
            parameters[1].Value = model.content;
            parameters[2].Value = model.naviid;
            parameters[3].Value = model.picpath;
            parameters[4].Value = model.clicks;
            parameters[5].Value = model.userid;
            parameters[6].Value = model.memberid;
            parameters[7].Value = model.addtime;
            parameters[8].Value = model.updatetime;
            parameters[9].Value = model.expand1;
            parameters[10].Value = model.expand2;
            parameters[11].Value = model.expand3;
            parameters[12].Value = model.expand4;
            parameters[13].Value = model.expand5;
            parameters[14].Value = model.expand6;
            parameters[15].Value = model.expand7;
            parameters[16].Value = model.expand8;
            parameters[17].Value = model.expand9;
            parameters[18].Value = model.expand10;
            parameters[19].Value = model.expand11;
            parameters[20].Value = model.expand12;
            parameters[21].Value = model.expand13;
            parameters[22].Value = model.expand14;
            parameters[23].Value = model.expand15;
            parameters[24].Value = model.expand16;
            parameters[25].Value = model.expand17;
            parameters[26].Value = model.expand18;
            parameters[27].Value = model.expand19;
            parameters[28].Value = model.expand20;

            // GetSingle returns the identity scalar. A null result is reported as a failed insert
            // with a message.
            object obj = DbHelperSQL.GetSingle(strSql.ToString(), parameters);
            if (obj == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            else
            {
                // The new key travels as the third argument of ReturnInfo. @@IDENTITY is a numeric
                // type, so it arrives as a decimal and not a boxed int.
                return new ReturnInfo(true, null, obj);
            }
        }

        /// <summary>
        /// describe:更新一条数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static bool Update(EvneTro.Model.Page model)
        {
            // Every column is overwritten, including addtime and all twenty expand fields. A
            // caller should start from a fully loaded model, for example one from GetModel, or
            // fields left at their defaults replace the stored data.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Page] set ");
            strSql.Append(" title = @title , ");
            strSql.Append(" content = @content , ");
            strSql.Append(" naviid = @naviid , ");
            strSql.Append(" picpath = @picpath , ");
            strSql.Append(" clicks = @clicks , ");
            strSql.Append(" userid = @userid , ");
            strSql.Append(" memberid = @memberid , ");
            strSql.Append(" addtime = @addtime , ");
            strSql.Append(" updatetime = @updatetime , ");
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
            // Only the row whose id equals model.id is changed; no other column is used to find
            // it.
            strSql.Append(" where id=@id ");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4),
					new SqlParameter("@title", SqlDbType.NVarChar,30),
					new SqlParameter("@content", SqlDbType.Text),
					new SqlParameter("@naviid", SqlDbType.Int,4),
					new SqlParameter("@picpath", SqlDbType.NVarChar,80),
					new SqlParameter("@clicks", SqlDbType.Int,4),
					new SqlParameter("@userid", SqlDbType.Int,4),
					new SqlParameter("@memberid", SqlDbType.Int,4),
					new SqlParameter("@addtime", SqlDbType.DateTime),
					new SqlParameter("@updatetime", SqlDbType.DateTime),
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
            // @id sits at index 0, so each later field is one index higher than in Add.
            parameters[0].Value = model.id;
            parameters[1].Value = model.title;
            parameters[2].Value = model.content;
            parameters[3].Value = model.naviid;
            parameters[4].Value = model.picpath;
            parameters[5].Value = model.clicks;
            parameters[6].Value = model.userid;
            parameters[7].Value = model.memberid;
            parameters[8].Value = model.addtime;
            parameters[9].Value = model.updatetime;
            parameters[10].Value = model.expand1;
            parameters[11].Value = model.expand2;
            parameters[12].Value = model.expand3;
            parameters[13].Value = model.expand4;
            parameters[14].Value = model.expand5;
            parameters[15].Value = model.expand6;
            parameters[16].Value = model.expand7;
            parameters[17].Value = model.expand8;
            parameters[18].Value = model.expand9;
            parameters[19].Value = model.expand10;
            parameters[20].Value = model.expand11;
            parameters[21].Value = model.expand12;
            parameters[22].Value = model.expand13;
            parameters[23].Value = model.expand14;
            parameters[24].Value = model.expand15;
            parameters[25].Value = model.expand16;
            parameters[26].Value = model.expand17;
            parameters[27].Value = model.expand18;
            parameters[28].Value = model.expand19;
            parameters[29].Value = model.expand20;

            // The affected-row count decides the result. An id that matches no row gives 0 rows
            // and returns false, with no exception.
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
        /// describe:删除一条数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            // strWhere is appended as raw SQL, so it decides alone which rows are deleted.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("delete from [Page] ");
            strSql.Append(" where " + strWhere);
            int rows = 0;
            // An empty strWhere skips execution entirely: rows stays 0 and the method returns
            // false, so this method never sends a delete with no condition.
            if (strWhere != "")
                rows = DbHelperSQL.ExecuteSql(strSql.ToString());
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
        /// describe:得到一个对象实体
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static EvneTro.Model.Page GetModel(string Field, int id)
        {

            // The column list is written out rather than using *, so every name read below exists
            // in the result.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select id, title, content, naviid, picpath, clicks, userid, memberid, addtime, updatetime, expand1, expand2, expand3, expand4, expand5, expand6, expand7, expand8, expand9, expand10, expand11, expand12, expand13, expand14, expand15, expand16, expand17, expand18, expand19, expand20  ");
            strSql.Append("  from [Page] ");
            // Field picks the column compared with the id parameter. For example,
            // GetModel("naviid", 5) returns the first row whose naviid is 5. With no order by,
            // which row counts as first is not defined when several match.
            strSql.Append(" where " + Field + "=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@id", SqlDbType.Int,4)			};
            parameters[0].Value = id;

            EvneTro.Model.Page model = new EvneTro.Model.Page();
            // The parameterised Query overload yields a DataSet, so Tables[0] is taken. The
            // parameterless overload used elsewhere returns a DataTable directly.
            DataTable dt = DbHelperSQL.Query(strSql.ToString(), parameters).Tables[0];
            if (dt.Rows.Count > 0)
            {
                // DBNull prints as an empty string, so these checks leave numeric and date
                // properties at their model defaults when the column is NULL rather than failing
                // in Parse.
                if (dt.Rows[0]["id"].ToString() != "")
                {
                    model.id = int.Parse(dt.Rows[0]["id"].ToString());
                }
                // String columns are copied without a check, so a NULL title or content becomes ""
                // and not null.
                model.title = dt.Rows[0]["title"].ToString();
                model.content = dt.Rows[0]["content"].ToString();
                if (dt.Rows[0]["naviid"].ToString() != "")
                {
                    model.naviid = int.Parse(dt.Rows[0]["naviid"].ToString());
                }
                model.picpath = dt.Rows[0]["picpath"].ToString();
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
                if (dt.Rows[0]["addtime"].ToString() != "")
                {
                    // The date is formatted and parsed again with the current culture, so both
                    // steps must run under the same culture settings to round-trip.
                    model.addtime = DateTime.Parse(dt.Rows[0]["addtime"].ToString());
                }
                if (dt.Rows[0]["updatetime"].ToString() != "")
                {
                    model.updatetime = DateTime.Parse(dt.Rows[0]["updatetime"].ToString());
                }
                // Each expand column is taken as text in the same way; NULL becomes "".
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

                return model;
            }
            else
            {
                // No matching row returns null rather than an empty model, so callers must check
                // before reading properties.
                return null;
            }
        }

        /// <summary>
        /// describe:获得字段值
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            // field serves twice: as the select list and as the column name read from the first
            // row. It must therefore be a plain column name; an expression such as count(*) yields
            // an unnamed column and the lookup at the end fails.
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            if (field != "")
            {
                strSql.Append(field.ToString());
            }
            strSql.Append(" FROM [Page] ");
            // A blank strWhere drops the filter, and the value then comes from whichever row the
            // server returns first.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            DataTable dt = DbHelperSQL.Query(strSql.ToString());
            // Only the first row is read. "" is returned both when no row matches and when the
            // value is NULL, so the two cases look the same to the caller.
            return dt.Rows.Count > 0 ? dt.Rows[0][field].ToString() : "";
        }

        /// <summary>
        /// describe:获得数据列表
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            // All three parts are optional text. For example, GetList(5, "naviid=3", "addtime
            // desc") builds roughly "select top 5 * FROM [Page] where naviid=3 order by addtime
            // desc".
            StringBuilder strSql = new StringBuilder();
            strSql.Append("select ");
            // Top of 0 or less adds no top clause, so every matching row is returned.
            if (Top > 0)
            {
                strSql.Append(" top " + Top.ToString());
            }
            strSql.Append(" * ");
            strSql.Append(" FROM [Page] ");
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // filedOrder is raw order-by text; leaving it blank returns rows in no defined order.
            if (filedOrder.Trim() != "")
            {
                strSql.Append(" order by " + filedOrder);
            }
            return DbHelperSQL.Query(strSql.ToString());
        }
        /// <summary>
        /// describe:修改一列数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // The column name is wrapped in square brackets, so a name such as expand1 or a
            // reserved word can be passed bare. The new value goes in as a parameter whose SQL
            // type is inferred from the runtime type of value.
            strSql.Append("update [Page] set [" + columnName + "] =@Value ");
            strSql.Append(" Where  id=@id");
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value), new SqlParameter("@id", id)
                                        };
            // The affected-row count picks the result. An id with no row gives a failure
            // ReturnInfo carrying a message, not an exception.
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
        /// describe:修改一列数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder strSql = new StringBuilder();
            // Unlike the id overload, the column name is not bracketed here and is pasted as
            // given.
            strSql.Append("update [Page] set " + columnName + " =@Value ");
            // An empty or blank strWhere omits the where clause, so the statement then updates
            // every row in the table.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            SqlParameter[] parameters = {
					new SqlParameter("@Value", value)
                                        };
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
        /// describe:修改多列数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Page] set  ");
            // columnName and value are parallel arrays paired by index, so value needs at least as
            // many elements as columnName. Each column also becomes its own parameter name.
            SqlParameter[] parameter = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                // For {"title","clicks"} the loop builds " [title]=@title, [clicks]=@clicks". The
                // comma is skipped before the first entry.
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameter[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // id is an int, so concatenating it can only add digits to the statement.
            strSql.Append(" Where id=" + id);
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameter) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// describe:修改多列数据
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder strSql = new StringBuilder();
            strSql.Append("update [Page] set ");
            // The set list is built exactly as in the id-based overload, by pairing column names
            // with values by index.
            SqlParameter[] parameter = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0) strSql.Append(",");
                strSql.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameter[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            // A blank strWhere leaves no where clause, and every row receives the new values.
            if (strWhere.Trim() != "")
            {
                strSql.Append(" where " + strWhere);
            }
            // A false result can mean either that no row matched or that the values were already
            // written with zero rows affected as counted by the server.
            if (DbHelperSQL.ExecuteSql(strSql.ToString(), parameter) > 0)
            {
                return new ReturnInfo(true);
            }
            else
            {
                return new ReturnInfo(false, "修改数据失败");
            }
        }
        /// <summary>
        /// describe:执行SQL语句
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            // The statement is run exactly as given, and the row count from ExecuteSql is returned
            // unchanged. It is not limited to the [Page] table.
            return DbHelperSQL.ExecuteSql(strQuery.ToString());
        }
        /// <summary>
        /// describe:查询SQL返回DATATABLE
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            // The query text is passed through verbatim, and the result table comes straight from
            // DbHelperSQL.Query.
            return DbHelperSQL.Query(strQuery.ToString());
        }
        /// <summary>
        /// describe:获得数据列表
        /// date:2016/8/29 17:33:54
        /// version:2.3.4.3
        /// </summary>
        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            // The parameter names and order must match what the stored procedure declares. A size
            // of -1 on NVarChar means nvarchar(max), so the field list and where text are not cut
            // to a fixed length.
            SqlParameter[] parameters = {
					new SqlParameter("@TableName", SqlDbType.NVarChar,255),
					new SqlParameter("@Fields", SqlDbType.NVarChar,-1),
					new SqlParameter("@OrderField", SqlDbType.NVarChar,255),
					new SqlParameter("@sqlWhere", SqlDbType.NVarChar,-1),
					new SqlParameter("@pageSize", SqlDbType.Int),
					new SqlParameter("@pageIndex", SqlDbType.Int),
					new SqlParameter("@totalRecord",   SqlDbType.Int),
					new SqlParameter("@TotalPage",     SqlDbType.Int)
                };
            // The table name is fixed, while Row, Order and strWhere are handed to the procedure
            // as text for it to assemble into a query.
            parameters[0].Value = "[Page]";
            parameters[1].Value = Row;
            parameters[2].Value = Order;
            parameters[3].Value = strWhere;
            parameters[4].Value = PageSize;
            parameters[5].Value = PageIndex;
            // These two parameters are filled by the procedure rather than sent to it.
            parameters[6].Direction = ParameterDirection.Output;
            parameters[7].Direction = ParameterDirection.Output;
            //调用存储过程
            DataTable dt = DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameters, "page");
            // Output values are available only after the procedure has run. The total number of
            // matching rows is parsed and passed back through the ref argument, while the returned
            // table holds just the requested page.
            recordCount = int.Parse(parameters[6].Value.ToString());
            return dt;
        }
        #endregion  BasicMethod
    }
}
