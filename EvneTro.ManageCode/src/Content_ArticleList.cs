/*
 * Lists articles for one navigation entry, ten per page, newest first, with an optional attribute
 * filter and a title keyword search. Query-string values become public fields; Page_OnLoad builds
 * a WHERE clause from them and asks _ViewQuery.GetList for one page of view_Article, which also
 * fills _pageCount. getPagesInfo rebuilds pager links from the same fields, so its totals are only
 * real after the load.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;
namespace EvneTro.ManageCode
{
    public class Content_ArticleList:_Quote
    {
        public int naviid =Utils.getQueryInt("naviid");
        public string naviname = Utils.getQueryString("naviname");
        public string key = Utils.getQueryString("key");
        /// <summary>
        /// A page value of 0 becomes 1, so the first page is shown when none is given.
        /// </summary>
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");

        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public int _pageSize = 10;
        public int _pageCount = 0;

        public string getPagesInfo
        {
            get
            {
                string showPageStr = "";
                if (key != "")
                    showPageStr += "&key=" + key.ToString();
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?naviid=" + naviid+"&naviname=" + naviname+"&sift=" + sift+showPageStr+"&page={@page}", true);
            }
        }

        public DataTable _articleListDat = null;

        protected override void Page_OnLoad()
        {
            loadArticleListData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadArticleListData()
        {
            string where = " naviid=" + naviid + " ";
            int siftValue;
            // Only a numeric sift adds a filter: "2" gives " and attribute2=1 ", while "all" or
            // any non-numeric text lists everything.
            if (sift.ToLower() != "all" && int.TryParse(sift, out siftValue))
                where += " and attribute"+siftValue+"=1 ";
            if (key != "")
                where += "and title like '%" + key.ToString().Replace("'", "''") + "%'";
            _articleListDat = _ViewQuery.GetList("view_Article", _pageSize, _pageIndex, where, "addtime desc,id asc", "*", ref _pageCount);
        }


    }
}
