/*
 * Handles two posted commands that delete an industry main class or subclass by integer id. Each
 * logs the deletion with the posted name and writes "1" or "0" as plain text, once the referrer,
 * POST, posted-value and login checks have passed.
 */
using System;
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
using Industry_Sub = EvneTro.Data.Industry_Sub;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.AjaxService
{
    public class Industry : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // A failed check or an unknown command leaves the response body empty.
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string json = "";
            switch (Utils.getFormString("com").ToLower())
            {
                case "delindustry":
                    json = delIndustry();
                    break;
                case "delindustrysub":
                    json = delIndustrySub();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(json);
        }

        #region 删除大类
        private string delIndustry()
        {
            // Data.Industry is written out because this handler class is also named Industry, and
            // inside it the plain name would resolve to the handler.
            if (Data.Industry.DeleData("id=" + Utils.getFormInt("id")))
            {
                UserControl.addUserLog(3, "删除行业大类[" + Utils.getFormString("name") + "]");
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        #region 删除小类
        private string delIndustrySub()
        {
            // Works like delIndustry against the subclass table reached through the Industry_Sub
            // alias; the logged name is the posted one.
            if (Industry_Sub.DeleData("id=" + Utils.getFormInt("id")))
            {
                UserControl.addUserLog(3, "删除行业小类[" + Utils.getFormString("name") + "]");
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
