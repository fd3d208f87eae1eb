/*
 * Shows the template directory as an HTML tree and serves single template files as downloads.
 * getTemplateTree starts ListTreeShow at the template root, which walks the subdirectories
 * recursively and adds a line for each folder and each file. At level 0 it lists the root's own
 * files last. When the query carries both file and path, Page_OnLoad resolves path under the
 * template root, writes a time-stamped backup copy into Backup/Template, streams the file as an
 * attachment and ends the response.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Text;
using System.IO;
using System.Text.RegularExpressions;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;
namespace EvneTro.ManageCode
{
    public class Template_DiyFile : _Quote
    {
        /// <summary>
        /// 获取自定义模板树
        /// </summary>
        public static string getTemplateTree
        {
            get
            {
                string str = "";
                // The tree is built from the template root under the site root path.
                System.IO.DirectoryInfo aDir = new DirectoryInfo(Utils.getRootPath() + GetTemplate.getTemplateRoot);
                str = ListTreeShow(aDir, 0, str);
                return str;
            }
        }

        protected override void  Page_OnLoad()
        {
            // Both parameters must be non-empty; otherwise the page just renders the tree.
            if (Utils.getQueryString("file") != "" && Utils.getQueryString("path") != "")
            {
                outDownloadTemplate(Utils.getQueryString("file"), Utils.getQueryString("path"));
            }
        }

        protected override void  Page_OnPost()
        {
        }

        private void outDownloadTemplate(string templateFile, string templatePath)  //输出下载
        {
            // A null result means the path resolved outside the template root, so nothing is read
            // or sent.
            string templateFullPath = getTemplateFilePath(templatePath);
            if (templateFullPath == null)
            {
                Jump.intoMsg((int)_resultType.isError, "非法请求", "您的操作不正确,非法请求本站系统!");
                return;
            }
            // Only the file-name part of templateFile names the backup, prefixed with the current
            // time to the second, so each download writes its own backup copy.
            string bakTime = "(" + DateTime.Now.ToString("MM月dd日HH点mm分ss秒") + ")备份" + Path.GetFileName(templateFile);
            // The backup is written before the response is built. The content served comes from
            // templatePath; templateFile only names the download and the backup.
            FileHelper.WriteFile(Utils.getRootPath() + "/Backup/Template/" + bakTime, FileHelper.ReadFile(templateFullPath));
            FileInfo fileInfo = new FileInfo(templateFullPath);
            // Clearing drops any buffered output and headers, so only the file bytes and the
            // download headers are sent.
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            Response.AddHeader("Content-Disposition", "attachment;filename=" + Utils.UrlEncode(templateFile));
            // The length is taken from the file on disk, matching the bytes WriteFile sends.
            Response.AddHeader("Content-Length", fileInfo.Length.ToString());
            Response.AddHeader("Content-Transfer-Encoding", "binary");
            Response.ContentType = "application/octet-stream";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            Response.WriteFile(fileInfo.FullName);
            Response.Flush();
            // Ending the response stops the rest of the page from running after the file has been
            // sent.
            Response.End();
        }

        private static string getTemplateFilePath(string templatePath)
        {
            // The root is normalized and forced to end in one separator so the prefix test only
            // matches paths inside it; e.g. root ".../Templates/" accepts
            // ".../Templates/default/index.html" but not ".../Templates2/x".
            string root = Path.GetFullPath(Utils.getRootPath() + GetTemplate.getTemplateRoot).TrimEnd(Path.DirectorySeparatorChar, Path.AltDirectorySeparatorChar) + Path.DirectorySeparatorChar;
            // GetFullPath resolves any ".." segments before the prefix check, so a path that
            // climbs out of the root fails the test.
            string full = Path.GetFullPath(Utils.getRootPath() + GetTemplate.getTemplateRoot + "/" + templatePath);
            return full.StartsWith(root, StringComparison.OrdinalIgnoreCase) ? full : null;
        }

        /// <summary>
        /// Rn accumulates the HTML; each recursive call returns the extended string, which replaces
        /// Rn in the caller.
        /// </summary>
        public static string ListTreeShow(DirectoryInfo theDir, int nLevel, string Rn)
        {
            DirectoryInfo[] subDirect = theDir.GetDirectories();
            foreach (DirectoryInfo subdir in subDirect)
            {
                // Level n gets n copies of "│ " before the branch mark; e.g. a folder at level 2
                // starts with "│ │ ├".
                if (nLevel == 0)
                {
                    Rn = Rn + "├";
                }
                else
                {
                    string NBSP = "";
                    for (int j = 1; j <= nLevel; j++)
                        NBSP = NBSP + "│ ";
                    Rn = Rn + NBSP + "├";
                }
                Rn = Rn + "<span class=\"files\">" + subdir.Name.ToString() + "</span><br />";

                FileInfo[] files = subdir.GetFiles();
                foreach (FileInfo file in files)
                {
                    // Files are indented one "│ " deeper than their folder.
                    if (nLevel == 0)
                    {
                        Rn = Rn + "│ ├";
                    }
                    else
                    {
                        string NBSP = "";
                        for (int j = 1; j <= nLevel; j++)
                            NBSP = NBSP + "│ ";
                        Rn = Rn + NBSP + "│ ├";
                    }
                    // Files whose extension matches get a link with last-write-time and size
                    // attributes. The href is the folder path with backslashes turned into slashes
                    // and the all-template root removed, followed by the file name; other files
                    // show only their name.
                    if (Regex.IsMatch(file.Extension.ToLower(), @"(.html|.htm|.aspx|.asp|.shtml|.js|.css|.inc|.txt|.config|.xml|.php|.js|.sql|.lbi|.dwt)", RegexOptions.IgnoreCase))
                        Rn = Rn + "<span class=\"file\"><a addtime=\"" + file.LastWriteTime.ToString() + "\" filesize=\"" + file.Length.ToString() + "\" href=\"" + file.DirectoryName.ToString().Replace(@"\", @"/").Replace((Utils.getRootPath() + GetTemplate.getAllTemplateRoot).Replace(@"\", @"/"), "") + "/" + file.Name.ToString() + "\">" + file.Name.ToString() + "</a></span><br />";
                    else
                        Rn = Rn + "<span class=\"file\">" + file.Name.ToString() + "</span><br />";

                }
                // The recursion runs after the folder's own files, so a folder's files are listed
                // before its subfolders.
                Rn = ListTreeShow(subdir, nLevel + 1, Rn);
            }
            // The root's own files are listed only by the top-level call, after all folders, and
            // their href is just the file name.
            if (nLevel == 0)
            {
                FileInfo[] Files = theDir.GetFiles();
                foreach (FileInfo file in Files)
                {
                    Rn = Rn + "├";
                    Rn = Rn + "<span class=\"file\"><a addtime=\"" + file.LastWriteTime.ToString() + "\" filesize=\"" + file.Length.ToString() + "\" href=\"" + file.Name.ToString() + "\">" + file.Name.ToString() + "</a></span><br />";

                }
            }
            return Rn;

        }
    }
}
