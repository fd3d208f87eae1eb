/*
 * Lists downloads for one navigation entry ten per page, filtered by attribute, title keyword and
 * class, and streams a stored file when filename and downloadname are both in the query.
 * Page_OnLoad first fills _downloadListDat and _pageCount through _ViewQuery.GetList, then tries
 * the file. When a file is sent, the response is cleared and ended, so the list page is not
 * rendered.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;
using System.IO;
namespace EvneTro.ManageCode
{
    public class Content_DownLoadList : _Quote
    {
        public string naviid = Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");
        public string key = Utils.getQueryString("key");
        public string classid =Utils.getQueryString("classid") == "" ? "0" : Utils.getQueryString("classid");
        public string downloadName = Utils.getQueryString("downloadname");
        public string fileName = Utils.getQueryString("filename");
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");

        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public int _pageSize = 10;
        public int _pageCount = 0;

        public string getPagesInfo
        {
            get
            {
                string showPageStr = "";
                // sift defaults to "all", so it is always appended and the pager keeps whatever
                // filter is active.
                if (sift!="")
                showPageStr += "&sift=" + sift;
                if (key!="")
                    showPageStr += "&key=" + key.ToString();
                if (classid != "0")
                    showPageStr += "&classid=" + classid;
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?naviid=" + naviid+"&naviname=" + naviname+"&page={@page}" + showPageStr, true);
            }
        }

        public DataTable _downloadListDat = null;

        protected override void Page_OnLoad()
        {
            loadDownloadListData();
            loadFileWrite();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadDownloadListData()
        {
            int naviidValue;
            // A non-numeric naviid leaves naviidValue at 0, giving " naviid=0 ".
            int.TryParse(naviid, out naviidValue);
            string where = " naviid=" + naviidValue + " ";
            int siftValue;
            if (sift.ToLower() != "all" && int.TryParse(sift, out siftValue))
                where += " and attribute" + siftValue + "=1 ";
            if (key != "")
                where += "and title like '%" + key.ToString().Replace("'", "''") + "%'";
            int classidValue;
            // The default classid "0" means every class; any other numeric value narrows the list.
            if (classid != "0" && int.TryParse(classid, out classidValue))
                where += "and classid=" + classidValue + " ";
            _downloadListDat = _ViewQuery.GetList("view_download",_pageSize, _pageIndex, where, "addtime desc,id asc", "*", ref _pageCount);
        }

        /// <summary>
        /// 下载PDF文件等
        /// </summary>
        private void loadFileWrite()
        {
            if (fileName != "" && downloadName != "")
            {
                // Both paths go through GetFullPath, which resolves segments such as "..". A
                // fileName like "../x" resolves outside baseFolder and fails the StartsWith test,
                // so the method returns and the list page renders normally.
                string baseFolder = Path.GetFullPath(Utils.getRootPath() + "UpLoad/DownLoad/");
                string FilePath = Path.GetFullPath(Utils.getRootPath() + "UpLoad/DownLoad/" + fileName);
                if (!FilePath.StartsWith(baseFolder, StringComparison.OrdinalIgnoreCase))
                {
                    return;
                }
                // Reading Length throws if the file does not exist.
                FileInfo FileToDown = new FileInfo(FilePath);
                //清理页头
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                
                // downloadName is URL-encoded for the header, while the file on disk is still
                // found by fileName.
                Response.AddHeader("Content-Disposition", "attachment;filename=" + Utils.UrlEncode(downloadName));
                Response.AddHeader("Content-Length", FileToDown.Length.ToString());
                Response.AddHeader("Content-Transfer-Encoding", "binary");
                Response.ContentType = "application/octet-stream";
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
                Response.WriteFile(FileToDown.FullName);
                Response.Flush();
                // End stops the request after the flush, so no page markup follows the file; in
                // ASP.NET it does so by throwing ThreadAbortException.
                Response.End();




            }
        }

    }
}
