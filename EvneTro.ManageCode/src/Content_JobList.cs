/*
 * Lists job postings for one navigation entry, ten per page. The entry id, its name and the page
 * number come from the query string. Page_OnLoad fills _jobListDat and _pageCount through
 * loadJobListData, and getPagesInfo then builds the pager from those values, so the pager should
 * be read only after the load has run.
 */
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Content_JobList : _Quote
    {
        //获取导航ID
        public string naviid = Utils.getQueryString("naviid");
        //获取导航名称
        public string naviname = Utils.getQueryString("naviname");

        //分页变量
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 10;
        public int _pageCount = 0;

        public DataTable _jobListDat = null;

        /// <summary>
        /// 页信息
        /// </summary>
        public string getPagesInfo
        {
            get
            {
                // Both query values are escaped before they are put back into the link, while
                // {@page} is passed through unescaped as the page placeholder.
                return EvneTro.CoreCalls.ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?naviid=" + System.Uri.EscapeDataString(naviid ?? "") + "&naviname=" + System.Uri.EscapeDataString(naviname ?? "") + "&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadJobListData();
        }

        protected override void Page_OnPost()
        {
        }

        /// <summary>
        /// 加载招聘信息
        /// </summary>
        private void loadJobListData()
        {
            int naviId;
            // A non-numeric naviid leaves naviId at 0, so the filter becomes naviid=0 and never
            // carries the raw text.
            int.TryParse(naviid, out naviId);
            _jobListDat = EvneTro.Data._ViewQuery.GetList("view_Job", _pageSize, _pageIndex, " naviid=" + naviId + " ", "addtime desc,id asc", "*", ref _pageCount);

        }
    }
}
