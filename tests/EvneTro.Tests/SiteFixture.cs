/*
 * Installs the site by calling its install pages over HTTP in the order a user would: it tests and
 * saves the database connection, creates the database, runs the table script step by step, then
 * posts the site settings and admin account. The collection definition shares one fixture with
 * every test in the "site" collection, so the install runs once.
 */
using System;
using System.Threading;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// Installs a fresh site once through the install wizard, as a user does, before the job tests.
    /// The site and the SQL Server stand-in are the ones test.sh started (a new run folder each time).
    /// </summary>
    public class SiteFixture
    {
        public const string Database = "evnetro_test", SqlUser = "sa", SqlPassword = "EvneTro#2026";
        public const string Admin = "admin", AdminPassword = "admin888";
        /// <summary>
        /// Uses the loopback address when SQL_SERVER is unset.
        /// </summary>
        public static readonly string Server = Environment.GetEnvironmentVariable("SQL_SERVER") ?? "127.0.0.1";
        /// <summary>
        /// Holds the response body of the final settings post, for tests to inspect.
        /// </summary>
        public readonly string EndPage;

        public SiteFixture()
        {
            var b = new Browser();
            b.Get("/Install/Default.aspx");
            b.Get("/Install/Power.aspx");
            b.Get("/Install/Database.aspx");
            string[] db = { "dbcon_txt", Server, "dbname_txt", Database, "dbuser_txt", SqlUser, "dbpw_txt", SqlPassword };
            if (b.Post("/Install/Ajax/DataBase.ashx", Fields(db, "com", "getdbcon")) != "1") throw new Exception("connection test failed");
            b.Url = Browser.Root + "/Install/Database.aspx";
            b.Post("/Install/InstallDB.aspx", Fields(db, "directory_txt", "Manage"));
            Thread.Sleep(2000); // the new Web.config is picked up, as while a user reads the page
            // Keeps the page reached after the install post, so each createtable request below is
            // sent from that same Url.
            string page = b.Url;
            if (b.Post("/Install/Ajax/DataBase.ashx", "com", "createdb", "dbcon", Server, "dbname", Database, "dbuser", SqlUser, "dbpw", SqlPassword, "dbexist", "0") != "1")
                throw new Exception("create database failed");
            // Each answer names the next index, and a negative one such as -1 ends the loop. An
            // answer with no index match gives an empty group, so int.Parse throws.
            for (int index = 0; index >= 0;)
            {
                b.Url = page;
                string answer = b.Post("/Install/Ajax/DataBase.ashx", "com", "createtable", "index", index.ToString());
                if (answer.Contains("status:'0'")) throw new Exception("install script failed: " + answer);
                index = int.Parse(System.Text.RegularExpressions.Regex.Match(answer, "index:'(-?\\d+)'").Groups[1].Value);
            }
            b.Get("/Install/SiteConfig.aspx");
            EndPage = b.Post("/Install/SiteConfig.aspx", "sitetitle_txt", "测试站点", "sitesuffix_select", "html", "username_txt", Admin,
                "password_txt", AdminPassword, "realname_txt", "张三", "phone_txt", "010-1234", "email_txt", "admin@example.com");
            Thread.Sleep(2000);
        }

        /// <summary>
        /// Joins two field lists in order, with the shared connection fields first.
        /// </summary>
        static string[] Fields(string[] a, params string[] b)
        {
            var all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }
    }

    [CollectionDefinition("site")]
    public class SiteCollection : ICollectionFixture<SiteFixture> { }
}
