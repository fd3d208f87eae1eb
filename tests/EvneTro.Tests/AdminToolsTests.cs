/*
 * Drives the back office over HTTP through Browser, signing in as the installed admin and, where a
 * test needs one, as a member or a new back-office user, then checks each tool by matching the
 * returned HTML with regular expressions. Most tests create their own rows under a time-stamped
 * name from Unique, read the ids the pages print (in Msg.aspx buttons, list rows or script calls),
 * and act on them through the Ajax handlers, whose answer "1" marks success. Step order inside a
 * test matters, because every Get, Post and Ajax call replaces Browser.Html and Url, and later
 * regexes read the page the previous step loaded. Several tests delete what they created at the
 * end.
 */
using System;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// The back office's members, users and roles, log, statistics, database tools, files and templates,
    /// run as an admin does in a browser; members, visits and search terms come from the front site.
    /// </summary>
    [Collection("site")]
    public class AdminToolsTests
    {
        /// <summary>
        /// Appends the time of day to the millisecond, so prefix "m" at 14:30:05.123 gives
        /// "m143005123"; two calls in the same millisecond give the same name, and the same time on
        /// another day repeats it.
        /// </summary>
        static string Unique(string prefix) { return prefix + DateTime.Now.ToString("HHmmssfff"); }

        /// <summary>A list page's last page, where rows ordered by id show the newest.</summary>
        static string LastPage(Browser b, string path)
        {
            // Reads the page count from the pager text; when there is no pager or only 1 page, the
            // page already loaded is the last one and b.Html is returned as it stands.
            Match m = Regex.Match(b.Get(path), "共:\\((\\d+)\\)页");
            // Adds page=N with "&" if the path already has a query and "?" otherwise, so a pager
            // of 3 pages turns /Manage/MemberClass_Manage.aspx into
            // /Manage/MemberClass_Manage.aspx?page=3.
            return m.Success && m.Groups[1].Value != "1" ? b.Get(path + (path.Contains("?") ? "&" : "?") + "page=" + m.Groups[1].Value) : b.Html;
        }

        /// <summary>The link of a button on the Msg page.</summary>
        static string Button(Browser b, string name)
        {
            // Msg.aspx buttons navigate through an inline onclick that sets location.href; the
            // captured link is relative to /Manage/.
            Match m = Regex.Match(b.Html, "value=\"" + name + "\" onclick=\"location.href='([^']*)'");
            Assert.True(m.Success, name + " button missing");
            // The link sits in an HTML attribute, so entities such as &amp; are decoded before the
            // link is followed or compared.
            return WebUtility.HtmlDecode(m.Groups[1].Value);
        }

        /// <summary>
        /// Fetches raw bytes for downloads through its own HttpClient sharing this browser's
        /// cookies, so the session carries over; unlike Get it sends no Referer and leaves Html,
        /// Url and Status unchanged.
        /// </summary>
        static byte[] GetBytes(Browser b, string path)
        {
            using (var client = new HttpClient(new HttpClientHandler { CookieContainer = b.Cookies }))
                return client.GetByteArrayAsync(b.Abs(path)).Result;
        }

        [Fact]
        public void An_admin_changes_a_members_class_gold_and_password_and_deletes_the_member()
        {
            string name = Unique("m");
            var m = new Browser();
            // The member signs up on the front site first, loading the form before posting it, so
            // the admin has a row to find by name.
            m.Get("/register.html");
            m.Post("/register.html", "username_text", name, "pw_text", "old");
            Assert.Contains("注册成功", m.Html);
            var b = Browser.Admin();
            b.Get("/Manage/Site_MemberManage.aspx?membername=" + name);
            // The filtered member list links to the member's edit page with the id in its query;
            // that link is decoded and followed.
            b.Get("/Manage/" + WebUtility.HtmlDecode(Regex.Match(b.Html, "href=\"(Site_MemberManage_Control.aspx[^\"]*)\"").Groups[1].Value));
            // The edit form posts to its own action, which carries the member; className is the
            // label of class option 1, used later to check the list.
            string action = WebUtility.HtmlDecode(Regex.Match(b.Html, "action=\"([^\"]*)\"").Groups[1].Value);
            string className = Regex.Match(b.Html, "<option value=\"1\"[^>]*>([^<]*)<").Groups[1].Value;
            // Class, password and gold change in one post, and the Msg title then names the
            // member.
            b.Post("/Manage/" + action, "memberClass_select", "1", "memberPassword_txt", "new-pw", "memberGold_txt", "77");
            Assert.Equal("更新 [" + name + "] 成功!", b.MsgTitle);

            string list = b.Get("/Manage/Site_MemberManage.aspx?membername=" + name);
            Assert.Contains("<td class=\"gold\">77</td>", list);
            Assert.Contains("<td>" + className + "</td>", list);
            // Signing in on the front site with the new password lands on member.html, which shows
            // the password change took effect.
            m.Get("/login.html");
            m.Post("/login.html", "username_text", name, "pw_text", "new-pw");
            Assert.Equal(Browser.Root + "/member.html", m.Url);

            // The member's id is the first argument of the delMember call in the list row; the
            // handler also gets the name.
            string id = Regex.Match(list, "delMember\\((\\d+),").Groups[1].Value;
            Assert.Equal("1", b.Ajax("/Manage/Site_MemberManage.aspx", "MemberDispose", "com", "delmember", "memberid", id, "membername", name));
            Assert.DoesNotContain("class=\"membername\">" + name, b.Get("/Manage/Site_MemberManage.aspx?membername=" + name));
        }

        [Fact]
        public void An_admin_adds_renames_and_deletes_a_member_class()
        {
            // Both names come from Unique, so a repeated run is unlikely to meet a class left by
            // an earlier one.
            string name = Unique("组"), renamed = name + "改";
            var b = Browser.Admin();
            b.Get("/Manage/MemberClass_Manage_Control.aspx?com=add");
            b.Post("/Manage/MemberClass_Manage_Control.aspx?com=add&classid=0", "memberClassName_txt", name);
            Assert.Equal("添加会员分类 [ " + name + " ] 成功!", b.MsgTitle);
            // The new class's id is read from the Msg page's return-to-edit button.
            string classid = Regex.Match(Button(b, "返回编辑"), "classid=(\\d+)").Groups[1].Value;
            // The exists check answers 1 for the new name, confirming the row was stored.
            Assert.Equal("1", b.Ajax("/Manage/MemberClass_Manage_Control.aspx?com=add", "MemberDispose", "com", "ismemberclassexist", "memberclassname", name));

            b.Get("/Manage/MemberClass_Manage_Control.aspx?com=alter&classid=" + classid);
            b.Post("/Manage/MemberClass_Manage_Control.aspx?com=alter&classid=" + classid, "memberClassName_txt", renamed);
            Assert.Equal("更新 " + renamed + " 成功!", b.MsgTitle);
            // Rows are ordered by id, so the newly added and renamed class appears on the list's
            // last page, which LastPage loads.
            Assert.Contains("<td class=\"classname\">" + renamed + "</td>", LastPage(b, "/Manage/MemberClass_Manage.aspx"));

            // Deletes by id and name; afterwards the last page no longer shows it.
            Assert.Equal("1", b.Ajax("/Manage/MemberClass_Manage.aspx", "MemberDispose", "com", "delmemberclass", "classid", classid, "classname", renamed));
            Assert.DoesNotContain(renamed, LastPage(b, "/Manage/MemberClass_Manage.aspx"));
        }

        [Fact]
        public void A_user_in_a_new_role_reaches_only_the_pages_of_its_rights()
        {
            string role = Unique("编辑员"), user = Unique("u");
            var b = Browser.Admin();
            // The role form must offer 50101 as a right before a role is built from it.
            Assert.Contains("value=\"50101\"", b.Get("/Manage/UserClass_Manage_Control.aspx?com=add"));
            // userClassRole_hide holds the ticked menu ids, each followed by a comma; the checks
            // below expect these two to open the member list and member edit pages and none of the
            // other pages tried.
            b.Post("/Manage/UserClass_Manage_Control.aspx?com=add&classid=0", "userClassName_txt", role, "userClassRole_hide", "501,50101,");
            string classid = Regex.Match(Button(b, "返回编辑"), "classid=(\\d+)").Groups[1].Value;
            b.Get("/Manage/Site_UserManage_Control.aspx?com=add");
            // userName_hide goes empty, as on a new-user form, and the role is chosen through
            // userClass_select.
            b.Post("/Manage/Site_UserManage_Control.aspx?com=add&userid=0", "userName_hide", "", "userClass_select", classid, "userName_txt", user, "userPassword_txt", "pw-" + user);
            // The user list's last page shows the new user in the same row as the role's name.
            Assert.Contains("<td class=\"username\">" + user + "</td><td>" + role + "</td>", LastPage(b, "/Manage/Site_UserManage.aspx"));

            var u = new Browser();
            // A fresh Browser gives the new user a session and captcha cookie of its own, apart
            // from the admin's.
            u.Login(user, "pw-" + user);
            Assert.EndsWith("/Manage/Main.aspx", u.Url);
            Assert.Contains("<h2>会员管理</h2>", u.Get("/Manage/Site_MemberManage.aspx"));
            Assert.Contains("<h2>编辑会员 </h2>", u.Get("/Manage/Site_MemberManage_Control.aspx"));
            // Each page outside the role's rights answers with the Msg page's no-rights title
            // instead of its content.
            foreach (string page in new[] { "Site_UserManage.aspx", "MemberClass_Manage.aspx", "Data_SqlQuery.aspx" })
            {
                u.Get("/Manage/" + page);
                Assert.Equal("不具操作权限!", u.MsgTitle);
            }
        }

        [Fact]
        public void The_message_after_adding_a_user_shows_the_buttons_it_was_given()
        {
            string user = Unique("msg");
            var b = Browser.Admin();
            b.Get("/Manage/Site_UserManage_Control.aspx?com=add");
            b.Post("/Manage/Site_UserManage_Control.aspx?com=add&userid=0", "userName_hide", "", "userClass_select", "1", "userName_txt", user, "userPassword_txt", "pw");
            // Redirects were followed to Msg.aspx, so the buttons below are read from that page.
            Assert.Contains("/Manage/Msg.aspx", b.Url);
            // Return-to-edit carries the new user's id; continue-adding and return are fixed
            // links.
            Assert.Matches("^Site_UserManage_Control.aspx\\?com=alter&userid=\\d+$", Button(b, "返回编辑"));
            Assert.Equal("Site_UserManage_Control.aspx?com=add", Button(b, "继续添加"));
            Assert.Equal("Site_UserManage.aspx", Button(b, "返回"));
            // Following the edit button opens the new user's form with the name filled in.
            Assert.Contains("value=\"" + user + "\"", b.Get("/Manage/" + Button(b, "返回编辑")));
        }

        [Fact]
        public void The_operation_log_lists_what_an_admin_did_and_filters_by_type_and_user()
        {
            string name = Unique("日志");
            var b = Browser.Admin();
            b.Get("/Manage/MemberClass_Manage_Control.aspx?com=add");
            b.Post("/Manage/MemberClass_Manage_Control.aspx?com=add&classid=0", "memberClassName_txt", name);
            // The first run of digits in the edit link is the class id.
            string classid = Regex.Match(Button(b, "返回编辑"), "\\d+").Value;
            // sift=1 with the admin's name lists the entry for this add; sift=3 and an unknown
            // user name must not show it.
            Assert.Contains("添加会员分类[" + name + "]", b.Get("/Manage/Site_UserLog.aspx?sift=1&username=" + SiteFixture.Admin));
            Assert.DoesNotContain(name, b.Get("/Manage/Site_UserLog.aspx?sift=3&username=" + SiteFixture.Admin));
            Assert.DoesNotContain(name, b.Get("/Manage/Site_UserLog.aspx?sift=1&username=nobody"));
            // Removes the class so runs do not pile up rows; its answer is not checked.
            b.Ajax("/Manage/MemberClass_Manage.aspx", "MemberDispose", "com", "delmemberclass", "classid", classid, "classname", name);
        }

        [Fact]
        public void Visits_and_search_terms_are_listed_by_date_and_deleted()
        {
            // Opening a front-site search URL should record both a visit to that page and a search
            // for the keyword; today's date bounds both lists below.
            string keyword = Unique("kw"), page = "/search-0-" + keyword + "-0.html", today = DateTime.Now.ToString("yyyy-MM-dd");
            new Browser().Get(page);
            var b = Browser.Admin();
            // Each entry gives the list page, the text its row shows, the script function whose
            // argument is the row's id, and the handler command that deletes it.
            string[][] lists = { new[] { "Data_VisitSite.aspx", page, "delVisit", "delsitevisit" }, new[] { "Data_VisitSearch.aspx", keyword, "delSearch", "delsearchvisit" } };
            foreach (string[] l in lists)
            {
                string sameDay = "/Manage/" + l[0] + "?starttime=" + today + "&endtime=" + today;
                // A range of dates long past must not list today's entry.
                Assert.DoesNotContain(">" + l[1] + "<", b.Get("/Manage/" + l[0] + "?starttime=2001-02-03&endtime=2001-02-04"));
                // Singleline lets .*? cross line breaks up to the row's end, so the id is taken
                // from the same row as the text.
                string row = Regex.Match(b.Get(sameDay), ">" + Regex.Escape(l[1]) + "<.*?</tr>", RegexOptions.Singleline).Value;
                string sid = Regex.Match(row, l[2] + "\\((\\d+)\\)").Groups[1].Value;
                Assert.NotEqual("", sid);
                // Ajax loads the same-day list first so the handler sees that page as Referer.
                Assert.Equal("1", b.Ajax(sameDay, "Visit", "com", l[3], "sid", sid));
                Assert.DoesNotContain(">" + l[1] + "<", b.Get(sameDay));
            }
        }

        [Fact]
        public void A_restored_backup_brings_back_a_changed_row_and_a_backup_is_deleted()
        {
            // file is the backup name without extension; the list shows it with .bak added.
            string name = Unique("备份"), file = Unique("bak");
            var b = Browser.Admin();
            b.Post("/Manage/MemberClass_Manage_Control.aspx?com=add&classid=0", "memberClassName_txt", name);
            string edit = "/Manage/" + Button(b, "返回编辑");
            // The backup is taken after the class is created, so it holds the original name.
            Assert.Equal("1", b.Ajax("/Manage/Data_BackupRestore.aspx", "DataBase", "com", "backup", "filepath", file));
            Assert.Contains("<td class=\"filename\">" + file + ".bak</td>", b.Get("/Manage/Data_BackupRestore.aspx"));

            b.Get(edit);
            // The rename comes after the backup, so only the live database has the changed name.
            b.Post(edit, "memberClassName_txt", name + "改");
            Assert.Contains("value=\"" + name + "改\"", b.Get(edit));
            // The command backupdatabase restores from the named .bak file: afterwards the edit
            // page shows the name from before the rename again.
            Assert.Equal("1", b.Ajax("/Manage/Data_BackupRestore.aspx", "DataBase", "com", "backupdatabase", "filepath", file + ".bak"));
            Assert.Contains("value=\"" + name + "\"", b.Get(edit));

            Assert.Equal("1", b.Ajax("/Manage/Data_BackupRestore.aspx", "DataBase", "com", "deldatabase", "filepath", file + ".bak"));
            Assert.DoesNotContain(file, b.Get("/Manage/Data_BackupRestore.aspx"));
            // The class id is the trailing digits of the edit link.
            b.Ajax("/Manage/MemberClass_Manage.aspx", "MemberDispose", "com", "delmemberclass", "classid", Regex.Match(edit, "\\d+$").Value, "classname", name);
        }

        [Fact]
        public void A_select_runs_on_the_query_page_an_update_on_the_execute_page_and_a_mistyped_one_shows_the_error()
        {
            string name = Unique("sql");
            var b = Browser.Admin();
            // The query page renders results as an HTML table with a header cell per column.
            Assert.Contains("<td>" + SiteFixture.Admin + "</td>", b.Post("/Manage/Data_SqlQuery.aspx", "sql_text", "select id, username from [User] where id=1"));
            Assert.Contains("<th>username</th>", b.Html);

            // Every statement names only this test's unique row; the execute page reports the
            // count of affected rows.
            b.Post("/Manage/Data_SqlExecute.aspx", "sql_text", "insert into [Member_Class](name) values ('" + name + "')");
            Assert.Contains("影响 1 行", b.Post("/Manage/Data_SqlExecute.aspx", "sql_text", "update [Member_Class] set name='" + name + "x' where name='" + name + "'"));
            Assert.Contains("<td>" + name + "x</td>", b.Post("/Manage/Data_SqlQuery.aspx", "sql_text", "select name from [Member_Class] where name like '" + name + "%'"));
            Assert.Contains("影响 1 行", b.Post("/Manage/Data_SqlExecute.aspx", "sql_text", "delete from [Member_Class] where name='" + name + "x'"));

            // A misspelt verb makes the execute page answer 500 with a body that contains the bad
            // word.
            b.Post("/Manage/Data_SqlExecute.aspx", "sql_text", "updte [Member_Class] set name='x'");
            Assert.Equal(500, b.Status);
            Assert.Contains("updte", b.Html);
        }

        [Fact]
        public void An_uploaded_file_is_listed_downloaded_and_deleted()
        {
            string text = Unique("文件内容");
            var b = Browser.Admin();
            // SwfUpload.ashx takes the file in the Filedata field, with com choosing the upload
            // kind, and answers with the stored name in a 'filepath':'…' pair.
            string answer = b.PostFiles("/Manage/Ajax/SwfUpload.ashx", new[] { "com", "uploaddownload" }, Tuple.Create("Filedata", "a.txt", Encoding.UTF8.GetBytes(text)));
            string stored = Regex.Match(answer, "'filepath':'([^']+)'").Groups[1].Value;
            string list = b.Get("/Manage/Resource_File.aspx?sift=1");
            Assert.Contains("<td class=\"filename\">" + stored + "</td>", list);

            // The list's download link for the stored name returns bytes that must decode to the
            // uploaded text.
            Assert.Equal(text, Encoding.UTF8.GetString(GetBytes(b, "/Manage/" + WebUtility.HtmlDecode(Regex.Match(list, "href=\"(Resource_File.aspx[^\"]*filename=" + Regex.Escape(stored) + "[^\"]*)\"").Groups[1].Value))));
            // The argument of the row's del('…') call is the full path the delete handler is sent.
            string path = Regex.Match(list, "del\\('([^']*" + Regex.Escape(stored) + ")'").Groups[1].Value;
            Assert.Equal("1", b.Ajax("/Manage/Resource_File.aspx?sift=1", "Resource", "com", "delfile", "filepath", path, "title", stored));
            Assert.DoesNotContain(stored, b.Get("/Manage/Resource_File.aspx?sift=1"));
        }

        [Fact]
        public void A_template_downloaded_as_a_zip_installs_again_and_is_set_as_the_default()
        {
            var b = Browser.Admin();
            string manage = b.Get("/Manage/Template_Manage.aspx");
            // The default template's row has the default marker right before its directory cell;
            // that directory is current.
            string current = Regex.Match(manage, "\\(默认\\)</td><td class=\"directory\">([^<]*)<").Groups[1].Value;
            // The download link returns a zip, recognised by its leading "PK" bytes.
            byte[] zip = GetBytes(b, "/Manage/" + WebUtility.HtmlDecode(Regex.Match(manage, "href=\"(Template_Manage.aspx\\?filename=" + current + ".template[^\"]*)\"").Groups[1].Value));
            Assert.Equal("PK", Encoding.ASCII.GetString(zip, 0, 2));

            Assert.Equal("1", b.PostFiles("/Manage/Ajax/SwfUpload.ashx", new[] { "com", "uploadtemplate" }, Tuple.Create("Filedata", current + ".template", zip)));
            // Installing under the same name makes a copy whose directory is the name plus four
            // digits; the last such directory listed is taken as the new one.
            MatchCollection copies = Regex.Matches(b.Get("/Manage/Template_Manage.aspx"), "class=\"directory\">(" + current + "\\d{4})<");
            Assert.NotEmpty(copies);
            string copy = copies[copies.Count - 1].Groups[1].Value;
            // The copy's directory path is URL-decoded from its list link, to be sent to the
            // delete command.
            string copyPath = WebUtility.UrlDecode(Regex.Match(b.Html, "directory=" + copy + "&amp;directorypath=([^\"]*)\"").Groups[1].Value);
            // The finally block sets the original default back and deletes the copy even when an
            // assertion in the try fails, so later tests see the site's usual template.
            try
            {
                Assert.Equal("1", b.Ajax("/Manage/Template_Manage.aspx", "TemplateDispose", "com", "setdefaulttemplate", "templatename", copy));
                Assert.Contains("(默认)</td><td class=\"directory\">" + copy + "<", b.Get("/Manage/Template_Manage.aspx"));
            }
            finally
            {
                Assert.Equal("1", b.Ajax("/Manage/Template_Manage.aspx", "TemplateDispose", "com", "setdefaulttemplate", "templatename", current));
                b.Ajax("/Manage/Template_Manage.aspx", "TemplateDispose", "com", "deltemplate", "filepath", copyPath, "title", copy);
            }
            Assert.Contains("(默认)</td><td class=\"directory\">" + current + "<", b.Get("/Manage/Template_Manage.aspx"));
            Assert.DoesNotContain(copy, b.Html);
        }

        [Fact]
        public void A_template_file_is_edited_and_restored_from_its_backup()
        {
            string intro = Unique("改过的说明");
            var b = Browser.Admin();
            // The template file page links to template.config, which is then read raw through the
            // handler and through the page, and both must match.
            Assert.Contains("href=\"template.config\"", b.Get("/Manage/Template_DiyFile.aspx"));
            string original = b.Post("/Manage/Ajax/TemplateDispose.ashx", "com", "gettemplatefile", "filename", "template.config");
            Assert.Contains("<intro>", original);
            Assert.Equal(original, b.Get("/Manage/Template_DiyFile.aspx?file=template.config&path=template.config"));
            // The backup page already lists a backup of template.config before the edit; its
            // decoded name is used to fetch and later delete it.
            string backup = WebUtility.HtmlDecode(Regex.Match(b.Get("/Manage/Template_Backup.aspx"), "<td class=\"filename\">([^<]*备份template.config)</td>").Groups[1].Value);

            // Only the intro element is replaced, and Template_Manage shows the intro, so the
            // change is visible there.
            Assert.Equal("1", b.Ajax("/Manage/Template_DiyFile.aspx", "TemplateDispose", "com", "settemplatefile", "filename", "template.config", "code", Regex.Replace(original, "<intro>.*?</intro>", "<intro>" + intro + "</intro>")));
            Assert.Contains("<td class=\"intro\">" + intro + "</td>", b.Get("/Manage/Template_Manage.aspx"));

            // The backup's content equals the original text, so saving it back removes the changed
            // intro.
            string saved = b.Get("/Manage/Template_Backup.aspx?filename=" + WebUtility.UrlEncode(backup));
            Assert.Equal(original, saved);
            Assert.Equal("1", b.Ajax("/Manage/Template_DiyFile.aspx", "TemplateDispose", "com", "settemplatefile", "filename", "template.config", "code", saved));
            Assert.DoesNotContain(intro, b.Get("/Manage/Template_Manage.aspx"));

            // Deletes the backup file, which then drops out of the backup list.
            Assert.Equal("1", b.Ajax("/Manage/Template_Backup.aspx", "TemplateDispose", "com", "deltemplatebackup", "filepath", backup));
            Assert.DoesNotContain(backup, b.Get("/Manage/Template_Backup.aspx"));
        }
    }
}
