/*
 * Serves logged-in AJAX POSTs for visit statistics, chosen by the "com" form field. Site-visit,
 * search-visit and search-feedback records are deleted by numeric id and reported as "1" or "0".
 * Site visits are read from the view_VisitSite view by id or by IP, newest first. Rows come back
 * as JSON, and no matching rows returns an empty string. Only the search-visit deletion refreshes
 * a cache afterwards.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;
using EvneTro.Model;
using Search_Feedback = EvneTro.Data.Search_Feedback;
using Visit_Search = EvneTro.Data.Visit_Search;
using Visit_Site = EvneTro.Data.Visit_Site;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Visit 的摘要说明
    /// </summary>
    public class Visit : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            #region 验证提交
            if (!Utils.isPrevUrl) { return; };//验证来路
            if (!Utils.isPost) { return; };//验证提交方式
            if (!Utils.isPostValue) { return; };//验证提交内容
            // Any failing guard leaves the response empty.
            if (!UserControl.UserLogin) { return; };//验证登录
            #endregion
            string msg = "";
            // Commands are compared in lower case. An unlisted command returns an empty body.
            switch (Utils.getFormString("com").ToLower())
            {
                case "delsitevisit": msg = delSiteVisit(); break;
                case "delsearchvisit": msg = delSearchVisit(); break;
                case "delsearchfeedbook": msg = delSearchFeedbook(); break;
                case "getsitevisit": msg = getSiteVisit(); break;
                case "getipsitevisit": msg = getIpSiteVisit(); break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(msg);
        }
        private string delSearchFeedbook()
        {
            long sid;
            // A non-numeric sid becomes 0, giving the condition "id=0".
            long.TryParse(Utils.getFormString("sid"), out sid);
            if (Search_Feedback.DeleData("id=" + sid))
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        private string delSearchVisit()
        {
            long sid;
            long.TryParse(Utils.getFormString("sid"), out sid);
            if (Visit_Search.DeleData("id=" + sid))
            {
                // The visit-search cache is refreshed after a successful delete. The other two
                // deletions make no cache call.
                VisitSearch.setUpdateVisitSearchCache();
                return "1";
            }
            else
            {
                return "0";
            }
        }
        private string getIpSiteVisit()
        {
            // A null ip is treated as empty, giving "ip=''". Single quotes are doubled so the
            // value stays inside the SQL literal.
            string ip = (Utils.getFormString("ip") ?? "").Replace("'", "''");
            string sql = "ip='" + ip + "'";
            // The rows are sorted by addtime descending, so the most recent visit comes first.
            System.Data.DataTable dt = _ViewQuery.GetList("view_VisitSite",0, "*", sql, "addtime desc");
            // No rows yields "" rather than a JSON array, so the client must check for an empty
            // reply.
            if (dt.Rows.Count > 0)
            {
                return JsonHelper.DataTableConvertJson(dt);
            }
            else { return ""; }
        }
        private string getSiteVisit()
        {
            long sid;
            long.TryParse(Utils.getFormString("sid"), out sid);
            // The id is numeric after parsing, so the filter is built without quotes.
            string sql = "id=" + sid + "";
            System.Data.DataTable dt = _ViewQuery.GetList("view_VisitSite",0, "*", sql, "addtime desc");
            if (dt.Rows.Count > 0)
            {
                return JsonHelper.DataTableConvertJson(dt);
            }
            else { return ""; }

        }
        private string delSiteVisit()
        {
            long sid;
            long.TryParse(Utils.getFormString("sid"), out sid);
            // A failed parse deletes by "id=0". No cache is refreshed here.
            if (Visit_Site.DeleData("id=" + sid))
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request.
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
