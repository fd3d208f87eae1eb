/*
 * Handles posted database maintenance commands. Four request checks run first, then the "com" form
 * value picks a private method, and its "1" or "0" is written back as plain text. "backup" writes
 * a .bak file, "backupdatabase" restores one and then clears the site caches, and "deldatabase"
 * removes a backup file. Each method keeps only the last path component of the posted "filepath".
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Model;
using EvneTro.CoreCalls;
using Company = EvneTro.Cache.Company;
using NaviBar = EvneTro.Cache.NaviBar;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.AjaxService
{
    public class DataBase : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            // Any failed check returns before Response is touched, so the client gets an empty
            // body rather than "0"; an unknown command also writes an empty string.
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string json = "";
            switch (Utils.getFormString("com").ToLower())
            {
                case "backup":
                    json = dataBackup();
                    break;
                case "deldatabase":
                    json = delDataBase();
                    break;
                case "backupdatabase":
                    json = backupDataBase();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(json);
        }
        #region 数据库还原
        /// <summary>
        /// Despite the name, this restores the database through SqlDataBaseOper.RestoreDB from
        /// Backup\DataBase under the site root. Path.GetFileName drops any directory part, so
        /// "..\old\a.bak" becomes "a.bak".
        /// </summary>
        private string backupDataBase()
        {
            if (SqlDataBaseOper.RestoreDB(Utils.getRootPath() + "Backup\\DataBase\\" + System.IO.Path.GetFileName(Utils.getFormString("filepath"))))
            {
                // The cached copies of site data no longer match the restored tables, so each
                // listed cache is dropped, but only after a successful restore.
                Cache.Bottom.delBottomCache();
                Company.delCompanyCache();
                Cache.Link.delLinkCache();
                NaviBar.delNaviBarCache();
                EvneTro.Cache.OnlineTools.delOnlineToolsCache();
                Cache.SiteConfig.delSiteConfigCache();
                Cache.Slide.delSlideCache();
                Cache.Tag.delTagCache();
                UrlRewrite.delUrlRewriteCache();

                return "1";
            }
            else
            {
                return "0";
            }
        }

        #endregion

        #region 数据库删除
        private string delDataBase()
        {
            // Returns "1" without checking whether FileHelper.FileDel found or removed the file.
            FileHelper.FileDel("Backup\\DataBase\\" + System.IO.Path.GetFileName(Utils.getFormString("filepath")));
            return "1";
        }
        #endregion

        #region 数据备份
        private string dataBackup()
        {
            // ".bak" is appended to the bare name, so filepath "site" gives
            // <root>/Backup/DataBase/site.bak.
            if (SqlDataBaseOper.BackUpDB(Utils.getRootPath() + "/Backup/DataBase/" + System.IO.Path.GetFileName(Utils.getFormString("filepath")) + ".bak"))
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
