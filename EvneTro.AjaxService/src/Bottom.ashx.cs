/*
 * Serves AJAX POST commands for the bottom-link list: deleting a link, swapping a link's sort
 * position with its neighbour in either direction, or refreshing the bottom-link cache.
 * ProcessRequest runs four guard checks, picks a private method by the lower-cased "com" form
 * field, and writes that method's string result as plain text. Each successful change also writes
 * a user log entry and refreshes EvneTro.Cache.Bottom, so readers of the cache see the new data.
 * The client reads "1" as success, "0" as a failed database change and "2" as no neighbour to swap
 * with.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Cache;
using EvneTro.CoreCalls;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Bottom 的摘要说明
    /// </summary>
    public class Bottom : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            // If any guard fails, the method returns before touching the response, so the client
            // gets an empty body rather than one of the result codes.
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string orderType = "";
            string _com = Utils.getFormString("com");
            // Matching ignores case because of ToLower. An unknown command leaves orderType empty,
            // and an empty plain-text body is written.
            switch (_com.ToLower())
            {
                case "delbottom":
                    orderType = delBottom();
                    break;
                case "upward":
                    orderType = upwardLink();
                    break;
                case "downward":
                    orderType = downwardLink();
                    break;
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
            EvneTro.Cache.Bottom.setUpdateBottomCache();
            return "1";
        }
        #endregion 
        #region 上移顺序

        /// <summary>
        /// Swaps the posted objectid's orderid with that of the neighbouring row GetPrev returns
        /// for the posted orderid, searching all rows ("1=1"). Example: object 7 at orderid 5 with
        /// neighbour id 3 at orderid 4 ends with 7 at 4 and 3 at 5.
        /// </summary>
        private string upwardLink()
        {
            DataTable dt = EvneTro.Data.Bottom.GetPrev("orderid", Utils.getFormInt("orderid"), "1=1");
            if (dt.Rows.Count > 0)
            {
                // Both Amend calls must succeed for the swap to be logged and reported. The posted
                // orderid is used as the object's current position instead of being read from the
                // database, so the client must send a matching value.
                var b = EvneTro.Data.Bottom.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                var c = EvneTro.Data.Bottom.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (b.IsSuccessed && c.IsSuccessed)
                {
                     UserControl.addUserLog(2, "调整底部链接[" + dt.Rows[0]["name"].ToString() + "]的顺序(往下)");
                     EvneTro.Cache.Bottom.setUpdateBottomCache();
                    return "1";
                }
                else
                {
                    return "0";
                }
            }
            else
            {
                // No neighbour row means the item is already at that end of the list.
                return "2";
            }
        }
        #endregion
        #region 下移顺序

        /// <summary>
        /// Works like upwardLink but uses the row GetNext returns. The neighbour takes the posted
        /// orderid and the object takes the neighbour's.
        /// </summary>
        private string downwardLink()
        {
            int orderid = Utils.getFormInt("orderid");
            DataTable dt = EvneTro.Data.Bottom.GetNext("orderid", orderid, "1=1");
            if (dt.Rows.Count > 0)
            {
                var b = EvneTro.Data.Bottom.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                var c = EvneTro.Data.Bottom.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", orderid);
                if (b.IsSuccessed && c.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整底部链接[" + dt.Rows[0]["name"].ToString() + "]的顺序(往上)");
                    EvneTro.Cache.Bottom.setUpdateBottomCache();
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

        #region 删除底部链接

        /// <summary>
        /// 删除底部链接
        /// </summary>
        /// <returns></returns>
        private string delBottom()
        {
            // The row is chosen by the integer from "bid". The "title" field only supplies the log
            // text.
            if (EvneTro.Data.Bottom.DeleData("id=" + Utils.getFormInt("bid") + ""))
            {
                
                UserControl.addUserLog(3, "删除底部链接[" + Utils.getFormString("title") + "]");
                EvneTro.Cache.Bottom.setUpdateBottomCache();
                return "1";//删除成功
            }
            else
            {
                return "0";//删除失败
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
