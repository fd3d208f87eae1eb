/*
 * Handles AJAX commands for managing navigation sections. The request passes four boolean checks,
 * then the posted "com" field picks one of nine private operations. Each operation reads its
 * inputs from posted form fields through Utils and returns a short status string, which is written
 * back as plain text. The operations delete a section along with its module content and files,
 * swap a section's order with a neighbour, edit its keyword or description, check whether a name
 * is taken, refresh caches, or seed a section with rows fetched from a web service. Handlers that
 * change sections refresh the NaviBar cache first and then regenerate the rewrite XML through
 * NaviControl.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Stateless handler with no fields: every value it works on comes from the current request's
    /// form, so a maintainer can treat each call as independent.
    /// </summary>
    public class Navi : IHttpHandler
    {

        /// <summary>
        /// Each guard returns before anything is written. A request that fails any of the four
        /// checks therefore gets an empty body, and its ContentType is never set to text/plain.
        /// </summary>
        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl)
                return;
            if (!Utils.isPost)
                return;
            if (!Utils.isPostValue)
                return;
            if (!UserControl.UserLogin)
                return;

            // Starts empty so that a command matching no case, including a missing one, produces
            // an empty response rather than a status code.
            string AjaxString = "";
            string Command = Utils.getFormString("com");
            // Lower-casing makes the match case-insensitive, so "DelNavi" and "DELNAVI" both reach
            // delNavi; every case label is written in lower case to match.
            switch (Command.ToLower())
            {
                case "delnavi":
                    AjaxString = delNavi();
                    break;
                case "upward":
                    AjaxString = upwardNavi();
                    break;
                case "downward":
                    AjaxString = downwardNavi();
                    break;
                case "promotion":
                    AjaxString = updatePromotion();
                    break;
                case "isnaviexist":
                    AjaxString = isNaviExist();
                    break;
                case "updatenavicache":
                    AjaxString = updateNaviCache();
                    break;
                case "updatepagecache":
                    AjaxString = updatePageCache();
                    break;
                case "updatenavirewrite":
                    AjaxString = updateNaviRewrite();
                    break;
                case "addpreliminarydata":
                    AjaxString = addPreliminaryData();
                    break;
                default:
                    break;
            }
            // Reached only after the guards pass. Callers read the status from the body: usually
            // "1" for done and "0" for not done, plus "2" from the ordering commands.
            context.Response.ContentType = "text/plain";
            context.Response.Write(AjaxString);
        }
        #region  新建栏目初始化数据
         /// <summary>
        /// 新建栏目初始化数据
         /// </summary>
         /// <returns></returns>
        private string addPreliminaryData()
        {
            // Calls getPreliminaryData on the web service, passing the posted moduleid, and casts
            // the result to a DataTable. Module "1" writes the first row into the section's single
            // page, updating it if one exists and adding it if not. Modules "2" to "8" add one
            // record per returned row into that module's table, always under the posted naviid.
            string siteurl = @"http://service.vendor.example/PreliminaryData.asmx";
            string NameSpace = "Service.Web";
            string ClassName = "PreliminaryData";
            string MethodName = "getPreliminaryData";
            // "0" is what the caller gets when the service returns no rows or when moduleid
            // matches none of the cases below.
            string retStr = "0";
            DataTable dt =(DataTable)WebServiceHelper.loadWebservice(siteurl, NameSpace, ClassName, MethodName, Utils.getFormString("moduleid"));
            if (dt.Rows.Count > 0)
            {
                // The same moduleid that was sent to the service picks the model type, so the
                // columns read from each row must match that module's shape, for example filename
                // and filesize for module "5".
                switch (Utils.getFormString("moduleid"))
                {
                    case "1":
                        //链接
                        Model.Page page = new Model.Page();
                        // The lookup is by naviid alone, so a section holds at most one page here.
                        // For naviid=12 with an existing page, that page is loaded and
                        // overwritten; otherwise a fresh Page is filled and added.
                        if (Data.Page.Exists("naviid=" + Utils.getFormInt("naviid")))
                        {
                            page = Data.Page.GetModel("naviid", Utils.getFormInt("naviid"));
                            // Overwriting an existing page also resets addtime to now and clicks
                            // to 0, so the page's earlier add time and click count are not kept.
                            page.addtime = System.DateTime.Now;
                            page.clicks = 0;
                            // Only row 0 is used for a page; any further rows the service returns
                            // are ignored in this case.
                            page.content = dt.Rows[0]["content"].ToString();
                            page.memberid = 0;
                            page.naviid = Utils.getFormInt("naviid");
                            page.picpath = dt.Rows[0]["picpath"].ToString();
                            page.title = dt.Rows[0]["title"].ToString();
                            page.updatetime = System.DateTime.Now;
                            page.userid = 0;
                            // Here "1" depends on Update returning true. A failed update leaves
                            // retStr at "0".
                            if (Data.Page.Update(page))
                            {
                                retStr = "1";
                            }
                        }
                        else
                        {
                            page.addtime = System.DateTime.Now;
                            page.clicks = 0;
                            page.content = dt.Rows[0]["content"].ToString();
                            page.memberid = 0;
                            page.naviid = Utils.getFormInt("naviid");
                            page.picpath = dt.Rows[0]["picpath"].ToString();
                            page.title = dt.Rows[0]["title"].ToString();
                            page.updatetime = System.DateTime.Now;
                            page.userid = 0;
                            ReturnInfo submitReturninfo = Data.Page.Add(page);
                            // On the add path, the ReturnInfo's IsSuccessed flag decides between
                            // "1" and "0".
                            if (submitReturninfo.IsSuccessed)
                            {
                                retStr = "1";
                            }
                        }
                        break;
                    case "2":
                        //单图
                        Model.Pic pic=new Model.Pic ();
                        // One Pic instance is refilled on every row and handed to Add each time.
                        // Every field is assigned before each Add, so no value carries over from
                        // the previous row.
                        foreach (DataRow dr in dt.Rows)
                        {
                            pic.addtime = System.DateTime.Now;
                            pic.attribute1 = true;
                            pic.attribute2 = true;
                            pic.attribute3 = true;
                            pic.clicks = 0;
                            pic.content = dr["content"].ToString();
                            pic.description = dr["description"].ToString();
                            pic.keyword = dr["keyword"].ToString();
                            pic.memberid = 0;
                            pic.naviid = Utils.getFormInt("naviid");
                            pic.picpath = dr["picpath"].ToString();
                            pic.title = dr["title"].ToString();
                            pic.updatetime = System.DateTime.Now;
                            pic.userid = 0;
                            ReturnInfo submitReturninfo = Data.Pic.Add(pic);
                            // In modules "2" to "8", retStr becomes "1" as soon as any row has
                            // been passed to Add; the returned ReturnInfo is not consulted.
                            retStr = "1";
                        }
                        break;
                    case "3":
                        //文章
                        Model.Article article = new Model.Article();
                        // Same per-row pattern as pictures, with each article getting the three
                        // attribute flags set to true and zero clicks.
                        foreach (DataRow dr in dt.Rows)
                        {
                            article.addtime = System.DateTime.Now;
                            article.attribute1 = true;
                            article.attribute2 = true;
                            article.attribute3 = true;
                            article.clicks = 0;
                            // Author and source are fixed literals rather than service columns, so
                            // every seeded article carries the same two values.
                            article.author = "eoyoo官方"; ;
                            article.source = "http://www.vendor.example";
                            article.content = dr["content"].ToString();
                            article.description = dr["description"].ToString();
                            article.keyword = dr["keyword"].ToString();
                            article.memberid = 0;
                            article.naviid = Utils.getFormInt("naviid");
                            article.picpath = dr["picpath"].ToString();
                            article.title = dr["title"].ToString();
                            article.updatetime = System.DateTime.Now;
                            article.userid = 0;
                            ReturnInfo submitReturninfo = Data.Article.Add (article);
                            retStr = "1";
                        }
                        break;
                    case "4":
                        //产品
                        Model.Product product = new Model.Product();
                        // Products are seeded exactly like pictures, one Add per returned row
                        // under the posted naviid.
                        foreach (DataRow dr in dt.Rows)
                        {
                            product.addtime = System.DateTime.Now;
                            product.attribute1 = true;
                            product.attribute2 = true;
                            product.attribute3 = true;
                            product.clicks = 0;
                            product.content = dr["content"].ToString();
                            product.description = dr["description"].ToString();
                            product.keyword = dr["keyword"].ToString();
                            product.memberid = 0;
                            product.naviid = Utils.getFormInt("naviid");
                            product.picpath = dr["picpath"].ToString();
                            product.title = dr["title"].ToString();
                            product.updatetime = System.DateTime.Now;
                            product.userid = 0;
                            ReturnInfo submitReturninfo = Data.Product.Add(product);
                            retStr = "1";
                        }
                        break;
                    case "5":
                        //下载
                        Model.Download download = new Model.Download();
                        // Downloads take five extra columns from each row describing the attached
                        // file, on top of the shared content fields.
                        foreach (DataRow dr in dt.Rows)
                        {
                            download.addtime = System.DateTime.Now;
                            download.attribute1 = true;
                            download.attribute2 = true;
                            download.attribute3 = true;
                            download.clicks = 0;
                            download.content = dr["content"].ToString();
                            download.description = dr["description"].ToString();
                            download.keyword = dr["keyword"].ToString();
                            download.memberid = 0;
                            download.naviid = Utils.getFormInt("naviid");
                            download.picpath = dr["picpath"].ToString();
                            download.title = dr["title"].ToString();
                            download.updatetime = System.DateTime.Now;
                            download.userid = 0;
                            download.filename = dr["filename"].ToString();
                            download.filesuffix = dr["filesuffix"].ToString();
                            download.filesize = dr["filesize"].ToString();
                            download.filepath = dr["filepath"].ToString();
                            // int.Parse throws a FormatException if clicksdown is not integer
                            // text. That ends the loop and the request, and rows already added
                            // before it stay in the table.
                            download.clicksdown = int.Parse(dr["clicksdown"].ToString());
                            ReturnInfo submitReturninfo = Data.Download.Add(download);
                            retStr = "1";
                        }
                        break;
                    case "6":
                        //视频
                        Model.Video video = new Model.Video();
                        // Videos read videopath from each row in addition to the shared fields.
                        foreach (DataRow dr in dt.Rows)
                        {
                            video.addtime = System.DateTime.Now;
                            video.attribute1 = true;
                            video.attribute2 = true;
                            video.attribute3 = true;
                            video.clicks = 0;
                            video.content = dr["content"].ToString();
                            video.description = dr["description"].ToString();
                            video.keyword = dr["keyword"].ToString();
                            video.memberid = 0;
                            video.naviid = Utils.getFormInt("naviid");
                            video.picpath = dr["picpath"].ToString();
                            video.title = dr["title"].ToString();
                            video.updatetime = System.DateTime.Now;
                            video.userid = 0;
                            video.videopath = dr["videopath"].ToString();
                            ReturnInfo submitReturninfo = Data.Video.Add(video);
                            retStr = "1";
                        }
                        break;
                    case "7":
                        //招聘
                        Model.Job job = new Model.Job();
                        // Job rows use their own columns (post name, department, pay, place)
                        // instead of the title/content set used by the other modules.
                        foreach (DataRow dr in dt.Rows)
                        {
                            job.addtime = System.DateTime.Now;
                            // postnumber goes through int.Parse, so a non-numeric value stops
                            // seeding at that row, and earlier rows stay added.
                            job.postnumber =int.Parse (dr["postnumber"].ToString());
                            job.department = dr["department"].ToString();
                            job.postask = dr["postask"].ToString();
                            job.postexplain = dr["postexplain"].ToString();
                            job.pay = dr["pay"].ToString();
                            job.memberid = 0;
                            job.naviid = Utils.getFormInt("naviid");
                            job.place = dr["place"].ToString();
                            job.postname = dr["postname"].ToString();
                            job.updatetime = System.DateTime.Now;
                            // lasttime, starttime and updatetime are all stamped with the current
                            // time. updatetime is assigned twice with the same kind of value.
                            job.lasttime = System.DateTime.Now;
                            job.starttime = System.DateTime.Now;
                            job.updatetime = System.DateTime.Now;
                            job.userid = 0;
                            job.attribute1 = true;
                            job.attribute2 = true;
                            job.attribute3 = true;
                            ReturnInfo submitReturninfo = Data.Job.Add(job);
                            retStr = "1";
                        }
                        break;
                    case "8":
                        //留言板
                        Model.Message message = new Model.Message();
                        // Messages keep only nickname, content and contact from the service; the
                        // other fields are filled locally.
                        foreach (DataRow dr in dt.Rows)
                        {
                            message.nickname =dr["nickname"].ToString();
                            message.content = dr["content"].ToString();
                            message.contact = dr["contact"].ToString();
                            message.addtime = System.DateTime.Now;
                            // Browser, IP and OS come from Probe on each row, not from the service
                            // data.
                            message.browser = Probe.GetBrowser();
                            message.ip = Probe.GetIP();
                            message.os = Probe.GetSystemCheck();
                            message.memberid = 0;
                            message.naviid = Utils.getFormInt("naviid");
                            // Seeded messages start with isaudit and ishide both false.
                            message.isaudit = false;
                            message.ishide = false;
                            message.userid = 0;
                            ReturnInfo submitReturninfo = Data.Message.Add(message);
                            retStr = "1";
                        }
                        break;

                    // Unlisted module ids do nothing, so retStr stays "0" even when the service
                    // returned rows.
                    default:
                        break;
                }
            }
            return retStr;
        }
        #endregion
        /// <summary>
        /// 重建URL规则缓存
        /// </summary>
        /// <returns></returns>
        private string updateNaviRewrite()
        {
            // The UrlRewrite cache is refreshed before NaviControl rewrites the rewrite XML. The
            // method reports "1" unconditionally, as neither call returns a status.
            Cache.UrlRewrite.setUpdateUrlRewriteCache();
            NaviControl.updateNaviRewriteXml();
            return "1";
        }
        /// <summary>
        /// 重建静态页面配置
        /// </summary>
        /// <returns></returns>
        private string updatePageCache()
        {
            // Only sets Cache-Control no-store on this handler's own response and reports "1"; it
            // touches no stored configuration.
            System.Web.HttpContext.Current.Response.Cache.SetNoStore();
            return "1";
        }
        /// <summary>
        /// 重建栏目缓存
        /// </summary>
        /// <returns></returns>
        private string updateNaviCache()
        {
            // Refreshes the NaviBar cache and reports "1" unconditionally.
            EvneTro.Cache.NaviBar.setUpdateNaviBarCache();
            return "1";
        }
        /// <summary>
        /// 更新推广词语和描述（ps:SEO）
        /// </summary>
        /// <returns></returns>
        private string updatePromotion()
        {
            // The posted "type" chooses the column. "key" writes content into keyword, and any
            // other value, including an empty one, writes it into description of the section given
            // by objectid.
            string content = Utils.getFormString("content");
            ReturnInfo submitReturninfo = null;
            if (Utils.getFormString("type") == "key")
            {
                submitReturninfo = EvneTro.Data.NaviBar.Amend (Utils.getFormInt("objectid"), "keyword", content);
            }
            else
            {
                submitReturninfo = EvneTro.Data.NaviBar.Amend (Utils.getFormInt("objectid"), "description", content);
            }
            // One of the two branches always assigns submitReturninfo, so it is never null when
            // checked here.
            if (submitReturninfo.IsSuccessed)
            {
                // The log label follows the same "key" test as the column choice, so the log names
                // the column that was actually written.
                string logWord = Utils.getFormString("type") == "key" ? "推广词语" : "推广描述";
                UserControl.addUserLog(2, "更新栏目《" + Utils.getFormString("naviname") + "》的" + logWord + " ( " + content + " ) ", true);
                // The cache refresh runs before the rewrite XML rebuild, matching the order used
                // by the other section-changing handlers.
                Cache.NaviBar.setUpdateNaviBarCache();
                //加载链接规则
                NaviControl.updateNaviRewriteXml();
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 栏目顺序往上
        /// </summary>
        /// <returns></returns>
        private string upwardNavi()
        {
            // GetPrev looks up the neighbour relative to the posted orderid, limited to sections
            // whose parent equals the posted naviparent. The two orderids are then swapped: with
            // objectid 7 at orderid 5 and neighbour id 3 at orderid 4, id 7 gets 4 and id 3 gets
            // 5.
            DataTable dt = EvneTro.Data.NaviBar.GetPrev("orderid", Utils.getFormInt("orderid"), "parent=" + Utils.getFormInt("naviparent"));
            // No neighbour means the section is already at the edge of its siblings, and the
            // caller gets "2" with nothing changed.
            if (dt.Rows.Count > 0)
            {
                // Row 0's orderid must parse as an integer. Both Amend calls run in turn, each
                // writing one orderid.
                ReturnInfo currentResult = EvneTro.Data.NaviBar.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo prevResult = EvneTro.Data.NaviBar.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                // "1" needs both updates to succeed; if either reports failure, "0" is returned
                // without further steps.
                if (currentResult.IsSuccessed && prevResult.IsSuccessed)
                {
                    // The log entry names the neighbour row read from dt, not the section named by
                    // objectid.
                    UserControl.addUserLog(2, "调整栏目[" + dt.Rows[0]["name"].ToString() + "]的顺序(往下)", true);
                    Cache.NaviBar.setUpdateNaviBarCache();
                    //加载链接规则
                    NaviControl.updateNaviRewriteXml();
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                return "2";
            }
        }
        /// <summary>
        /// 栏目顺序往下 
        /// </summary>
        /// <returns></returns>
        private string downwardNavi()
        {
            // Mirror of upwardNavi: GetNext finds the sibling on the other side within the same
            // parent, and the two orderids are swapped the same way.
            DataTable dt = EvneTro.Data.NaviBar.GetNext("orderid", Utils.getFormInt("orderid"), "parent=" + Utils.getFormInt("naviparent"));
            // As with moving up, having no sibling in that direction returns "2" and changes
            // nothing.
            if (dt.Rows.Count > 0)
            {
                ReturnInfo currentResult = EvneTro.Data.NaviBar.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                // The second result refers to the neighbour that was found; the same two-Amend
                // swap and success test apply as in upwardNavi.
                ReturnInfo prevResult = EvneTro.Data.NaviBar.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (currentResult.IsSuccessed && prevResult.IsSuccessed)
                {
                    // The logged name again comes from the neighbour row found in dt.
                    UserControl.addUserLog(2, "调整栏目[" + dt.Rows[0]["name"].ToString() + "]的顺序(往上)", true);
                    Cache.NaviBar.setUpdateNaviBarCache();
                    //加载链接规则
                    NaviControl.updateNaviRewriteXml();
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                return "2";
            }
        }
        /// <summary>
        /// 栏目删除
        /// </summary>
        /// <returns></returns>
        private string delNavi()
        {
            // getFormInt yields an integer, so NaviIDs is always a single number's text. For
            // example, 15 gives the filter "id=15" and, in the cascade below, "naviid=15".
            string NaviIDs = Utils.getFormInt("naviid").ToString();
            // The section row is deleted first. The cascade runs only when this returns true;
            // otherwise the method returns "0" and no content is touched.
            bool submitReturninfo = EvneTro.Data.NaviBar.DeleData("id=" + NaviIDs);
            if (submitReturninfo)
            {
                // Logged as type 3. The cache and rewrite XML are refreshed before any module
                // content is removed.
                UserControl.addUserLog(3, "删除栏目[" + Utils.getFormString("naviname") + "]", true);
                Cache.NaviBar.setUpdateNaviBarCache();
                //加载链接规则
                NaviControl.updateNaviRewriteXml();
                #region 及联删除栏目
                // The module is taken from the posted navimodule field, not from the deleted row.
                // A wrong value cleans up the wrong module's tables or none at all.
                switch (Utils.getFormString("navimodule"))
                {
                    case "1":
                        //链接
                        DataTable dtPage = EvneTro.Data.Page.GetList(1, "naviid=" + NaviIDs, "id asc");
                        // Only the first row of the list is handled, matching the single page per
                        // section that addPreliminaryData maintains.
                        if (dtPage.Rows.Count > 0)
                        {
                            // When FileHelper.isFileNone returns true for the Picture path, both
                            // the Picture and Insets copies with the same file name are deleted.
                            if (FileHelper.isFileNone("Upload/Picture/" + dtPage.Rows[0]["picpath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Picture/" + dtPage.Rows[0]["picpath"].ToString());
                                EvneTro.Common.FileHelper.FileDel("Upload/Insets/" + dtPage.Rows[0]["picpath"].ToString());
                            }
                            // Doubling single quotes keeps the name inside the SQL literal: a
                            // picpath of o'k.jpg becomes name='o''k.jpg'.
                            EvneTro.Data.Upload.DeleData("name='" + dtPage.Rows[0]["picpath"].ToString().Replace("'", "''") + "'");
                            // Page items are removed by pageid before the page row itself.
                            EvneTro.Data.Page_Item.DeleData("pageid=" + dtPage.Rows[0]["id"].ToString());
                            EvneTro.Data.Page.DeleData("id=" + dtPage.Rows[0]["id"].ToString());
                        }
                        break;
                    case "2":
                        //单图
                        //删除图片-------------------
                        DataTable dtPic_pic = EvneTro.Data.Pic.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtPic_pic.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Picture/" + dtPic_pic.Rows[i]["picpath"].ToString()))
                            {
                                FileHelper.FileDel("Upload/Picture/" + dtPic_pic.Rows[i]["picpath"].ToString());
                                FileHelper.FileDel("Upload/Insets/" + dtPic_pic.Rows[i]["picpath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtPic_pic.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                        }
                        //删除栏目相关信息
                        EvneTro.Data.Pic_Pic.DeleData("naviid=" + NaviIDs);
                        // Pic_Pic is cleared before Pic, both filtered by the same naviid.
                        EvneTro.Data.Pic.DeleData("naviid=" + NaviIDs);
                        break;
                    case "3":
                        //文章
                        DataTable dtArticle_pic = EvneTro.Data.Article_Pic.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtArticle_pic.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Picture/" + dtArticle_pic.Rows[i]["picpath"].ToString()))
                            {
                                FileHelper.FileDel("Upload/Picture/" + dtArticle_pic.Rows[i]["picpath"].ToString());
                                FileHelper.FileDel("Upload/Insets/" + dtArticle_pic.Rows[i]["picpath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtArticle_pic.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                        }
                        // Image rows and reviews are removed before the articles, all by naviid.
                        EvneTro.Data.Article_Pic.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.Article_Review.DeleData("naviid=" + NaviIDs);
                        //删除文章相关信息
                        EvneTro.Data.Article.DeleData("naviid=" + NaviIDs);
                        break;
                    case "4":
                        //产品
                        DataTable dtProduct_pic = EvneTro.Data.Product_Pic.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtProduct_pic.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Picture/" + dtProduct_pic.Rows[i]["picpath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Picture/" + dtProduct_pic.Rows[i]["picpath"].ToString());
                                FileHelper.FileDel("Upload/Insets/" + dtProduct_pic.Rows[i]["picpath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtProduct_pic.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                        }

                        //商品类别
                        DataTable dtProduct_Class = EvneTro.Data.Product_Class.GetList(0, "naviid=" + NaviIDs, "id asc");
                        // Class and brand icons sit in Upload/Ico and have no Insets copy, so each
                        // needs only one delete.
                        for (int i = 0; i < dtProduct_Class.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Ico/" + dtProduct_Class.Rows[i]["picpath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Ico/" + dtProduct_Class.Rows[i]["picpath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtProduct_Class.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                        }
                        //产品品牌
                        DataTable dtProduct_Brand = EvneTro.Data.Product_Brand.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtProduct_Brand.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Ico/" + dtProduct_Brand.Rows[i]["picpath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Ico/" + dtProduct_Brand.Rows[i]["picpath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtProduct_Brand.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                        }
                        //删除商品相关信息
                        EvneTro.Data.Product_Pic.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.Product_Review.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.Product_Brand.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.Product_Class.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.Product_Item.DeleData("naviid=" + NaviIDs);
                        //删除产品相关信息
                        EvneTro.Data.Product.DeleData("naviid=" + NaviIDs);
                        break;
                    case "5":
                        //下载
                        DataTable dtDownload_pic = EvneTro.Data.DownLoad_Pic.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtDownload_pic.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Picture/" + dtDownload_pic.Rows[i]["picpath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Picture/" + dtDownload_pic.Rows[i]["picpath"].ToString());
                                FileHelper.FileDel("Upload/Insets/" + dtDownload_pic.Rows[i]["picpath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtDownload_pic.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                        }
                        //下载文件
                        DataTable dtDownload2 = EvneTro.Data.Download.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtDownload2.Rows.Count; i++)
                        {
                            // Files are located by filepath rather than picpath, and the matching
                            // Upload record is keyed by the same filepath.
                            if (FileHelper.isFileNone("Upload/DownLoad/" + dtDownload2.Rows[i]["filepath"].ToString()))
                            {
                                FileHelper.FileDel("Upload/DownLoad/" + dtDownload2.Rows[i]["filepath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtDownload2.Rows[i]["filepath"].ToString().Replace("'", "''") + "'");
                        }

                        //删除栏目相关信息
                        EvneTro.Data.DownLoad_Pic.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.DownLoad_Review.DeleData("naviid=" + NaviIDs);
                        //删除下载相关信息
                        EvneTro.Data.Download.DeleData("naviid=" + NaviIDs);
                        break;
                    case "6":
                        //视频
                        DataTable dtVideo = Data.Video.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtVideo.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Video_Pic/" + dtVideo.Rows[i]["picpath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Video_Pic/" + dtVideo.Rows[i]["picpath"].ToString());
                            }
                            if (FileHelper.isFileNone("Upload/Video/" + dtVideo.Rows[i]["videopath"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Video/" + dtVideo.Rows[i]["videopath"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtVideo.Rows[i]["picpath"].ToString().Replace("'", "''") + "'");
                            EvneTro.Data.Upload.DeleData("name='" + dtVideo.Rows[i]["videopath"].ToString().Replace("'", "''") + "'");
                        }

                        //删除栏目相关信息
                        EvneTro.Data.Video_Review.DeleData("naviid=" + NaviIDs);
                        EvneTro.Data.Video.DeleData("naviid=" + NaviIDs);
                        break;
                    case "7":
                        //招聘
                        DataTable dtJob = EvneTro.Data.Job_Engage.GetList(0, "naviid=" + NaviIDs, "id asc");
                        for (int i = 0; i < dtJob.Rows.Count; i++)
                        {
                            if (FileHelper.isFileNone("Upload/Job_Pic/" + dtJob.Rows[i]["photo"].ToString()))
                            {
                                EvneTro.Common.FileHelper.FileDel("Upload/Job_Pic/" + dtJob.Rows[i]["photo"].ToString());
                            }
                            EvneTro.Data.Upload.DeleData("name='" + dtJob.Rows[i]["photo"].ToString().Replace("'", "''") + "'");
                        }
                        //删除栏目相关信息
                        EvneTro.Data.Job_Engage.DeleData("naviid=" + NaviIDs);

                        // Job postings are removed after their applications.
                        EvneTro.Data.Job.DeleData("naviid=" + NaviIDs);
                        break;
                    case "8":
                        //留言板
                        DataTable dtMessage = EvneTro.Data.Message.GetList(0, "naviid=" + NaviIDs, "id asc");
                        // Replies are keyed by messageid rather than naviid, so each message's id
                        // is used in turn before the messages are deleted.
                        for (int i = 0; i < dtMessage.Rows.Count; i++)
                        {
                            EvneTro.Data.Message_Reply.DeleData("messageid=" + dtMessage.Rows[i]["id"].ToString());
                        }
                        //删除栏目相关信息
                        EvneTro.Data.Message.DeleData("naviid=" + NaviIDs);
                        break;
                    // Form sections ("9") have no dependent data deleted here.
                    case "9":
                        //表单
                        break;
                    default:
                        break;
                }
                #endregion
                // "1" reflects only the section row deletion; the results of the cascade calls are
                // not checked.
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// 栏目是否存在
        /// </summary>
        /// <returns></returns>
        private string isNaviExist()
        {
            // The name is matched across all sections, regardless of parent, with quotes doubled
            // for the SQL literal. "1" means a section with that exact name already exists.
            if (EvneTro.Data.NaviBar.Exists("name='" + Utils.getFormString("naviname").Replace("'", "''") + "'"))
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request instead of pooling
        /// it.
        /// </summary>
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
