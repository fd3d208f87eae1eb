/*
 * Manages site templates through posted commands. These fetch a template list from a remote web
 * service, install a downloaded template archive, choose the default template, delete templates
 * and template backups, and read or overwrite a file of the current template. Posted paths for
 * deleting, reading and writing are resolved to full paths and compared with their expected root,
 * giving "0" (or an empty string for reads) when they fall outside it. The install name must be a
 * bare file name. Setting the default template updates the site configuration and then clears or
 * rebuilds the caches that depend on it.
 */
using System;
using System.Data;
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
using NaviBar = EvneTro.Cache.NaviBar;
using Site_Config = EvneTro.Data.Site_Config;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.AjaxService
{
    public class TemplateDispose : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            if (!Utils.isPrevUrl) return;
            if (!Utils.isPost) return;
            if (!Utils.isPostValue) return;
            if (!UserControl.UserLogin) return;
            string json = "";
            switch (Utils.getFormString("com").ToLower())
            {
                case "gettemplatefile":
                    json = getTemplateFile();
                    break;
                case "settemplatefile":
                    json = setTemplateFile();
                    break;
                case "deltemplatebackup":
                    json = delTemplateBackup();
                    break;
                case "installtemplate":
                    json = installTemplate();
                    break;
                case "deltemplate":
                    json = delTemplate();
                    break;
                case "setdefaulttemplate":
                    json = setDefaultTemplate();
                    break;
                case "geteoyootemplate":
                    json = getRenroraTemplate();
                    break;
                default:
                    break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(json);
        }

        #region 获取模板列表
        /// <summary>
        /// Calls the getTemplateList method of a remote web service through
        /// WebServiceHelper.loadWebservice, passing "1=1", and converts the result to JSON. A
        /// non-null result that is not a DataTable makes the cast throw InvalidCastException.
        /// </summary>
        private string getRenroraTemplate()
        {
            string RenroraWebserviceUrl = "http://service.example/Template.asmx";
            string RenroraWebserviceCompany = "Service.Web";
            string RenroraWebserviceName = "Template";
            string RenroraWebserviceClass = "getTemplateList";
            return JsonHelper.DataTableConvertJson((DataTable)WebServiceHelper.loadWebservice(RenroraWebserviceUrl, RenroraWebserviceCompany, RenroraWebserviceName, RenroraWebserviceClass, new object[] { "1=1" }));
        }
        #endregion

        #region 设置某个模板为默认
        private string setDefaultTemplate()
        {
            // Writes the posted name into the template column of site configuration row 1.
            ReturnInfo result = Site_Config.Amend(1, "template", Utils.getFormString("templatename"));
            if (result.IsSuccessed)
            {
                // On success the site configuration and navigation caches are dropped, the
                // navigation rewrite XML is regenerated, and the URL rewrite cache is refreshed,
                // in that order. None of this runs when the update fails.
                Cache.SiteConfig.delSiteConfigCache();

                NaviBar.delNaviBarCache();
                NaviControl.updateNaviRewriteXml();
                EvneTro.Cache.UrlRewrite.setUpdateUrlRewriteCache();

                UserControl.addUserLog(2, UserControl.nowUserName + "设置了模板" + Utils.getFormString("templatename") + "为默认");
                return "1";
            }
            else
            {
                return "0";
            }
        }
        #endregion

        #region 模板删除
        private string delTemplate()
        {
            // templateDir ends with a separator, so a sibling folder such as <root>templateX fails
            // the StartsWith test.
            string templateDir = System.IO.Path.GetFullPath(Utils.getRootPath() + "template") + System.IO.Path.DirectorySeparatorChar;
            string fullPath = System.IO.Path.GetFullPath(Utils.getFormString("filepath").Replace('\\', System.IO.Path.DirectorySeparatorChar));
            // The second test rejects the template directory itself: "<root>template\" trims to
            // one character shorter than templateDir, while "<root>template\blue" passes.
            // GetFullPath resolves a relative filepath against the process's current directory.
            if (!fullPath.StartsWith(templateDir, StringComparison.OrdinalIgnoreCase) || fullPath.TrimEnd('\\', '/').Length < templateDir.Length) return "0";
            // The folder removed is the posted filepath as sent; the check above ran on its full
            // form.
            FileHelper.DeleteFolders(Utils.getFormString("filepath"));
            UserControl.addUserLog(3, UserControl.nowUserName + "删除了模板" + Utils.getFormString("title"));
            return "1";
        }
        #endregion

        #region 模板安装
        private string installTemplate()
        {

            string filename = Utils.getFormString("filename");
            string TempName = Utils.getFormString("filename").ToString().Replace(".template", "");
            // filename must have no directory part, and the name left after removing every
            // ".template" must not be empty or only dots. For example, "blue.template" gives
            // TempName "blue", while "..\x.template" or ".template" returns "0".
            if (filename != System.IO.Path.GetFileName(filename) || TempName.Trim('.').Length == 0) return "0";
            string downloadurl = Utils.getFormString("downloadurl");

            // The archive is downloaded into Temp under the site root under its posted name; the
            // target folder is chosen next.
            FileHelper.fileDown(downloadurl, Utils.getRootPath() + "Temp//", filename);

            string Url = Utils.getRootPath() + "template\\" + TempName;
            // When template/blue already exists, the result of StringPlus.GetRandString(4,
            // "1234567890") is appended to the folder name, so the existing template is not
            // unpacked over.
            if (System.IO.Directory.Exists(Utils.getRootPath() + "template/" + TempName + "/"))
            {
                Url = Utils.getRootPath() + "template\\" + TempName + StringPlus.GetRandString(4, "1234567890");
            }

            EvneTro.Common.Compression.GZip GZ = new EvneTro.Common.Compression.GZip();
            // Unpacks the archive from Temp into the chosen folder. Temp is removed only on
            // success, so after an error the downloaded file stays there.
            if (!GZ.Decompress(Utils.getRootPath() + "Temp\\", Url, filename).Errors)
            {
                FileHelper.DeleteFolder(Utils.getRootPath() + "Temp");
                return "1";
            }
            else
            {
                return "0";
            }
        }
        /// <summary>
        /// Replaces Temp/filename under the site root with an empty file; any exception is
        /// swallowed and reported as false.
        /// </summary>
        private Boolean CreatFile(String filename)
        {
            Boolean IsSuccessed = false;
            try
            {
                if (System.IO.File.Exists(Utils.getRootPath() + "Temp//" + filename)) System.IO.File.Delete(Utils.getRootPath() + "Temp//" + filename);
                System.IO.Stream Newfile = System.IO.File.Create(Utils.getRootPath() + "Temp//" + filename);
                Newfile.Close();
                IsSuccessed = true;
            }
            catch { }
            return IsSuccessed;
        }

        #endregion

        #region 删除模板备份

        private string delTemplateBackup()
        {
            // backupRoot keeps the trailing separator from "Backup\Template\", so a filepath such
            // as "..\x.bak" resolves outside it and returns "0".
            string backupRoot = System.IO.Path.GetFullPath(Utils.getRootPath() + "Backup\\Template\\");
            if (!System.IO.Path.GetFullPath(backupRoot + Utils.getFormString("filepath")).StartsWith(backupRoot, StringComparison.OrdinalIgnoreCase)) return "0";
            // FileDel receives the relative form built from the posted value, not the checked full
            // path.
            FileHelper.FileDel("Backup\\Template\\" + Utils.getFormString("filepath"));
            return "1";
        }

        #endregion

        #region 修改页面
        private string setTemplateFile()
        {
            // getTemplateFilePath returns null for a name outside the template root, which stops
            // the write and answers "0".
            string path = getTemplateFilePath(Utils.getFormString("filename"));
            if (path == null) return "0";
            FileHelper.WriteFile(path, Utils.getFormString("code"));
            return "1";
        }
        #endregion

        #region 获取文件内容
        private string getTemplateFile()
        {
            string path = getTemplateFilePath(Utils.getFormString("filename"));
            // A rejected name reads as an empty string, the same body an unknown command produces.
            if (path == null) return "";
            return FileHelper.ReadFile(path);
        }

        private static string getTemplateFilePath(string filename)
        {
            // Trimming and then adding one separator leaves exactly one, whether or not
            // getTemplateRoot ends with a slash.
            string root = System.IO.Path.GetFullPath(Utils.getRootPath() + GetTemplate.getTemplateRoot + "/").TrimEnd('\\', '/') + System.IO.Path.DirectorySeparatorChar;
            string full = System.IO.Path.GetFullPath(root + (filename ?? ""));
            // For example, "css\main.css" stays under root and its full path is returned, while
            // "..\..\x.txt" resolves above it and yields null. A null filename resolves to the
            // root itself.
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full : null;
        }
        #endregion

        /// <summary>
        /// False makes ASP.NET create a new handler instance for each request.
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
