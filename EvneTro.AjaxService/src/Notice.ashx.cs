/*
 * Handles a single AJAX command, "delnotice", which deletes a short-message row after the shared
 * guard checks and writes "1" or "0" as plain text.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Notice 的摘要说明
    /// </summary>
    public class Notice : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string orderType = "";
            string _com = Utils.getFormString("com");
            // Any other command, including an empty one, falls through the switch and writes an
            // empty body.
            switch (_com.ToLower())
            {
                case "delnotice":
                    orderType = delNotice();
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(orderType);
        }

        #region 删除短消息

        /// <summary>
        /// 删除短消息
        /// </summary>
        /// <returns></returns>
        private string delNotice()
        {
            // The row id comes from the "toid" field. Unlike the other delete handlers, no user
            // log entry or cache refresh follows.
            if (EvneTro.Data.Notice.DeleData("id=" + Utils.getFormInt("toid")))
            {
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
