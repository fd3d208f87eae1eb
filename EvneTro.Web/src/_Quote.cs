/*
 * Serves as a base page class for site pages, giving page code and markup site and company
 * settings, the current member's details, navigation and content lists, and URL builders. Every
 * URL builder depends on _siteSuffix: when the configured suffix is "none" it emits
 * slash-separated paths, and otherwise it emits hyphen-joined segments ending in the suffix. Most
 * builders turn a navigation id into its lowercased alias through getRewrite. The main content
 * lists are read from views through _ViewQuery and passed through setUrlRow, which adds url and
 * diytitle columns to each row. tagShow turns configured tag names in HTML text into links, and
 * setVisit keeps one counted visit row per URL, IP and day when visit counting is on.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Common.IpUtils;
using System.Data.SqlClient;

namespace EvneTro.Web
{
    /// <summary>
    /// The class holds no state of its own besides _pageLoadTime, so each property read calls
    /// through to its configuration, cache, request or data source again.
    /// </summary>
    public class _Quote : System.Web.UI.Page
    {

        /// <summary>
        /// Builds a site-relative link to a fixed page name. With siteConfigSuffix "html",
        /// _siteSuffix is ".html" and getUrl("about") gives "/about.html"; with "none" the suffix
        /// is empty and the result is "/about/".
        /// </summary>
        public string getUrl(string fileName)
        {
            if (_siteSuffix != "") return "/" + fileName + _siteSuffix;
            else return "/" + fileName + "/";
        }

        /// <summary>
        /// Adds a url and a diytitle column to each row of a content list, fills them in place and
        /// returns the same table. Rows must carry t_isbold, t_color, jumplink, naviid and id. Any
        /// exception, such as a missing column or a url column that already exists, stops the work,
        /// and the table comes back as it stands, possibly only partly filled.
        /// </summary>
        public DataTable setUrlRow(DataTable dat)
        {
            try
            {
                dat.Columns.Add("url", Type.GetType("System.String"));
                dat.Columns.Add("diytitle", Type.GetType("System.String"));
                foreach (DataRow dr in dat.Rows)
                {
                    // The three checks run in order and the last true one wins. Bold alone gives
                    // style="font-weight:700;", color #f00 alone gives style="color:#f00;", and
                    // both give style="font-weight:700;color:#f00". With neither, diytitle stays
                    // DBNull.
                    if (dr["t_isbold"].ToString() == "True") dr["diytitle"]="style=\"font-weight:700;\"";
                    if (dr["t_color"].ToString() != "") dr["diytitle"] = "style=\"color:" + dr["t_color"].ToString() + ";\"";
                    if (dr["t_isbold"].ToString() == "True" && dr["t_color"].ToString() != "") dr["diytitle"] = "style=\"font-weight:700;color:" + dr["t_color"].ToString()+"\"";
                    
                    // An explicit jump link replaces the generated address. Otherwise the row
                    // links to its detail page: naviid 5 with alias "news" and id 12 gives
                    // "/news-info-12.html" or "/news/info/12/".
                    if (dr["jumplink"].ToString() != "")
                    {
                        dr["url"] = dr["jumplink"].ToString();
                    }
                    else
                    {
                        dr["url"] = getNaviUrl(dr["naviid"].ToString(), dr["id"].ToString());
                    }
                }
            }
            catch (Exception e)
            {
                return dat ;
            }
            return dat;

        }

        /// <summary>
        /// Returns only the host name of the current request, without scheme, port or path. This
        /// property and the static request properties below read HttpContext.Current, so they work
        /// only while a request is being handled.
        /// </summary>
        public static string getSiteUrl
        {
            get
            {
                return HttpContext.Current.Request.Url.Host;
            }
        }
        /// <summary>
        /// Gives the same value as getSiteUrl; the extra ToString returns the same string.
        /// </summary>
        public static string getUrlHost
        {
            get
            {
                return HttpContext.Current.Request.Url.Host.ToString();
            }
        }
        /// <summary>
        /// Returns the request path without its query string, so a request for "/news/info/12/?p=2"
        /// yields "/news/info/12/".
        /// </summary>
        public static string getFormUrl
        {
            get
            {
                return HttpContext.Current.Request.Url.AbsolutePath.ToString();
            }
        }
        /// <summary>
        /// RawUrl keeps the query string, so "/news/info/12/?p=2" is returned whole. setVisit keys
        /// its visit rows on this same value.
        /// </summary>
        public static string getRewriteUrl
        {
            get
            {
                return HttpContext.Current.Request.RawUrl.ToString();
            }
        }
        public static string rootPath
        {
            get
            {
                return EvneTro.CoreCalls.GetTemplate.getTemplateRoot.ToString();
            }
        }
        
        /// <summary>
        /// Asks IPScaner for a location string for the given address, creating a new scanner on
        /// every call.
        /// </summary>
        public string getIpCity(string strIP)
        {
            IPScaner ip = new IPScaner();
            return ip.IPLocation(strIP);
        }
        /// <summary>
        /// Convert.ToDateTime throws FormatException when strTime cannot be parsed as a date,
        /// before TimeTool is reached.
        /// </summary>
        public string getTime1(string strTime)
        {
            return TimeTool.DateStringFromNow(Convert.ToDateTime(strTime)).ToString();
        }
        /// <summary>
        /// getTime2, getTime3 and getTime4 differ only in the format pattern they hand to
        /// TimeTool.ConvertDate.
        /// </summary>
        public string getTime2(string strTime)
        {
            return TimeTool.ConvertDate(strTime,"MM-dd HH:mm").ToString();
        }
        public string getTime3(string strTime)
        {
            return TimeTool.ConvertDate(strTime, "yyyy-MM-dd").ToString();
        }
        public string getTime4(string strTime)
        {
            return TimeTool.ConvertDate(strTime, "MM-dd").ToString();
        }
        /// <summary>
        /// cutHTML and RemoveHtml both call StringPlus.RemoveHtml, so they return the same result
        /// for the same input.
        /// </summary>
        public static string cutHTML(string HTML)
        {
            return StringPlus.RemoveHtml(HTML);
        }
        public static string cutText(string str, int len, string tail)
        {
            return StringPlus.StrCut(str, len, tail);
        }
        public static string RemoveHtml(string content)
        {
            return StringPlus.RemoveHtml(content);
        }

        /// <summary>
        /// An empty string gives an empty string. Any other value must parse as a long, so "abc" or
        /// "1.5" makes long.Parse throw FormatException. The parsed number goes to
        /// Utils.FormatLength for display.
        /// </summary>
        public static string FormatfileSize(string filesize)
        {
            if (filesize == "") return "";
            return Utils.FormatLength(long.Parse(filesize.ToString()));
        }

        /// <summary>
        /// Links a navigation entry by its alias. Because getRewrite lowercases, naviid 5 with
        /// alias "News" gives "/news.html" or "/news/".
        /// </summary>
        public string getNaviUrl(string naviid)
        {
            if (_siteSuffix != "") return "/" + getRewrite(naviid) + _siteSuffix;
            else return "/" + getRewrite(naviid) + "/";

        }
        public string getNaviUrl(string naviid,string toid)
        {
            if (_siteSuffix != "") return "/" + getRewrite(naviid) + "-info-" + toid + _siteSuffix;
            else return "/" + getRewrite(naviid) + "/info/" + toid + "/";
        }
        /// <summary>
        /// Builds a product list link with class and brand filters. Alias "products", class 3 and
        /// brand 8 give "/products-0-3-8.html" or "/products/0/3/8/", and the literal 0 always
        /// fills the second segment.
        /// </summary>
        public string getProductUrl(string naviid, string classID, string barandID)
        {
            if (_siteSuffix != "") return "/" + getRewrite(naviid) + "-0-" + classID + "-" + barandID + _siteSuffix;
            else return "/" + getRewrite(naviid) + "/0/" + classID + "/" + barandID + "/";
        }
        /// <summary>
        /// Has the same shape as getProductUrl without the brand segment: alias "downloads" and
        /// class 3 give "/downloads-0-3.html" or "/downloads/0/3/".
        /// </summary>
        public string getDownloadUrl(string naviid, string classID)
        {
            if (_siteSuffix != "") return "/" + getRewrite(naviid) + "-0-" + classID + _siteSuffix;
            else return "/" + getRewrite(naviid) + "/0/" + classID + "/";
        }

        /// <summary>
        /// Uses the fixed "file" segment: alias "downloads" and id 42 give
        /// "/downloads-file-42.html" or "/downloads/file/42/".
        /// </summary>
        public string getDownloadFileUrl(string naviid, string toID)
        {
            if (_siteSuffix != "") return "/" + getRewrite(naviid) + "-file-" + toID + _siteSuffix;
            else return "/" + getRewrite(naviid) + "/file/" + toID + "/";
        }

        /// <summary>
        /// Uses the fixed "engage" segment: alias "jobs" and id 4 give "/jobs-engage-4.html" or
        /// "/jobs/engage/4/".
        /// </summary>
        public string getJobEngageUrl(string naviid, string toID)
        {
            if (_siteSuffix != "") return "/" + getRewrite(naviid) + "-engage-" + toID + _siteSuffix;
            else return "/" + getRewrite(naviid) + "/engage/" + toID + "/";
        }

        /// <summary>
        /// Concatenates the search key and module into the path as given. Key "abc" with module
        /// "article" gives "/search-0-abc-article.html" or "/search/0/abc/article/".
        /// </summary>
        public string getSearchUrl(string searchKey,string searchModule)
        {
            if (_siteSuffix != "") return "/search-0-" + searchKey + "-"+searchModule + _siteSuffix;
            else return "/search/0/" + searchKey + "/" + searchModule + "/";
        }

        /// <summary>
        /// Notice links use the fixed word "notice" rather than a navigation alias: id 7 gives
        /// "/notice-info-7.html" or "/notice/info/7/".
        /// </summary>
        public string getNoticeUrl(string toid)
        {
            if (_siteSuffix != "") return "/notice-info-" + toid+_siteSuffix ;
            else return "/notice/info/" + toid + "/";
        }


        /// <summary>
        /// Returns the cached tag table whose name, url, isbold and color columns drive tagShow.
        /// </summary>
        public static DataTable getTagDat
        {
            get
            {
                return EvneTro.Cache.Tag.loadTagCache();
            }
        }
        /// <summary>
        /// Links tag names inside the text parts of an HTML string. The pattern matches each run of
        /// characters that starts at the beginning of the string or at a '&gt;' and ends before the
        /// next '&lt;' or the end, so tag markup is never matched. A run whose '&gt;' closes an
        /// opening &lt;a&gt; tag is skipped, which leaves the first text inside an existing link
        /// alone. For "&lt;p&gt;cms rocks&lt;/p&gt;" the run "&gt;cms rocks" is passed to
        /// filterTag.
        /// </summary>
        public static string tagShow(string str)
        {
            string r2 = "(?i)(?:^|(?<!<a\\b[^<>]*)>)(?>[^<>]*)(?=<|$)";
            return System.Text.RegularExpressions.Regex.Replace(str, r2, new System.Text.RegularExpressions.MatchEvaluator(filterTag), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);    
        }
        private static string filterTag(System.Text.RegularExpressions.Match m)
        {
            // Rebuilds the alternation from the tag cache for every text run that tagShow finds.
            string tagwhere="";
            foreach (DataRow dr in EvneTro.Cache.Tag.loadTagCache().Rows)
            {
                // Tag names are escaped and joined as regex alternatives, so each name matches
                // literally. For names "cms" and "web" the pattern becomes "cms|web".
                tagwhere += "|"+System.Text.RegularExpressions.Regex.Escape(dr["name"].ToString());
            }
            // With no tags the run is returned unchanged, which also keeps Substring(1) below from
            // failing on an empty string.
            if (tagwhere == "") return m.ToString();
            // Drops the leading "|" that the loop leaves in front of the first name.
            tagwhere = tagwhere.Substring(1);
            // Alternatives are tried in cache row order at each position. With "web" listed before
            // "website", the text "website" links only its first three letters.
            return System.Text.RegularExpressions.Regex.Replace(m.ToString(), tagwhere, new System.Text.RegularExpressions.MatchEvaluator(tagLink), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
        }
        private static string tagLink(System.Text.RegularExpressions.Match m)
        {
            // Finds the tag row whose name equals the matched text, with sqlEscape quoting it so a
            // name like O'Neil stays a valid filter literal. When no row is found the text is
            // returned as is.
            DataRow[] dr = EvneTro.Cache.Tag.loadTagCache().Select("name='" + sqlEscape(m.ToString()) + "'");
            if(dr.Length==0)return m.ToString();
            // Builds the inline style from the row. Bold with color red gives
            // style='font-weight:700;color:red', and neither gives style='', wrapped around the
            // matched text in an <a> pointing at the row's url.
            string style=string.Empty;
            if(dr[0]["isbold"].ToString()=="True")
            {
                style+="font-weight:700;";
            }
            if (dr[0]["color"].ToString() != "")
            {
                style += "color:" + dr[0]["color"].ToString();
            }
            return string.Format("<a href=\"{0}\" style='"+style+"'>{1}</a>", dr[0]["url"].ToString(), m.ToString());
        }

        /* -------------------------------------------------------
         *  网站全局变量
         * -----------------------------------------------------*/

        public string _siteU
        {
            // Returns the same value as _siteUrl: the request host name.
            get
            {
                return getUrlHost;
            }

        }
        public string _siteN
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigName;
            }

        }
        public string _siteT
        {
            get
            {
                // Builds the page title text from the configured site name followed directly by
                // the product's title string, with no separator added here.
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigName + EvneTro.CoreCalls.RenroraProduct.getPageTitleCopyright();
            }
        }
        public string _siteLogo
        {
            get
            {
                // An empty configured logo falls back to "/Images/logo.gif". Otherwise the file
                // name is served from "/UpLoad/Ico/", so "a.png" gives "/UpLoad/Ico/a.png".
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigLogo == "" ? "/Images/logo.gif" : "/UpLoad/Ico/" + EvneTro.CoreCalls.GetSiteConfig.siteConfigLogo;
            }

        }
        public string _siteCopyright
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigCopyright;
            }
        }
        public string _siteD
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigDescription;
            }
        }
        public string _siteK
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigKeyword;
            }
        }
        public string _siteCode
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigStatiscode;
            }
        }
        public string _siteNotice
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigNotice;
            }

        }
        public string _siteSuffix
        {
            get
            {
                // Every URL builder reads this value. The stored value "none" maps to an empty
                // suffix, and any other value gets a leading dot, so "html" becomes ".html". An
                // empty stored value gives ".", which still selects the suffix style of link.
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigSuffix.ToString()=="none"?"":"." + EvneTro.CoreCalls.GetSiteConfig.siteConfigSuffix.ToString();
            }

        }
        public string _siteTemplate
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigTemplate;
            }
        }
        public string _siteIcp
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigIcp;
            }
        }
        public string _siteUrl
        {
            get
            {
                return getSiteUrl;
            }
        }
        public bool _siteVisitCount
        {
            get
            {
                return EvneTro.CoreCalls.GetSiteConfig.siteConfigIsVisit;
            }
        }
        public string _onlineTools
        {
            get
            {
                return EvneTro.CoreCalls.OnlineTools.getOnlineTools;
            }

        }
        public string _softName
        {
            get
            {
                return EvneTro.CoreCalls.RenroraProduct.getMark();
            }
        }
        public string _softEdition
        {
            get
            {
                // Returns HTML rather than plain text: the product name followed by the edition
                // wrapped in an orange font element.
                return EvneTro.CoreCalls.RenroraProduct.getProductName() + " <font style='color:#f90;'>" + EvneTro.CoreCalls.RenroraProduct.getProductEdition() + "</font>";
            }
        }
        
        public string _visitPage
        {
            get
            {
                // Each _visit property counts rows with the always-true filter "1=1", so it
                // reports the table's total and returns it as a string.
                return EvneTro.Data.Page.GetCount("1=1").ToString();
            }

        }
        public string _visitPic
        {
            get
            {
                return EvneTro.Data.Pic.GetCount("1=1").ToString();
            }

        }
        public string _visitArticle
        {
            get
            {
                return EvneTro.Data.Article.GetCount("1=1").ToString();
            }

        }
        public string _visitProduct
        {
            get
            {
                return EvneTro.Data.Product.GetCount("1=1").ToString();
            }

        }
        public string _visitDownload
        {
            get
            {
                return EvneTro.Data.Download.GetCount("1=1").ToString();
            }

        }
        public string _visitVideo
        {
            get
            {
                return EvneTro.Data.Video.GetCount("1=1").ToString();
            }

        }
        public string _visitJob
        {
            get
            {
                return EvneTro.Data.Job.GetCount("1=1").ToString();
            }

        }
        public string _visitMember
        {
            get
            {
                return EvneTro.Data.Member.GetCount("1=1").ToString();
            }

        }


        public string _corpName
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpName;
            }
        }
        public string _corpTel
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpTel;
            }
        }
        public string _corpFox
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpFox;
            }
        }
        public string _corpEmail
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpEmail;
            }
        }
        public string _corpSeat
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpSeat;
            }
        }
        public string _corpAddress
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpAddress;
            }
        }
        public string _corpIndustry
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpIndustry;
            }
        }

        public string _corpInfo
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpInfo;

            }
        }
        public string _corpDeal
        {
            get
            {
                return EvneTro.CoreCalls.GetCompany.corpDeal;

            }
        }

        //会员
        public bool _isMemberLogin
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.MemberLogin;
            }
        }
        public string _memberID
        {
            get
            {
                // An empty member id becomes "0"; any other id passes through unchanged.
                return EvneTro.CoreCalls.MemberControl.nowMemberID == "" ? "0" : EvneTro.CoreCalls.MemberControl.nowMemberID;
            }
        }

        public string _memberClassID
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberClassID;
            }
        }
        public string _memberClassName
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberClassName;
            }
        }
        public string _memberName
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberName;
            }
        }
        public string _memberPic
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberPic;
            }
        }
        public string _memberRealName
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberRealName;
            }
        }
        public string _memberSex
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberSex;
            }
        }
        public string _memberAge
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberAge;
            }
        }
        public string _memberEmail
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberEmail;
            }
        }
        public string _memberPhone
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberPhone;
            }
        }
        public string _memberSeat
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberSeat;
            }
        }
        public string _memberGold
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberGold;
            }
        }
        public string _memberAddtime
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberAddtime;
            }
        }
        public string _memberLastLoginTime
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberLastLoginTime;
            }
        }
        public string _memberLastLoginIP
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberLastLoginIP;
            }
        }
        public string _memberLastLoginIPCity
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberLastLoginIPCity;
            }
        }
        public string _memberLoginNumber
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberLoginNumber;
            }
        }
        public string _memberOnline
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberOnline;
            }
        }
        public string _memberExplain
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberExplain;
            }
        }
        public string _memberNickName
        {
            get
            {
                return EvneTro.CoreCalls.MemberControl.nowMemberNickname;
            }
        }

        /* -------------------------------------------------------
         *  网站全局运行
         * -----------------------------------------------------*/
        public string _pageLoadTime = string.Empty;



        /* -------------------------------------------------------
         *  标签函数封装
         * -----------------------------------------------------*/
        //底部标签
        public DataTable _bottomLink
        {
            get
            {
                return EvneTro.Cache.Bottom.loadBottomCache();
            }

        }

        //banner列表
        public DataTable _slideListDat(string naviid)
        {
            // Picks the slides for a navigation entry and falls back to the site-wide set stored
            // under naviid '0'. For naviid "5" with two slides those two rows are returned. With
            // none, or with an empty naviid, the '0' rows are returned, and that set may itself be
            // empty.
            DataTable dat = EvneTro.Cache.Slide.loadSlideCache();
            if (naviid != "")
            {
                // The same filter runs once to test for rows and again to keep them.
                if (DatHelper.DatSelect(dat, "naviid='" + sqlEscape(naviid) + "'").Rows.Count > 0)
                {
                    dat = DatHelper.DatSelect(dat, "naviid='" + sqlEscape(naviid) + "'");
                }
                else
                {
                    dat = DatHelper.DatSelect(dat, "naviid='0'");
                }
            }
            else
            {
                dat = DatHelper.DatSelect(dat, "naviid='0'");
            }

            return dat;
        }

        //文字友链标签
        public DataTable _textLink
        {
            get
            {
                return EvneTro.Cache.Link.loadTextLinkCache();
            }

        }
        //图片友链标签
        public DataTable _picLink
        {
            get
            {
                return EvneTro.Cache.Link.loadPicLinkCache();
            }

        }

        //得到搜索排行
        public static DataTable getSearchKey
        {
            get
            {
                return EvneTro.Cache.VisitSearch.loadVisitSearchCache();
            }
        }

        //得到父栏目
        public DataTable getParentNavi
        {
            get
            {
                // Top-level entries are those with parent '0' and ishide 0. Each gets a url
                // column, taken from its jump link when one is set.
                DataTable dat = DatHelper.DatSelect(EvneTro.Cache.NaviBar.loadNaviBarCache(), "[parent]='0' and ishide=0");
                dat.Columns.Add("url", Type.GetType("System.String"));
                foreach (DataRow dr in dat.Rows)
                {
                    if (dr["jumplink"].ToString() != "")
                    {
                        dr["url"] = dr["jumplink"].ToString();
                    }
                    else
                    {
                        // A parent entry links to its first visible child rather than to itself.
                        // A parent with no visible child links to itself.
                        if (dr["isparent"].ToString() != "0")
                        {
                            // "First" means the first matching row in cache order. A parent 3
                            // whose visible children are listed as 9 then 7 links to
                            // getNaviUrl("9").
                            DataTable dat2 = DatHelper.DatSelect(EvneTro.Cache.NaviBar.loadNaviBarCache(), "[parent]='" + dr["id"].ToString() + "' and ishide=0");
                            dr["url"] = dat2.Rows.Count > 0 ? getNaviUrl(dat2.Rows[0]["id"].ToString()) : getNaviUrl(dr["id"].ToString());
                        }
                        else
                        {
                            dr["url"] = getNaviUrl(dr["id"].ToString());
                        }
                    }
                }
                return dat;
            }
        }


        //得到id栏目
        public DataTable getIdNavi(string toID)
        {
            // Returns the visible entry whose id equals toID, with a url from its jump link or its
            // alias link. A hidden or unknown id gives an empty table.
            DataTable dat = DatHelper.DatSelect(EvneTro.Cache.NaviBar.loadNaviBarCache(), "[id]='" + sqlEscape(toID) + "' and ishide=0");
            dat.Columns.Add("url", Type.GetType("System.String"));
            foreach (DataRow dr in dat.Rows)
            {
                if (dr["jumplink"].ToString() != "")
                {
                    dr["url"] = dr["jumplink"].ToString();
                }
                else
                {
                    dr["url"] = getNaviUrl(dr["id"].ToString());
                }
            }
            return dat;
        }

        //得到子栏目(父parent)
        public DataTable getParentIDNavi(string naviID)
        {
            // Lists the visible direct children of naviID, building each url the same way as
            // getIdNavi. Unlike getParentNavi, a child that has its own children links to itself.
            DataTable dat = DatHelper.DatSelect(EvneTro.Cache.NaviBar.loadNaviBarCache(), "[parent]='" + sqlEscape(naviID) + "' and ishide=0");
            dat.Columns.Add("url", Type.GetType("System.String"));
            foreach (DataRow dr in dat.Rows)
            {
                if (dr["jumplink"].ToString() != "")
                {
                    dr["url"] = dr["jumplink"].ToString();
                }
                else
                {
                    dr["url"] = getNaviUrl(dr["id"].ToString());
                }
            }
            return dat;
        }

        //得到栏目中文名字
        public static string getNaviName(string naviid)
        {
            // This helper and the ones below each read one field of a navigation entry through
            // NaviControl.getNaviInfo, with the field named by the second argument.
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "name");
        }
        //得到栏目英文名字
        public static string getNaviEn_Name(string naviid)
        {
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "en_name");
        }
        //根据naviid得到parentname
        public static string getParentName(string naviid)
        {
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "parentname");
        }
        //根据naviid得到parenten_name
        public static string getParentEn_Name(string naviid)
        {
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "parenten_name");
        }
        //根据naviid得到父栏目ID
        public static string getParenID(string naviid)
        {
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "parent");
        }
        //根据naviid得到rewrite栏目别名
        public static string getRewrite(string naviid)
        {
            // The alias is lowercased here, so every URL builder emits lowercase aliases whatever
            // case they are stored in.
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "rewrite").ToString().ToLower();
        }
        //根据naviid得到关键字
        public static string getKey(string naviid)
        {
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "keyword").ToString();
        }
        //根据naviid得到描述
        public static string getDescription(string naviid)
        {
            return EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "description").ToString();
        }
        //根据naviid得到栏目模型是否有子栏目
        public static int getIsParent(string naviid)
        {
            // int.Parse throws FormatException if the stored value is empty or not a whole number;
            // getPagesize below behaves the same.
            return int.Parse(EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "isparent").ToString());
        }
        //根据naviid得到栏目分页大小
        public static int getPagesize(string naviid)
        {
            return int.Parse(EvneTro.CoreCalls.NaviControl.getNaviInfo(naviid, "pagesize").ToString());
        }


        /* -------------------------------------------------------
         *  功能函数
         * -----------------------------------------------------*/
        //统计访客
        public void setVisit(HttpContext httpContext, int naviid)
        {
            // Returns without touching the database when visit counting is off in the site
            // configuration.
            if (!EvneTro.CoreCalls.GetSiteConfig.siteConfigIsVisit) return;

            // RawUrl includes the query string, so "/news/?p=1" and "/news/?p=2" are counted as
            // different pages.
            string pageUrl = httpContext.Request.RawUrl;
            // The escaped copy goes into SQL text, while the unescaped pageUrl is stored on a new
            // row.
            string sqlPageUrl = sqlEscape(pageUrl);

            // One row stands for one URL, one IP and one calendar day, since datediff(day,
            // addtime, getdate())=0 keeps only rows added today by the database clock. A repeat
            // view the same day raises number by one, and the first view on the next day adds a
            // fresh row starting at 1.
            if (EvneTro.Data.Visit_Site.Exists(" pageurl = '" + sqlPageUrl + "' AND ip='" + sqlEscape(Probe.GetIP()) + "'  AND datediff(day,addtime,getdate())=0 "))
            {
                EvneTro.Data.Visit_Site.ComplexSQL("update [Visit_Site] set number=number+1,updatetime=getdate() WHERE  pageurl = '" + sqlPageUrl + "' AND datediff(day,addtime,getdate())=0 AND ip='" + sqlEscape(Probe.GetIP()) + "' ");
            }
            else
            {
                Model.Visit_Site _VisitSite = new EvneTro.Model.Visit_Site();
                _VisitSite.ip = Probe.GetIP();
                _VisitSite.os = Probe.GetSystemCheck();
                _VisitSite.pageurl = pageUrl;
                _VisitSite.browser = Probe.GetBrowser();
                // Saves the referrer URL in pagename, or an empty string when the request has no
                // referrer.
                _VisitSite.pagename = httpContext.Request.UrlReferrer == null ? "" : httpContext.Request.UrlReferrer.ToString();
                _VisitSite.naviid = naviid;
                _VisitSite.addtime = DateTime.Now;
                _VisitSite.number = 1;
                _VisitSite.updatetime = DateTime.Now;
                EvneTro.Data.Visit_Site.Add(_VisitSite);
            }
        }

        /// <summary>
        /// Doubles single quotes so a value can sit inside a '...' literal in SQL text or a
        /// DataTable filter: O'Neil becomes O''Neil. null becomes an empty string, and nothing else
        /// in the value is changed.
        /// </summary>
        private static string sqlEscape(string value)
        {
            return value == null ? "" : value.Replace("'", "''");
        }


        /* -------------------------------------------------------
         *  数据查询
         * -----------------------------------------------------*/
        //单页数据

        public string _getPage(string where, int cutstr)
        {
            // Takes the first page row that matches where, ordered by id ascending, strips its
            // HTML and shortens it to cutstr with ".." as the tail. When nothing matches, Rows[0]
            // throws IndexOutOfRangeException.
            return cutText(RemoveHtml(EvneTro.Data.Page.GetList(1, where, "id asc").Rows[0]["content"].ToString()), cutstr, "..");
        }
        public DataTable _getPageItem(int count, string where, string order)
        {
            return EvneTro.Data.Page_Item.GetList(count, where, order);
        }

        //图集数据
        public DataTable _getPic(int count, string where, string order)
        {
            // view_Pic rows go through setUrlRow, as do the article, product, download, video and
            // job lists, so those results carry url and diytitle columns. The other lists here are
            // returned as read.
            return setUrlRow(EvneTro.Data._ViewQuery.GetList("view_Pic", count, "*", where, order));
        }
        public DataTable _getPicSet(int count, string where, string order)
        {
            return EvneTro.Data.Pic_Pic.GetList(count, where, order);
        }
        public DataTable _getPicReview(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_PicReview", count, "*", where, order);
        }

        // 文章
        public DataTable _getArticle(int count, string where, string order)
        {
            // The where and order strings are handed on unchanged, so callers must supply
            // condition and ordering text that is valid for the named view.
            return setUrlRow(EvneTro.Data._ViewQuery.GetList("view_Article", count, "*", where, order));
        }
        public DataTable _getArticlePic(int count, string where, string order)
        {
            return EvneTro.Data.Article_Pic.GetList(count, where, order);
        }
        public DataTable _getArticleReview(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_ArticleReview", count, "*", where, order);
        }


        //产品数据
        public DataTable _getProduct(int count, string where, string order)
        {
            return setUrlRow(EvneTro.Data._ViewQuery.GetList("view_Product", count, "*", where, order));
        }
        public DataTable _getProductItem(int count, string where, string order)
        {
            return EvneTro.Data.Product_Item.GetList(count, where, order);
        }
        public DataTable _getProductPic(int count, string where, string order)
        {
            return EvneTro.Data.Product_Pic.GetList(count, where, order);
        }
        public DataTable _getProductReview(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_ProductReview", count, "*", where, order);
        }
        public DataTable _getProductClass(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_ProductClass", count, "*", where, order);
        }
        public DataTable _getProductBrand(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_ProductBrand", count, "*", where, order);
        }
        public DataTable _getProductOrder(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_ProductOrder", count, "*", where, order);
        }

        //下载数据
        public DataTable _getDownload(int count, string where, string order)
        {
            return setUrlRow(EvneTro.Data._ViewQuery.GetList("view_DownLoad", count, "*", where, order));
        }
        public DataTable _getDownloadPic(int count, string where, string order)
        {
            return EvneTro.Data.DownLoad_Pic.GetList(count, where, order);
        }
        public DataTable _getDownloadReview(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_DownLoadReview", count, "*", where, order);
        }
        public DataTable _getDownloadClass(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_DownLoadClass", count, "*", where, order);
        }



        //视频数据
        public DataTable _getVideo(int count, string where, string order)
        {
            return setUrlRow(EvneTro.Data._ViewQuery.GetList("view_Video", count,"*", where, order));
        }
        public DataTable _getVideoReview(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_VideoReview", count, "*", where, order);
        }



        //招聘数据
        public DataTable _getJob(int count, string where, string order)
        {
            return setUrlRow(EvneTro.Data._ViewQuery.GetList("view_Job", count, "*", where, order));
        }
        public DataTable _getJobEngage(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_JobEngage", count, "*", where, order);
        }

        
        //留言数据
        public DataTable _getMessage(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_Message", count, "*", where, order);
        }
        public DataTable _getMessageReply(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_MessageReply", count, "*", where, order);
        }

        //在线工具数据
        public DataTable _getOnlineTools
        {
            get
            {
                // Reads view_OnlineTools with count 0 and an empty filter, sorted by orderid
                // ascending.
                return EvneTro.Data._ViewQuery.GetList("view_OnlineTools", 0, "*", "", "orderid asc");
            }
        }
        public DataTable _getOnlineToolsType
        {
            get
            {
                // Reads tool types with the filter "1=1", that is with no condition, in id order.
                return EvneTro.Data.Online_Tools_Type.GetList(0, "1=1", "id asc");
            }
        }

        
        //会员数据
        public DataTable _getMember(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_Member", count, "*", where, order);
        }
        public DataTable _getMemberClass(int count, string where, string order)
        {
            return EvneTro.Data._ViewQuery.GetList("view_MemberClass", count, "*", where, order);
        }




        //公告数据
        public DataTable _getNotice(int count, string where, string order)
        {
            // Notices come straight from the Notice table rather than a view and get no url
            // column; links to them are built with getNoticeUrl.
            return EvneTro.Data.Notice.GetList(count, where, order);
        }
    }
}
