/*
 * Loads one page of messages from the view_Message view for the admin list. The rows can be
 * narrowed by column, audit state, reply state and a content keyword, all read from the query
 * string. loadMessageData turns these filters into a SQL where clause and fills _messageListDat
 * and _pageCount. getPagesInfo puts the same filters back into the pager links so every page keeps
 * them. Posting does nothing.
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
using EvneTro.Cache;
using EvneTro.Model;
using EvneTro.Data;

namespace EvneTro.ManageCode
{
    public class Content_MessageList : _Quote
    {
        #region 变量 和 属性
        //当前的栏目

        public int naviid = Utils.getQueryInt("naviid");
        public
            string naviname = Utils.getQueryString("naviname");
        //用于页面的分页
        public
            int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        //用于页面的分页-网页显示
        public
            string getPagesInfo
        {
            get
            {
                string _url = string.Empty;
                if (naviid != 0) _url += "&naviid=" + naviid;
                // Only filters that differ from their defaults are added to the pager url, each
                // one URL-encoded.
                if (sift.ToLower() != "all") _url += "&sift=" + HttpUtility.UrlEncode(sift);
                if (reply.ToLower() != "all") _url += "&reply=" + HttpUtility.UrlEncode(reply);
                if (key != "") _url += "&key=" + HttpUtility.UrlEncode(key);
                // {@page} is a placeholder in the url template handed to BiuldPageHtml. _pageCount
                // must already be set by loadMessageData for the links to cover the real total.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + _url, true);
            }
        }
        //用于页面的循环的筛选行为
        public
            string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        /// <summary>
        /// all means no filter, 1 keeps messages that have replies and 0 keeps those without; any
        /// other value adds nothing.
        /// </summary>
        public string reply = Utils.getQueryString("reply") == "" ? "all" : Utils.getQueryString("reply");
        //搜索的关键词
        public string key = Utils.getQueryString("key");
        public int _pageSize = 5;
        public int _pageCount = 0;

        public DataTable _messageListDat = null;
        #endregion

        protected override void Page_OnLoad()
        {
            loadMessageData();
        }
        protected override void Page_OnPost()
        {
        }
        /// <summary>
        /// 加载留言列表的数据
        /// </summary>
        private void loadMessageData()
        {
            string _where = "1=1";
            if (naviid != 0)
                _where += " and naviid=" + naviid + " ";
            int _audit;
            // A sift value that is neither all nor an integer is ignored. For example, sift=2 adds
            // isaudit=2, while sift=x adds nothing.
            if (sift.ToLower() != "all" && int.TryParse(sift, out _audit)) _where += " and isaudit=" + _audit + " ";
            if (reply.ToLower() == "1") _where += " and replynumber>0 ";
            if (reply.ToLower() == "0") _where += " and replynumber=0 ";
            // Single quotes are doubled so the keyword stays inside the SQL string literal; it
            // matches anywhere in content.
            if (key != "") _where += " and content like '%" + key.ToString().Replace("'", "''") + "%'";

            // _pageCount is filled by reference for the pager. Rows are ordered newest first, with
            // id breaking ties.
            _messageListDat = _ViewQuery.GetList("view_Message", _pageSize, _pageIndex, _where, "addtime desc,id asc", "*", ref _pageCount);
        }
    }
}
