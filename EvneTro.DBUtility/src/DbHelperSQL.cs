/*
 * Runs SQL against the database named by PubConstant.ConnectionString. Each method opens its own
 * connection and disposes it before returning, so no connection outlives a call and results come
 * back as plain values, DataSets or DataTables. Parameterized text goes through PrepareCommand,
 * which maps null input values to DBNull; stored procedures take their parameters as given.
 */
using System;
using System.Data;
using System.Data.SqlClient;

namespace EvneTro.DBUtility
{
    /// <summary>
    /// 数据访问基础类：数据层的全部 SQL 经由此类送到 PubConstant.ConnectionString 所指的数据库
    /// </summary>
    public abstract class DbHelperSQL
    {
        /// <summary>
        /// 执行SQL语句，返回影响的记录数
        /// </summary>
        public static int ExecuteSql(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString))
            using (SqlCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
            {
                connection.Open();
                return cmd.ExecuteNonQuery();
            }
        }

        /// <summary>
        /// 执行查询，返回第一行第一列；无结果或 NULL 时返回 0（与安装程序的 DbHelperSQL 一致）
        /// </summary>
        public static object GetSingle(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString))
            using (SqlCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
            {
                connection.Open();
                object obj = cmd.ExecuteScalar();
                // A missing row and a database NULL both become the boxed int 0, so callers cannot
                // tell them from a real zero.
                return (obj == null || obj == DBNull.Value) ? 0 : obj;
            }
        }

        /// <summary>
        /// 查询第一列的值是否非零（select count(1) ...）
        /// </summary>
        public static bool Exists(string strSql)
        {
            object obj = GetSingle(strSql);
            // Parses the text of the first column, so the query must return an integer such as a
            // count; e.g. "select count(1) from [Link] where id=3" gives true when that row
            // exists.
            return int.Parse(obj.ToString()) != 0;
        }

        /// <summary>
        /// 执行查询语句，返回 DataTable
        /// </summary>
        public static DataTable Query(string SQLString)
        {
            // The empty array makes this call pick the params overload instead of calling itself;
            // the first table of the filled DataSet is returned.
            return Query(SQLString, new SqlParameter[0]).Tables[0];
        }

        /// <summary>
        /// 执行带参数的查询语句，返回 DataSet
        /// </summary>
        public static DataSet Query(string SQLString, params SqlParameter[] cmdParms)
        {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString))
            using (SqlCommand cmd = PrepareCommand(connection, SQLString, cmdParms))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                DataSet ds = new DataSet();
                // Fill opens and closes the connection itself, which is why this method has no
                // Open call.
                da.Fill(ds, "ds");
                return ds;
            }
        }

        /// <summary>
        /// 执行存储过程，返回结果表（输出参数在 parameters 中取回）
        /// </summary>
        public static DataTable RunProcedure(string storedProcName, IDataParameter[] parameters, string tableName)
        {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString))
            using (SqlCommand cmd = new SqlCommand(storedProcName, connection))
            using (SqlDataAdapter da = new SqlDataAdapter(cmd))
            {
                cmd.CommandType = CommandType.StoredProcedure;
                // parameters must not be null, and each is cast to SqlParameter, so another
                // IDataParameter type throws InvalidCastException.
                foreach (SqlParameter parameter in parameters)
                {
                    cmd.Parameters.Add(parameter);
                }
                DataSet ds = new DataSet();
                da.Fill(ds, tableName);
                // Clearing detaches the parameters from this command, so the caller's objects,
                // with any output values, can be added to another command later.
                cmd.Parameters.Clear();
                return ds.Tables[tableName];
            }
        }

        private static SqlCommand PrepareCommand(SqlConnection connection, string cmdText, SqlParameter[] cmdParms)
        {
            SqlCommand cmd = new SqlCommand(cmdText, connection);
            foreach (SqlParameter parameter in cmdParms)
            {
                // ADO.NET leaves out a parameter whose Value is null, so input parameters holding
                // null are given DBNull to send SQL NULL instead.
                if (parameter.Value == null && (parameter.Direction == ParameterDirection.Input || parameter.Direction == ParameterDirection.InputOutput))
                {
                    parameter.Value = DBNull.Value;
                }
                cmd.Parameters.Add(parameter);
            }
            return cmd;
        }
    }
}
