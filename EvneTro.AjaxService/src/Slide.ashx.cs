/*
 * Serves logged-in AJAX POSTs for slide administration, chosen by the "com" form field: delete a
 * slide and its image, move a slide up or down, or refresh the slide cache. Slides are ordered
 * within a group given by naviid. A move swaps orderid values with the neighbouring slide in that
 * group and then clears the slide cache. The explicit cache command calls setUpdateSlideCache, and
 * delSlide makes no cache call. Replies follow the same codes: "1" success, "0" failure, "2" no
 * neighbour.
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Cache;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Slide 的摘要说明
    /// </summary>
    public class Slide : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            #region 验证提交
            if (!Utils.isPrevUrl) { return; };//验证来路
            if (!Utils.isPost) { return; };//验证提交方式
            if (!Utils.isPostValue) { return; };//验证提交内容
            // A failing guard ends the request with an empty body.
            if (!UserControl.UserLogin) { return; };//验证登录
            #endregion
            string msg = "";
            // Matching is case-insensitive. An unknown command yields an empty response.
            switch (Utils.getFormString("com").ToLower())
            {
                case "delslide": msg = delSlide(); break;
                case "updatecache": msg = updateCache(); break;
                case "upward": msg = upwardSlide(); break;
                case "downward": msg = downwardSlide(); break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(msg);
        }
        /// <summary>
       /// 上移
       /// </summary>
       /// <returns></returns>
        private string upwardSlide()
        {
            long naviid;
            // naviid is parsed as a long, so the condition only ever holds a number. A failed
            // parse gives "naviid=0".
            long.TryParse(Utils.getFormString("naviid"), out naviid);
            string condition = "naviid=" + naviid;
            // The neighbour is searched only among slides with the same naviid, so groups keep
            // separate orderings.
            System.Data.DataTable dt = Data.Slide.GetPrev("orderid", Utils.getFormInt("orderid"), condition);
            if (dt.Rows.Count > 0)
            {
                // Swap example: target objectid 12 at orderid 3 and neighbour id 9 at orderid 2
                // end with 2 and 3. If only one Amend succeeds its change stays and "0" is
                // returned.
                EvneTro.Common.ReturnInfo first = EvneTro.Data.Slide.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                EvneTro.Common.ReturnInfo prev = EvneTro.Data.Slide.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", Utils.getFormInt("orderid"));
                if (first.IsSuccessed && prev.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整幻灯片[" + dt.Rows[0]["title"].ToString() + "]的顺序(往下)", true);
                    // After a successful swap the slide cache is removed rather than rebuilt.
                    EvneTro.Cache.Slide.delSlideCache();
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
        /// Mirror of upwardSlide using GetNext. orderid is read once and becomes the neighbour's
        /// new value.
        /// </summary>
        private string downwardSlide()
        {
            int orderid = Utils.getFormInt("orderid");
            long naviid;
            long.TryParse(Utils.getFormString("naviid"), out naviid);
            string condition = "naviid=" + naviid;
            System.Data.DataTable dt = Data.Slide.GetNext("orderid", orderid,condition);
            if (dt.Rows.Count > 0)
            {
                EvneTro.Common.ReturnInfo first = EvneTro.Data.Slide.Amend(Utils.getFormInt("objectid"), "orderid", int.Parse(dt.Rows[0]["orderid"].ToString()));
                EvneTro.Common.ReturnInfo next = EvneTro.Data.Slide.Amend(int.Parse(dt.Rows[0]["id"].ToString()), "orderid", orderid);
                if (first.IsSuccessed && next.IsSuccessed)
                {
                    UserControl.addUserLog(2, "调整幻灯片[" + dt.Rows[0]["title"].ToString() + "]的顺序(往上)", true);
                    EvneTro.Cache.Slide.delSlideCache();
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
        /// 更新
        /// </summary>
        /// <returns></returns>
        private string updateCache()
        {
            // Always answers "1" after asking the cache to rebuild.
            EvneTro.Cache.Slide.setUpdateSlideCache();
            return "1";
        }
        /// <summary>
        /// 删除
        /// </summary>
        /// <returns></returns>
        private string delSlide()
        {
            // The upload record named by picfile is removed first, with single quotes doubled for
            // the SQL literal. A null picfile is treated as empty.
            Data.Upload.DeleData("name='" + (Utils.getFormString("picfile") ?? "").Replace("'", "''") + "'");
            // The image file under Upload/Slide is deleted only for a non-empty name without "..",
            // and only when isFileNone returns true.
            if (Utils.getFormString("picfile") != "" && !(Utils.getFormString("picfile") ?? "").Contains(".."))
            {
                if (FileHelper.isFileNone("Upload/Slide/" + Utils.getFormString("picfile")))
                {
                    FileHelper.FileDel("Upload/Slide/" + Utils.getFormString("picfile"));
                }
            }
            long sid;
            // An unparseable sid leaves 0, so the delete targets "id=0".
            long.TryParse(Utils.getFormString("sid"), out sid);
            if (Data.Slide.DeleData("id=" + sid))
            {
                // The log entry uses the title the client sent and is written only after the
                // delete succeeds.
                EvneTro.CoreCalls.UserControl.addUserLog(3, "删除幻灯片[" + Utils.getFormString("title") + "]", true);
                return "1";
            }
            else { return "0"; };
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
