/*
 * Answers navigation and URL-rewrite lookups against the cached navigation-bar table, and
 * regenerates the rewrite rule file from the database view. Most lookups filter the cached table
 * by its rewrite slug or its id and read one column of the first matching row. When no row matches
 * they return an empty string, or "0" in getNaviInfo. updateNaviRewriteXml instead queries
 * view_NaviBar directly and writes XmlConfig\NaviRewrite.config, choosing directory-style or
 * suffix-style URL patterns from the configured site suffix. That file reflects the rows only as
 * of the last call.
 */
using System;
using System.Data;
using System.Text;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// All members are static and keep no state of their own; each lookup goes through
    /// Cache.NaviBar.loadNaviBarCache on every call.
    /// </summary>
    public class NaviControl
    {
        /// <summary>
        /// True when at least one cached navigation row has this rewrite slug; the URL is
        /// lowercased before it is put into the filter.
        /// </summary>
        public static bool isRewriteUrlNone(string url)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[rewrite]='" + url.ToString().ToLower() + "'");
            if (dt.Rows.Count > 0)
            {
                return true;
            }
            else
            {
                return false;
            }
        }

        /// <summary>
        /// Returns the templatelist column of the first row whose rewrite slug equals the
        /// lowercased URL, or an empty string when none matches; getRewriteTemplateInfo does the
        /// same for templateinfo.
        /// </summary>
        public static string getRewriteTemplateList(string url)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[rewrite]='" + url.ToString().ToLower() + "'");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["templatelist"].ToString();
            }
            else
            {
                return "";
            }
        }
        public static string getRewriteTemplateInfo(string url)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[rewrite]='" + url.ToString().ToLower() + "'");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["templateinfo"].ToString();
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// Looks the row up by id, not by slug, and returns its templatelist value; an unknown id
        /// gives an empty string.
        /// </summary>
        public static string getIDRewrite(string naviid)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[id]='" + naviid + "'");
            if (dt.Rows.Count > 0)
            {
               return dt.Rows[0]["templatelist"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Returns whatever column field names for the row with this id. An unknown id gives "0"
        /// rather than an empty string, and a field name that is not in the table makes the row
        /// indexer throw.
        /// </summary>
        public static string getNaviInfo(string naviid,string field)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[id]='" + naviid + "'");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0][field].ToString();
            }
            else
            {
                return "0";
            }
        }
       
        /// <summary>
        /// Maps a slug back to the row's id; unlike isRewriteUrlNone, the slug is used as passed,
        /// without lowercasing.
        /// </summary>
        public static string getRewriteID(string rewrite)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[rewrite]='" + rewrite + "'");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["id"].ToString();
            }
            else
            {
                return "";
            }
        }

        /// <summary>
        /// Precondition: the id must exist in the cache. With no matching row, Rows[0] throws
        /// instead of returning a default as the other lookups do.
        /// </summary>
        public static string getModuleID(string naviid)
        { 
            return Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[id]='" + naviid + "'").Rows[0]["moduleid"].ToString();           
        }

        /// <summary>
        /// Matches on both the id and the lowercased templatelist, then returns that row's
        /// rewritelist in lowercase. The result is empty when the pair does not match, for example
        /// when the row uses a different template. getID_TempLate_RewriteList_Info does the same
        /// with templateinfo and rewriteinfo.
        /// </summary>
        public static string getID_TempLate_RewriteList_List(string naviid, string template)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[id]='" + naviid + "' and [templatelist]='" + template.ToLower() + "'");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["rewritelist"].ToString().ToLower();
            }
            else
            {
                return "";
            }
        }

        public static string getID_TempLate_RewriteList_Info(string naviid, string template)
        {
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[id]='" + naviid + "' and [templateinfo]='" + template.ToLower() + "'");
            if (dt.Rows.Count > 0)
            {
                return dt.Rows[0]["rewriteinfo"].ToString().ToLower();
            }
            else
            {
                return "";
            }
        }
        //取rewritelist及rewriteinfo
        public static string getRewriteList(string rewrite)
        {
            // A non-empty templatelist wins over rewritelist, the same choice updateNaviRewriteXml
            // makes for the page attribute. Every ".aspx" occurrence is removed, so
            // "NewsList.aspx" comes back as "NewsList", while a rewritelist value is returned
            // unchanged.
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[rewrite]='" + rewrite + "'");
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["templatelist"].ToString() != "")
                {
                    return dt.Rows[0]["templatelist"].ToString().Replace(".aspx", "");
                }
                else
                {
                    return dt.Rows[0]["rewritelist"].ToString();
                }
            }
            else
            {
                return "";
            }
        }
        public static string getRewriteInfo(string rewrite)
        {
            // Same precedence for the detail page: templateinfo with ".aspx" stripped if it is
            // set, otherwise rewriteinfo as stored.
            DataTable dt = Common.DatHelper.DatSelect(Cache.NaviBar.loadNaviBarCache(), "[rewrite]='" + rewrite + "'");
            if (dt.Rows.Count > 0)
            {
                if (dt.Rows[0]["templateinfo"].ToString() != "")
                {
                    return dt.Rows[0]["templateinfo"].ToString().Replace(".aspx", "");
                }
                else
                {
                    return dt.Rows[0]["rewriteinfo"].ToString();
                }
            }
            else
            {
                return "";
            }
        }
        /// <summary>
        /// 生成URL伪静态的XML信息
        /// </summary>
        public static void updateNaviRewriteXml()
        {
            // Reads every navigation row straight from the view rather than from the cache,
            // ordered by orderid then id, so rule groups appear in menu order.
            DataTable dt = Data._ViewQuery.GetList("view_NaviBar", 0, "*", "", "orderid asc,id asc");
            StringBuilder sb = new StringBuilder();

            sb.AppendLine("<?xml version=\"1.0\"?>");
            sb.AppendLine("<configuration>");
            // With suffix "none", URLs are directory-style, such as /news/2/; any other setting
            // produces flat names such as /news-2.html, built with suffixtag.
            if (GetSiteConfig.siteConfigSuffix == "none")
            {
                foreach (DataRow dr in dt.Rows)
                {
                    string rewritelist = dr["rewritelist"].ToString();
                    string rewriteinfo = dr["rewriteinfo"].ToString();
                    // A custom template, when set, becomes the target page for the list or info
                    // rules, the same precedence getRewriteList and getRewriteInfo apply.
                    if (dr["templatelist"].ToString() != "")
                        rewritelist = dr["templatelist"].ToString();
                    if (dr["templateinfo"].ToString() != "")
                        rewriteinfo = dr["templateinfo"].ToString();
                    // The row name goes into an XML comment so each group of rules can be traced
                    // back to its navigation entry; rows whose moduleid is not 1 to 8 get only
                    // this comment.
                    sb.AppendLine("<!-- " + dr["name"].ToString() + " -->");
                      switch (dr["moduleid"].ToString())
                    {
                        // Module 1 maps just the bare slug to the list page with naviid, with no
                        // paging or detail rules.
                        case "1":
                            {
                                // Query strings use &amp; because they sit inside an XML
                                // attribute; a bare & would make the file unreadable as XML.
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//栏目模块
                            }
                            break;
                        // Modules 2, 3 and 6 share one layout: a paged list, a detail rule with
                        // toid, then the bare slug. Example: rewrite "news", id 5 and list page
                        // "NewsList.aspx" give reg "/news/(\d+)/" and page
                        // "NewsList.aspx?naviid=5&amp;page=$1", so the captured number becomes
                        // page.
                        case "2":
                        case "3":
                        case "6":
                             {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//列表模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/info/(\\d+)/\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//列表模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//列表模块
                             }
                            break;
                        // Module 4 adds a three-number pattern whose captures become page, classid
                        // and brandid, so /prod/2/7/9/ gives page=2, classid=7 and brandid=9. It
                        // is written before the one-number paging rule, and the bare slug comes
                        // last in the group.
                        case "4":
                            {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/(\\d+)/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1&amp;classid=$2&amp;brandid=$3\" />");//产品系统
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//产品系统
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/info/(\\d+)/\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//产品系统
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//产品系统
                            }
                            break;
                        // Module 5 has paging with a class filter, plain paging, a file rule that
                        // always targets DownloadFile.aspx with downid, and the usual detail and
                        // bare rules.
                        case "5":
                             {
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1&amp;classid=$2\" />");//下载模块
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//下载模块
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/file/(\\d+)/\" page=\"DownloadFile.aspx?naviid=" + dr["id"].ToString() + "&amp;downid=$1\" />");//下载模块
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/info/(\\d+)/\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//下载模块
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//下载模块
                             }
                            break;
                        // Module 7 adds an engage rule to the fixed page JobEngage.aspx carrying
                        // jobid, alongside the paging, detail and bare rules.
                        case "7":
                            {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//招聘模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/engage/(\\d+)/\" page=\"JobEngage.aspx?naviid=" + dr["id"].ToString() + "&amp;jobid=$1\" />");//招聘模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/info/(\\d+)/\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//招聘模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//招聘模块
                            }
                            break;
                        // Module 8 has only paged and bare list rules and no detail page.
                        case "8":
                            {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/(\\d+)/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//用户评论模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "/\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//用户评论模块
                            }
                            break;  
                    }
                }
            }
            else
            {
                // suffixtag is the configured extension with a leading dot, so "html" becomes
                // ".html"; it is appended after the slug and any dash-separated numbers.
                string suffixtag = "." + GetSiteConfig.siteConfigSuffix;
                foreach (DataRow dr in dt.Rows)
                {
                    string rewritelist = dr["rewritelist"].ToString();
                    string rewriteinfo = dr["rewriteinfo"].ToString();
                    if (dr["templatelist"].ToString() != "")
                        rewritelist = dr["templatelist"].ToString();
                    if (dr["templateinfo"].ToString() != "")
                        rewriteinfo = dr["templateinfo"].ToString();
                    sb.AppendLine("<!-- " + dr["name"].ToString() + " -->");
                    switch (dr["moduleid"].ToString())
                    {
                        case "1":
                            {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//栏目模块
                           
                            }
                            break;
                        case "2":
                        case "3":
                        case "6":
                             {
                                 // Example: rewrite "news", id 5 and suffix "html" give reg
                                 // "/news-(\d+).html" with page=$1 and "/news-info-(\d+).html"
                                 // with toid=$1. In this style the numbers follow dashes instead
                                 // of slashes.
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//列表模块
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-info-(\\d+)" + suffixtag + "\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//列表模块
                                 sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//列表模块
                             }
                            break;
                        case "4":
                            {
                                // The flat-style product rule keeps the same capture order as the
                                // directory style: page, classid, brandid.
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)-(\\d+)-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1&amp;classid=$2&amp;brandid=$3\" />");//产品系统
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//产品系统
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-info-(\\d+)" + suffixtag + "\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//产品系统
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//产品系统
                                                        
                            }
                            break;
                        case "5":
                            { 
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1&amp;classid=$2&amp;\" />");//下载模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//下载模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-file-(\\d+)" + suffixtag + "\" page=\"DownloadFile.aspx?naviid=" + dr["id"].ToString() + "&amp;downid=$1\" />");//下载模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-info-(\\d+)" + suffixtag + "\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//下载模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//下载模块
                            }
                            break;
                        case "7":
                            {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//招聘模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-engage-(\\d+)" + suffixtag + "\" page=\"JobEngage.aspx?naviid=" + dr["id"].ToString() + "&amp;jobid=$1\" />");//招聘模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-info-(\\d+)" + suffixtag + "\" page=\"" + rewriteinfo + "?naviid=" + dr["id"].ToString() + "&amp;toid=$1\" />");//招聘模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");                            
                            }
                            break;
                        case "8":
                            {
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + "-(\\d+)" + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "&amp;page=$1\" />");//用户评论模块
                                sb.AppendLine("<suffix reg=\"/" + dr["rewrite"].ToString() + suffixtag + "\" page=\"" + rewritelist + "?naviid=" + dr["id"].ToString() + "\" />");//用户评论模块
                            }
                            break;
                    }
                    
                }
            }
            // The closing tag is appended after both branches, so the root element is closed even
            // when the view returns no rows or only unknown modules.
            sb.AppendLine("</configuration>");
            // The finished text is written under the application root at
            // XmlConfig\NaviRewrite.config in one call, after the whole document has been built in
            // memory.
            Common.FileHelper.WriteFile(Common.Utils.getRootPath() + "XmlConfig\\NaviRewrite.config", sb.ToString());
        }
    }
}
