/*
 * Lists installed site templates and packs one as a download. loadUploadData scans each folder
 * under Template\ at the site root and reads template.config for its picture and text details. It
 * adds a row to templateDatList for each folder that has that file, then pages the table.
 * Page_OnLoad clears the Temp folder, and when filename, directory and directorypath are all
 * given, loadFileWrite compresses the chosen folder into Temp and streams it as a .template file.
 * isTemplateDirectory checks that directorypath is the direct child of Template\ named by
 * directory before anything is compressed.
 */
using System;
using System.Data;
using System.IO;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.Common.Compression;
using EvneTro.CoreCalls;
using EvneTro.Cache;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EvneTro.ManageCode
{
    public class Template_Manage : _Quote
    {
		#region 页面权限读取
		#region 变量区
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");

        public int _pageSize = 8; //显示条数
        public int _pageCount = 0; //总数

        public string fileName = Utils.getQueryString("filename");//文件名
        /// <summary>
        /// directory is a folder name and directorypath a full server path. Each row of
        /// templateDatList stores this same pair in its directory and path columns.
        /// </summary>
        public string directory = Utils.getQueryString("directory");//文件目录
        public string directorypath = Utils.getQueryString("directorypath");//文件目录

        public DataTable templateDatList = new DataTable();
		#endregion
		#region 属性区
		#region 分页信息
        public string getPagesInfo
        {
            get
            {
                string _queryStr = "";


                // No filters are carried, so pager links change only the page number.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + _queryStr, true);
            }
        }
		#endregion
		#endregion
        #endregion
        #region 页面处理
        #region 页面加载
        /// <summary>
        /// 页面加载时
        /// </summary>
        protected override void Page_OnLoad()
        {
            loadUploadData();

            //删除临时文件
            FileHelper.DeleteFolder(Utils.getRootPath() + "Temp");

            // All three values must be present to download. loadFileWrite clears Temp again itself
            // before packing.
            if (fileName != "" && directory != "" && directorypath != "")//下载模板
                loadFileWrite();
        }
        #endregion

        #region 页面提交
        /// <summary>
        /// 页面提交时
        /// </summary>
        protected override void Page_OnPost()
        {

        }
        #endregion

		#region 载入资源文件
        /// <summary>
        /// 载入资源文件
        /// </summary>
        private void loadUploadData()
        {
            // The column order matters: rows below are filled by index, so dr[0] is id and dr[12]
            // is path.
            templateDatList.Columns.Add("id", Type.GetType("System.Int32"));
            templateDatList.Columns.Add("pic", Type.GetType("System.String"));
            templateDatList.Columns.Add("name", Type.GetType("System.String"));
            templateDatList.Columns.Add("author", Type.GetType("System.String"));
            templateDatList.Columns.Add("edition", Type.GetType("System.String"));
            templateDatList.Columns.Add("type", Type.GetType("System.String"));
            templateDatList.Columns.Add("color", Type.GetType("System.String"));
            templateDatList.Columns.Add("intro", Type.GetType("System.String"));
            templateDatList.Columns.Add("price", Type.GetType("System.String"));
            templateDatList.Columns.Add("updatetime", Type.GetType("System.String"));
            templateDatList.Columns.Add("demourl", Type.GetType("System.String"));
            templateDatList.Columns.Add("directory", Type.GetType("System.String"));
            templateDatList.Columns.Add("path", Type.GetType("System.String"));

            // Each subfolder path is rebuilt as the root, then Template\, then the folder name, so
            // the later Replace calls can strip that exact prefix to get the bare folder name.
            string[] _hostTemplateList_dir = Array.ConvertAll(Directory.GetDirectories(Utils.getRootPath() + "Template\\"), d => Utils.getRootPath() + "Template\\" + Path.GetFileName(d));
            
            if (_hostTemplateList_dir.Length < 0)
                return;
            for (int i = 0; i < _hostTemplateList_dir.Length; i++)
            {
               // Folders without template.config produce no row.
               if(FileHelper.isFileNones(_hostTemplateList_dir[i] + "\\template.config"))
               {
                    // _pageCount is set to the total number of subfolders, skipped ones included.
                    // It stays 0 when no folder has a template.config.
                    _pageCount = _hostTemplateList_dir.Length;
                    DataRow dr = templateDatList.NewRow();
                    XMLWriter _xml = new EvneTro.Common.XMLWriter(_hostTemplateList_dir[i] + "\\template.config");
                    // id is the folder's scan position plus one, so skipped folders leave gaps.
                    // For example, ids are 1 and 3 when the second folder has no config.
                    dr[0] = i+1;
                    // The picture path is /Template/<folder>/<pic>. When FileHelper.isFileNone
                    // returns false for it, a placeholder image is used instead.
                    if (FileHelper.isFileNone("/Template/" + _hostTemplateList_dir[i].ToString().Replace(Utils.getRootPath() + "Template\\", "") + "/" + _xml.GetXmlNodeValue("configuration/pic")))
                    {
                        dr[1] = "/Template/" + _hostTemplateList_dir[i].ToString().Replace(Utils.getRootPath() + "Template\\", "") + "/" + _xml.GetXmlNodeValue("configuration/pic");
                    }
                    else
                    {
                        dr[1] = "images/none-template-pic.gif";
                    }
                    // Each text field falls back to a fixed label when its node is blank after
                    // trimming. A non-blank value is stored untrimmed.
                    dr[2] = _xml.GetXmlNodeValue("configuration/name").Trim() == "" ? "未知名称" : _xml.GetXmlNodeValue("configuration/name");
                    dr[3] = _xml.GetXmlNodeValue("configuration/author").Trim() == "" ? "未知作者" : _xml.GetXmlNodeValue("configuration/author");
                    dr[4] = _xml.GetXmlNodeValue("configuration/edition").Trim() == "" ? "未知版本" : _xml.GetXmlNodeValue("configuration/edition");
                    dr[5] = _xml.GetXmlNodeValue("configuration/type").Trim() == "" ? "未知类型" : _xml.GetXmlNodeValue("configuration/type");
                    dr[6] = _xml.GetXmlNodeValue("configuration/color").Trim() == "" ? "未知颜色" : _xml.GetXmlNodeValue("configuration/color");
                    dr[7] = _xml.GetXmlNodeValue("configuration/intro").Trim() == "" ? "暂无说明" : _xml.GetXmlNodeValue("configuration/intro");
                    dr[8] = _xml.GetXmlNodeValue("configuration/price").Trim() == "" ? "暂无价格" : _xml.GetXmlNodeValue("configuration/price");
                    dr[9] = _xml.GetXmlNodeValue("configuration/updatetime").Trim() == "" ? "时间不明" : _xml.GetXmlNodeValue("configuration/updatetime");
                    dr[10] = _xml.GetXmlNodeValue("configuration/demourl").Trim() == "" ? "暂无演示" : _xml.GetXmlNodeValue("configuration/demourl");
                    // directory gets the bare folder name and path the full server path, the pair
                    // isTemplateDirectory later checks together.
                    dr[11] = _hostTemplateList_dir[i].ToString().Replace(Utils.getRootPath() + "Template\\", "");
                    dr[12] = _hostTemplateList_dir[i];
                    templateDatList.Rows.Add(dr);
                }

            }
            // Paging runs after all rows are built and keeps 8 rows for _pageIndex.
            templateDatList = DatHelper.getPageData(templateDatList, _pageSize, _pageIndex);
        }
		#endregion
		#region 载入下载文件
        /// <summary>
        /// 载入下载文件
        /// </summary>
        private void loadFileWrite()
        {
            // Temp is cleared before a new archive is written into it.
            FileHelper.DeleteFolder(Utils.getRootPath() + "Temp");
            // If the folder check fails, the method returns without output and the normal page
            // renders.
            if (!isTemplateDirectory())
                return;
            GZip gzip = new EvneTro.Common.Compression.GZip();   
            // Compress writes <directory>.template into Temp. The file is sent only when the
            // result reports no Errors.
            if (!gzip.Compress(directorypath, Utils.getRootPath() + "Temp", directory + ".template").Errors)
            {
                FileInfo _fileInfo = new FileInfo(Utils.getRootPath() + "Temp\\" + directory + ".template");
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                // Only the folder name is URL-encoded. The .template extension is appended after
                // encoding.
                Response.AddHeader("Content-Disposition", "attachment;filename=" + Utils.UrlEncode(directory) + ".template");
                Response.AddHeader("Content-Length", _fileInfo.Length.ToString());
                Response.AddHeader("Content-Transfer-Encoding", "binary");
                Response.ContentType = "application/octet-stream";
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
                Response.WriteFile(_fileInfo.FullName);
                Response.Flush();
                // Response.End ends the request after the archive is flushed.
                Response.End();
            }
        }

        private bool isTemplateDirectory()
        {
            // Both paths are normalized and stripped of trailing separators so they compare as
            // plain strings.
            string _base = Path.GetFullPath(Utils.getRootPath() + "Template\\").TrimEnd('\\', '/');
            string _full = Path.GetFullPath(directorypath).TrimEnd('\\', '/');
            // Both checks must hold: directorypath resolves to Template\ combined with directory,
            // and its parent is Template\ itself. For example, directory=blue with
            // directorypath=<root>Template\blue passes, while directory=..\x fails because the
            // parent of <root>x is not Template\.
            return string.Equals(_full, Path.GetFullPath(Path.Combine(_base, directory)).TrimEnd('\\', '/'), StringComparison.OrdinalIgnoreCase)
                && string.Equals(Path.GetDirectoryName(_full), _base, StringComparison.OrdinalIgnoreCase);
        }
        #endregion

		#endregion
	}
}
