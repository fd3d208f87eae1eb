/*
 * Deletes a file under the site root in response to a logged-in AJAX post, and answers in plain
 * text. ProcessRequest runs four guard checks, then dispatches on the form field com. Each helper
 * confines filepath with inFolder and calls FileHelper.isFileNone. It then deletes the file, logs
 * the action and returns "1", or otherwise returns "0".
 */
using System;
using System.Web;
using System.Web.SessionState;
using EvneTro.CoreCalls;
using EvneTro.Common;

namespace EvneTro.AjaxService
{
    /// <summary>
    /// Resource 的摘要说明
    /// </summary>
    public class Resource : IHttpHandler
    {

        public void ProcessRequest(HttpContext context)
        {
            #region 验证提交
            // A failed check returns before anything is written, so the client gets an empty body.
            if (!Utils.isPrevUrl) { return; };//验证来路
            if (!Utils.isPost) { return; };//验证提交方式
            if (!Utils.isPostValue) { return; };//验证提交内容
            if (!UserControl.UserLogin) { return; };//验证登录
            #endregion
            string msg = "";
            // Matching ignores case; an unknown command leaves msg empty.
            switch (Utils.getFormString("com").ToLower())
            {
                case "delpic": msg = delPic(); break;
                case "delfile": msg = delFile(); break;
            }
            context.Response.ContentType = "text/plain";
            context.Response.Write(msg);
        }
        private string delFile()
        {
            if (inFolder(Utils.getFormString("filepath"), "upload", "backup") && FileHelper.isFileNone(Utils.getFormString("filepath")))
            {
                FileHelper.FileDel(Utils.getFormString("filepath"));
                UserControl.addUserLog(3, Utils.getFormString("title") ?? "", true);
                return "1";
            }
            else return "0";
        }
        private string delPic()
        {
            // Pictures may only come from upload, whereas delFile also accepts backup.
            if (inFolder(Utils.getFormString("filepath"), "upload") && FileHelper.isFileNone(Utils.getFormString("filepath")))
            {
                FileHelper.FileDel(Utils.getFormString("filepath"));
                UserControl.addUserLog(3, Utils.getFormString("title") ?? "", true);
                return "1";
            }
            else return "0";
        }
        /// <summary>
        /// 站点相对路径是否落在根目录下的这些目录之内（资源页只列出 upload 与 backup 下的文件）
        /// </summary>
        private static bool inFolder(string path, params string[] dirs)
        {
            string root = System.IO.Path.GetFullPath(Utils.getRootPath());
            // Slashes are normalised and leading ones stripped so Combine keeps root. GetFullPath
            // then resolves dot segments, so "upload/../web.config" becomes root\web.config and
            // fails every folder test.
            string full = System.IO.Path.GetFullPath(System.IO.Path.Combine(root, path.Replace('\\', '/').TrimStart('/')));
            foreach (string dir in dirs)
                if (full.StartsWith(System.IO.Path.Combine(root, dir) + System.IO.Path.DirectorySeparatorChar, StringComparison.OrdinalIgnoreCase)) return true;
            return false;
        }
        public bool IsReusable
        {
            get
            {
                // False tells ASP.NET not to reuse this instance for another request.
                return false;
            }
        }
    }
}
