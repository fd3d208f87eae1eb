/*
 * Lists the template backup files in Backup\Template and, when a filename query value is present,
 * streams one of them as a download. getTemplateFileList builds the same kind of table as the
 * database backup list. Page_OnLoad passes a requested file to outDownloadTemplate, which writes
 * it as the whole response and ends it.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text;
using EvneTro.CoreCalls;
using EvneTro.Common;
using System.Data;
using System.IO;

namespace EvneTro.ManageCode
{
    public class Template_Backup : _Quote
    {
        public static DataTable getTemplateFileList
        {
            get
            {
                System.IO.FileInfo[] arrFi = new DirectoryInfo(Utils.getRootPath() + "Backup\\Template\\").GetFiles();
                DataTable dat = new DataTable();
                dat.Columns.Add("filename", System.Type.GetType("System.String"));
                dat.Columns.Add("filepath", System.Type.GetType("System.String"));
                dat.Columns.Add("filesize", System.Type.GetType("System.String"));
                dat.Columns.Add("addtime", System.Type.GetType("System.String"));

                foreach (FileInfo fi in arrFi)
                {
                    DataRow dr = dat.NewRow();
                    dr["filename"] = fi.Name;
                    // filepath is the same fixed URL-style folder for every row.
                    dr["filepath"] = "/Backup/Template/";
                    dr["filesize"] = fi.Length;
                    dr["addtime"] = (fi.LastWriteTime);
                    dat.Rows.Add(dr);
                }

                // Keeps only files with a filesize above zero and asks for the newest addtime
                // first.
                return DatHelper.DatSelect(dat, "filesize>0", "addtime desc");
            }
        }

        protected override void Page_OnLoad()
        {
            if (Utils.getQueryString("filename") != "")
            {
                outDownloadTemplate(Utils.getQueryString("filename"));
            }
        }

        protected override void Page_OnPost()
        {
        }

        /// <summary>
        /// 下载模板文件
        /// </summary>
        /// <param name="templateFile">存储的文件名</param>
        private void outDownloadTemplate(string templateFile)
        {
            // Path.GetFileName keeps only the last name part, so a value such as sub/x.zip
            // resolves to x.zip inside the template folder.
            string filePath = Utils.getRootPath() + "/Backup/Template/" + Path.GetFileName(templateFile);
            FileInfo fileInfo = new FileInfo(filePath);
            // Clearing the output, content and headers keeps page markup and earlier headers out
            // of the downloaded file.
            Response.Clear();
            Response.ClearContent();
            Response.ClearHeaders();
            // The attachment name uses the URL-encoded query value as given, not the name stripped
            // by GetFileName for the path.
            Response.AddHeader("Content-Disposition", "attachment;filename=" + Utils.UrlEncode(templateFile));
            // Reading Length throws FileNotFoundException when the file does not exist, before any
            // content is sent.
            Response.AddHeader("Content-Length", fileInfo.Length.ToString());
            Response.AddHeader("Content-Transfer-Encoding", "binary");
            Response.ContentType = "application/octet-stream";
            Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
            Response.WriteFile(fileInfo.FullName);
            Response.Flush();
            // Response.End stops the page after the file is sent, so no page markup is added to
            // the download.
            Response.End();
        }
    }
}
