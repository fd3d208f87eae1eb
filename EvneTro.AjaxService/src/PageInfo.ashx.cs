/*
 * Manages the extension items of a single page through AJAX commands: deleting an item and moving
 * it one place up or down. A move swaps orderid values with the neighbouring item. The neighbour
 * search is limited to items with the same posted pageid, so items on other pages keep their
 * order. Results are "1" for success, "0" for a failed update and "2" when there is no neighbour.
 * No cache is refreshed here.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using EvneTro.Model;
using EvneTro.Data;
using EvneTro.CoreCalls;
using EvneTro.Common;
using Page_Item = EvneTro.Data.Page_Item;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// PageInfo 的摘要说明
    /// </summary>
    public class PageInfo : IHttpHandler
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
                
                case "delpageitem":
                    orderType = delPageItem();
                    break;
                case "upward":
                    orderType = upwardPageItem();
                    break;
                case "downward":
                    orderType = downwardPageItem();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(orderType);
        }

        /// <summary>
        /// 删除单页扩展项
        /// </summary>
        /// <returns></returns>
        private string delPageItem()
        {
            // Deletes by the integer in "pageitemid". The "pagename" field only feeds the log
            // message.
            if (Page_Item.DeleData("id=" + Utils.getFormInt("pageitemid") + ""))
            {
              

                UserControl.addUserLog(3, "删除[" + Utils.getFormString("pagename") + "] 扩展项");
                return "1";//删除成功
            }
            else
            {
                return "0";//删除失败
            }
          
        }

        private string upwardPageItem()
        {
            // The "pageid=" filter restricts GetPrev to this page's items. Example: item 12 at
            // orderid 3 on page 5, with previous item 9 at orderid 2, ends with 12 at 2 and 9 at
            // 3.
            DataTable dt = Page_Item.GetPrev("orderid", Utils.getFormInt("orderid"), "pageid=" + Utils.getFormInt("pageid"));
            if (dt.Rows.Count > 0)
            {
                var b = Page_Item.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                var c = Page_Item.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (b.IsSuccessed && c.IsSuccessed)
                {
                    // The log entry names the neighbour row rather than the moved item, because
                    // the name is read from dt.
                    UserControl.addUserLog(2, "调整单页扩展项[" + dt.Rows[0]["name"].ToString() + "]的顺序(往下)");
                    return "1";
                }
                else {
                    return "0";
                }
            }
            else
            {
                return "2";
            }
        }

        private string downwardPageItem()
        {
            int orderid = Utils.getFormInt("orderid");
            // Same swap as upwardPageItem, but with the row GetNext returns. orderid is read once
            // and reused as the neighbour's new value.
            DataTable dt = Page_Item.GetNext("orderid", orderid, "pageid=" + Utils.getFormInt("pageid"));
            if (dt.Rows.Count > 0)
            {
                var b = Page_Item.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                var c = Page_Item.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", orderid);
                if (b.IsSuccessed && c.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整单页扩展项[" + dt.Rows[0]["name"].ToString() + "]的顺序(往上)");
                    return "1";
                }
                else {
                    return "0";
                }
            }
            else
            {
                return "2";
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
