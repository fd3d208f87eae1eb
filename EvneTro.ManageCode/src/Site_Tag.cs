/*
 * Lists tag records ten at a time. An optional key from the query string narrows the list to names
 * containing it. Page_OnLoad loads the current page and sets _pageCount, which getPagesInfo then
 * uses to build the pager links.
 */
using System;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;

/*
 * 这里汇集了所有"Tag标签管理"的程序代码
 * 
*/

namespace EvneTro.ManageCode
{
    #region Tag标签列表页面
    public class Site_Tag : _Quote
    {

        /// <summary>
        /// URL动态获取或Post动态获取时使用的参数. 关键字
        /// </summary>
        public string key = Utils.getQueryString("key");

        public int _pageIndex = (Utils.getQueryInt("page") == 0) ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 10;
        public int _pageCount = 0;

        public DataTable _tagListDat = null;

        public string getPagesInfo
        {
            get
            {
                // The key stays in the pager links only when a search is active, so every page
                // keeps the same filter.
                if (key != "")
                {
                    return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}&key=" + key, true);
                }
                else
                {
                    return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}", true);
                }
            }
        }

        protected override void Page_OnLoad()
        {
            loadTagListData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadTagListData()
        {
            string strWhere = "1=1";
            if (key != "")
                strWhere = "name like '%" + key.Replace("'", "''") + "%'";
            // _pageCount is filled by ref here and read later by getPagesInfo.
            _tagListDat = EvneTro.Data.Tag.GetList(_pageSize, _pageIndex, strWhere, "id asc", "*", ref _pageCount);
        }

    }
    #endregion

}
