/*
 * Lists slides one page at a time, filtered by a navigation id taken from the query string or
 * shown all at once. The navigation bar list is loaded for the filter choices. Page_OnLoad fills
 * _slideListDat and _pageCount, and getPagesInfo then builds pager links that keep the current
 * naviid.
 */
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;

/*
 * 这里汇集了所有有一级菜单栏"幻灯片管理"的程序代码
*/

namespace EvneTro.ManageCode
{
    #region 管理幻灯页面
    public class Show_Slide : _Quote
    {
        /// <summary>
        /// "URL动态获取"或"Post动态获取"时使用的参数. 导航ID
        /// </summary>  
        public string naviid = (Utils.getQueryString("naviid") == "") ? "all" : Utils.getQueryString("naviid");
        /// <summary>
        /// A missing or zero page number becomes 1.
        /// </summary>
        public int _pageIndex = (Utils.getQueryInt("page") == 0) ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 5;
        public int _pageCount = 0;
        /// <summary>
        /// This field initializer queries the view each time the page object is built, before
        /// Page_OnLoad runs.
        /// </summary>
        public DataTable _navibarDat = _ViewQuery.GetList("view_SlideNavibar", 0, "*", "1=1", "orderid asc");
        public DataTable _slideListDat = null;

        public string getPagesInfo
        {
            get
            {
                // naviid is added to each pager link so paging stays inside the chosen filter.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}&naviid=" + naviid, true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadSlideData();

        }

        protected override void Page_OnPost()
        {
        }

        /// <summary>
        /// 读取幻灯片数据
        /// </summary>
        private void loadSlideData()
        {
            string strWhere = "";
            if (naviid == "all")
            {
                strWhere = "1=1";
            }
            else
            {
                int naviId;
                // A value that isn't a number parses to 0, so naviid=abc filters on naviid=0.
                int.TryParse(naviid, out naviId);
                strWhere = "naviid=" + naviId;
            }
            // GetList fills _pageCount by ref, so getPagesInfo gives correct links only after this
            // has run.
            _slideListDat = EvneTro.Data.Slide.GetList(_pageSize, _pageIndex, strWhere, "orderid asc,id desc", "*", ref _pageCount);
        }

    }
    #endregion

}
