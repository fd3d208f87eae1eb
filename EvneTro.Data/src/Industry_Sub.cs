/*
 * Gives static data access to the [Industry_Sub] table (columns id, name and parent): each method
 * builds SQL text with a StringBuilder and hands it to DbHelperSQL, which runs it and returns a
 * scalar, a row count or a DataTable. Values such as name, parent, id and the Amend values are
 * passed as SqlParameter objects, while where clauses, column names and order lists from the
 * caller are pasted into the statement as text. Write methods report success as ReturnInfo or
 * bool, true only when the affected row count is above zero. No state is kept between calls, so
 * the methods can be called in any order.
 */
namespace EvneTro.Data
{
    using EvneTro.Common;
    using EvneTro.DBUtility;
    using EvneTro.Model;
    using System;
    using System.Data;
    using System.Data.SqlClient;
    using System.Text;

    public class Industry_Sub
    {
        public static ReturnInfo Add(EvneTro.Model.Industry_Sub model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("insert into [Industry_Sub](");
            builder.Append("name,parent");
            builder.Append(") values (");
            builder.Append("@name,@parent");
            builder.Append(") ");
            builder.Append(";select @@IDENTITY");
            SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@name", SqlDbType.NVarChar, 800), new SqlParameter("@parent", SqlDbType.Int, 4) };
            parameterValue[0].Value = model.name;
            parameterValue[1].Value = model.parent;
            object newId = EvneTro.DBUtility.DbHelperSQL.GetSingle(builder.ToString(), parameterValue);
            if (newId == null)
            {
                return new ReturnInfo(false, "添加数据失败");
            }
            return new ReturnInfo(true, (string)null, newId);
        }

        /// <summary>
        /// Updates one bracketed column on the row matching id. The value and the id are
        /// parameters, but the column name is inserted as text. An id with no matching row changes
        /// nothing and yields the failure message.
        /// </summary>
        public static ReturnInfo Amend(int id, string columnName, object value)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update [Industry_Sub] set [" + columnName + "] =@Value ");
            builder.Append(" Where  id=@id");
            return ((EvneTro.DBUtility.DbHelperSQL.ExecuteSql(builder.ToString(), new SqlParameter[] { new SqlParameter("@Value", value), new SqlParameter("@id", id) }) > 0) ? new ReturnInfo(true, null) : new ReturnInfo(false, "修改数据失败"));
        }

