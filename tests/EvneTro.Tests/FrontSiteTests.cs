/*
 * Drives the public site end to end through the Browser helper. An admin session first creates
 * sections and content in the back office. A fresh visitor or member session then requests the
 * friendly .html URLs and checks the rendered pages, the Ajax replies and the matching back-office
 * lists. Section, Save and Article are the setup path every test shares. Link pulls the href for a
 * visible title out of returned HTML, so a test can follow it as a visitor would. Names come from
 * Unique, which keeps them apart from rows left by earlier runs.
 */
using System;
using System.Text;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// The front site as a visitor uses it (friendly .html URLs rewritten to Template/default), after
    /// an admin has added sections and content through the back office.
    /// </summary>
    [Collection("site")]
    public class FrontSiteTests
    {
        /// <summary>
        /// Appends the first 8 hex digits of a new GUID to the prefix, so "news" becomes something
        /// like "news3f2a9c1b". The 32-bit suffix keeps repeated runs against the same database
        /// from reusing a name.
        /// </summary>
        static string Unique(string prefix) { return prefix + Guid.NewGuid().ToString("N").Substring(0, 8); }

        /// <summary>Adds a section (its name is its rewrite name) and returns its id.</summary>
        internal static string Section(Browser admin, int module, string rewrite, string pagesize = "-1")
        {
            // Opens the add form before posting to it, as a browser would; the post then uses
            // naviid=0 for a new section.
            admin.Get("/Manage/Navi_Add.aspx?com=add");
            // naviModule_select "0" places the section at the top level. The rewrite string also
            // serves as the Chinese and English name, so menu text and URL match. pagesize is
            // passed through unchanged; the paging test sets 5.
            admin.Post("/Manage/Navi_Add.aspx?com=add&naviid=0", "naviModule_hide", module.ToString(), "naviModule_select", "0", "naviName_txt", rewrite,
                "naviEn_name_txt", rewrite, "naviRewrite_txt", rewrite, "naviJumpLink_txt", "", "naviTarget_rad", "0", "naviIsHide_rad", "0",
                "naviTemplateList_select", "-1", "naviTemplateInfo_select", "-1", "naviPagesize_select", pagesize);
            // The reply links to the new section, so the first naviid=digits in its HTML is taken
            // as the id; an empty string comes back if none is found.
            return Regex.Match(admin.Html, "naviid=(\\d+)").Groups[1].Value;
        }

        /// <summary>Saves a back-office content form for a section.</summary>
        static void Save(Browser admin, string page, string query, string naviid, params string[] fields)
        {
            // Every content form is reached with the section id and a fixed naviname=x in the
            // query, and the same URL serves both the GET and the POST.
            string url = "/Manage/" + page + "?" + query + "&naviid=" + naviid + "&naviname=x";
            admin.Get(url);
            admin.Post(url, fields);
            // Each save must report success in the message title, so a rejected form fails here
            // rather than later, when its content is not found on the front site.
            Assert.Contains("成功", admin.MsgTitle);
        }

        /// <summary>
        /// Returns the title unchanged, so a caller can create the article and later find its link
        /// with Link in one expression.
        /// </summary>
        static string Article(Browser admin, string naviid, string title, string content = "<p>正文</p>")
        {
            Save(admin, "Content_ArticleList_Control.aspx", "com=add&artid=0", naviid, "articleTitle_text", title, "articleContent_txt", content, "aricleAuthor_text", "编辑部");
            return title;
        }

        /// <summary>The link a page shows for a title.</summary>
        static string Link(string html, string title)
        {
            // The href must start with "/" and may be followed by other attributes and by nested
            // opening tags before the title text. For example, <a
            // href="/news-info-5.html"><span>Title gives "/news-info-5.html". The title is
            // escaped, and it only has to start the link text. The first match in page order wins.
            Match m = Regex.Match(html, "href=\"(/[^\"]+)\"[^>]*>(<[^>]+>)*" + Regex.Escape(title));
            Assert.True(m.Success, title + " is not linked");
            return m.Groups[1].Value;
        }

        /// <summary>All page views the back office's visit statistics count.</summary>
        static int PageViews(Browser admin)
        {
            admin.Get("/Manage/Data_VisitSite.aspx");
            // Takes the second number in the row headed 全部 of the visit table, so
            // <th>全部</th><td>4</td><td>57</td> gives 57; int.Parse throws if the row is not found.
            return int.Parse(Regex.Match(admin.Html, "<th>全部</th><td>\\d+</td><td>(\\d+)</td>").Groups[1].Value);
        }

        [Fact]
        public void The_home_page_opens_from_the_root_and_shows_sections_and_new_articles()
        {
            var admin = Browser.Admin();
            string rw = Unique("news"), title = Article(admin, Section(admin, 3, rw), Unique("新文章"));
            var b = new Browser();
            // b.Url is the address after the request, so the bare root must end up on
            // /default.html.
            b.Get("/");
            Assert.Equal(Browser.Root + "/default.html", b.Url);
            // Because a section's name equals its rewrite name, the menu link text and its URL
            // both carry rw.
            Assert.Contains("<a href=\"/" + rw + ".html\">" + rw + "</a>", b.Html);
            // Article detail URLs are the section's rewrite name, then -info-, then the numeric
            // article id.
            Assert.Matches("^/" + rw + "-info-\\d+\\.html$", Link(b.Html, title));
        }

        [Fact]
        public void Each_module_shows_its_section_list_and_an_items_detail_and_the_visits_are_logged()
        {
            var admin = Browser.Admin();
            int views = PageViews(admin);
            string title = Unique("条目");
            // Each row holds the module number, the content form page, the add query, the title
            // field name and the content field name, then any extra name/value pairs that module's
            // form needs.
            string[][] modules = {
                new[] { "2", "Content_PicList_Control.aspx", "com=add&picid=0", "picTitle_text", "picContent_txt" },
                new[] { "3", "Content_ArticleList_Control.aspx", "com=add&artid=0", "articleTitle_text", "articleContent_txt" },
                new[] { "4", "Content_ProductList_Control.aspx", "com=add&proid=0", "productTitle_text", "productContent_txt", "proPrice_text", "99" },
                new[] { "5", "Content_DownLoadList_Control.aspx", "com=add&downid=0", "downTitle_text", "downContent_txt" },
                new[] { "6", "Content_VideoList_Control.aspx", "com=add&videoid=0", "videoTitle_text", "videoContent_txt", "videoPath_hide", "demo.mp4" },
                new[] { "7", "Content_JobList_Control.aspx", "com=add&jobid=0", "jobPostname_txt", "jobPostexplain_txt", "jobStarttime_txt", "2026-01-01", "jobLasttime_txt", "2030-01-01" },
            };
            var b = new Browser();
            foreach (string[] m in modules)
            {
                string rw = Unique("m" + m[0]), naviid = Section(admin, int.Parse(m[0]), rw);
                // fields has 4 slots for the title and content pairs plus one for every entry
                // after index 4. The product row has 7 entries, which gives 6 slots: the two
                // pairs, then proPrice_text and 99.
                var fields = new string[m.Length - 1];
                fields[0] = m[3]; fields[1] = title + m[0]; fields[2] = m[4]; fields[3] = "内容" + title + m[0];
                // Copies the module's extra pairs from index 5 of the row into slot 4 onward,
                // right after the content pair.
                Array.Copy(m, 5, fields, 4, m.Length - 5);
                Save(admin, m[1], m[2], naviid, fields);
                b.Get("/" + rw + ".html");
                Assert.Contains("<h1>" + rw + "</h1>", b.Html);
                // The item is reached through its link on the section list, so each module's list
                // page and detail page are both exercised.
                b.Get(Link(b.Html, title + m[0]));
                Assert.Contains("<h1>" + title + m[0] + "</h1>", b.Html);
                Assert.Contains("内容" + title + m[0], b.Html);
            }
            string about = Unique("about"), aboutid = Section(admin, 1, about);
            admin.Get("/Manage/Content_PageList.aspx?naviid=" + aboutid + "&naviname=x");
            // Module 1 keeps its single page on the list page itself, so it is posted there
            // directly and no success title is checked.
            admin.Post("/Manage/Content_PageList.aspx?naviid=" + aboutid + "&naviname=x", "pageId_hide", "", "pageName_txt", "关于" + title, "pageContent_txt", "单页" + title, "pagePic_hide", "");
            b.Get("/" + about + ".html");
            Assert.Contains("<h1>关于" + title + "</h1>", b.Html);
            Assert.Contains("单页" + title, b.Html);
            // Six modules with two front pages each (list and detail) give 12 visits, and the
            // about page gives 1 more, so the counter must rise by exactly 13.
            Assert.Equal(views + 13, PageViews(admin));
        }

        [Fact]
        public void A_visitor_pages_through_a_long_list()
        {
            var admin = Browser.Admin();
            // A page size of 5 with the six articles added next forces a second list page.
            string rw = Unique("paged"), naviid = Section(admin, 3, rw, "5");
            for (int i = 1; i <= 6; i++) Article(admin, naviid, rw + "第" + i + "篇");
            var b = new Browser();
            b.Get("/" + rw + ".html");
            // The first page shows the sixth article but not the first, so the list runs newest
            // first and article 1 moves to page 2.
            Assert.Contains(rw + "第6篇", b.Html);
            Assert.DoesNotContain(rw + "第1篇", b.Html);
            // Link matches titles by prefix, so "2" finds the first link whose text starts with 2,
            // which is the page-2 link; page URLs are the rewrite name plus -2.html.
            b.Get(Link(b.Html, "2"));
            Assert.Equal(Browser.Root + "/" + rw + "-2.html", b.Url);
            Assert.Contains(rw + "第1篇", b.Html);
            Assert.DoesNotContain(rw + "第6篇", b.Html);
        }

        [Fact]
        public void A_visitor_searches_and_sends_search_feedback()
        {
            var admin = Browser.Admin();
            // The key appears in both the title and the body, so a search for it must find this
            // article.
            string key = Unique("kw"), naviid = Section(admin, 3, Unique("sn")), title = Article(admin, naviid, "关于" + key + "的文章", "<p>正文提到" + key + "。</p>");
            var b = new Browser();
            // Search URLs take the form search-0-<key>-0.html; the detail link is kept to check
            // the keyword link later.
            b.Get("/search-0-" + key + "-0.html");
            string detail = Link(b.Html, title);
            b.Get("/search-0-" + Uri.EscapeDataString(new string('长', 120)) + "-0.html"); // a long phrase: the search condition passes 255 characters
            Assert.Equal(200, b.Status);
            // The feedback handler answers "1" when the feedback is stored.
            Assert.Equal("1", b.Post("/Ajax/DataDispose.ashx", "com", "addsearchfeedback", "key", key, "result", "1", "ismeet", "0", "intro", "想看更多" + key));
            b.Url = Browser.Root + "/default.html";
            // Only the first 6 characters of key ("kw" plus four hex digits) are sent, yet the
            // reply must name the whole keyword, so the suggestion lookup matches on a prefix.
            Assert.Contains("\"keyword\":\"" + key + "\"", b.Post("/Ajax/DataDispose.ashx", "com", "getkeywordsupply", "key", key.Substring(0, 6)));
            b.Get(detail);
            // The article's detail page links the searched keyword back to its search URL.
            Assert.Contains("<a href=\"/search-0-" + key + "-0.html\"", b.Html);
            admin.Get("/Manage/Data_SearchFeedback.aspx");
            Assert.Contains("想看更多" + key, admin.Html);
        }

        [Fact]
        public void A_visitor_reads_the_notices()
        {
            var admin = Browser.Admin();
            string title = Unique("公告");
            admin.Get("/Manage/Content_NoticeList_Control.aspx?com=add&toid=0");
            admin.Post("/Manage/Content_NoticeList_Control.aspx?com=add&toid=0", "noticeTitle_text", title, "noticeContent_txt", "公告内容" + title);
            var b = new Browser();
            b.Get("/notice.html");
            b.Get(Link(b.Html, title));
            // Notice detail URLs use the fixed notice prefix, with -info- and the id, rather than
            // a section rewrite name.
            Assert.Matches("/notice-info-\\d+\\.html$", b.Url);
            Assert.Contains("公告内容" + title, b.Html);
        }

        [Fact]
        public void A_guestbook_message_is_posted_and_seen_in_the_back_office()
        {
            var admin = Browser.Admin();
            string rw = Unique("gb"), naviid = Section(admin, 8, rw), text = Unique("留言内容");
            var b = new Browser();
            b.Get("/" + rw + ".html");
            // The guestbook form posts back to its own section page.
            b.Post("/" + rw + ".html", "nickname_text", "访客", "contact_text", "qq 123", "content_text", text);
            Assert.Contains("留言成功", b.Html);
            // Reloading shows the new message at once, with no approval step in between, and the
            // back office lists it under the same section.
            b.Get("/" + rw + ".html");
            Assert.Contains(text, b.Html);
            admin.Get("/Manage/Content_MessageList.aspx?naviid=" + naviid + "&naviname=" + rw);
            Assert.Contains(text, admin.Html);
        }

        [Fact]
        public void A_visitor_applies_for_a_job_with_a_photo()
        {
            var admin = Browser.Admin();
            string rw = Unique("jobs"), naviid = Section(admin, 7, rw), post = Unique("职位"), name = Unique("应聘者");
            // The job is created with a head count of 2 and no content field, which the save still
            // accepts.
            Save(admin, "Content_JobList_Control.aspx", "com=add&jobid=0", naviid, "jobPostname_txt", post, "jobStarttime_txt", "2026-01-01", "jobLasttime_txt", "2030-01-01", "jobPostnumber_txt", "2");
            var b = new Browser();
            b.Get("/" + rw + ".html");
            // 应聘 is the text of the application link on the job list.
            b.Get(Link(b.Html, "应聘"));
            Assert.Contains("应聘职位：" + post, b.Html);
            // Bytes of the photo, posted as the file me.png.
            byte[] photo = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mP8z8BQDwAEhQGAhKmMIQAAAABJRU5ErkJggg==");
            // The application is posted as multipart form data to the page the browser is on, with
            // the photo in photo_file.
            b.PostFiles(b.Url, new[] { "realname_text", name, "sex_radio", "1", "age_select", "30", "tel_text", "123", "seat_Provinces", "1", "seat_Cities", "1", "seat_Districts", "1" },
                Tuple.Create("photo_file", "me.png", photo));
            Assert.Contains("简历提交成功", b.Html);
            // The back-office application list is filtered by real name, which is escaped because
            // it holds Chinese characters.
            admin.Get("/Manage/Content_JobEngage.aspx?realname=" + Uri.EscapeDataString(name));
            Assert.Contains(name, admin.Html);
            // The back office links the stored photo under /Upload/Job_Pic/, and fetching that
            // link from the front site must succeed.
            string src = Regex.Match(admin.Html, "href=\"(/Upload/Job_Pic/[^\"]+)\"").Groups[1].Value;
            b.Get(src);
            Assert.Equal(200, b.Status);
        }

        [Fact]
        public void A_visitor_downloads_a_file()
        {
            var admin = Browser.Admin();
            string rw = Unique("dl"), naviid = Section(admin, 5, rw), title = Unique("资料");
            admin.Get("/Manage/Content_DownLoadList_Control.aspx?com=add&naviid=" + naviid + "&naviname=x");
            // The file is uploaded through the back-office upload handler while the add form is
            // open; the reply carries the stored path as 'filepath':'...'.
            string uploaded = admin.PostFiles("/Manage/Ajax/SwfUpload.ashx", new[] { "com", "uploaddownload" }, Tuple.Create("Filedata", "guide.txt", Encoding.ASCII.GetBytes("file body " + title.Length)));
            string path = Regex.Match(uploaded, "'filepath':'([^']+)'").Groups[1].Value;
            // title is 资料 plus 8 hex digits, which is 10 characters. The body is therefore "file
            // body 10", which is exactly the 12 bytes posted as downFileSize_hide.
            Save(admin, "Content_DownLoadList_Control.aspx", "com=add&downid=0", naviid, "downTitle_text", title, "downFileName_hide", "guide.txt",
                "downFilePath_hide", path, "downFileSize_hide", "12", "downFileSuffix_hide", ".txt", "memberClass_select", "0");
            var b = new Browser();
            b.Get("/" + rw + ".html");
            b.Get(Link(b.Html, title));
            // Following the 下载文件 link on the detail page returns the uploaded body unchanged.
            Assert.Equal("file body " + title.Length, b.Get(Link(b.Html, "下载文件")));
        }

        [Fact]
        public void A_visitor_comments_on_an_article_and_sees_it_once_approved()
        {
            var admin = Browser.Admin();
            string title = Article(admin, Section(admin, 3, Unique("cm")), Unique("评论文章")), text = Unique("评论");
            var b = new Browser();
            b.Get("/default.html");
            b.Get(Link(b.Html, title));
            // The article id comes from the -info- number in the detail URL.
            string page = b.Url, toid = Regex.Match(page, "-info-(\\d+)").Groups[1].Value;
            // naviid is read from the detail page's hidden field, and mid 0 posts the review as an
            // anonymous visitor; the handler answers "1".
            Assert.Equal("1", b.Post("/Ajax/DataDispose.ashx", "com", "addarticlereview", "toid", toid, "naviid", Regex.Match(b.Html, "name=\"naviid\" value=\"(\\d+)\"").Groups[1].Value, "mid", "0", "reviewcontent", text));
            admin.Get("/Manage/Content_ArticleReview.aspx?key=" + text);
            // The lazy match takes the first rid= link with now=1 after the review text, which is
            // the approve link in that review's row.
            string rid = Regex.Match(admin.Html, Regex.Escape(text) + "[\\s\\S]*?rid=(\\d+)&now=1").Groups[1].Value;
            Assert.Equal("1", admin.Post("/Manage/Ajax/Article.ashx", "com", "auditreview", "rid", rid, "now", "1"));
            // Makes the article page the browser's current page again before the Ajax read.
            b.Url = page;
            // After approval, page 1 of the article's reviews includes the comment.
            Assert.Contains(text, b.Post("/Ajax/DataDispose.ashx", "com", "getarticlereview", "toid", toid, "page", "1"));
        }

        [Fact]
        public void A_member_registers_edits_the_profile_and_password_orders_comments_and_signs_out()
        {
            var admin = Browser.Admin();
            string pro = Unique("产品"), rw = Unique("pro"), naviid = Section(admin, 4, rw);
            Save(admin, "Content_ProductList_Control.aspx", "com=add&proid=0", naviid, "productTitle_text", pro, "proPrice_text", "88");
            string art = Article(admin, Section(admin, 3, Unique("ma")), Unique("会员评论文章"));
            string user = Unique("u"), text = Unique("会员评论");
            var m = new Browser();
            m.Get("/register.html");
            // Registers with a full profile; a later test covers registering with only a name and
            // password.
            m.Post("/register.html", "username_text", user, "pw_text", "pw1", "nicheng_text", "小明", "realname_text", "王明", "sex_radio", "1", "age_select", "20",
                "email_text", user + "@example.com", "seat_Provinces", "1", "seat_Cities", "1", "seat_Districts", "1", "phone_text", "111");
            Assert.Contains("注册成功", m.Html);
            // Success replies with a script that sends the browser to the member page.
            Assert.Contains("location.href='/member.html'", m.Html);
            // Signs out first, so the login that follows is tested on its own.
            m.Get("/logout.html");
            m.Get("/login.html");
            m.Post("/login.html", "username_text", user, "pw_text", "pw1");
            Assert.Equal(Browser.Root + "/member.html", m.Url);
            Assert.Contains("用户名：" + user, m.Html);

            m.Get("/memberinfo.html");
            m.Post("/memberinfo.html", "nicheng_text", "新昵称", "realname_text", "王大明", "sex_radio", "0", "age_select", "33", "onlinetools_text", "qq", "phone_text", "222", "explain_text", "说明");
            Assert.Contains("会员资料更新成功", m.Html);
            m.Get("/member.html");
            Assert.Contains("真实姓名：王大明", m.Html);
            Assert.Contains("年龄：33", m.Html);
            m.Get("/memberpassword.html");
            m.Post("/memberpassword.html", "password0_text", "pw1", "password1_text", "pw2");
            Assert.Contains("登录密码更新成功", m.Html);
            // Logs in with the new password only, so success shows that pw2 was stored.
            m.Post("/login.html", "username_text", user, "pw_text", "pw2");
            Assert.Contains("用户名：" + user, m.Html);

            m.Get("/" + rw + ".html");
            m.Get(Link(m.Html, pro));
            // The product id comes from the detail URL, and the order is for 3 items of it.
            Assert.Equal("1", m.Post("/Ajax/DataDispose.ashx", "com", "addproductorder", "productid", Regex.Match(m.Url, "-info-(\\d+)").Groups[1].Value, "naviid", naviid, "number", "3"));
            m.Get("/default.html");
            m.Get(Link(m.Html, art));
            string mid = Regex.Match(m.Html, "name=\"mid\" value=\"(\\d+)\"").Groups[1].Value;
            // A signed-in member's article page carries the member id in its mid field, so it must
            // not be 0.
            Assert.NotEqual("0", mid);
            string toid = Regex.Match(m.Url, "-info-(\\d+)").Groups[1].Value;
            foreach (string review in new[] { text, text + "又" })
                Assert.Equal("1", m.Post("/Ajax/DataDispose.ashx", "com", "addarticlereview", "toid", toid, "naviid", "0", "mid", mid, "reviewcontent", review));
            string post = Unique("职位"), jobs = Unique("mj");
            Save(admin, "Content_JobList_Control.aspx", "com=add&jobid=0", Section(admin, 7, jobs), "jobPostname_txt", post, "jobStarttime_txt", "2026-01-01", "jobLasttime_txt", "2030-01-01");
            m.Get("/" + jobs + ".html");
            m.Get(Link(m.Html, "应聘"));
            // Two applications with a one-byte file named me.gif are sent for the same job.
            for (int i = 0; i < 2; i++) m.PostFiles(m.Url, new[] { "realname_text", "王明" }, Tuple.Create("photo_file", "me.gif", new byte[1]));
            m.Get("/memberorder.html");
            Assert.Contains(pro, m.Html);
            m.Get("/memberreview.html");
            // Both reviews contain text, since the second is text plus 又, so exactly two matches
            // show both are listed. text holds only letters and hex digits, so it matches
            // literally as a pattern.
            Assert.Equal(2, Regex.Matches(m.Html, text).Count);
            Assert.Contains(art, m.Html);
            m.Get("/memberjobengage.html");
            // Both applications must appear on the member's application list.
            Assert.Equal(2, Regex.Matches(m.Html, post).Count);

            m.Get("/logout.html");
            Assert.Contains("已成功退出登录", m.Html);
            // After sign-out the member page shows the not-signed-in message instead of the
            // profile.
            m.Get("/member.html");
            Assert.Contains("您还没登录", m.Html);
        }

        [Fact]
        public void A_taken_user_name_or_a_wrong_password_gets_the_pages_own_message()
        {
            string user = Unique("t");
            var m = new Browser();
            m.Get("/register.html");
            m.Post("/register.html", "username_text", user, "pw_text", "pw");
            Assert.Contains("注册成功", m.Html);
            // A second browser starts without a session, so the duplicate name and the wrong
            // password are tried as a fresh visitor.
            var other = new Browser();
            other.Get("/register.html");
            other.Post("/register.html", "username_text", user, "pw_text", "other");
            Assert.Contains("注册的会员名已存在", other.Html);
            other.Get("/login.html");
            other.Post("/login.html", "username_text", user, "pw_text", "wrong");
            Assert.Contains("用户名或密码错误", other.Html);
        }
    }
}
