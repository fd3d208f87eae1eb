/*
 * Refreshes the site configuration cache on the "updatecache" command after the shared guard
 * checks, then writes "1". Any other command writes an empty plain-text body.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// SiteConfig 的摘要说明
    /// </summary>
    public class SiteConfig : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string orderType = "";
            string _com = Utils.getFormString("com");
            switch (_com.ToLower())
            {
                case "updatecache":
                    orderType = updateCache();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(orderType);
        }
        #region 更新缓存
        /// <summary>
        /// 更新缓存
        /// </summary>
        /// <returns></returns>
        private string updateCache()
        {
            // The reply is always "1", because nothing here reports whether the refresh worked.
            EvneTro.Cache.SiteConfig.setUpdateSiteConfigCache();//更新缓存
            return "1";
        }
        #endregion

        /// <summary>
        /// Returning false tells ASP.NET not to reuse this handler instance for another request.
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
