/*
 * Loads one page of videos for a single column from the view_video view. The list can be narrowed
 * by an attribute flag named in sift and by a title keyword. loadVideoListData builds the where
 * clause and fills _videoListDat and _pageCount. getPagesInfo carries naviid, naviname, sift and
 * key into the pager links. Posting does nothing.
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

namespace EvneTro.ManageCode
{
    public class Content_VideoList : _Quote
    {
        #region 变量 和 属性
        //当前的栏目

        public string naviid = Utils.getQueryString("naviid");
        public
            string naviname = Utils.getQueryString("naviname");
        //搜索的关键词
        public
            string key = Utils.getQueryString("key");
        //用于页面的分页
        public
            int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        //用于页面的分页-网页显示
        public string getPagesInfo
        {
            get
            {
                string _url = "";
                 // sift defaults to all and so always appears in the pager url; key appears only
                 // when one was given.
                 if (sift != "") _url += "&sift=" + HttpUtility.UrlEncode(sift);
                 if (key != "") _url += "&key=" + HttpUtility.UrlEncode(key.ToString());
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

        public DataTable _videoListDat = null;
        #endregion

        protected override void Page_OnLoad()
        {
            loadVideoListData();
        }
        protected override void Page_OnPost()
        {
           
        }
        /// <summary>
        /// 加载视频列表的数据
        /// </summary>
        private void loadVideoListData()
        {
           int _naviid;
           // A naviid that does not parse leaves _naviid at 0, so the query asks for column 0.
           int.TryParse(naviid, out _naviid);
           string _where= " naviid="+ _naviid +" ";
           // sift is appended to a column name only if it has nothing but letters, digits and
           // underscores. For example, sift=hot adds attributehot=1.
           if (sift.ToLower() != "all" && System.Text.RegularExpressions.Regex.IsMatch(sift, "^[A-Za-z0-9_]+$")) _where += " and attribute" + sift.ToLower() + "=1 ";
           // The keyword matches anywhere in the title, with single quotes doubled so it stays
           // inside the SQL literal.
           if (key != "")  _where += " and title like '%" + key.ToString().Replace("'", "''") + "%'";
           // _pageCount is filled by reference for the pager. Rows are ordered newest first, with
           // id breaking ties.
           _videoListDat = Data._ViewQuery.GetList("view_video", _pageSize, _pageIndex, _where, "addtime desc,id asc", "*", ref _pageCount);

        }
    }
}
