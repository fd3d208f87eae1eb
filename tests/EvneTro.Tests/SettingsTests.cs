/*
 * Works the back office as an admin through its own forms. Form scrapes a page's first post form
 * into the name/value pairs a browser would send, with overrides. Each test therefore posts the
 * page's current values plus only the fields it changes, and can post a snapshot back to restore
 * the settings. Value reads one field back the same way, List joins every page of a paged list,
 * and Order pulls an item's sort number from its move link. Names carry Stamp, and rewrite rules
 * are checked in the config files under the site folder.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>Navigation, module settings, site settings and the front-site widgets, as an admin does in the back office.</summary>
    [Collection("site")]
    public class SettingsTests
    {
        /// <summary>
        /// Image bytes uploaded as logo.gif and slide.gif.
        /// </summary>
        static readonly byte[] Gif = Convert.FromBase64String("R0lGODlhAQABAIAAAAAAAP///yH5BAEAAAAALAAAAAABAAEAAAICRAEAOw==");
        /// <summary>
        /// Computed once per test run from the clock's ticks in hex. Every name in this class
        /// shares that one suffix, and it differs from the suffix of any earlier run.
        /// </summary>
        static readonly string Stamp = DateTime.Now.Ticks.ToString("x");
        /// <summary>
        /// RUN_DIR overrides the default run folder four levels up, and the deployed site sits in
        /// its site subfolder.
        /// </summary>
        static readonly string Site = Path.Combine(Environment.GetEnvironmentVariable("RUN_DIR") ?? "../../../../run", "site");

        /// <summary>The fields a browser posts from the page's first post form, with changes (a null value unticks a box).</summary>
        static string[] Form(string html, params string[] changes)
        {
            // Singleline lets the lazy match span lines, and it stops at the first </form>, so
            // only the first post form on the page is read.
            string form = Regex.Match(html, "<form method=\"post\".*?</form>", RegexOptions.Singleline).Value;
            var fields = new List<KeyValuePair<string, string>>();
            // One pattern covers the three field kinds. Group 1 is an input's attribute text,
            // groups 2 and 3 are a textarea's name and content, and groups 4 and 5 are a select's
            // name and its options.
            foreach (Match m in Regex.Matches(form, "<input ([^>]*)>|<textarea name=\"([^\"]+)\"[^>]*>(.*?)</textarea>|<select name=\"([^\"]+)\"[^>]*>(.*?)</select>", RegexOptions.Singleline))
            {
                if (m.Groups[2].Success) { fields.Add(Pair(m.Groups[2].Value, m.Groups[3].Value)); continue; }
                if (m.Groups[4].Success)
                {
                    // A select posts the option marked selected, or its first option when none is
                    // marked.
                    Match o = Regex.Match(m.Groups[5].Value, "<option value=\"([^\"]*)\"[^>]* selected");
                    fields.Add(Pair(m.Groups[4].Value, (o.Success ? o : Regex.Match(m.Groups[5].Value, "<option value=\"([^\"]*)\"")).Groups[1].Value));
                    continue;
                }
                string a = m.Groups[1].Value, name = Regex.Match(a, "name=\"([^\"]+)\"").Groups[1].Value, type = Regex.Match(a, "type=\"(\\w+)\"").Groups[1].Value;
                // Named text and hidden inputs are always sent. Any other input, such as a
                // checkbox or radio, is sent only when it carries checked, and an input without a
                // name is never sent.
                if (name != "" && (type == "text" || type == "hidden" || a.Contains(" checked"))) fields.Add(Pair(name, Regex.Match(a, "value=\"([^\"]*)\"").Groups[1].Value));
            }
            // Changes come in name/value pairs. Every field of that name is dropped, and then the
            // new value is appended unless it is null. For example, ("isreview_chk", null) unticks
            // the box. A trailing unpaired entry is ignored.
            for (int i = 0; i + 1 < changes.Length; i += 2)
            {
                fields.RemoveAll(f => f.Key == changes[i]);
                if (changes[i + 1] != null) fields.Add(Pair(changes[i], changes[i + 1]));
            }
            // Flattens the pairs back into name, value, name, value order for Browser.Post.
            return fields.SelectMany(f => new[] { f.Key, f.Value }).ToArray();
        }

        /// <summary>
        /// Values are HTML-decoded, so &amp;lt;script&amp;gt; in a textarea reads back as
        /// &lt;script&gt;, as a browser would post it.
        /// </summary>
        static KeyValuePair<string, string> Pair(string name, string value) { return new KeyValuePair<string, string>(name, WebUtility.HtmlDecode(value)); }

        static string Value(string html, string name)
        {
            // Returns the first value posted under that name, or null when the form would not post
            // it (an unticked box or a missing field).
            string[] f = Form(html);
            for (int i = 0; i < f.Length; i += 2) if (f[i] == name) return f[i + 1];
            return null;
        }

        /// <summary>All pages of a paged list.</summary>
        static string List(Browser b, string list)
        {
            string html = b.Get(list);
            // The "0" prefix turns a missing page count into 0, so a single-page list is fetched
            // only once. With 共:(3)页, pages 2 and 3 are appended after the first.
            int pages = int.Parse("0" + Regex.Match(html, "共:\\((\\d+)\\)页").Groups[1].Value);
            // page= is joined with & when the list URL already has a query string, and with ?
            // otherwise.
            for (int p = 2; p <= pages; p++) html += b.Get(list + (list.Contains("?") ? "&" : "?") + "page=" + p);
            return html;
        }

        /// <summary>
        /// Reads the sort number from the item's move link, where &amp; appears HTML-encoded as
        /// &amp;amp;; the result is empty when the id is not on the page.
        /// </summary>
        static string Order(string html, string id) { return Regex.Match(html, "objectid=" + id + "&amp;orderid=(\\d+)").Groups[1].Value; }

        static string Section(Browser b, string module, string parent, string name, string rewrite)
        {
            b.Get("/Manage/Navi_Add.aspx?com=add");
            // naviModule_select holds the parent id, "0" for top level; every other field keeps
            // the add page's default.
            b.Post("/Manage/Navi_Add.aspx?com=add&naviid=0", Form(b.Html, "naviModule_hide", module, "naviModule_select", parent, "naviName_txt", name, "naviRewrite_txt", rewrite));
            // The exact success title includes the section name, so a name the page rejected fails
            // here.
            Assert.Equal("添加 " + name + " 成功!", b.MsgTitle);
            return Regex.Match(b.Html, "naviid=(\\d+)").Groups[1].Value;
        }

        static string RewriteRules() { return File.ReadAllText(Path.Combine(Site, "XmlConfig/NaviRewrite.config")); }

        [Fact]
        public void Sections_of_several_modules_are_added_top_and_child_edited_and_written_to_the_rewrite_rules()
        {
            Browser b = Browser.Admin();
            // The child section is placed under news by passing news's id as the parent.
            string news = Section(b, "3", "0", "新闻" + Stamp, "news" + Stamp), child = Section(b, "3", news, "行业动态" + Stamp, "hydt" + Stamp);
            string products = Section(b, "4", "0", "产品" + Stamp, "prod" + Stamp);
            b.Get("/Manage/Navi_Add.aspx?com=alter&naviid=" + child);
            // The edit page shows the child's parent in naviModule_select.
            Assert.Equal(news, Value(b.Html, "naviModule_select"));
            b.Post("/Manage/Navi_Add.aspx?com=alter&naviid=" + child, Form(b.Html, "naviName_txt", "业界动态" + Stamp, "naviPagesize_select", "20", "naviTemplateList_select", "articlelist.aspx"));
            Assert.Equal("更新 业界动态" + Stamp + " 成功!", b.MsgTitle);
            // Page size and list template are read back from a fresh load of the edit page, not
            // from the post reply.
            Assert.Equal("20", Value(b.Get("/Manage/Navi_Add.aspx?com=alter&naviid=" + child), "naviPagesize_select"));
            Assert.Equal("articlelist.aspx", Value(b.Html, "naviTemplateList_select"));
            // Newlines are removed so the pattern can span the table row: the new name, the module
            // label 文章 and the rewrite URL, in that order.
            Assert.Matches("业界动态" + Stamp + "</a>.*?<td>文章</td>.*?/hydt" + Stamp + ".html", b.Get("/Manage/Navi_Mange.aspx").Replace("\n", ""));
            Assert.Contains("业界动态" + Stamp, b.Get("/Manage/Module_Home.aspx"));
            Assert.Contains("业界动态" + Stamp + "(naviid=" + child + ")", b.Get("/Manage/Data_TemplateCode.aspx"));
            string rules = RewriteRules();
            // The list template chosen for the section becomes the page of its list rule.
            Assert.Contains("<suffix reg=\"/hydt" + Stamp + ".html\" page=\"articlelist.aspx?naviid=" + child + "\" />", rules);
            // A product section's detail rule captures the id into toid=$1, with & written as
            // &amp; in the XML.
            Assert.Contains("<suffix reg=\"/prod" + Stamp + "-info-(\\d+).html\" page=\"ProductInfo.aspx?naviid=" + products + "&amp;toid=$1\" />", rules);

            string topic = Section(b, "3", "0", "专题" + Stamp, "zt" + Stamp);
            b.Get("/Manage/Navi_Add.aspx?com=add");
            // A child section is added hidden (naviIsHide_rad 1) under the topic.
            b.Post("/Manage/Navi_Add.aspx?com=add&naviid=0", Form(b.Html, "naviModule_hide", "3", "naviModule_select", topic, "naviName_txt", "内部" + Stamp, "naviRewrite_txt", "nb" + Stamp, "naviIsHide_rad", "1"));
            Assert.Equal("添加 内部" + Stamp + " 成功!", b.MsgTitle);
            // The front home page still lists the topic, with its name followed directly by a tag.
            Assert.Contains("专题" + Stamp + "<", new Browser().Get("/"));
        }

        [Fact]
        public void A_section_gets_an_seo_name_and_keywords_and_custom_url_rules_are_saved()
        {
            Browser b = Browser.Admin();
            string id = Section(b, "2", "0", "图库" + Stamp, "tk" + Stamp);
            b.Get("/Manage/Navi_Rewrite.aspx");
            // A section's SEO field is named linkseo_ plus its id, and its value replaces the
            // rewrite name in the section's list rule.
            b.Post("/Manage/Navi_Rewrite.aspx", Form(b.Html, "linkseo_" + id, "gallery" + Stamp));
            Assert.Equal("更新成功!", b.MsgTitle);
            Assert.Contains("<suffix reg=\"/gallery" + Stamp + ".html\" page=\"PicList.aspx?naviid=" + id + "\" />", RewriteRules());
            // The promotion command stores the keywords, and the section list then shows them as a
            // field value.
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "promotion", "type", "key", "objectid", id, "naviname", "图库", "content", "图片,摄影" + Stamp));
            Assert.Contains("value=\"图片,摄影" + Stamp + "\"", b.Get("/Manage/Navi_Mange.aspx"));

            // The custom rules are kept in one hidden field as reg#page entries, each ending in a
            // comma. A new entry is appended here, and the original text is posted back
            // afterwards.
            string rules = Value(b.Get("/Manage/Navi_SysRewrite.aspx"), "postData_hide");
            b.Post("/Manage/Navi_SysRewrite.aspx", "postData_hide", rules + "/about" + Stamp + ".html#Page.aspx?naviid=" + id + "&x=1,");
            Assert.Equal("更新成功!", b.MsgTitle);
            // The custom rule lands in UrlRewrite.config, with the page's & written as &amp;.
            Assert.Contains("<suffix reg=\"/about" + Stamp + ".html\" page=\"Page.aspx?naviid=" + id + "&amp;x=1\" />", File.ReadAllText(Path.Combine(Site, "XmlConfig/UrlRewrite.config")));
            b.Post("/Manage/Navi_SysRewrite.aspx", "postData_hide", rules);
            // Posting the original text back must reproduce it exactly.
            Assert.Equal(rules, Value(b.Get("/Manage/Navi_SysRewrite.aspx"), "postData_hide"));
        }

        [Fact]
        public void Sections_move_up_and_down_and_one_is_deleted()
        {
            Browser b = Browser.Admin();
            string parent = Section(b, "5", "0", "下载" + Stamp, "xz" + Stamp), a = Section(b, "5", parent, "软件" + Stamp, "rj" + Stamp), c = Section(b, "5", parent, "文档" + Stamp, "wd" + Stamp);
            // Records both children's sort numbers before any move.
            string page = b.Get("/Manage/Navi_Mange.aspx"), oa = Order(page, a), oc = Order(page, c);
            // Moving c up gives it a's former sort number and lists it above a.
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "upward", "objectid", c, "orderid", oc, "naviparent", parent));
            page = b.Get("/Manage/Navi_Mange.aspx");
            Assert.Equal(oa, Order(page, c));
            Assert.True(page.IndexOf("文档" + Stamp) < page.IndexOf("软件" + Stamp));
            // A second move up answers "2" instead of "1" once c is first among parent's children.
            Assert.Equal("2", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "upward", "objectid", c, "orderid", oa, "naviparent", parent));
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "downward", "objectid", c, "orderid", oa, "naviparent", parent));
            // Deleting a must remove it from the list and also remove its rule from the rewrite
            // config.
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "delnavi", "naviid", a, "navimodule", "5", "naviname", "软件" + Stamp));
            Assert.DoesNotContain("软件" + Stamp, b.Get("/Manage/Navi_Mange.aspx"));
            Assert.DoesNotContain("/rj" + Stamp + ".html", RewriteRules());
            // Rebuilding the section cache and the rewrite rules each answer "1".
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "updatenavicache"));
            Assert.Equal("1", b.Ajax("/Manage/Navi_Mange.aspx", "Navi", "com", "updatenavirewrite"));
        }

        [Fact]
        public void A_names_pinyin_comes_while_typing_it()
        {
            Browser b = Browser.Admin();
            Assert.Contains("onkeyup=\"getPinyin()\"", b.Get("/Manage/Navi_Add.aspx?com=add"));
            // The pinyin handler answers with the pinyin letters of the posted Chinese text.
            Assert.Equal("xinwen", b.Post("/Manage/Ajax/Pinyin.ashx", "cntext", "新闻"));
        }

        [Fact]
        public void A_section_name_already_taken_gets_the_pages_message()
        {
            Browser b = Browser.Admin();
            Section(b, "1", "0", "关于" + Stamp, "gy" + Stamp);
            // The add page carries the duplicate-name message text, and isnaviexist answers "1"
            // for a taken name and "0" for a free one.
            Assert.Contains("栏目名称已存在!", b.Get("/Manage/Navi_Add.aspx?com=add"));
            Assert.Equal("1", b.Post("/Manage/Ajax/Navi.ashx", "com", "isnaviexist", "naviname", "关于" + Stamp));
            Assert.Equal("0", b.Post("/Manage/Ajax/Navi.ashx", "com", "isnaviexist", "naviname", "无此栏目" + Stamp));
        }

        [Fact]
        public void Each_modules_settings_are_saved_and_read_back()
        {
            Browser b = Browser.Admin();
            // Lists, for each module settings page, the fields to change; a null value unticks
            // that checkbox.
            var changes = new Dictionary<string, string[]>
            {
                { "Module_Article", new[] { "listcount_txt", "13", "isreview_chk", null, "listorder_select", "clicks desc,id desc" } },
                { "Module_Pic", new[] { "listcount_txt", "14", "item3_text", "拍摄地点" } },
                { "Module_Product", new[] { "isorder_chk", null, "item1_text", "颜色", "listattributeorder_select", "attribute2 desc," } },
                { "Module_DownLoad", new[] { "isclickdown_chk", null, "item2_text", "版本" } },
                { "Module_Video", new[] { "reviewcount_txt", "6", "listattributeorder_select", "attribute1 desc," } },
                { "Module_Page", new[] { "isclick_chk", null } },
                { "Module_Job", new[] { "isengage_chk", null, "listcount_txt", "8" } },
                { "Module_Message", new[] { "ismessage_chk", null, "listorder_select", "id desc" } },
                { "Module_Member", new[] { "isaudit_chk", "1", "gold_txt", "25", "loginjumpurl_txt", "memberinfo" } },
                { "Module_Search", new[] { "isfeedback_chk", null, "listcount_txt", "20" } },
                { "Module_OnlineTools", new[] { "isuse_chk", "1", "position_chk", "0", "distance_chk", "150" } },
            };
            foreach (var module in changes)
            {
                string page = "/Manage/" + module.Key + ".aspx";
                // before is the page's own posted state, kept so the settings can be put back
                // after the check.
                string[] before = Form(b.Get(page));
                b.Post(page, Form(b.Html, module.Value));
                Assert.Equal("更新成功!", b.MsgTitle);
                b.Get(page);
                // A null expectation passes only when the box reads back unticked, because Value
                // returns null for it.
                for (int i = 0; i < module.Value.Length; i += 2) Assert.Equal(module.Value[i + 1], Value(b.Html, module.Value[i]));
                b.Post(page, before);
                // The restored form must equal the snapshot field for field.
                Assert.Equal(before, Form(b.Get(page)));
            }
        }

        [Fact]
        public void The_sites_name_template_suffix_footer_and_watermark_are_saved_and_read_back()
        {
            Browser b = Browser.Admin();
            // A guestbook section gives the rewrite rules an entry whose URL suffix change can be
            // seen.
            Section(b, "8", "0", "留言" + Stamp, "ly" + Stamp);
            string[] config = Form(b.Get("/Manage/Site_BaseConfig.aspx"));
            // Switching the suffix to shtml rewrites every section rule, so the guestbook rule
            // ends in .shtml.
            b.Post("/Manage/Site_BaseConfig.aspx", Form(b.Html, "siteName_txt", "新站名" + Stamp, "sitetemplate_select", "default", "sitesuffix_select", "shtml"));
            Assert.Equal("更新成功!", b.MsgTitle);
            Assert.Equal("新站名" + Stamp, Value(b.Get("/Manage/Site_BaseConfig.aspx"), "siteName_txt"));
            Assert.Equal("shtml", Value(b.Html, "sitesuffix_select"));
            Assert.Equal("default", Value(b.Html, "sitetemplate_select"));
            Assert.Contains("<suffix reg=\"/ly" + Stamp + ".shtml\"", RewriteRules());
            Assert.Equal("1", b.Ajax("/Manage/Site_BaseConfig.aspx", "SiteConfig", "com", "updatecache"));
            // Posting the saved config back returns the rules to .html.
            b.Post("/Manage/Site_BaseConfig.aspx", config);
            Assert.Contains("<suffix reg=\"/ly" + Stamp + ".html\"", RewriteRules());

            string[] footer = Form(b.Get("/Manage/Site_FooterInfo.aspx"));
            // The footer is posted as plain pairs, with script markup in the statistics code.
            b.Post("/Manage/Site_FooterInfo.aspx", "siteIcp_txt", "京ICP备" + Stamp, "siteStatisCode_txt", "<script src=\"/s.js\"></script>", "siteCopyRight_txt", "版权所有 " + Stamp);
            Assert.Equal("更新成功!", b.MsgTitle);
            Assert.Equal("京ICP备" + Stamp, Value(b.Get("/Manage/Site_FooterInfo.aspx"), "siteIcp_txt"));
            // The statistics code reads back with its tags intact because Pair HTML-decodes the
            // textarea content.
            Assert.Equal("<script src=\"/s.js\"></script>", Value(b.Html, "siteStatisCode_txt"));
            b.Post("/Manage/Site_FooterInfo.aspx", footer);

            string[] mark = Form(b.Get("/Manage/Site_Watermark.aspx"));
            // Every watermark field is read back after the save, and then the snapshot is posted
            // to restore the page.
            string[] watermark = { "switch_chk", "1", "type_select", "1", "text_txt", "WM" + Stamp, "location", "3", "stype_select", "W" };
            b.Post("/Manage/Site_Watermark.aspx", Form(b.Html, watermark));
            Assert.Equal("更新成功!", b.MsgTitle);
            b.Get("/Manage/Site_Watermark.aspx");
            for (int i = 0; i < watermark.Length; i += 2) Assert.Equal(watermark[i + 1], Value(b.Html, watermark[i]));
            b.Post("/Manage/Site_Watermark.aspx", mark);
            Assert.Equal(mark, Form(b.Get("/Manage/Site_Watermark.aspx")));
        }

        [Fact]
        public void The_company_profile_is_saved_with_province_city_and_industry()
        {
            Browser b = Browser.Admin();
            b.Get("/Manage/Company.aspx");
            // Province, city, district, industry and sub-industry are posted as option values, and
            // each must read back as the selected option.
            b.Post("/Manage/Company.aspx", Form(b.Html, "comName_txt", "某某科技" + Stamp, "comTel_txt", "020-1234", "comProvices_select", "3", "comCity_select", "4",
                "comDistricts_select", "9", "comIndustry_select", "1", "comIndustrySub_select", "2", "comInfo_txt", "公司简介" + Stamp, "comDeal_txt", "交易条款" + Stamp));
            Assert.Equal("更新成功!", b.MsgTitle);
            b.Get("/Manage/Company.aspx");
            foreach (var f in new Dictionary<string, string> { { "comName_txt", "某某科技" + Stamp }, { "comProvices_select", "3" }, { "comCity_select", "4" }, { "comDistricts_select", "9" },
                { "comIndustry_select", "1" }, { "comIndustrySub_select", "2" }, { "comInfo_txt", "公司简介" + Stamp }, { "comDeal_txt", "交易条款" + Stamp } })
                Assert.Equal(f.Value, Value(b.Html, f.Key));
        }

        [Fact]
        public void Footer_links_are_added_edited_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            var ids = new List<string>();
            foreach (string name in new[] { "关于我们" + Stamp, "联系我们" + Stamp })
            {
                // Posts without opening the form first; the reply links the new item with bid=,
                // which gives its id.
                b.Post("/Manage/Bottom_Manage_Control.aspx?com=add", "bottomTitle_txt", name, "bottomUrl_txt", "/about.html", "bottomLinkTarget_radio", "0");
                Assert.Equal("添加 " + name + " 成功!", b.MsgTitle);
                ids.Add(Regex.Match(b.Html, "bid=(\\d+)").Groups[1].Value);
            }
            string edit = "/Manage/Bottom_Manage_Control.aspx?com=alter&bid=" + ids[0];
            b.Post(edit, Form(b.Get(edit), "bottomTitle_txt", "公司简介" + Stamp, "bottomLinkTarget_radio", "1"));
            Assert.Equal("更新 公司简介" + Stamp + " 成功!", b.MsgTitle);
            Assert.Equal("1", Value(b.Get(edit), "bottomLinkTarget_radio"));
            // List reads every page, because the new links may not be on the first one.
            string list = List(b, "/Manage/Bottom_Manage.aspx"), first = Order(list, ids[0]);
            // Moving the second link up gives it the first link's former sort number.
            Assert.Equal("1", b.Ajax("/Manage/Bottom_Manage.aspx", "Bottom", "com", "upward", "objectid", ids[1], "orderid", Order(list, ids[1])));
            Assert.Equal(first, Order(List(b, "/Manage/Bottom_Manage.aspx"), ids[1]));
            Assert.Equal("1", b.Ajax("/Manage/Bottom_Manage.aspx", "Bottom", "com", "delbottom", "bid", ids[0], "title", "公司简介"));
            Assert.DoesNotContain("公司简介" + Stamp, List(b, "/Manage/Bottom_Manage.aspx"));
            Assert.Equal("1", b.Ajax("/Manage/Bottom_Manage.aspx", "Bottom", "com", "updatecache"));
        }

        [Fact]
        public void Friend_links_text_and_picture_are_added_edited_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            b.Get("/Manage/Show_Links_Control.aspx?com=add");
            // The logo is uploaded first with linkid 0 for a new link; the reply is the stored
            // file name under /Upload/Link/.
            string logo = b.PostFiles("/Manage/Ajax/SwfUpload.ashx", new[] { "com", "uploadlinklogo", "linkid", "0", "pastpic", "" }, Tuple.Create("Filedata", "logo.gif", Gif));
            var ids = new List<string>();
            // Type 0 is a picture link carrying the logo, and type 1 is a text link with an empty
            // logo.
            foreach (var link in new[] { new[] { "图片友链" + Stamp, "0", logo }, new[] { "文字友链" + Stamp, "1", "" }, new[] { "第二文字" + Stamp, "1", "" } })
            {
                b.Post("/Manage/Show_Links_Control.aspx?com=add&linkid=0", "siteLinkType_radio", link[1], "siteLinkLogo_hide", link[2], "siteLinkName_txt", link[0],
                    "siteLinkUrl_txt", "http://friend.example/", "siteLinkTarget_radio", "1", "siteLinkIntro_txt", "");
                Assert.Equal("添加 " + link[0] + " 成功!", b.MsgTitle);
                ids.Add(Regex.Match(b.Html, "linkid=(\\d+)").Groups[1].Value);
            }
            // The picture filter shows the logo's path, and the text filter leaves out the picture
            // link.
            Assert.Contains("/Upload/Link/" + logo, List(b, "/Manage/Show_Links.aspx?sift=pic"));
            Assert.DoesNotContain("图片友链" + Stamp, List(b, "/Manage/Show_Links.aspx?sift=text"));
            string edit = "/Manage/Show_Links_Control.aspx?com=alter&linkid=" + ids[1];
            b.Post(edit, Form(b.Get(edit), "siteLinkName_txt", "改名友链" + Stamp, "siteLinkIntro_txt", "简介"));
            Assert.Equal("更新 改名友链" + Stamp + " 成功!", b.MsgTitle);
            Assert.Equal("简介", Value(b.Get(edit), "siteLinkIntro_txt"));
            string list = List(b, "/Manage/Show_Links.aspx?sift=text"), order = Order(list, ids[1]);
            // Moving the third link up gives it the second link's former sort number.
            Assert.Equal("1", b.Ajax("/Manage/Show_Links.aspx?sift=text", "Link", "com", "upward", "linktype", "text", "objectid", ids[2], "orderid", Order(list, ids[2])));
            Assert.Equal(order, Order(List(b, "/Manage/Show_Links.aspx?sift=text"), ids[2]));
            Assert.Equal("1", b.Ajax("/Manage/Show_Links.aspx", "Link", "com", "dellink", "linkid", ids[0], "picfile", logo, "linkname", "图片友链"));
            Assert.DoesNotContain("图片友链" + Stamp, List(b, "/Manage/Show_Links.aspx"));
            // Deleting the picture link with its picfile also removes the logo file from disk.
            Assert.False(File.Exists(Path.Combine(Site, "Upload/Link", logo)));
            Assert.Equal("1", b.Ajax("/Manage/Show_Links.aspx", "Link", "com", "updatecache"));
        }

        [Fact]
        public void Slides_are_added_edited_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            // Slides hang on a section, and their list is filtered by that section's id.
            string navi = Section(b, "2", "0", "幻灯栏目" + Stamp, "hd" + Stamp), list = "/Manage/Show_Slide.aspx?naviid=" + navi;
            var ids = new List<string>();
            foreach (string title in new[] { "幻灯一" + Stamp, "幻灯二" + Stamp })
            {
                b.Get("/Manage/Show_Slide_Control.aspx?com=add");
                // Each slide's picture is uploaded first, with sid 0 for a new slide; the reply is
                // the file name the slide then stores.
                string pic = b.PostFiles("/Manage/Ajax/SwfUpload.ashx", new[] { "com", "uploadslide", "sid", "0", "pastpic", "" }, Tuple.Create("Filedata", "slide.gif", Gif));
                b.Post("/Manage/Show_Slide_Control.aspx?com=add&sid=0", "navibar_select", navi, "slidePic_hide", pic, "slideTitle_txt", title, "slideSlogan_txt", "", "slideUrl_txt", "/a.html", "slideIntro_txt", "");
                Assert.Equal("添加 [" + title + "] 幻灯片成功!", b.MsgTitle);
                ids.Add(Regex.Match(b.Html, "sid=(\\d+)").Groups[1].Value);
                Assert.Contains("/Upload/Slide/" + pic, b.Get(list));
            }
            string edit = "/Manage/Show_Slide_Control.aspx?com=alter&sid=" + ids[0];
            b.Post(edit, Form(b.Get(edit), "slideSlogan_txt", "标语" + Stamp));
            Assert.Equal("更新 [幻灯一" + Stamp + "] 幻灯片成功!", b.MsgTitle);
            Assert.Equal("标语" + Stamp, Value(b.Get(edit), "slideSlogan_txt"));
            string page = b.Get(list);
            Assert.Equal("1", b.Ajax(list, "Slide", "com", "downward", "naviid", navi, "objectid", ids[1], "orderid", Order(page, ids[1])));
            // Moving the second slide down hands its former sort number to the first slide.
            Assert.Equal(Order(page, ids[1]), Order(b.Get(list), ids[0]));
            Assert.Equal("1", b.Ajax(list, "Slide", "com", "delslide", "sid", ids[1], "picfile", "", "title", "幻灯二"));
            Assert.DoesNotContain("幻灯二" + Stamp, b.Get(list));
            Assert.Equal("1", b.Ajax(list, "Slide", "com", "updatecache"));
        }

        [Fact]
        public void Online_contacts_are_added_edited_moved_and_deleted()
        {
            Browser b = Browser.Admin();
            var ids = new List<string>();
            foreach (string account in new[] { "qq" + Stamp, "skype" + Stamp })
            {
                b.Post("/Manage/Show_OnlineTools_Control.aspx?com=add", "type_select", "1", "account_txt", account);
                Assert.Equal("添加在线通讯 [ " + account + " ] 成功!", b.MsgTitle);
                // The new contact's id is taken from the first &amp;id= in the reply's links.
                ids.Add(Regex.Match(b.Html, "&amp;id=(\\d+)").Groups[1].Value);
            }
            string edit = "/Manage/Show_OnlineTools_Control.aspx?com=alter&id=" + ids[1];
            b.Post(edit, Form(b.Get(edit), "type_select", "2"));
            Assert.Equal("更新在线通讯 [ skype" + Stamp + " ] 成功!", b.MsgTitle);
            Assert.Matches("skype" + Stamp + "</a></td>", List(b, "/Manage/Show_OnlineTools.aspx"));
            Assert.Equal("2", Value(b.Get(edit), "type_select"));
            string list = List(b, "/Manage/Show_OnlineTools.aspx"), first = Order(list, ids[0]);
            // Moving the second contact up gives it the first one's former sort number.
            Assert.Equal("1", b.Ajax("/Manage/Show_OnlineTools.aspx", "OnlineTools", "com", "upwardproductclass", "objectid", ids[1], "orderid", Order(list, ids[1]), "naviname", "skype"));
            Assert.Equal(first, Order(List(b, "/Manage/Show_OnlineTools.aspx"), ids[1]));
            Assert.Equal("1", b.Ajax("/Manage/Show_OnlineTools.aspx", "OnlineTools", "com", "del", "id", ids[0], "name", "qq"));
            Assert.DoesNotContain("qq" + Stamp, List(b, "/Manage/Show_OnlineTools.aspx"));
            Assert.Equal("1", b.Ajax("/Manage/Show_OnlineTools.aspx", "OnlineTools", "com", "updatecache"));
        }

        [Fact]
        public void Industries_and_sub_industries_are_added_edited_and_deleted()
        {
            Browser b = Browser.Admin();
            b.Post("/Manage/Show_Industry_Control.aspx?com=add", "Industry_select", "0", "industryName_txt", "餐饮" + Stamp);
            Assert.Equal("添加行业分类 [ 餐饮" + Stamp + " ] 成功!", b.MsgTitle);
            // Top-level industries link with type=0 and sub-industries with type=1, which tells
            // the two new ids apart.
            string top = Regex.Match(b.Html, "id=(\\d+)&amp;type=0").Groups[1].Value;
            b.Post("/Manage/Show_Industry_Control.aspx?com=add", "Industry_select", top, "industryName_txt", "快餐" + Stamp);
            string sub = Regex.Match(b.Html, "id=(\\d+)&amp;type=1").Groups[1].Value;
            string edit = "/Manage/Show_Industry_Control.aspx?com=alter&id=" + sub + "&type=1";
            Assert.Equal(top, Value(b.Get(edit), "Industry_select"));
            b.Post(edit, Form(b.Html, "industryName_txt", "西餐" + Stamp));
            Assert.Equal("更新行业分类 [ 西餐" + Stamp + " ] 成功!", b.MsgTitle);
            // The list shows the top entry with 1 in the cell after its name, and the sub entry
            // below it prefixed with ├.
            Assert.Matches("餐饮" + Stamp + "</a></td><td>1</td>.*?├ <a[^>]*>西餐" + Stamp, List(b, "/Manage/Show_Industry.aspx").Replace("\n", ""));
            // The sub-industry is deleted before its parent.
            Assert.Equal("1", b.Ajax("/Manage/Show_Industry.aspx", "Industry", "com", "delindustrysub", "id", sub, "name", "西餐"));
            Assert.Equal("1", b.Ajax("/Manage/Show_Industry.aspx", "Industry", "com", "delindustry", "id", top, "name", "餐饮"));
            Assert.DoesNotContain("餐饮" + Stamp, List(b, "/Manage/Show_Industry.aspx"));
        }

        [Fact]
        public void Tags_are_added_edited_and_deleted_and_a_taken_name_gets_the_pages_message()
        {
            Browser b = Browser.Admin();
            b.Post("/Manage/Site_Tag_Control.aspx?com=add", "tagName_text", "建站" + Stamp, "tagUrl_txt", "/t.html", "tagColor_hide", "#ff0000", "tagIsbold_chk", "0");
            Assert.Equal("添加Tag [建站" + Stamp + "] 成功!", b.MsgTitle);
            string id = Regex.Match(b.Html, "tagid=(\\d+)").Groups[1].Value;
            // The add page carries the duplicate-tag message text, and istag answers "1" for a
            // name already taken.
            Assert.Contains("该Tag已存在!", b.Get("/Manage/Site_Tag_Control.aspx?com=add"));
            Assert.Equal("1", b.Post("/Manage/Ajax/Tag.ashx", "com", "istag", "tagname", "建站" + Stamp));
            string edit = "/Manage/Site_Tag_Control.aspx?com=alter&tagid=" + id;
            // The stored 0 reads back from tagIsbold_chk. Posting null for it leaves the box out
            // of the form, and afterwards it no longer reads back at all.
            Assert.Equal("0", Value(b.Get(edit), "tagIsbold_chk"));
            b.Post(edit, Form(b.Html, "tagIsbold_chk", null, "tagUrl_txt", "/u.html"));
            Assert.Equal("更新 [建站" + Stamp + "] 成功!", b.MsgTitle);
            Assert.Null(Value(b.Get(edit), "tagIsbold_chk"));
            Assert.Contains("/u.html", b.Get("/Manage/Site_Tag.aspx?key=" + Uri.EscapeDataString("建站" + Stamp)));
            Assert.Equal("1", b.Ajax("/Manage/Site_Tag.aspx", "Tag", "com", "updatecache"));
            Assert.Equal("1", b.Ajax("/Manage/Site_Tag.aspx", "Tag", "com", "deltag", "tagid", id, "tagname", "建站"));
            Assert.DoesNotContain(">建站" + Stamp + "</a>", b.Get("/Manage/Site_Tag.aspx?key=" + Uri.EscapeDataString("建站" + Stamp)));

            // A second tag, whose name the next article's content mentions.
            b.Post("/Manage/Site_Tag_Control.aspx?com=add", "tagName_text", "C++" + Stamp, "tagUrl_txt", "/c.html", "tagColor_hide", "#000000", "tagIsbold_chk", "0");
            string add = "/Manage/Content_ArticleList_Control.aspx?com=add&artid=0&naviname=x&naviid=" + Section(b, "3", "0", "教程" + Stamp, "jc" + Stamp);
            b.Get(add);
            b.Post(add, "articleTitle_text", "入门" + Stamp, "articleContent_txt", "<p>学 C++" + Stamp + "</p>", "aricleAuthor_text", "编辑部");
            // The front detail page of that article must link the tag's name to its URL /c.html.
            Assert.Contains("/c.html", new Browser().Get("/jc" + Stamp + "-info-" + Regex.Match(b.Html, "artid=(\\d+)").Groups[1].Value + ".html"));
        }
    }
}
