/*
 * Drives an admin through the back office for downloads and their categories, videos, job
 * postings, notices, single pages, the guestbook, and download and video comments. Applications,
 * guestbook messages and comments are sent by separate Browsers that are not logged in, through
 * front-site forms and the data handler. Section gives each section a front-site name made from a
 * counter and Stamp, and the job and guestbook tests build front URLs from it. Uploads post short
 * text under a chosen file name. Files are checked through their HTTP status, such as 404 after a
 * delete or replacement.
 */
using System;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// Downloads and their categories, videos, job postings, notices, single pages, the guestbook and download/video
    /// comments, as an admin does in the back office; applications, guestbook messages and comments come from the front site's forms.
    /// </summary>
    [Collection("site")]
    public class ContentPart2Tests
    {
        /// <summary>
        /// Ticks taken once at class load, appended to section names, front-site names and texts so
        /// they differ from earlier runs.
        /// </summary>
        static readonly string Stamp = DateTime.Now.Ticks.ToString();
        /// <summary>
        /// Image bytes sent as an applicant's photo in the job test.
        /// </summary>
        static readonly byte[] Png = Convert.FromBase64String("iVBORw0KGgoAAAANSUhEUgAAAAEAAAABCAYAAAAfFcSJAAAADUlEQVR42mNkYPhfDwAChwGA60e6kgAAAABJRU5ErkJggg==");
        /// <summary>
        /// Counts Section calls in this class, so each section made during one run gets a different
        /// front-site name.
        /// </summary>
        static int sections;

        /// <summary>Adds a top section of a module (1 page, 5 download, 6 video, 7 job, 8 guestbook) on Navi_Add; returns its id.</summary>
        static string Section(Browser b, string module, string name)
        {
            // The rewrite value is discarded by callers that never open the section's front page.
            string rewrite;
            return Section(b, module, name, out rewrite);
        }

        /// <summary>The same, with the section's front-site address name.</summary>
        static string Section(Browser b, string module, string name, out string rewrite)
        {
            // The first call gives "p21" followed by Stamp, the second "p22" followed by Stamp.
            rewrite = "p2" + (++sections) + Stamp;
            b.Get("/Manage/Navi_Add.aspx?com=add");
            // Stamp is appended to the caller's name here, so "视频" becomes "视频" + Stamp, the name
            // the video test sends when deleting its section.
            b.Post("/Manage/Navi_Add.aspx?com=add", "naviModule_hide", module, "naviModule_select", "0", "naviName_txt", name + Stamp, "naviRewrite_txt", rewrite,
                "naviTarget_rad", "0", "naviIsHide_rad", "0", "naviTemplateList_select", "-1", "naviTemplateInfo_select", "-1", "naviPagesize_select", "-1");
            // Empty if the reply holds no naviid=.
            return Regex.Match(b.Html, "naviid=(\\d+)").Groups[1].Value;
        }

        /// <summary>Posts a file to the upload handler as the page's upload button does.</summary>
        static string Upload(Browser b, string page, string name, string text, params string[] fields)
        {
            // Loads the page with the upload button before posting, and returns the handler's raw
            // answer; its form differs between handlers.
            b.Get(page);
            // The text is sent as UTF-8 bytes, so "manual text" is 11 bytes.
            return b.PostFiles("/Manage/Ajax/SwfUpload.ashx", fields, Tuple.Create("Filedata", name, System.Text.Encoding.UTF8.GetBytes(text)));
        }

        /// <summary>
        /// The first numeric value after name= in the last reply, or an empty string if none
        /// matches.
        /// </summary>
        static string Id(Browser b, string name) { return Regex.Match(b.Html, name + "=(\\d+)").Groups[1].Value; }

        /// <summary>
        /// Returns the HTTP status of a GET on path; b.Html is replaced as a side effect.
        /// </summary>
        static int Status(Browser b, string path) { b.Get(path); return b.Status; }

        /// <summary>
        /// Joins two field/value arrays, keeping the order: a 10-item base plus 2 items gives 12.
        /// </summary>
        static string[] Fields(string[] a, params string[] b)
        {
            var all = new string[a.Length + b.Length];
            a.CopyTo(all, 0);
            b.CopyTo(all, a.Length);
            return all;
        }

        [Fact]
        public void Downloads_are_added_with_a_file_in_a_category_edited_downloaded_and_deleted()
        {
            Browser b = Browser.Admin();
            // The query carries the section id and the naviname "dl" for every page in this test.
            string navi = Section(b, "5", "下载"), q = "naviid=" + navi + "&naviname=dl", list = "/Manage/Content_DownLoadList.aspx?" + q, add = "/Manage/Content_DownLoadList_Control.aspx?com=add&" + q;
            b.Post("/Manage/DownLoadClass_Manage_Control.aspx?com=add&" + q, "downloadClassName_txt", "手册", "downloadClass_select", "0");
            string cls = Id(b, "classid");
            // pastfile is empty because no earlier file is being replaced.
            string answer = Upload(b, add, "manual.txt", "manual text", "com", "uploaddownload", "pastfile", "");
            // The answer quotes the stored path as 'filepath':'...', and the path is taken from
            // there.
            string path = Regex.Match(answer, "'filepath':'([^']+)'").Groups[1].Value;
            Assert.Contains("'filename':'manual.txt'", answer);

            // The hidden file fields repeat what the upload returned; a size of 11 is the byte
            // length of "manual text".
            b.Post(add, "downTitle_text", "安装手册", "downClass_select", cls, "downFileName_hide", "manual.txt", "downFilePath_hide", path, "downFileSize_hide", "11", "downFileSuffix_hide", ".txt");
            Assert.Equal("添加 [安装手册] 成功!", b.MsgTitle);
            string first = Id(b, "downid");
            // A second download without any file, which must survive the first one's delete.
            b.Post(add, "downTitle_text", "驱动程序", "downClass_select", cls);
            string second = Id(b, "downid");
            // The alter form shows the saved title.
            Assert.Contains("value=\"安装手册\"", b.Get("/Manage/Content_DownLoadList_Control.aspx?com=alter&downid=" + first + "&" + q));
            b.Post("/Manage/Content_DownLoadList_Control.aspx?com=alter&downid=" + first + "&" + q, "downTitle_text", "安装手册第二版", "downClass_select", cls,
                "downFileName_hide", "manual.txt", "downFilePath_hide", path, "downFileSize_hide", "11", "downFileSuffix_hide", ".txt");
            Assert.Equal("更新 [安装手册第二版] 成功!", b.MsgTitle);

            string html = b.Get(list);
            Assert.Contains("安装手册第二版", html);
            Assert.Contains("<td>手册</td>", html);
            // The list links the file for download; HtmlDecode turns &amp; back into & before the
            // link is requested.
            string link = WebUtility.HtmlDecode(Regex.Match(html, "href=\"(Content_DownLoadList.aspx\\?[^\"]*filename=[^\"]+)\"").Groups[1].Value);
            // The download link returns the file's text as written.
            Assert.Equal("manual text", b.Get("/Manage/" + link));

            // The delete passes the file path along with the id.
            Assert.Equal("1", b.Ajax(list, "DownLoad", "com", "deldownload", "downid", first, "downfile", path, "downtitle", "安装手册第二版"));
            Assert.DoesNotContain("安装手册第二版", b.Get(list));
            Assert.Contains("驱动程序", b.Html);
            // The stored file is gone after the delete.
            Assert.Equal(404, Status(b, "/Upload/DownLoad/" + path));
            // An alter request without downid is refused.
            b.Get("/Manage/Content_DownLoadList_Control.aspx?com=alter&" + q);
            Assert.Equal("非法请求", b.MsgTitle);
        }

        [Fact]
        public void Download_categories_are_added_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            string navi = Section(b, "5", "分类"), q = "naviid=" + navi + "&naviname=c", page = "/Manage/DownLoadClass_Manage.aspx?" + q;
            b.Post("/Manage/DownLoadClass_Manage_Control.aspx?com=add&" + q, "downloadClassName_txt", "甲类", "downloadClass_select", "0");
            // With naviname=c the message names both the section and the category.
            Assert.Equal("添加 [c] 下载分类 [ 甲类 ] 成功!", b.MsgTitle);
            string a = Id(b, "classid");
            b.Post("/Manage/DownLoadClass_Manage_Control.aspx?com=add&" + q, "downloadClassName_txt", "乙类", "downloadClass_select", "0");
            string z = Id(b, "classid");
            // Categories are listed in the order they were added.
            Assert.True(b.Get(page).IndexOf("甲类") < b.Html.IndexOf("乙类"));

            // The upward link for the second category carries its current order number; 0 is the
            // parent id.
            string move = Regex.Match(b.Html, "move\\('upward', " + z + ", (\\d+), 0\\)").Groups[1].Value;
            // Moving it up answers "1" and puts it first.
            Assert.Equal("1", b.Ajax(page, "DownLoad", "com", "upwarddownloadclass", "objectid", z, "orderid", move, "parentid", "0", "naviid", navi));
            Assert.True(b.Get(page).IndexOf("乙类") < b.Html.IndexOf("甲类"));
            // The order number changed, so it is read again.
            move = Regex.Match(b.Html, "move\\('upward', " + z + ", (\\d+), 0\\)").Groups[1].Value;
            // The page's script shows its already-first message when a move answers "2".
            Assert.Contains("else if (r == \"2\") say(way == \"upward\" ? \"已经是第一个了!\"", b.Html);
            // A second move up answers "2", since the category is already first.
            Assert.Equal("2", b.Ajax(page, "DownLoad", "com", "upwarddownloadclass", "objectid", z, "orderid", move, "parentid", "0", "naviid", navi));

            // Deletes the other category by id and name.
            Assert.Equal("1", b.Ajax(page, "DownLoad", "com", "deldownloadclass", "classid", a, "classname", "甲类"));
            Assert.DoesNotContain("甲类", b.Get(page));
        }

        [Fact]
        public void A_video_is_added_with_its_file_edited_and_deleted()
        {
            Browser b = Browser.Admin();
            string navi = Section(b, "6", "视频"), q = "naviid=" + navi + "&naviname=v", list = "/Manage/Content_VideoList.aspx?" + q, add = "/Manage/Content_VideoList_Control.aspx?com=add&" + q;
            // The video handler's answer is the stored file name itself, and it is used as is.
            string file = Upload(b, add, "clip.mp4", "video one", "com", "uploadvideo", "pastfile", "");
            b.Post(add, "videoTitle_text", "宣传片", "videoPath_hide", file);
            Assert.Equal("添加 [宣传片] 成功!", b.MsgTitle);
            string id = Id(b, "videoid"), edit = "/Manage/Content_VideoList_Control.aspx?com=alter&videoid=" + id + "&" + q;
            Assert.Contains("/Upload/Video/" + file, b.Get(list));
            // The file is served under /Upload/Video/ with the uploaded text.
            Assert.Equal("video one", b.Get("/Upload/Video/" + file));

            // pastfile names the current file when a new one is uploaded on the edit page.
            string file2 = Upload(b, edit, "clip2.mp4", "video two", "com", "uploadvideo", "pastfile", file);
            b.Post(edit, "videoTitle_text", "宣传片新版", "videoPath_hide", file2);
            Assert.Equal("更新 [宣传片新版] 成功!", b.MsgTitle);
            Assert.Contains("/Upload/Video/" + file2, b.Get(list));
            // Once the edit is saved with the new file, the old one returns 404.
            Assert.Equal(404, Status(b, "/Upload/Video/" + file));

            Assert.Equal("1", b.Ajax(list, "Video", "com", "delvideo", "videoid", id, "videofile", file2, "videotitle", "宣传片新版"));
            Assert.DoesNotContain("宣传片新版", b.Get(list));
            // Deleting the video also removes its file.
            Assert.Equal(404, Status(b, "/Upload/Video/" + file2));

            // A third video is added only to check what deleting the whole section does.
            string file3 = Upload(b, add, "clip3.mp4", "video three", "com", "uploadvideo", "pastfile", "");
            b.Post(add, "videoTitle_text", "片尾", "videoPath_hide", file3);
            // Deletes the section itself from the navigation page, giving its module and full
            // name.
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "delnavi", "naviid", navi, "navimodule", "6", "naviname", "视频" + Stamp));
            // The section's delete also removed its video's file.
            Assert.Equal(404, Status(b, "/Upload/Video/" + file3));
        }

        [Fact]
        public void Job_postings_are_added_edited_and_the_applications_to_one_listed()
        {
            Browser b = Browser.Admin();
            // The rewrite name is kept for the front-site application form below.
            string rewrite, navi = Section(b, "7", "招聘", out rewrite), q = "naviid=" + navi + "&naviname=j", add = "/Manage/Content_JobList_Control.aspx?com=add&" + q;
            // Shared job fields, with start and end dates in yyyy-MM-dd form; each post adds its
            // own post name.
            string[] job = { "jobDepartment_txt", "研发部", "jobPlace_txt", "北京", "jobPostnumber_txt", "2", "jobStarttime_txt", "2026-01-01", "jobLasttime_txt", "2026-12-31" };
            b.Post(add, Fields(job, "jobPostname_txt", "工程师"));
            Assert.Equal("添加 [工程师] 成功!", b.MsgTitle);
            string first = Id(b, "jobid");
            // A second posting, used only to show that the edit and applications stay with the
            // first.
            b.Post(add, Fields(job, "jobPostname_txt", "会计"));
            string edit = "/Manage/Content_JobList_Control.aspx?com=alter&jobid=" + first + "&" + q;
            // The alter form shows the saved end date.
            Assert.Contains("value=\"2026-12-31\"", b.Get(edit));
            b.Post(edit, Fields(job, "jobPostname_txt", "高级工程师", "jobPay_txt", "面议"));
            Assert.Equal("更新 [高级工程师] 成功!", b.MsgTitle);
            // The pay text added in the edit shows in the job list.
            Assert.Contains("面议", b.Get("/Manage/Content_JobList.aspx?" + q));
            // The add form holds the message asking for both dates.
            Assert.Contains("请填写开始和截止日期!", b.Get(add));

            var visitor = new Browser();
            foreach (string name in new[] { "王五", "赵六" })
            {
                // The front-site form for one job is addressed as rewrite-engage-jobid.html.
                string form = "/" + rewrite + "-engage-" + first + ".html";
                visitor.Get(form);
                // Each application is posted as a multipart form with a photo.
                visitor.PostFiles(form, new[] { "realname_text", name, "sex_radio", "1", "age_select", "30", "tel_text", "010-1" }, Tuple.Create("photo_file", "me.png", Png));
                Assert.Contains("简历提交成功", visitor.Html);
            }
            // Applications are listed per job id.
            string html = b.Get("/Manage/Content_JobEngage.aspx?jobid=" + first + "&" + q);
            Assert.Contains("<td>王五</td>", html);
            // The list shows the job's edited post name.
            Assert.Contains("<td>高级工程师</td>", html);
            // The applicant photo is linked under /Upload/Job_Pic/ and is served.
            Assert.Equal(200, Status(b, "/Upload/Job_Pic/" + Regex.Match(html, "href=\"/Upload/Job_Pic/([^\"]+)\"").Groups[1].Value));
            // The realname filter "王" leaves out the applicant named 赵六.
            Assert.DoesNotContain("赵六", b.Get("/Manage/Content_JobEngage.aspx?jobid=" + first + "&realname=王&" + q));
        }

        [Fact]
        public void Notices_are_added_edited_and_deleted()
        {
            Browser b = Browser.Admin();
            // Notices belong to no section; Stamp keeps the title unique.
            b.Post("/Manage/Content_NoticeList_Control.aspx?com=add", "noticeTitle_text", "放假通知" + Stamp, "noticeContent_txt", "五一放假");
            Assert.Equal("添加 [放假通知" + Stamp + "] 成功!", b.MsgTitle);
            // The notice id comes from toid= in the reply.
            string id = Id(b, "toid");
            Assert.Contains("五一放假", b.Get("/Manage/Content_NoticeList_Control.aspx?com=alter&toid=" + id));
            b.Post("/Manage/Content_NoticeList_Control.aspx?com=alter&toid=" + id, "noticeTitle_text", "调休通知" + Stamp, "noticeContent_txt", "调休");
            Assert.Equal("更新 [调休通知" + Stamp + "] 成功!", b.MsgTitle);
            Assert.Contains("调休通知" + Stamp, b.Get("/Manage/Content_NoticeList.aspx"));
            // Notices are deleted by id alone.
            Assert.Equal("1", b.Ajax("/Manage/Content_NoticeList.aspx", "Notice", "com", "delnotice", "toid", id));
            Assert.DoesNotContain("调休通知" + Stamp, b.Get("/Manage/Content_NoticeList.aspx"));
        }

        [Fact]
        public void A_single_pages_content_and_items_are_written_edited_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            // Module 1 makes a single-page section; the naviname "about" shows up in its messages.
            string navi = Section(b, "1", "关于"), page = "/Manage/Content_PageList.aspx?naviid=" + navi + "&naviname=about";
            // The content tree links to this section's page editor.
            Assert.Contains("Content_PageList.aspx?naviid=" + navi + "&amp;", b.Get("/Manage/Content_Tree.aspx"));
            b.Get(page);
            // A new page goes with an empty pageId_hide; items are sent as repeated name/content
            // pairs in order, and a third, blank pair is sent too.
            b.Post(page, "pageId_hide", "", "pageName_txt", "公司简介", "pageContent_txt", "我们是一家公司",
                "pageItemName_txt", "地址", "pageItemContent_txt", "北京", "pageItemName_txt", "电话", "pageItemContent_txt", "010-1", "pageItemName_txt", "", "pageItemContent_txt", "");
            // The first save is reported as completing the page's content.
            Assert.Equal("成功完善 about 内容!", b.MsgTitle);
            // Once saved, the page's id comes back in its hidden field.
            string html = b.Get(page), pageid = Regex.Match(html, "name=\"pageId_hide\" value=\"(\\d+)\"").Groups[1].Value;
            // Each saved item's name field carries its id as a suffix, so the ids are read from
            // there.
            string addr = Regex.Match(html, "pageItemName_txt_(\\d+)\" value=\"地址\"").Groups[1].Value, tel = Regex.Match(html, "pageItemName_txt_(\\d+)\" value=\"电话\"").Groups[1].Value;

            // Existing items are posted under their suffixed field names; the unsuffixed blank
            // pair stays the new-item row.
            b.Post(page, "pageId_hide", pageid, "pageName_txt", "公司简介", "pageContent_txt", "新的内容", "pageItemName_txt_" + addr, "地址", "pageItemContent_txt_" + addr, "上海",
                "pageItemName_txt_" + tel, "电话", "pageItemContent_txt_" + tel, "010-1", "pageItemName_txt", "", "pageItemContent_txt", "");
            Assert.Equal("更新 about 成功!", b.MsgTitle);
            html = b.Get(page);
            // The edited item's content comes back inside its textarea.
            Assert.Contains("上海</textarea>", html);
            // Item move links carry only the id and the order number, with no parent.
            string order = Regex.Match(html, "move\\('upward', " + tel + ", (\\d+)\\)").Groups[1].Value;
            // Moves the phone item up, within the page given by pageid.
            Assert.Equal("1", b.Ajax(page, "PageInfo", "com", "upward", "objectid", tel, "orderid", order, "pageid", pageid));
            // The phone item now comes before the address item.
            Assert.True(b.Get(page).IndexOf("value=\"电话\"") < b.Html.IndexOf("value=\"地址\""));
            order = Regex.Match(b.Html, "move\\('upward', " + tel + ", (\\d+)\\)").Groups[1].Value;
            // A second move up answers "2", since the item is already first.
            Assert.Equal("2", b.Ajax(page, "PageInfo", "com", "upward", "objectid", tel, "orderid", order, "pageid", pageid));
            // Deletes the address item by id.
            Assert.Equal("1", b.Ajax(page, "PageInfo", "com", "delpageitem", "pageitemid", addr, "pagename", "about"));
            Assert.DoesNotContain("value=\"地址\"", b.Get(page));
        }

        [Fact]
        public void Guestbook_messages_are_listed_filtered_and_searched()
        {
            Browser b = Browser.Admin();
            // The rewrite name gives the front-site guestbook address.
            string rewrite, navi = Section(b, "8", "留言", out rewrite), list = "/Manage/Content_MessageList.aspx?naviid=" + navi;
            var visitor = new Browser();
            foreach (string text in new[] { "你好网站", "咨询价格" })
            {
                // Each message is posted by a visitor who is not logged in, to the section's front
                // page, after loading it.
                visitor.Get("/" + rewrite + ".html");
                visitor.Post("/" + rewrite + ".html", "nickname_text", "访客", "contact_text", "qq", "content_text", text);
            }
            Assert.Contains("你好网站", b.Get(list));
            Assert.Contains("咨询价格", b.Html);
            // The message appears under sift=0 with reply=0.
            Assert.Contains("咨询价格", b.Get(list + "&sift=0&reply=0"));
            // It does not appear under sift=1.
            Assert.DoesNotContain("咨询价格", b.Get(list + "&sift=1"));
            // A key search on "网站" leaves out the other message but keeps the one that holds the
            // word.
            Assert.DoesNotContain("咨询价格", b.Get(list + "&key=网站"));
            Assert.Contains("你好网站", b.Html);
        }

        [Fact]
        public void Download_and_video_comments_are_audited_and_deleted()
        {
            Browser b = Browser.Admin();
            // One download and one video section, each holding one item to comment on.
            string dnavi = Section(b, "5", "评下载"), vnavi = Section(b, "6", "评视频");
            b.Post("/Manage/Content_DownLoadList_Control.aspx?com=add&naviid=" + dnavi, "downTitle_text", "被评下载");
            string down = Id(b, "downid");
            b.Post("/Manage/Content_VideoList_Control.aspx?com=add&naviid=" + vnavi, "videoTitle_text", "被评视频");
            string video = Id(b, "videoid");
            // Each tuple holds the command word, the section id, the item id and the page and Ajax
            // name, so one loop covers both kinds.
            foreach (var c in new[] { Tuple.Create("download", dnavi, down, "DownLoad"), Tuple.Create("video", vnavi, video, "Video") })
            {
                // A fresh visitor for each pass, not logged in.
                var visitor = new Browser();
                string text = "不错" + c.Item1 + Stamp, page = "/Manage/Content_" + c.Item4 + "Review.aspx?naviid=" + c.Item2;
                // The command is built from the kind, e.g. "adddownloadreview".
                Assert.Equal("1", visitor.Post("/Manage/Ajax/DataDispose.ashx", "com", "add" + c.Item1 + "review", "toid", c.Item3, "naviid", c.Item2, "reviewcontent", text));
                // The comment's id is read from its row id on a list filtered by the comment text.
                string rid = Regex.Match(b.Get("/Manage/Content_" + c.Item4 + "Review.aspx?key=" + text), "id=\"row(\\d+)\"").Groups[1].Value;
                Assert.Contains(text, b.Html);
                // Audits the comment with now=1.
                Assert.Equal("1", b.Ajax(page, c.Item4, "com", "auditreview", "rid", rid, "now", "1", "nickname", "游客", "title", "t"));
                // Once audited, the comment shows under sift=1 and no longer under sift=0.
                Assert.Contains(text, b.Get(page + "&sift=1"));
                Assert.DoesNotContain(text, b.Get(page + "&sift=0"));
                // After the delete, the section's comment list no longer shows the text.
                Assert.Equal("1", b.Ajax(page, c.Item4, "com", "delreview", "rid", rid, "nickname", "游客", "title", "t"));
                Assert.DoesNotContain(text, b.Get(page));
            }
        }
    }
}
