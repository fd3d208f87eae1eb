/*
 * Serves logged-in AJAX POSTs for link administration, chosen by the "com" form field. The actions
 * are: check that a URL exists, delete a link with its logo file, move a link up or down in
 * display order, and refresh the link cache. A move swaps orderid values between the chosen link
 * and the neighbour found by the data layer. Picture links and text links are ordered separately.
 * Replies are "1" for success, "0" for failure and "2" when no neighbour was found. Successful
 * changes refresh the link cache and write a user log entry.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Link 的摘要说明
    /// </summary>
    public class Link : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            #region 验证提交
            if (!Utils.isPrevUrl) { return; };//验证来路
            if (!Utils.isPost) { return; };//验证提交方式
            if (!Utils.isPostValue) { return; };//验证提交内容
            if (!UserControl.UserLogin) { return; };//验证登录
            #endregion
            string msg = "";
            switch (Utils.getFormString("com").ToLower())
            {
                case "isurl": msg = isUrl(); break;
                case "dellink": msg = delLink(); break;
                case "upward": msg = upwardLink(); break;
                case "downward": msg = downwardLink(); break;
                case "updatecache": msg = updateCache(); break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(msg);
        }
        private string updateCache()
        {
            // Rebuilds the link cache on request and always answers "1".
            EvneTro.Cache.Link.setUpdateLinkCache();
            return "1";
        }
        /// <summary>
        /// 上移
        /// </summary>
        /// <returns></returns>
        private string upwardLink()
        {
            // A linktype of "pic" limits neighbours to rows with a non-empty logourl. Any other
            // value limits them to rows with an empty logourl.
            string condition = Utils.getFormString("linktype") == "pic" ? "logourl<>''" : "logourl=''";
            // Only row 0 of the result is used, for its orderid, id and name. An empty table
            // produces the "2" reply.
            System.Data.DataTable dt = Data.Link.GetPrev("orderid", Utils.getFormInt("orderid"), condition);
            if (dt.Rows.Count > 0)
            {
                // Swap example: target objectid 7 sits at orderid 5 and neighbour id 3 at orderid
                // 4. The target gets 4 and the neighbour gets 5. The two Amend calls are
                // independent, so if only one succeeds its change stays and "0" is returned.
                ReturnInfo first = Data.Link.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo prev = Data.Link.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                // The cache refresh and the log entry happen only when both updates succeed.
                if (first.IsSuccessed && prev.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整友情链接[" + dt.Rows[0]["name"].ToString() + "]的顺序(往下)", true);
                    EvneTro.Cache.Link.setUpdateLinkCache();
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            { return "2"; }
        }
        /// <summary>
        /// 下移
        /// </summary>
        /// <returns></returns>
        private string downwardLink()
        {
            // orderid is read once. It is used both to find the next row and as the neighbour's
            // new order value.
            int orderid = Utils.getFormInt("orderid");
            string condition = Utils.getFormString("linktype") == "pic" ? "logourl<>''" : "logourl=''";
            System.Data.DataTable dt = Data.Link.GetNext("orderid", orderid, condition);
            if (dt.Rows.Count > 0)
            {
                // Same swap as moving up, but against the row GetNext returns.
                ReturnInfo first = Data.Link.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo prev = Data.Link.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", orderid);
                if (first.IsSuccessed && prev.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整友情链接[" + dt.Rows[0]["name"].ToString() + "]的顺序(往上)", true);
                    EvneTro.Cache.Link.setUpdateLinkCache();
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            { return "2"; }
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        private string delLink()
        {
            // The upload record matching picfile is deleted before any check, even when picfile is
            // empty. Single quotes are doubled so the name stays inside the SQL string literal.
            Data.Upload.DeleData("name='" + (Utils.getFormString("picfile") ?? "").Replace("'", "''") + "'");
            // The physical file is skipped when picfile is empty or contains "..". Otherwise the
            // path is Upload/Link plus the name.
            if (Utils.getFormString("picfile") != "" && !Utils.getFormString("picfile").Contains(".."))
            {
                // The file is deleted only when isFileNone returns true.
                if (FileHelper.isFileNone("Upload/Link/" + Utils.getFormString("picfile")))
                {
                    FileHelper.FileDel("Upload/Link/" + Utils.getFormString("picfile"));
                }
            }
            long linkid;
            // A non-numeric linkid leaves linkid at 0, so the delete condition becomes "id=0".
            long.TryParse(Utils.getFormString("linkid"), out linkid);
            // The cache refresh and the log run only after the database delete succeeds. The log
            // text uses the linkname the client sent.
            if (Data.Link.DeleData("id=" + linkid))
            {
                EvneTro.Cache.Link.setUpdateLinkCache();
                UserControl.addUserLog(3, "删除友情链接[" + Utils.getFormString("linkname") + "]", true);
                return "1";
            }
            else { return "0"; };
        }
        /// <summary>
        /// 判断是否为有效URL
        /// </summary>
        /// <returns></returns>
        private string isUrl()
        {
            // Replies "1" or "0" from Utils.IsUrlExists applied to the "url" form field.
            if (Utils.IsUrlExists(Utils.getFormString("url")))
            {
                return "1";
            }
            else
            {
                return "0";
            }
        }
        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
