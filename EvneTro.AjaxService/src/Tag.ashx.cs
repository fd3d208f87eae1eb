/*
 * Handles tag commands: checking whether a tag name exists, deleting a tag, and rebuilding search
 * URLs before refreshing the tag cache. The existence check reads the cached tag table rather than
 * the database. It therefore only sees tags present at the last setUpdateTagCache call. Both
 * delete and updatecache refresh that cache after writing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.SessionState;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;
using EvneTro.Cache;
namespace EvneTro.AjaxService
{
    /// <summary>
    /// Tag 的摘要说明
    /// </summary>
    public class Tag : IHttpHandler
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
                case "istag":
                    orderType = isTag();
                    break;
                case "deltag":
                    orderType = delTag();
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
            // Only tags with issearch=1 get a rebuilt url. With suffix "html", a tag named abc
            // becomes /search-0-abc-0.html; with suffix "none", it becomes /search/0/abc/0/. Amend
            // results are ignored, and the reply is always "1".
            DataTable dt = EvneTro.Data.Tag.GetList(0, "issearch=1", "id asc");
            foreach (DataRow dr in dt.Rows)
            {
                if (GetSiteConfig.siteConfigSuffix.ToString() != "none")
                {
                    EvneTro.Data.Tag.Amend(int.Parse(dr["id"].ToString()), "url", "/search-0-" + dr["name"].ToString() + "-0." + GetSiteConfig.siteConfigSuffix.ToString());
                }
                else
                {
                    EvneTro.Data.Tag.Amend(int.Parse(dr["id"].ToString()), "url", "/search/0/" + dr["name"].ToString() + "/0/");
                }
            }
            EvneTro.Cache.Tag.setUpdateTagCache();//更新缓存
            return "1";
        }
        #endregion

        #region Tag
        private string delTag()
        {

            // Deletes by the integer in "tagid". The cache is refreshed only when the delete
            // succeeds.
            if (EvneTro.Data.Tag.DeleData("id=" + Utils.getFormInt("tagid")))
            {
                
                UserControl.addUserLog(3, "删除Tag[" + Utils.getFormString("tagname") + "]");
                EvneTro.Cache.Tag.setUpdateTagCache();//更新缓存
                return "1";
            }
            else
            {
                return "0";
            }
        }

        private string isTag()
        {

            // Quotes in the name are doubled so the DataTable filter compares the literal text.
            // Any matching row returns "1"; otherwise the reply is "0".
            DataTable dt = DatHelper.DatSelect(EvneTro.Cache.Tag.loadTagCache(), "name='" + (Utils.getFormString("tagname") ?? "").Replace("'", "''") + "'");
            if (dt.Rows.Count > 0)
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
