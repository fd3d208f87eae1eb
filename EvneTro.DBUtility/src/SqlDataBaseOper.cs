/*
 * Backs up or restores the application database to or from a file path on the SQL Server machine.
 * Run reads the database name from the connection string, connects to master instead so the
 * session does not hold the target database, and reports success as true and any SqlException as
 * false.
 */
using System.Data.SqlClient;
using EvneTro.DBUtility;

namespace EvneTro.Common
{
    /// <summary>
    /// 数据库备份与还原（数据库名取自 PubConstant.ConnectionString）
    /// </summary>
    public class SqlDataBaseOper
    {
        public static bool BackUpDB(string bakFullPath)
        {
            return Run("BACKUP DATABASE [{0}] TO DISK=@path WITH INIT", bakFullPath);
        }

        public static bool RestoreDB(string bakFullPath)
        {
            // Pooled connections to the database would keep it in use and block RESTORE, so the
            // pools are emptied first.
            SqlConnection.ClearAllPools();
            return Run("RESTORE DATABASE [{0}] FROM DISK=@path WITH REPLACE", bakFullPath);
        }

        private static bool Run(string sql, string path)
        {
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder(PubConstant.ConnectionString);
            string database = builder.InitialCatalog;
            builder.InitialCatalog = "master";
            try
            {
                using (SqlConnection connection = new SqlConnection(builder.ConnectionString))
                using (SqlCommand cmd = new SqlCommand(string.Format(sql, database.Replace("]", "]]")), connection))
                {
                    cmd.Parameters.AddWithValue("@path", path);
                    connection.Open();
                    cmd.ExecuteNonQuery();
                    return true;
                }
            }
            catch (SqlException)
            {
                return false;
            }
        }
    }
}
