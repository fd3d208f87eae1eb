/*
 * Maintains the online contact tools list: deleting an entry, moving it up or down by swapping
 * orderid with a neighbour, and refreshing its cache on demand. Each successful change is logged
 * and then followed by EvneTro.Cache.OnlineTools.setUpdateOnlineToolsCache. Requests must pass the
 * shared referrer, POST, posted-value and login checks, and the result is written as plain text.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Cache;
using EvneTro.CoreCalls;
using EvneTro.Model;
using Online_Tools = EvneTro.Data.Online_Tools;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.AjaxService
{
    public class OnlineTools : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string json = "";
            switch (Utils.getFormString("com").ToLower())
            {
                // The move commands are named upwardproductclass and downwardproductclass, yet
                // they act on Online_Tools rows.
                case "del":
                    json = delOnlineTools();
                    break;
                case "upwardproductclass":
                    json = upwardOnlineTools();
                    break;
                case "downwardproductclass":
                    json = downwardOnlineTools();
                    break;
                case "updatecache":
                    json = updateCache();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(json);
        }

        #region 更新缓存
        /// <summary>
        /// Rebuilds the cache without touching the table, and always answers "1".
        /// </summary>
        private string updateCache()
        {
            EvneTro.Cache.OnlineTools.setUpdateOnlineToolsCache();
            return "1";
        }

        #endregion

        #region 上移
        private string upwardOnlineTools()
        {
            // The "1=1" filter puts all entries into one ordering, unlike the download classes,
            // which are scoped by naviid and parent.
            DataTable dt = Online_Tools.GetPrev("orderid", Utils.getFormInt("orderid"), "1=1");
            if (dt.Rows.Count > 0)
            {
                // The moved entry takes the neighbour's orderid and the neighbour takes the posted
                // one, so 4 and 2 become 2 and 4. Without a neighbour the method returns "2". If
                // either update fails it returns "0" and the cache is not refreshed.
                ReturnInfo result1 = Online_Tools.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo result2 = Online_Tools.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (result1.IsSuccessed && result2.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整在线通讯[" + Utils.getFormString("naviname") + "]的顺序(往上)");
                    EvneTro.Cache.OnlineTools.setUpdateOnlineToolsCache();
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
        #endregion

        #region 下移
        private string downwardOnlineTools()
        {
            int orderid = Utils.getFormInt("orderid");
            // GetNext supplies the neighbour on the other side; the swap, cache refresh and return
            // codes match upwardOnlineTools.
            DataTable dt = Online_Tools.GetNext("orderid", orderid, "1=1");
            if (dt.Rows.Count > 0)
            {
                ReturnInfo result1 = Online_Tools.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                ReturnInfo result2 = Online_Tools.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", orderid);
                if (result1.IsSuccessed && result2.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整在线通讯[" + Utils.getFormString("naviname") + "]的顺序(往下)");
                    EvneTro.Cache.OnlineTools.setUpdateOnlineToolsCache();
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
        #endregion

        #region 删除
        private string delOnlineTools()
        {
            // Deletes by id; the log entry and the cache refresh happen only when the row was
            // removed.
            if (Online_Tools.DeleData("id=" + Utils.getFormInt("id")))
            {
                UserControl.addUserLog(3, "删除在线通讯[" + Utils.getFormString("name") + "]");
                EvneTro.Cache.OnlineTools.setUpdateOnlineToolsCache();
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        public bool IsReusable
        {
            get
            {
                return false;
            }
        }
    }
}
