/*
 * Shows the bottom-area records five at a time in the admin screen. Page_OnLoad calls
 * loadBottomData, which fills _bottomDat and _pageCount. getPagesInfo then builds the pager from
 * _pageCount, so it only gives a useful pager when read after loading. A post does nothing.
 */
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Bottom_Manage : _Quote
    {
        // page 需要的页码
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");

        public int _pageSize = 5;
        public int _pageCount = 0;
        public DataTable _bottomDat = null;

        /// <summary>
        /// 获取翻页HTML
        /// </summary>
        public string getPagesInfo
        {
            get
            {
                // Passes the record count filled by loadBottomData, the size of 5, the current
                // index, 9, and a URL pattern that carries the literal {@page} token.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadBottomData();
        }

        protected override void Page_OnPost()
        {
        }

        #region 加载底部数据
        /// <summary>
        /// 载入底部数据
        /// </summary>
        private void loadBottomData()
        {
            // Empty filter and all columns, sorted by orderid and then id, with the out parameter
            // writing the count into _pageCount.
            _bottomDat = EvneTro.Data.Bottom.GetList(_pageSize, _pageIndex, "", "orderid asc,id asc", "*", out _pageCount);
        }
        #endregion
    }
}
