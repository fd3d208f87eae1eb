/*
 * Returns visit statistics as JSON for the admin home page. ProcessRequest applies the same four
 * guard checks as the other handlers and then maps the "com" field to one of five query methods.
 * Each method reads a whole view into a DataTable, and JsonHelper turns it into the response text.
 * Unknown commands give an empty body.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Home 的摘要说明
    /// </summary>
    public class Home : IHttpHandler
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
                case "pv"://首页流量统计
                    orderType = GetPv();
                    break;
                case "ip":
                    orderType = GetIp();
                    break;
                case "navi":
                    orderType = GetBar();
                    break;
                case "module":
                    orderType = GetModule();
                    break;
                case "page":
                    orderType = GetPage();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(orderType);
        }
        #region  Ajax统计
        public string GetPv() {
            // Unlike the other four queries, this one runs raw SQL through Visit_Site and sorts
            // page views by the hour column, ascending.
            DataTable dt = Visit_Site.QuerySQL("select * from dbo.View_VisitPv ORDER BY [hour]");
            return JsonHelper.DataTableConvertJson(dt);
        }
        public string GetIp()
        {
            // IP counts come back with the latest hour first. The navigation, module and page
            // views below are sorted by pv, largest first.
            DataTable dt = _ViewQuery.GetList("view_visitip", 0, "*", "1=1", "hour desc");

            return JsonHelper.DataTableConvertJson(dt);
        }
        public string GetBar()
        {
            DataTable dt = _ViewQuery.GetList("view_visitbar", 0, "*", "1=1", "pv desc");
            return JsonHelper.DataTableConvertJson(dt);
        }
        public string GetModule()
        {
            DataTable dt = _ViewQuery.GetList("view_visitmodule", 0, "*", "1=1", "pv desc");
            return JsonHelper.DataTableConvertJson(dt);
        }
        public string GetPage()
        {
            DataTable dt = _ViewQuery.GetList("view_visitpage", 0, "*", "1=1", "pv desc");
            return JsonHelper.DataTableConvertJson(dt);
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