        /// <summary>
        /// The column name is not bracketed here. A blank or whitespace-only strWhere drops the
        /// where clause, so every row is updated; a null strWhere throws on Trim.
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string columnName, object value)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update [Industry_Sub] set " + columnName + " =@Value ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@Value", value) };
            return ((EvneTro.DBUtility.DbHelperSQL.ExecuteSql(builder.ToString(), parameterValue) > 0) ? new ReturnInfo(true, null) : new ReturnInfo(false, "修改数据失败"));
        }

        public static ReturnInfo Amend(int id, string[] columnName, object[] value)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update [Industry_Sub] set  ");
            SqlParameter[] parameterValue = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                {
                    builder.Append(",");
                }
                builder.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameterValue[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            builder.Append(" Where id=" + id);
            return ((EvneTro.DBUtility.DbHelperSQL.ExecuteSql(builder.ToString(), parameterValue) > 0) ? new ReturnInfo(true, null) : new ReturnInfo(false, "修改数据失败"));
        }

        /// <summary>
        /// Builds the same set list as the id overload, but filters with strWhere. A blank strWhere
        /// omits the where clause and updates every row.
        /// </summary>
        public static ReturnInfo Amend(string strWhere, string[] columnName, object[] value)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update [Industry_Sub] set ");
            SqlParameter[] parameterValue = new SqlParameter[columnName.Length];
            for (int i = 0; i < columnName.Length; i++)
            {
                if (i != 0)
                {
                    builder.Append(",");
                }
                builder.Append(" [" + columnName[i] + "]=@" + columnName[i]);
                parameterValue[i] = new SqlParameter("@" + columnName[i], value[i]);
            }
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            return ((EvneTro.DBUtility.DbHelperSQL.ExecuteSql(builder.ToString(), parameterValue) > 0) ? new ReturnInfo(true, null) : new ReturnInfo(false, "修改数据失败"));
        }

        /// <summary>
        /// Runs any statement text unchanged and returns ExecuteSql's result directly. Calling
        /// ToString on a string returns that same string.
        /// </summary>
        public static int ComplexSQL(string strQuery)
        {
            return EvneTro.DBUtility.DbHelperSQL.ExecuteSql(strQuery.ToString());
        }

        /// <summary>
        /// The statement is built before the check, but it only runs when strWhere is not exactly
        /// "", so an empty filter deletes nothing and returns false. Unlike the other methods, this
        /// check does not trim, so whitespace still gets through.
        /// </summary>
        public static bool DeleData(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("delete from [Industry_Sub] ");
            builder.Append(" where " + strWhere);
            int num = 0;
            if (strWhere != "")
            {
                num = EvneTro.DBUtility.DbHelperSQL.ExecuteSql(builder.ToString());
            }
            return ((num > 0) ? true : false);
        }

        /// <summary>
        /// " where " is always appended, so strWhere must be a non-empty condition.
        /// </summary>
        public static bool Exists(string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select count(1) from [Industry_Sub]");
            builder.Append(" where " + strWhere);
            return EvneTro.DBUtility.DbHelperSQL.Exists(builder.ToString());
        }

        /// <summary>
        /// field is both the select list and the column read from the first row, so it must be a
        /// single column name as returned in the result. If no rows match, "" is returned; only the
        /// first row is read when several match.
        /// </summary>
        public static string GetFieldValue(string field, string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select ");
            if (field != "")
            {
                builder.Append(field.ToString());
            }
            builder.Append(" FROM [Industry_Sub] ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            DataTable table = EvneTro.DBUtility.DbHelperSQL.Query(builder.ToString());
            if (table.Rows.Count == 0)
            {
                return "";
            }
            return table.Rows[0][field].ToString();
        }

        /// <summary>
        /// The count scalar is turned into text and parsed with int.Parse; an empty strWhere counts
        /// the whole table.
        /// </summary>
        public static int GetCount(string strWhere)
        {
            if (strWhere != "")
            {
                return int.Parse(EvneTro.DBUtility.DbHelperSQL.GetSingle("select count(*) from [Industry_Sub] where " + strWhere).ToString());
            }
            return int.Parse(EvneTro.DBUtility.DbHelperSQL.GetSingle("select count(*) from [Industry_Sub]").ToString());
        }

        /// <summary>
        /// A Top of zero or less drops the top clause, and blank strWhere or filedOrder drop their
        /// clauses. For example, Top 10, "parent=3" and "id desc" give "select  top 10 *  FROM
        /// [Industry_Sub]  where parent=3 order by id desc".
        /// </summary>
        public static DataTable GetList(int Top, string strWhere, string filedOrder)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select ");
            if (Top > 0)
            {
                builder.Append(" top " + Top.ToString());
            }
            builder.Append(" * ");
            builder.Append(" FROM [Industry_Sub] ");
            if (strWhere.Trim() != "")
            {
                builder.Append(" where " + strWhere);
            }
            if (filedOrder.Trim() != "")
            {
                builder.Append(" order by " + filedOrder);
            }
            return EvneTro.DBUtility.DbHelperSQL.Query(builder.ToString());
        }

        public static DataTable GetList(int PageSize, int PageIndex, string strWhere, string Order, string Row, ref int recordCount)
        {
            SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@TableName", SqlDbType.NVarChar, 0xff), new SqlParameter("@Fields", SqlDbType.NVarChar, -1), new SqlParameter("@OrderField", SqlDbType.NVarChar, 0xff), new SqlParameter("@sqlWhere", SqlDbType.NVarChar, -1), new SqlParameter("@pageSize", SqlDbType.Int), new SqlParameter("@pageIndex", SqlDbType.Int), new SqlParameter("@totalRecord", SqlDbType.Int), new SqlParameter("@TotalPage", SqlDbType.Int) };
            parameterValue[0].Value = "[Industry_Sub]";
            parameterValue[1].Value = Row;
            parameterValue[2].Value = Order;
            parameterValue[3].Value = strWhere;
            parameterValue[4].Value = PageSize;
            parameterValue[5].Value = PageIndex;
            parameterValue[6].Direction = ParameterDirection.Output;
            parameterValue[7].Direction = ParameterDirection.Output;
            DataTable table = EvneTro.DBUtility.DbHelperSQL.RunProcedure("RenroraCorp_Proc_Page", parameterValue, "page");
            recordCount = int.Parse(parameterValue[6].Value.ToString());
            return table;
        }

        public static EvneTro.Model.Industry_Sub GetModel(string Field, int id)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select id, name, parent  ");
            builder.Append("  from [Industry_Sub] ");
            builder.Append(" where " + Field + "=@id");
            SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4) };
            parameterValue[0].Value = id;
            EvneTro.Model.Industry_Sub sub = new EvneTro.Model.Industry_Sub();
            DataTable table = EvneTro.DBUtility.DbHelperSQL.Query(builder.ToString(), parameterValue).Tables[0];
            if (table.Rows.Count > 0)
            {
                if (table.Rows[0]["id"].ToString() != "")
                {
                    sub.id = int.Parse(table.Rows[0]["id"].ToString());
                }
                sub.name = table.Rows[0]["name"].ToString();
                if (table.Rows[0]["parent"].ToString() != "")
                {
                    sub.parent = int.Parse(table.Rows[0]["parent"].ToString());
                }
                return sub;
            }
            return null;
        }

        /// <summary>
        /// strWhere is required because " where " is always added. A null from GetSingle becomes 0;
        /// any other result must parse as an int.
        /// </summary>
        public static int GetMax(string Field, string strWhere)
        {
            object obj = EvneTro.DBUtility.DbHelperSQL.GetSingle("select max(" + Field + ") from [Industry_Sub] where " + strWhere);
            if (obj == null)
            {
                return 0;
            }
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// Mirrors GetMax with min(). A null scalar from GetSingle gives 0, and any other result
        /// must parse as an int.
        /// </summary>
        public static int GetMin(string Field, string strWhere)
        {
            object obj = EvneTro.DBUtility.DbHelperSQL.GetSingle("select min(" + Field + ") from [Industry_Sub] where " + strWhere);
            if (obj == null)
            {
                return 0;
            }
            return int.Parse(obj.ToString());
        }

        /// <summary>
        /// Returns at most the one row whose Field value comes right after objectId in ascending
        /// order. strWhere follows " and ", so it must be non-empty. For example, "id", 7 and
        /// "parent=3" give "where id&gt;7 and parent=3 order by id".
        /// </summary>
        public static DataTable GetNext(string Field, int objectId, string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select top 1 * from [Industry_Sub] where ");
            builder.Append(Field + ">" + objectId + " and " + strWhere);
            builder.Append(" order by " + Field);
            return EvneTro.DBUtility.DbHelperSQL.Query(builder.ToString());
        }

        /// <summary>
        /// Mirrors GetNext with "&lt;" and a descending sort, so the single row returned is the
        /// closest one below objectId.
        /// </summary>
        public static DataTable GetPrev(string Field, int objectId, string strWhere)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("select top 1 * from [Industry_Sub] where ");
            builder.Append(Field + "<" + objectId + " and " + strWhere);
            builder.Append(" order by " + Field + " desc ");
            return EvneTro.DBUtility.DbHelperSQL.Query(builder.ToString());
        }

        /// <summary>
        /// Runs the caller's select text unchanged and returns DbHelperSQL.Query's table.
        /// </summary>
        public static DataTable QuerySQL(string strQuery)
        {
            return EvneTro.DBUtility.DbHelperSQL.Query(strQuery.ToString());
        }

        /// <summary>
        /// Overwrites both name and parent on the row whose id matches model.id. The result is
        /// false when no row has that id.
        /// </summary>
        public static bool Update(EvneTro.Model.Industry_Sub model)
        {
            StringBuilder builder = new StringBuilder();
            builder.Append("update [Industry_Sub] set ");
            builder.Append(" name = @name , ");
            builder.Append(" parent = @parent  ");
            builder.Append(" where id=@id ");
            SqlParameter[] parameterValue = new SqlParameter[] { new SqlParameter("@id", SqlDbType.Int, 4), new SqlParameter("@name", SqlDbType.NVarChar, 800), new SqlParameter("@parent", SqlDbType.Int, 4) };
            parameterValue[0].Value = model.id;
            parameterValue[1].Value = model.name;
            parameterValue[2].Value = model.parent;
            return ((EvneTro.DBUtility.DbHelperSQL.ExecuteSql(builder.ToString(), parameterValue) > 0) ? true : false);
        }
    }
}
