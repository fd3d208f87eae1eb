/*
 * Lists product reviews page by page for the admin, filtered by query-string values read when the
 * page object is built. Page_OnLoad calls loadReviewData, which builds a where clause from the
 * filters and fills _reviewListDat and _pageCount. getPagesInfo puts the same filters into the
 * pager links, URL-encoding each value, and relies on _pageCount being set by the load.
 */
using System;
using System.Web;
using System.Data;
using System.Data.SqlClient;
using System.Text;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// 功能：产品评论管理页面
    /// 创建日期：2013-5-27
    /// </summary>
    public class Content_ProductReview : _Quote
    {
        /// <summary>
        /// A page value of 0 becomes 1, so a missing page shows the first one.
        /// </summary>
        public int
                _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        /// <summary>
        /// Unlike sift, an absent naviid stays empty. Empty means no navigation filter in both
        /// getPagesInfo and loadReviewData.
        /// </summary>
        public string
                sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift"),
                naviid = Utils.getQueryString("naviid") == "" ? "" : Utils.getQueryString("naviid"),
                naviname = Utils.getQueryString("naviname"),
                membername = Utils.getQueryString("membername"),
                key = Utils.getQueryString("key");
        public int
                _pageSize = 5;
        public int
                _pageCount = 0;
        public DataTable
                _navibarDat = EvneTro.Data._ViewQuery.GetList("view_NaviBar", 0, "id,name", "(moduleid=4 and parent>0) or (moduleid=4 and isparent=0)", "id asc"),
                _reviewListDat = null;
        #region 取得分页信息
        public string getPagesInfo
        {
            get
            {
                // Each value is URL-encoded before it goes into the link, so a key like "a&b"
                // travels as "a%26b" and does not split into another parameter.
                string str = string.Empty;
                if (sift.ToLower() != "all")
                    str += "&sift=" + HttpUtility.UrlEncode(sift);
                if (naviid.ToLower() != "")
                    str += "&naviid=" + HttpUtility.UrlEncode(naviid);
                if (naviname != "")
                    str += "&naviname=" + HttpUtility.UrlEncode(naviname);
                if (membername != "")
                    str += "&membername=" + HttpUtility.UrlEncode(membername);
                if (key != "")
                    str += "&key=" + HttpUtility.UrlEncode(key);
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + str, true);
            }
        }
        #endregion
        /// <summary>
        /// 页面LOAD时操作
        /// </summary>
        protected override void Page_OnLoad()
        {
            loadReviewData();
        }
        /// <summary>
        /// 页面POST时操作
        /// </summary>
        protected override void Page_OnPost()
        {

        }
        #region 加载产品评论列表
        StringBuilder strTemp = new StringBuilder();
        private void loadReviewData()
        {
            // Starting with "1=1" lets each optional clause begin with " and".
            strTemp.Append("1=1");
            if (sift.ToLower() != "all")
                strTemp.Append(" and isaudit=" + toSqlInt(sift) + " ");
            if (naviid.ToLower() != "")
                strTemp.Append(" and naviid=" + toSqlInt(naviid) + " ");
            // This clause starts with a space before "and" so it can follow any earlier clause.
            if (membername != "")
                strTemp.Append(" and membername like '%" + toSqlText(membername) + "%'");
            if (key != "")
                strTemp.Append(" and content like '%" + toSqlText(key) + "%'");
            // Reads one page of _pageSize rows, newest addtime first with id as the tiebreaker,
            // and sets _pageCount through ref.
            _reviewListDat = EvneTro.Data._ViewQuery.GetList("view_ProductReview", _pageSize, _pageIndex, strTemp.ToString(), "addtime desc,id asc", "*", ref _pageCount);
        }
        private static string toSqlInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }
        private static string toSqlText(string value)
        {
            // Doubling single quotes keeps the text inside the like pattern's quotes. Null becomes
            // an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
