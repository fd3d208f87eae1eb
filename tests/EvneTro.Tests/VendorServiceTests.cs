/*
 * Drives the back office with Browser sessions against pages whose content comes from the maker's
 * SOAP services. It checks the results in the returned HTML and JSON, or in the files the service
 * side writes under the vendor App_Data folder. Most tests log in as an admin and first confirm
 * that the page markup names a command. They then post that command to the page's Ajax handler.
 * Answers are compared with Knowledge.xml or with the recorded .txt logs. The template test
 * changes the site's default template and restores it in a finally block.
 */
using System;
using System.Data;
using System.IO;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// The back office's calls to the maker's SOAP services (WebServiceHelper) as an admin makes them in a browser,
    /// answered by the stand-in stubs/VendorService that start.sh serves from $RUN_DIR/vendor on 127.0.0.1:80.
    /// </summary>
    [Collection("site")]
    public class VendorServiceTests
    {
        /// <summary>
        /// When RUN_DIR is unset, this falls back to a run folder four levels above the working
        /// directory. Knowledge.xml and the recorded logs are read from App_Data under it.
        /// </summary>
        static readonly string Vendor = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "../../../../run", "vendor", "App_Data");

        /// <summary>
        /// Returns an admin session that has already loaded the page, so the test can post to that
        /// page's handlers from it.
        /// </summary>
        static Browser Admin(string page)
        {
            var b = Browser.Admin();
            b.Get(page);
            return b;
        }

        /// <summary>
        /// Reads the whole log for one service call, so Custom reads Custom.txt. Tests look for one
        /// tab-separated line in it, so lines from earlier runs do not break them.
        /// </summary>
        static string Recorded(string service) { return File.ReadAllText(Path.Combine(Vendor, service + ".txt")); }

        [Fact]
        public void The_home_pages_tabs_and_knowledge_list_fill_from_the_makers_service()
        {
            Browser b = Admin("/Manage/Home.aspx");
            Assert.Contains("com=gethometab", b.Html);
            string tab = b.Post("/Manage/Ajax/Interact.ashx", "com", "gethometab", "typeid", "4");
            Assert.Contains("\"title\":\"新模板：蓝色企业\"", tab);
            // The tab for typeid 4 must also leave out this other title, so filtering by type is
            // checked as well as content.
            Assert.DoesNotContain("服务器维护通知", tab);
            string knowledge = b.Post("/Manage/Ajax/Interact.ashx", "com", "getknowledge");
            var file = new DataSet();
            file.ReadXml(Path.Combine(Vendor, "Knowledge.xml"));
            // Each row title in Knowledge.xml must appear as a JSON title in the answer, so the
            // list is checked against the source file rather than fixed text.
            foreach (DataRow row in file.Tables[0].Rows) Assert.Contains("\"title\":\"" + row["title"] + "\"", knowledge);
        }

        [Fact]
        public void The_licence_label_reads_unlicensed_when_the_back_office_is_opened_by_its_address()
        {
            Browser b = Admin("/Manage/Home.aspx");
            Assert.Contains("com=isauthorized", b.Html);
            // Opened by its address, the back office gets only the unlicensed label back from the
            // handler.
            Assert.Equal("(未授权)", b.Post("/Manage/Ajax/Interact.ashx", "com", "isauthorized"));
        }

        [Fact]
        public void The_online_template_page_lists_the_stores_templates_and_installs_one()
        {
            Browser b = Admin("/Manage/Template_Online.aspx");
            string list = b.Post("/Manage/Ajax/TemplateDispose.ashx", "com", "geteoyootemplate");
            Assert.Contains("\"filename\":\"blue.template\"", list);
            // The download link is taken from the listing and posted back unchanged, as the page
            // would post it.
            string link = Regex.Match(list, "\"downloadurl\":\"([^\"]+)\"").Groups[1].Value;
            Assert.Equal("1", b.Post("/Manage/Ajax/TemplateDispose.ashx", "com", "installtemplate", "filename", "blue.template", "downloadurl", link));
            b.Get("/Manage/Template_Manage.aspx");
            Assert.Contains("蓝色企业", b.Html);
            // The installed template has no preview picture, so the manage page shows the
            // placeholder image.
            Assert.Contains("src=\"images/none-template-pic.gif\"", b.Html);
            // The installed name may carry digits after blue, such as blue2, so it is read from
            // the page's setDefault call rather than assumed.
            string blue = Regex.Match(b.Html, "setDefault\\('(blue\\d*)'\\)").Groups[1].Value;
            Assert.Equal("1", b.Post("/Manage/Ajax/TemplateDispose.ashx", "com", "setdefaulttemplate", "templatename", blue));
            try
            {
                var visitor = new Browser();
                // A fresh Browser carries no admin login, so these checks see the front site as an
                // anonymous visitor does.
                Assert.Contains("/Template/" + blue + "/css/style.css", visitor.Get("/default.html"));
                Assert.Contains("src=\"/Images/logo.gif\"", visitor.Html);
                visitor.Get("/notice.html");
                Assert.Equal(200, visitor.Status);
                foreach (string art in new[] { "/Images/logo.gif", "/Manage/images/none-template-pic.gif" })
                {
                    visitor.Get(art);
                    Assert.Equal(200, visitor.Status);
                }
            }
            finally
            {
                b.Get("/Manage/Template_Manage.aspx");
                // Switching back to default runs even when an assertion fails, so later tests see
                // the usual front site.
                b.Post("/Manage/Ajax/TemplateDispose.ashx", "com", "setdefaulttemplate", "templatename", "default");
            }
        }

        /// <summary>A new section of the module, filled with the maker's sample data from Navi_Mange; its id.</summary>
        static string SampleSection(Browser b, int module, string rewrite)
        {
            string naviid = FrontSiteTests.Section(b, module, rewrite);
            b.Get("/Manage/Navi_Mange.aspx");
            // The sample-data link for this exact module and section must be in the Navi_Mange
            // markup before the command is posted.
            Assert.Contains("com=addpreliminarydata&amp;moduleid=" + module + "&amp;naviid=" + naviid + "'", b.Html);
            Assert.Equal("1", b.Post("/Manage/Ajax/Navi.ashx", "com", "addpreliminarydata", "moduleid", module.ToString(), "naviid", naviid));
            return naviid;
        }

        [Fact]
        public void A_section_gets_the_makers_sample_data()
        {
            Browser b = Browser.Admin();
            // Ticks make the rewrite name unique per run, so repeated runs never reuse an existing
            // section's address.
            string naviid = SampleSection(b, 3, "sample" + DateTime.Now.Ticks);
            b.Get("/Manage/Content_ArticleList.aspx?naviid=" + naviid);
            Assert.Contains("示例文章：公司成立十周年", b.Html);
        }

        [Fact]
        public void The_sample_download_opens_on_the_front_site()
        {
            string rewrite = "sampledl" + DateTime.Now.Ticks;
            SampleSection(Browser.Admin(), 5, rewrite);
            var visitor = new Browser();
            // The section page must link to an info page named after the rewrite. That path is
            // pulled out and then followed.
            string info = Regex.Match(visitor.Get("/" + rewrite + ".html"), "href=\"(/" + rewrite + "-info-\\d+\\.html)\"").Groups[1].Value;
            Assert.Equal(200, visitor.Status);
            string page = visitor.Get(info);
            // The info page must show a numeric size in KB, such as 12.5 KB.
            Assert.Matches("大小：[\\d.]+ KB", page);
            visitor.Get(Regex.Match(page, "href=\"(/" + rewrite + "-file-\\d+\\.html)\"").Groups[1].Value);
            Assert.Equal(200, visitor.Status);
        }

        [Fact]
        public void A_custom_service_request_and_a_suggestion_reach_the_maker()
        {
            string stamp = DateTime.Now.Ticks.ToString();
            Browser b = Admin("/Manage/Help_Custom.aspx");
            b.Post("/Manage/Help_Custom.aspx", "serviceobj_select", "模板定制", "content_txt", "定制需求" + stamp, "contact_text", "010-5555");
            Assert.Equal("提交服务成功!", b.MsgTitle);
            // The Custom log holds type, caller address, text and contact, separated by tabs. The
            // stamp marks this run's line.
            Assert.Contains("模板定制\t127.0.0.1\t定制需求" + stamp + "\t010-5555", Recorded("Custom"));
            b.Get("/Manage/Help_Suggestions.aspx");
            b.Post("/Manage/Help_Suggestions.aspx", "content_txt", "建议" + stamp, "contact_text", "s@example.com");
            Assert.Equal("提交建议成功!", b.MsgTitle);
            // Suggestions are logged in a different order: text, contact, then the caller address.
            Assert.Contains("建议" + stamp + "\ts@example.com\t127.0.0.1", Recorded("Suggestions"));
        }

        [Fact]
        public void The_installs_statistics_reach_the_maker_during_install()
        {
            // Statistics are sent during install, so only the recorded line is checked: address,
            // then name, email and phone, each between tabs.
            Assert.Matches("\t127\\.0\\.0\\.1\t张三\tadmin@example\\.com\t010-1234\t", Recorded("InstallStatisUser"));
        }
    }
}
