/*
 * Checks what the install wizard left behind after SiteFixture ran it from /Install/. It covers
 * the wizard's last page, every table and view named by the install SQL files, the admin row, and
 * the connection string and rewrite module in Web.config. It also checks that revisiting the end
 * page adds no second module entry. The second test checks the wizard's messages for a bad
 * password and for an existing database.
 */
using System;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;
using System.Threading;
using EvneTro.Common;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>The install wizard, run by the fixture from /Install/ as a user does.</summary>
    [Collection("site")]
    public class InstallTests
    {
        readonly SiteFixture site;
        public InstallTests(SiteFixture site) { this.site = site; }

        [Fact]
        public void The_wizard_installs_the_database_the_admin_and_the_connection_string()
        {
            Assert.Contains("/Manage/Login.aspx", site.EndPage);
            // RUN_DIR overrides the default run folder four levels up, and the deployed site sits
            // in its site subfolder.
            string root = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "../../../../run", "site");
            foreach (string file in Directory.GetFiles(Path.Combine(root, "Install/sql/table")).Concat(Directory.GetFiles(Path.Combine(root, "Install/sql/view"))))
            {
                string name = Path.GetFileNameWithoutExtension(file);
                // Views, and every table file without Proc in its name, are read with a select top
                // 1 query, so each named object has to exist in the installed database.
                if (name.StartsWith("view_", StringComparison.OrdinalIgnoreCase) || !name.Contains("Proc")) EvneTro.Data.Advert.QuerySQL("select top 1 * from [" + name + "]");
            }
            var admin = EvneTro.Data.User.GetModel("id", 1);
            Assert.Equal(SiteFixture.Admin, admin.username);
            // The stored password is the MD5 of the fixture's admin password, as computed by
            // Utils.GetMD5.
            Assert.Equal(Utils.GetMD5(SiteFixture.AdminPassword), admin.password);
            Assert.Contains("database=" + SiteFixture.Database + ";", File.ReadAllText(Path.Combine(root, "Web.config")));
            Assert.Contains("EvneTro.HttpModule.UrlRewrite", File.ReadAllText(Path.Combine(root, "Web.config")));
            new Browser().Get("/Install/End.aspx");
            // Opening End.aspx again must leave exactly one UrlRewrite module entry in Web.config.
            Assert.Single(Regex.Matches(File.ReadAllText(Path.Combine(root, "Web.config")), "EvneTro.HttpModule.UrlRewrite").Cast<Match>());
        }

        [Fact]
        public void A_wrong_database_password_gets_the_wizards_connection_failed_message()
        {
            var b = new Browser();
            b.Get("/Install/Database.aspx");
            // getdbcon answers "0" when the connection cannot be made.
            Assert.Equal("0", b.Post("/Install/Ajax/DataBase.ashx", "com", "getdbcon", "dbcon_txt", SiteFixture.Server, "dbuser_txt", SiteFixture.SqlUser, "dbpw_txt", "wrong"));
            b.Url = Browser.Root + "/Install/Database.aspx";
            Assert.Contains("数据库连接失败", b.Post("/Install/InstallDB.aspx", "dbcon_txt", SiteFixture.Server, "dbname_txt", SiteFixture.Database,
                "dbuser_txt", SiteFixture.SqlUser, "dbpw_txt", "wrong", "directory_txt", "Manage"));
            b.Url = Browser.Root + "/Install/Database.aspx";
            // With the right password, the wizard stops at the check for the fixture's database,
            // which already exists.
            Assert.Contains("数据库已存在", b.Post("/Install/InstallDB.aspx", "dbcon_txt", SiteFixture.Server, "dbname_txt", SiteFixture.Database,
                "dbuser_txt", SiteFixture.SqlUser, "dbpw_txt", SiteFixture.SqlPassword, "directory_txt", "Manage"));
            Thread.Sleep(2000); // the site takes up the restored Web.config before the next test
        }
    }
}
