/*
 * Lists the top-level download categories of one navigation entry, five per page. Page_OnLoad
 * calls loadDownLoadClassData, which reads view_DownLoadClass rows with the given naviid and
 * parent 0, ordered by orderid then id, and stores the page count. getPagesInfo uses that count
 * and carries naviid and naviname in every pager link.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;

namespace EvneTro.ManageCode
{
    public class DownLoadClass_Manage : _Quote
    {
        public string naviid = Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");
        /// <summary>
        /// A page of 0 (absent or not a number) is treated as page 1.
        /// </summary>
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 5;
        public int _pageCount = 0;
        public DataTable _Dat = null;

        public string getPagesInfo
        {
            get
            {
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?page={@page}&naviid=" + naviid + "&naviname=" + naviname, true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadDownLoadClassData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadDownLoadClassData()  //关于下载分类
        {
            int naviValue;
            // A missing or non-numeric naviid yields 0, so the query asks for naviid=0 instead of
            // failing.
            int.TryParse(naviid, out naviValue);
            _Dat = _ViewQuery.GetList("view_DownLoadClass", _pageSize, _pageIndex, "naviid=" + naviValue + " and [parent]=0", "orderid asc,id asc", "*", ref _pageCount);
        }
    }
}
