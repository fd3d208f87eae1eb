/*
 * Handles logged-in AJAX POST requests and picks an action from the "com" form field: it returns
 * cached home tabs or knowledge entries as JSON, or a short text saying whether the current host
 * is authorized. Four guard checks run first, and a failing check ends the request without writing
 * anything. Every result is written as text/plain.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Interact 的摘要说明
    /// </summary>
    public class Interact : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            #region 验证提交
            // The guards run in this order: referrer, POST method, posted content, login. A
            // failure at any of them returns with an empty body.
            if (!Utils.isPrevUrl) { return; };//验证来路
            if (!Utils.isPost) { return; };//验证提交方式
            if (!Utils.isPostValue) { return; };//验证提交内容
            if (!UserControl.UserLogin) { return; };//验证登录
            #endregion
            string msg = "";
            // The command is lower-cased, so matching ignores case. An unknown command leaves msg
            // empty, and the client gets an empty text/plain response.
            switch (Utils.getFormString("com").ToLower())
            {
                case "gethometab": msg = getHomeTab(); break;
                case "isauthorized": msg = isAuthorized(); break;
                case "getknowledge": msg = getKnowledge(); break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(msg);
        }
        private string getKnowledge()
        {
            return JsonHelper.DataTableConvertJson(Knowledge.loadKnowledgeCache());
        }
        /// <summary>
        /// 是否授权
        /// </summary>
        /// <returns></returns>
        private string isAuthorized()
        {
            // Only the host name is taken, without port, so a request to localhost:8080 compares
            // as "localhost".
            string url = HttpContext.Current.Request.Url.Host.ToString();
            if (url == "localhost" || url == "127.0.0.0")
                return "(本机调试)";
            else
            {
                string _httpUrl = "http://service.example/QueryAuthorized.asmx";
                string _serNameSpace = "Service.Web";
                string _className = "QueryAuthorized";
                string _methodName = "isAuthorized";
                // The host name is the only argument passed to the remote service. The returned
                // object is then unboxed to bool, so a null or non-boolean result throws instead
                // of yielding the unauthorized label.
                object isAuthorized = WebServiceHelper.loadWebservice(_httpUrl, _serNameSpace, _className, _methodName, new Object[] { url });
                if ((bool)isAuthorized)
                {
                    return "(授权用户)";
                }
                else
                {
                    return "(未授权)";
                }
            }
        }
        private string getHomeTab()
        {
            // The "typeid" form value is passed to the tab cache loader as a raw string.
            return JsonHelper.DataTableConvertJson(ManageHomeTab.loadTabCache(Utils.getFormString("typeid")));
        }
        /// <summary>
        /// Returning false makes ASP.NET create a new handler instance for each request.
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
