/*
 * Lists video files from two upload folders and serves one as a download. Page_OnLoad fills
 * fileDatList, _pageCount and _fileAllSize through DatHelper, with folders chosen by sift. When
 * both filename and filepath are present, it streams that file. isDownloadPath limits downloads to
 * the same two folders, so adding a folder to the list also needs adding it there.
 */
using System.Data;
using System.IO;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;
using System.Web.UI;
using System.Web.UI.HtmlControls;

namespace EvneTro.ManageCode
{
    public class Resource_Video : _Quote
    {
		#region 页面权限读取
		#region 变量区
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        /// <summary>
        /// An empty sift becomes "all", the value loadUploadData uses to list both folders.
        /// </summary>
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");


        /// <summary>
        /// 18 items are shown per page.
        /// </summary>
        public int _pageSize = 18; //显示条数
        public int _pageCount = 0; //总数

        public string fileName = Utils.getQueryString("filename");//文件名
        public string filePath = Utils.getQueryString("filepath");//文件目录
        public long _fileAllSize = 0;//文件总大小
        public DataTable fileDatList = new DataTable();


		#endregion
		#region 属性区
		#region 分页信息
        public string getPagesInfo
        {
            get
            {
                string _queryStr = "";


                // Only the page number and sift are carried in pager links.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}&sift=" + sift + _queryStr, true);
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

            // The list is loaded first. A download then ends the request through Response.End.
            if (fileName != "" && filePath != "")//下载文件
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
            string[] _filedir=null;
            // sift 1 or 2 selects one folder, and all selects both. Other values pass a null
            // folder list to getFileData.
            if (sift == "all")
                _filedir = new string[] { "/upload/Video/", "/upload/Edit_Media/" };
            if (sift == "1")
                _filedir = new string[] { "/upload/Video/" };
            if (sift == "2")
                _filedir = new string[] { "/upload/Edit_Media/" };




            // The full file list and totals are gathered first. getPageData then slices out the 18
            // rows for _pageIndex.
            fileDatList = DatHelper.getPageData(DatHelper.getFileData(_filedir, ref _pageCount, ref _fileAllSize), _pageSize, _pageIndex);
        }
		#endregion
		#region 载入文件下载
        /// <summary>
        /// 载入文件下载
        /// </summary>
        private void loadFileWrite()
        {
            if (fileName != "")
            {
                // The decoded filepath is appended to the site root, then checked against the
                // allowed folders before any file is opened.
                string _serverURL = Utils.getRootPath() + Utils.UrlDecode(filePath);
                if (!isDownloadPath(_serverURL))
                    return;
                FileInfo _fileInfo = new FileInfo(_serverURL);
                // The response is emptied so the download does not include page output or earlier
                // headers.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                Response.AddHeader("Content-Disposition", "attachment;filename=" + Utils.UrlEncode(fileName));
                Response.AddHeader("Content-Length", _fileInfo.Length.ToString());
                Response.AddHeader("Content-Transfer-Encoding", "binary");
                Response.ContentType = "application/octet-stream";
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
                Response.WriteFile(_fileInfo.FullName);
                Response.Flush();
                // Response.End ends the request once the file is flushed.
                Response.End();
            }
        }

        private bool isDownloadPath(string path)
        {
            // Resolving to a full path removes .. segments before the prefix test. For example,
            // /upload/Video/../../x resolves outside /upload/Video/ and is rejected.
            string _full = Path.GetFullPath(path);
            foreach (string _dir in new string[] { "/upload/Video/", "/upload/Edit_Media/" })
            {
                string _base = Path.GetFullPath(Utils.getRootPath() + _dir);
                // The comparison ignores case. The trailing separator in each base keeps
                // look-alike sibling folders from matching.
                if (_full.StartsWith(_base, System.StringComparison.OrdinalIgnoreCase))
                    return true;
            }
            return false;
        }
        #endregion

		#region 判断图片
        /// <summary>
        /// 判断是否是图片格式
        /// </summary>
        /// <param name="icoPath">图片路径</param>
        /// <returns></returns>
        public bool isIco(string icoPath)
        {
            // Returns the result of FileHelper.isFileNone for the path.
            return FileHelper.isFileNone(icoPath);
        }
        #endregion

        #endregion
	}
}
