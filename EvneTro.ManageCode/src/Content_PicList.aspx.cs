/*
 * Loads one page of pictures for a single column from the view_Pic view. It can narrow the list to
 * rows whose attribute flag, named by sift, is set to 1. The loaded table and page count feed the
 * page markup and getPagesInfo, which carries naviid, naviname and sift into every pager link.
 * Posting does nothing.
 */
using System;
using System.Data;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Data;

namespace EvneTro.ManageCode
{
    public class Content_PicList : _Quote
    {
        #region 变量 和 属性
        //当前的栏目

        public string naviid = Utils.getQueryString("naviid");
        public
            string naviname = Utils.getQueryString("naviname");
        //用于页面的分页
        public
            int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        //用于页面的分页-网页显示
        public string getPagesInfo
        {
            get
            {
                string _url = "";
                // sift defaults to all and so is never empty, which means even all is carried into
                // the pager url.
                if (sift != "") _url += "&sift=" + HttpUtility.UrlEncode(sift);
                
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname) + "&page={@page}" + _url, true);
            }
        }
        //用于页面的循环的筛选行为
        public
            string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        //用于页面的分页
        public
            int _pageSize = 10;
        public int _pageCount = 0;

        public DataTable _picListDat = null;
        #endregion

        protected override void Page_OnLoad()
        {
            loadPicListData();
        }
        protected override void Page_OnPost()
        {
           
        }
        /// <summary>
        /// 加载图片列表的数据
        /// </summary>
        private void loadPicListData()
        {
           int _naviid;
           // A naviid that does not parse leaves _naviid at 0, so the query then asks for column
           // 0.
           int.TryParse(naviid, out _naviid);
           string _where= " naviid="+ _naviid +" ";
           // sift is added to a column name only if it has nothing but letters, digits and
           // underscores. For example, sift=Top becomes attributetop=1, while other values add no
           // filter.
           if (sift.ToLower() != "all" && System.Text.RegularExpressions.Regex.IsMatch(sift, "^[A-Za-z0-9_]+$")) _where += " and attribute" + sift.ToLower() + "=1 ";
           // The page count comes back by reference for getPagesInfo. Rows are ordered newest
           // first, with id breaking ties.
           _picListDat = Data._ViewQuery.GetList("view_Pic", _pageSize, _pageIndex, _where, "addtime desc,id asc", "*", ref _pageCount);

        }
    }
}
