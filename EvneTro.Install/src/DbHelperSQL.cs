/*
 * Runs raw SQL text against SQL Server for the installer. TransSql applies a batch of statements
 * in one transaction on the default connection string from PubConstant. The ExecuteSql overloads
 * and GetSingle open their own connection per call, using either that default string or one the
 * caller supplies. Each method opens, uses and disposes its own connection, so they share no state
 * and need no call order. GetSingle turns a missing or NULL scalar into the integer 0, which
 * callers then compare as the text "0".
 */
using System;
using System.Data.SqlClient;
using EvneTro.DBUtility;

namespace EvneTro.Install
{
    /// <summary>
    /// 数据访问抽象基础类
    /// </summary>
    public static class DbHelperSQL
    {
        /// <summary>
        /// 执行多条SQL语句  默认连接数据库
        /// </summary>
        /// <param name="str">多条SQL语句</param>		
        public static bool TransSql(string[] str)
        {
            using (SqlConnection conn = new SqlConnection(PubConstant.ConnectionString))
            {
                conn.Open();
                // Every statement in the batch runs on this one transaction, so nothing is
                // committed unless every statement completes and Commit is reached.
                SqlTransaction tx = conn.BeginTransaction();
                SqlCommand cmd = new SqlCommand();
                cmd.Connection = conn;
                cmd.Transaction = tx;
                try
                {
                    // Statements run in array order; an empty array commits an empty transaction
                    // and returns true.
                    for (int i = 0; i < str.Length; i++)
                    {
                        cmd.CommandText = str[i].ToString();
                        cmd.ExecuteNonQuery();
                    }
                    tx.Commit();
                    return true;

                }
                catch
                {
                    // Any exception, SQL or otherwise, becomes false instead of being rethrown, so
                    // callers see only success or failure.
                    return false;
                }
                finally
                {
                    conn.Close();
                }
            }
        }
        /// <summary>
        /// 执行SQL语句，返回影响的记录数  默认连接数据库
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string SQLString)
        {
            using (SqlConnection connection = new SqlConnection(PubConstant.ConnectionString))
            {
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        // ExecuteNonQuery returns the rows affected, or -1 for statements other
                        // than INSERT, UPDATE and DELETE, such as DDL.
                        int rows = cmd.ExecuteNonQuery();
                        return rows;
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        connection.Close();
                        throw e;
                    }
                    finally
                    {
                        if (cmd != null) cmd.Dispose();
                    }
                }
            }
        }
        /// <summary>
        /// 执行SQL语句，返回影响的记录数  第三方数据库
        /// </summary>
        /// <param name="SQLString">SQL语句</param>
        /// <returns>影响的记录数</returns>
        public static int ExecuteSql(string SQLString,string conn)
        {
            // conn is a complete connection string, which lets the installer test a server before
            // its details are saved; a malformed string throws from this constructor, outside the
            // try below.
            using (SqlConnection connection = new SqlConnection(conn))
            {
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        int rows = cmd.ExecuteNonQuery();
                        return rows;
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        connection.Close();
                        throw e;
                    }
                    finally
                    {
                        if (cmd != null) cmd.Dispose();
                    }
                }
            }
        }

        /// <summary>
        /// 查询 第三方数据库
        /// </summary>
        public static object GetSingle(string SQLString,string conn)
        {
            using (SqlConnection connection = new SqlConnection(conn))
            {
                using (SqlCommand cmd = new SqlCommand(SQLString, connection))
                {
                    try
                    {
                        connection.Open();
                        object obj = cmd.ExecuteScalar();
                        // A null result means no row came back, and DBNull means the first column
                        // was NULL; both become a boxed 0, so a lookup by name that finds nothing
                        // yields 0, which InstallDB reads as "absent".
                        if ((Object.Equals(obj, null)) || (Object.Equals(obj, System.DBNull.Value)))
                        {
                            return 0;
                        }
                        else
                        {
                            return obj;
                        }
                    }
                    catch (System.Data.SqlClient.SqlException e)
                    {
                        connection.Close();
                        throw e;
                    }
                    finally
                    {
                        if (cmd != null) cmd.Dispose();
                    }
                }
            }
        }

    }
}
