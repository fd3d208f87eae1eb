/*
 * Runs the database steps of the installer over AJAX: a posted "com" value picks a connection
 * test, a database-name check, database creation, or running one SQL script by position. Each
 * command returns a short status string in plain text. Server, user and password come from form
 * fields and go through one connection-string helper aimed at master. Script running is
 * client-driven: each "createtable" call rebuilds the ordered script list in the shared cache and
 * runs the script at "index", and the reply carries the next index to ask for.
 */
using System;
using System.Web;
using System.IO;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.Install;

namespace EvneTro.Web.Install.Ajax
{
    /// <summary>
    /// DataBase 的摘要说明
    /// </summary>
    public class DataBase : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {


            string returnValue = "";
            // Non-POST requests and unknown commands fall through and get an empty body.
            if (Utils.isPost)
            {
                string command = Utils.getFormString("com");

                switch (command)
                {

                    case "createtable":
                        InstallList();
                        // The list is rebuilt before every script, so the cached order always
                        // reflects the files on disk.
                        returnValue = CreateTable(Utils.getFormInt("index"));
                        break;
                    case "getdbcon":
                        returnValue = getDBcon();
                        break;
                    case "getdbname":
                        returnValue = getDBname();
                        break;
                    case "createdb":
                        returnValue = CreateDataBase();
                        break;
                    default:
                        break;
                }
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(returnValue);
        }


        /// <summary>
        /// 数据库名检验
        /// </summary>
        /// <returns></returns>
        private string getDBname()
        {
            try
            {
                string dbcon_txt = Utils.getFormString("dbcon_txt");
                string dbuser_txt = Utils.getFormString("dbuser_txt");
                string dbpw_txt = Utils.getFormString("dbpw_txt");
                string dbname_txt = Utils.getFormString("dbname_txt");
                // Single quotes are doubled so the name stays inside the N'...' literal.
                string sqlstr = "USE [master] SELECT name FROM sys.databases WHERE name = N'" + dbname_txt.Replace("'", "''") + "'";

                object dt = DbHelperSQL.GetSingle(sqlstr, BuildMasterConnectionString(dbcon_txt, dbuser_txt, dbpw_txt));
                // Any exception, including a failed login or unreachable server, falls to the
                // catch and yields "2".
                if (dt.ToString() == "0") return "0"; //数据库不可用
                else return "1"; //可用

            }
            catch
            {
                return "2"; //数据库连接失败
            }
        }
        /// <summary>
        /// 连接测试
        /// </summary>
        /// <returns></returns>
        private string getDBcon()
        {
            try
            {
                string dbcon_txt = Utils.getFormString("dbcon_txt");
                string dbuser_txt = Utils.getFormString("dbuser_txt");
                string dbpw_txt = Utils.getFormString("dbpw_txt");
                string dbname_txt ,sqlstr = dbname_txt = Utils.getFormString("dbname_txt");
                sqlstr = "USE [master]";
                // Success means only that a connection opened and USE ran; "1" on success, "0" on
                // any exception.
                DbHelperSQL.ExecuteSql(sqlstr, BuildMasterConnectionString(dbcon_txt, dbuser_txt, dbpw_txt));
                return "1";
            }
            catch
            {
                return "0";
            }
        }

        private static string BuildMasterConnectionString(string server, string user, string password)
        {
            // The builder quotes each value, so characters such as ';' in the password cannot add
            // extra connection keywords.
            SqlConnectionStringBuilder builder = new SqlConnectionStringBuilder();
            builder.DataSource = server;
            builder.InitialCatalog = "master";
            builder.UserID = user;
            builder.Password = password;
            return builder.ConnectionString;
        }



        private void InstallList()
        {
            DirectoryInfo dir = new DirectoryInfo(System.Web.HttpContext.Current.Server.MapPath("/") + "/Install/sql/");
            FileInfo[] files = dir.GetFiles("*.sql", SearchOption.AllDirectories);
            int lastindex = files.Length;
            string[] sqlpathArr = { "index", "view", "table" };
            for (int i = 0; i < sqlpathArr.Length; i++)
            {
                dir = new DirectoryInfo(System.Web.HttpContext.Current.Server.MapPath("/") + "/Install/sql/" + sqlpathArr[i] + "/");
                // Folders fill the array tail backwards: index last, then view before it, then
                // table. With 10 files and index=2, view=3, table=4, slots 8–9 get index, 5–7
                // view, 1–4 table, and slot 0 keeps the first file from the recursive listing.
                lastindex -= dir.GetFiles("*.sql").Length;
                dir.GetFiles("*.sql").CopyTo(files, lastindex);
            }
            System.Web.HttpContext.Current.Cache.Insert("sqlfiles", files);
        }

        private string CreateDataBase()
        {
            string dbcon = Utils.getFormString("dbcon");
            string dbname = Utils.getFormString("dbname");
            string dbuser = Utils.getFormString("dbuser");
            string dbpw = Utils.getFormString("dbpw");
            string dbexist = Utils.getFormString("dbexist");
            // "0" means the client found no database of that name; any other value skips creation
            // and reports success.
            if (dbexist == "0")
            {
                try
                {
                    // ']' is doubled so the name cannot close the bracketed identifier early.
                    string sqlstr = "use [master] CREATE DATABASE [" + dbname.Replace("]", "]]") + "]";
                    DbHelperSQL.ExecuteSql(sqlstr, BuildMasterConnectionString(dbcon, dbuser, dbpw));
                    return "1";
                }
                catch
                {
                    return "0";
                }
            }
            else
                return "1";
        }

        private string CreateTable(int index)
        {
            FileInfo[] fs = (FileInfo[])System.Web.HttpContext.Current.Cache["sqlfiles"];
            if (index < fs.Length)
            {

                // GO lines become '&' separators, then line breaks and tabs become spaces so each
                // batch is one line.
                string sql = fs[index].OpenText().ReadToEnd().Replace("\r\nGO\r\n", "&").Replace("\r\n", " ").Replace("\t", " ");
                string[] sqlarr = sql.Split('&');
                // Integer percent of scripts done before this one, e.g. index 3 of 8 gives 37.
                int speed = 100 * index / fs.Length;
                if (DbHelperSQL.TransSql(sqlarr))
                    return "[{name:'" + fs[index].Name + "',index:'" + (index + 1) + "',status:'1',speed:'" + speed + "'}];";
                else
                    return "[{name:'" + fs[index].Name + "',index:'" + (index + 1) + "',status:'0',speed:'" + speed + "'}];";
            }
            else
            {
                // index -1 with status 2 tells the client to stop asking.
                return "[{name:'安装结束',index:'-1',status:'2'}];";
            }
        }



        public bool IsReusable
        {
            get
            {
                // A new handler per request; no state is kept between calls.
                return false;
            }
        }
    }
}
