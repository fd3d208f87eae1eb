/*
 * Serves public AJAX posts from site visitors: adding reviews for pictures, articles, products,
 * downloads and videos, search feedback and product orders, and reading back approved reviews page
 * by page plus search keyword suggestions. ProcessRequest applies three gate checks, with no
 * administrator login, then dispatches on the lowercased "com" field and writes the chosen
 * method's string as plain text. The add methods share one shape: a ModuleConfig switch (reply "2"
 * when it is off), a model filled from form fields and Probe request data, a Data Add call, then
 * "1" or "0". The get methods share another shape: a paged view query limited to isaudit=1, extra
 * display columns, then JSON joined to the total count with "|||".
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Common.IpUtils;
using EvneTro.CoreCalls;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// 数据处理类
    /// </summary>
    public class DataDispose : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            //判断来源地和提交状态无效时终止读取
            if (!Utils.isPrevUrl) return;
            // No login check is made here, so guests reach every command. Login is tested per
            // method where it matters.
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;

            string result = "";
            string fun = Utils.getFormString("com");
            // An unknown command leaves result as "", which yields an empty body.
            switch (fun.ToLower())
            {
                case "addpicreview": result = addPicReview(); break;//增加图片评论
                case "getpicreview": result = getPicReview(); break;//获取图片评论
                case "getarticlereview": result = getArticleReview(); break;//获取文章评论
                case "addarticlereview": result = addArticleReview(); break;//增加文章评论
                case "getproductreview": result = getProductReview(); break;//获取商品评论
                case "addproductreview": result = addProductReview(); break;//增加商品评论
                case "getdownloadreview": result = getDownloadReview(); break;//获取下载评论
                case "adddownloadreview": result = addDownloadReview(); break;//增加下载评论
                case "getvideoreview": result = getVideoReview(); break;//获取视频评论
                case "getkeywordsupply": result = getKeywordSupply(); break;//获取关键词联想
                case "addvideoreview": result = addVideoReview(); break;//增加视频评论
                case "addsearchfeedback": result = addSearchFeedback(); break;//增加搜索反馈
                case "addproductorder": result = addProductOrder(); break;//增加商品预订
            }
            // The reply codes are "1" for success, "0" for a failed insert, "2" for a feature
            // switched off, "3" for no member login (orders only), and "" for keyword suggestions
            // when that feature is off.
            context.Response.ContentType = "text/plain";
            context.Response.Write(result);
        }
        /// <summary>
        /// 增加商品预订
        /// </summary>
        /// <returns></returns>
        private string addProductOrder()
        {
            //判断商品是否可以预订
            if (!ModuleConfig._productModuleIsOrder) return "2";
            //判断是否为会员登录
            if (!MemberControl.MemberLogin) return "3";

            //设置值
            Model.Product_Order item = new Model.Product_Order();
            item.addtime = DateTime.Now;
            item.browser = Probe.GetBrowser();
            item.ip = Probe.GetIP();
            item.os = Probe.GetSystemCheck();
            // The order code is the current local time to the second in 14 digits, so a time of
            // 09:05:07 makes it end in "090507".
            item.barcode = DateTime.Now.ToString("yyyyMMddHHmmss");
            // nowMemberID is held as a string and is parsed here. The login check above ensures a
            // member is present.
            item.memberid = int.Parse(MemberControl.nowMemberID);
            item.naviid = Utils.getFormInt("naviid");
            item.number = Utils.getFormInt("number");
            item.productid = Utils.getFormInt("productid");


            //使用参数方式调用SQL
            ReturnInfo result = Data.Product_Order.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }


        }
        /// <summary>
        /// 增加搜索反馈
        /// </summary>
        /// <returns></returns>
        private string addSearchFeedback()
        {
            //判断是否可以反馈
            if (!ModuleConfig._searchModuleIsFeedback) return "2";

            Model.Search_Feedback item = new Model.Search_Feedback();
            item.addtime = DateTime.Now;
            item.browser = Probe.GetBrowser();
            item.ip = Probe.GetIP();
            item.intro = Utils.getFormString("intro");
            // Only the exact value "1" counts as met. A missing or other value stores false.
            item.ismeet = Utils.getFormString("ismeet") == "1" ? true : false;
            item.os = Probe.GetSystemCheck();
            item.keyword = Utils.getFormString("key");
            item.result = Utils.getFormInt("result");
            // Guests are stored with member id 0.
            if (MemberControl.MemberLogin)
            {
                item.memberid = int.Parse(MemberControl.nowMemberID);//会员组编号
            }
            else
            {
                item.memberid = 0;//会员组编号
            }

            //使用参数方式调用SQL
            ReturnInfo result = Data.Search_Feedback.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// 得到搜索关键词联想
        /// </summary>
        private string getKeywordSupply()
        {
            //读取是否开启了联想功能
            if (!ModuleConfig._searchModuleIsKeySupply) return "";

            // Suggestions come from a cached table of past searches, not from a fresh database
            // query.
            DataTable dt = Cache.VisitSearch.loadVisitSearchCache();
            // With key "ab", the filter is "(keyword like '%ab%' or pinyin like '%ab%') and
            // result<>'0'". Single quotes are doubled so the key stays inside the literal. A null
            // key becomes "", and '%%' then matches every non-null keyword.
            dt = DatHelper.DatSelect(dt, "(keyword like '%" + (Utils.getFormString("key") ?? "").Replace("'", "''") + "%' or pinyin like '%" + (Utils.getFormString("key") ?? "").Replace("'", "''") + "%') and result<>'0'");
            // Unlike the review getters, this reply is the JSON alone, with no "|||" count.
            return JsonHelper.DataTableConvertJson(dt);
        }
        /// <summary>
        /// 增加视频评论
        /// </summary>
        /// <returns></returns>
        private string addVideoReview()
        {
            //判断是否开启视频评论功能
            if (!ModuleConfig._videoModuleIsReview) return "2";

            // New reviews are stored unapproved (isaudit false). Because every review getter here
            // filters on isaudit=1, a new review stays invisible until it is approved elsewhere.
            Model.Video_Review item = new Model.Video_Review();
            item.addtime = DateTime.Now;
            item.videoid = Utils.getFormInt("toid");
            item.browser = Probe.GetBrowser();
            item.content = Utils.getFormString("reviewcontent");
            item.ip = Probe.GetIP();
            item.naviid = Utils.getFormInt("naviid");
            item.isaudit = false;
            item.ishide = false;
            // A guest gets member id 0, and that zero is what selects the fixed guest nickname
            // below.
            item.memberid = MemberControl.MemberLogin ? int.Parse(MemberControl.nowMemberID) : 0;
            // The nickname is chosen by the server from the login state and never read from the
            // form.
            if (item.memberid == 0)
            {
                item.nickname = "游客";
            }
            else
            {
                item.nickname = MemberControl.nowMemberName;
            }

            item.os = Probe.GetSystemCheck();

            //使用参数方式调用SQL

            ReturnInfo result = Data.Video_Review.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// 获取视频评论
        /// </summary>
        /// <returns></returns>
        private string getVideoReview()
        {
            //页码
            int NowPageNow = Utils.getFormInt("page") == 0 ? 1 : Utils.getFormInt("page");
            //每页数量
            int NowPageCount = ModuleConfig._videoModuleReviewConut;
            //总条数
            int recordCount = 0;

            // A missing or zero page becomes page 1. The page size comes from module settings, and
            // recordCount returns the total number of matching approved rows, not just this page's
            // count. Rows are sorted newest first, with id breaking ties.
            DataTable dt = Data._ViewQuery.GetList("view_VideoReview", NowPageCount, NowPageNow, "videoid=" + Utils.getFormInt("toid") + " and isaudit=1", "addtime desc,id asc", "*", ref recordCount);
            // The three display columns must be added before the loop, which fills them for every
            // row.
            dt.Columns.Add("ipcity", System.Type.GetType("System.String"));
            dt.Columns.Add("time1", System.Type.GetType("System.String"));
            dt.Columns.Add("time2", System.Type.GetType("System.String"));
            // One scanner instance serves every row of the page.
            IPScaner ip = new IPScaner();
            foreach (DataRow row in dt.Rows)
            {
                row["ipcity"] = ip.IPLocation(row["ip"].ToString());
                // time1 holds a text relative to now, while time2 holds the month, day and time in
                // "MM-dd HH:mm" form.
                row["time1"] = TimeTool.DateStringFromNow(Convert.ToDateTime(row["addtime"].ToString()));
                row["time2"] = TimeTool.ConvertDate(row["addtime"].ToString(), "MM-dd HH:mm");
            }
            // The reply has the form "<json>|||25" when 25 approved reviews match in total, so the
            // client splits on "|||" to get the rows and the count for paging.
            return JsonHelper.DataTableConvertJson(dt) + "|||" + recordCount;
        }
        /// <summary>
        /// 增加下载评论
        /// </summary>
        /// <returns></returns>
        private string addDownloadReview()
        {
            //判断是否开启下载评论功能
            if (!ModuleConfig._downloadModuleIsReview) return "2";

            // Same flow as the video review, but the target id from "toid" is stored as downloadid
            // and the module switch is the download one.
            Model.DownLoad_Review item = new Model.DownLoad_Review();
            item.addtime = DateTime.Now;
            item.downloadid = Utils.getFormInt("toid");
            item.browser = Probe.GetBrowser();
            item.content = Utils.getFormString("reviewcontent");
            item.ip = Probe.GetIP();
            item.naviid = Utils.getFormInt("naviid");
            item.isaudit = false;
            item.ishide = false;
            item.memberid = MemberControl.MemberLogin ? int.Parse(MemberControl.nowMemberID) : 0;
            if (item.memberid == 0)
            {
                item.nickname = "游客";
            }
            else
            {
                item.nickname = MemberControl.nowMemberName;
            }

            item.os = Probe.GetSystemCheck();

            //使用参数方式调用SQL

            ReturnInfo result = Data.DownLoad_Review.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// 获取下载评论
        /// </summary>
        /// <returns></returns>
        private string getDownloadReview()
        {
            //页码
            int NowPageNow = Utils.getFormInt("page") == 0 ? 1 : Utils.getFormInt("page");
            //每页数量
            int NowPageCount = ModuleConfig._downloadModuleReviewConut;
            //总条数
            int recordCount = 0;

            // Same paging and decoration as the video reviews, filtered by downloadid and sized by
            // the download page setting.
            DataTable dt = Data._ViewQuery.GetList("view_DownloadReview", NowPageCount, NowPageNow, "downloadid=" + Utils.getFormInt("toid") + " and isaudit=1", "addtime desc,id asc", "*", ref recordCount);
            dt.Columns.Add("ipcity", System.Type.GetType("System.String"));
            dt.Columns.Add("time1", System.Type.GetType("System.String"));
            dt.Columns.Add("time2", System.Type.GetType("System.String"));
            IPScaner ip = new IPScaner();
            foreach (DataRow row in dt.Rows)
            {
                row["ipcity"] = ip.IPLocation(row["ip"].ToString());
                row["time1"] = TimeTool.DateStringFromNow(Convert.ToDateTime(row["addtime"].ToString()));
                row["time2"] = TimeTool.ConvertDate(row["addtime"].ToString(), "MM-dd HH:mm");
            }
            return JsonHelper.DataTableConvertJson(dt) + "|||" + recordCount;
        }
        /// <summary>
        /// 增加商品评论
        /// </summary>
        /// <returns></returns>
        private string addProductReview()
        {
            //判断是否开启商品评论功能
            if (!ModuleConfig._productModuleIsReview) return "2";

            // Same flow as the video review, with "toid" stored as productid and the product
            // review switch checked first.
            Model.Product_Review item = new Model.Product_Review();
            item.addtime = DateTime.Now;
            item.productid = Utils.getFormInt("toid");
            item.browser = Probe.GetBrowser();
            item.content = Utils.getFormString("reviewcontent");
            item.ip = Probe.GetIP();
            item.naviid = Utils.getFormInt("naviid");
            item.isaudit = false;
            item.ishide = false;
            item.memberid = MemberControl.MemberLogin ? int.Parse(MemberControl.nowMemberID) : 0;
            if (item.memberid == 0)
            {
                item.nickname = "游客";
            }
            else
            {
                item.nickname = MemberControl.nowMemberName;
            }

            item.os = Probe.GetSystemCheck();

            //使用参数方式调用SQL

            ReturnInfo result = Data.Product_Review.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// 获取商品评论
        /// </summary>
        /// <returns></returns>
        private string getProductReview()
        {
            //页码
            int NowPageNow = Utils.getFormInt("page") == 0 ? 1 : Utils.getFormInt("page");
            //每页数量
            int NowPageCount = ModuleConfig._productModuleReviewConut;
            //总条数
            int recordCount = 0;

            // Same paging and decoration as the video reviews, filtered by productid and sized by
            // the product page setting.
            DataTable dt = Data._ViewQuery.GetList("view_ProductReview", NowPageCount, NowPageNow, "productid=" + Utils.getFormInt("toid") + " and isaudit=1", "addtime desc,id asc", "*", ref recordCount);
            dt.Columns.Add("ipcity", System.Type.GetType("System.String"));
            dt.Columns.Add("time1", System.Type.GetType("System.String"));
            dt.Columns.Add("time2", System.Type.GetType("System.String"));
            IPScaner ip = new IPScaner();
            foreach (DataRow row in dt.Rows)
            {
                row["ipcity"] = ip.IPLocation(row["ip"].ToString());
                row["time1"] = TimeTool.DateStringFromNow(Convert.ToDateTime(row["addtime"].ToString()));
                row["time2"] = TimeTool.ConvertDate(row["addtime"].ToString(), "MM-dd HH:mm");
            }
            return JsonHelper.DataTableConvertJson(dt) + "|||" + recordCount;
        }
        /// <summary>
        /// 增加文章评论
        /// </summary>
        /// <returns></returns>
        private string addArticleReview()
        {
            //判断是否开启文章评论功能
            if (!ModuleConfig._articleModuleIsReview) return "2";

            // Same flow as the video review, with "toid" stored as articleid. The article
            // handler's auditReview is what flips isaudit for these rows.
            Model.Article_Review item = new Model.Article_Review();
            item.addtime = DateTime.Now;
            item.articleid = Utils.getFormInt("toid");
            item.browser = Probe.GetBrowser();
            item.content = Utils.getFormString("reviewcontent");
            item.ip = Probe.GetIP();
            item.naviid = Utils.getFormInt("naviid");
            // Starts unapproved, so getArticleReview does not return it until isaudit is set to 1.
            item.isaudit = false;
            item.ishide = false;
            item.memberid = MemberControl.MemberLogin ? int.Parse(MemberControl.nowMemberID) : 0;
            if (item.memberid == 0)
            {
                item.nickname = "游客";
            }
            else
            {
                item.nickname = MemberControl.nowMemberName;
            }

            item.os = Probe.GetSystemCheck();

            //使用参数方式调用SQL

            ReturnInfo result = Data.Article_Review.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }
        /// <summary>
        /// 获取文章评论
        /// </summary>
        /// <returns></returns>
        private string getArticleReview()
        {
            //页码
            int NowPageNow = Utils.getFormInt("page") == 0 ? 1 : Utils.getFormInt("page");
            //每页数量
            int NowPageCount = ModuleConfig._articleModuleReviewConut;
            //总条数
            int recordCount = 0;

            // Same paging and decoration as the video reviews, filtered by articleid and sized by
            // the article page setting.
            DataTable dt = Data._ViewQuery.GetList("view_ArticleReview", NowPageCount, NowPageNow, "articleid=" + Utils.getFormInt("toid") + " and isaudit=1", "addtime desc,id asc", "*", ref recordCount);
            dt.Columns.Add("ipcity", System.Type.GetType("System.String"));
            dt.Columns.Add("time1", System.Type.GetType("System.String"));
            dt.Columns.Add("time2", System.Type.GetType("System.String"));
            IPScaner ip = new IPScaner();
            foreach (DataRow row in dt.Rows)
            {
                row["ipcity"] = ip.IPLocation(row["ip"].ToString());
                row["time1"] = TimeTool.DateStringFromNow(Convert.ToDateTime(row["addtime"].ToString()));
                row["time2"] = TimeTool.ConvertDate(row["addtime"].ToString(), "MM-dd HH:mm");
            }
            return JsonHelper.DataTableConvertJson(dt) + "|||" + recordCount;
        }
        /// <summary>
        /// 得到图片评论
        /// </summary>
        /// <returns></returns>
        private string getPicReview()
        {
            //页码
            int NowPageNow = Utils.getFormInt("page") == 0 ? 1 : Utils.getFormInt("page");
            //每页数量
            int NowPageCount = ModuleConfig._picModuleReviewConut;
            //总条数
            int recordCount = 0;

            // Same paging and decoration as the video reviews, filtered by picid and sized by the
            // picture page setting.
            DataTable dt = Data._ViewQuery.GetList("view_PicReview", NowPageCount, NowPageNow, "picid=" + Utils.getFormInt("toid") + " and isaudit=1", "addtime desc,id asc", "*", ref recordCount);
            dt.Columns.Add("ipcity", System.Type.GetType("System.String"));
            dt.Columns.Add("time1", System.Type.GetType("System.String"));
            dt.Columns.Add("time2", System.Type.GetType("System.String"));
            IPScaner ip = new IPScaner();
            foreach (DataRow row in dt.Rows)
            {
                row["ipcity"] = ip.IPLocation(row["ip"].ToString());
                row["time1"] = TimeTool.DateStringFromNow(Convert.ToDateTime(row["addtime"].ToString()));
                row["time2"] = TimeTool.ConvertDate(row["addtime"].ToString(), "MM-dd HH:mm");
            }
            return JsonHelper.DataTableConvertJson(dt) + "|||" + recordCount;
        }
        /// <summary>
        /// 增加图片评论
        /// </summary>
        /// <returns></returns>
        private string addPicReview()
        {
            //判断是否开启图片评论功能
            if (!ModuleConfig._picModuleIsReview) return "2";

            // Same flow as the video review, with "toid" stored as picid and the picture review
            // switch checked first.
            Model.Pic_Review item = new Model.Pic_Review();
            item.addtime = DateTime.Now;
            item.picid = Utils.getFormInt("toid");
            item.browser = Probe.GetBrowser();
            item.content = Utils.getFormString("reviewcontent");
            item.ip = Probe.GetIP();
            item.naviid = Utils.getFormInt("naviid");
            item.isaudit = false;
            item.ishide = false;
            item.memberid = MemberControl.MemberLogin ? int.Parse(MemberControl.nowMemberID) : 0;
            if (item.memberid == 0)
            {
                item.nickname = "游客";
            }
            else
            {
                item.nickname = MemberControl.nowMemberName;
            }

            item.os = Probe.GetSystemCheck();

            //使用参数方式调用SQL

            ReturnInfo result = Data.Pic_Review.Add(item);
            if (result.IsSuccessed)
            {
                return "1";
            }
            else
            {
                return "0";
            }

        }

        /// <summary>
        /// Returning false gives each request its own handler instance.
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
