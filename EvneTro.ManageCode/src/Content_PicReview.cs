/*
 * Lists picture reviews page by page for moderation, filtered by audit state (sift), navigation
 * id, member name and a keyword in the content. The field initializers read the query string and
 * load _navibarDat, the navigation entries of module 2 that are either children or have no
 * children, for the filter choices. Page_OnLoad runs loadReviewData, which builds the where
 * clause, fills _reviewListDat with one page of view_PicReview and sets _pageCount. getPagesInfo
 * then builds the pager from that count and repeats each active filter in its links.
 */
using System;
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
using EvneTro.Model;
using EvneTro.Data;

namespace EvneTro.ManageCode
{
    public class Content_PicReview : _Quote
    {
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        /// <summary>
        /// "all" means no isaudit filter; any other value is parsed as the isaudit number.
        /// </summary>
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public string naviid = Utils.getQueryString("naviid") == "" ? "all" : Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");
        public string membername = Utils.getQueryString("membername");
        public string key = Utils.getQueryString("key");
        public int _pageSize = 5;
        public int _pageCount = 0;
        /// <summary>
        /// Runs when the page object is created, so the navigation list is ready before
        /// Page_OnLoad.
        /// </summary>
        public DataTable _navibarDat = _ViewQuery.GetList("view_NaviBar", 0, "id,name", "(moduleid=2 and parent>0) or (moduleid=2 and isparent=0)", "id asc");
        public DataTable _reviewListDat = null;

        public string getPagesInfo
        {
            get
            {
                string extUrl = string.Empty;
                // Only values that differ from their defaults are appended, so paging keeps the
                // current filters.
                if (sift.ToLower() != "all")
                    extUrl += "&sift=" + sift;
                if (naviid.ToLower() != "all")
                    extUrl += "&naviid=" + naviid;
                if (naviname != "")
                    extUrl += "&naviname=" + naviname;
                if (membername != "")
                    extUrl += "&membername=" + membername;
                if (key != "")
                    extUrl += "&key=" + key;

                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?page={@page}" + extUrl, true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadReviewData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadReviewData()  //加载
        {
            string where = "1=1";
            int siftValue;
            int naviValue;
            // Text that is not a number parses to 0; e.g. sift=abc filters on isaudit=0.
            int.TryParse(sift, out siftValue);
            int.TryParse(naviid, out naviValue);
            if (sift.ToLower() != "all")
                where += " and isaudit=" + siftValue + " ";
            if (naviid.ToLower() != "all")
                where += " and naviid=" + naviValue + " ";
            if (membername != "")
                where += " and membername like '%" + membername.ToString().Replace("'", "''") + "%'";
            if (key != "")
                where += " and content like '%" + key.ToString().Replace("'", "''") + "%'";

            // Newest rows come first, and id breaks ties between rows with the same addtime;
            // _pageCount is filled by reference for the pager.
            _reviewListDat = _ViewQuery.GetList("view_PicReview", _pageSize, _pageIndex, where, "addtime desc,id asc", "*", ref _pageCount);
        }
    }
}
