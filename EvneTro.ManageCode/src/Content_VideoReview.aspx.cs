/*
 * Lists reviews from view_VideoReview on a management page, five at a time. The page, sift,
 * naviid, naviname, membername and key query values are read when the page object is created.
 * Page_OnLoad calls loadReviewData, which builds the WHERE clause and fills _reviewListDat and
 * _pageCount. getPagesInfo reads the same fields to carry the active filters into every pager
 * link, so it relies on loadReviewData having set _pageCount first.
 */
using System;
using System.Data;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Common.Imaging;
using EvneTro.CoreCalls;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

namespace EvneTro.ManageCode
{
    public class Content_VideoReview : _Quote
    {
		#region 页面权限读取
		#region 变量区
		public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
		public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
		public string naviid = Utils.getQueryString("naviid") == "" ? "all" : Utils.getQueryString("naviid");
		public string naviname = Utils.getQueryString("naviname");
		public string membername = Utils.getQueryString("membername");
		public string key = Utils.getQueryString("key");
		public int _pageSize = 5; //显示条数
		public int _pageCount = 0; //总数
		/// <summary>
		/// Navigation rows (id, name) with moduleid 6 are loaded when the page object is
		/// constructed, whatever the request.
		/// </summary>
		public DataTable _navibarDat = _ViewQuery.GetList("view_NaviBar", 0, "id,name", "(moduleid=6 and parent>0) or (moduleid=6 and isparent=0)", "id asc");
		public DataTable _reviewListDat = null;
		#endregion
		#region 属性区
		#region 分页信息
		public string getPagesInfo
		{
			get
			{
				string _queryStr = string.Empty;
				if (sift.ToLower() != "all")
					_queryStr += "&sift=" + sift;
				if (naviid.ToLower() != "all")
					_queryStr += "&naviid=" + naviid;
				// Each filter is added only when set. For example, naviid=3 and membername=tom
				// give ?page={@page}&naviid=3&membername=tom.
				if (naviname != "")
					_queryStr += "&naviname=" + naviname;
				if (membername != "")
					_queryStr += "&membername=" + membername;
				if (key != "")
					_queryStr += "&key=" + key;
				return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + _queryStr, true);
			}
		}
		#endregion
		#endregion
		#endregion

		#region 页面处理
        #region 页面加载
        /// <summary>
        /// 页面加载时
        /// </summary>
        protected override void Page_OnLoad()
        {
			loadReviewData();
        }
        #endregion

        #region 页面提交
        /// <summary>
        /// 页面提交时
        /// </summary>
        protected override void Page_OnPost()
        {
        }
        #endregion
		#region 载入评论数据
		private void loadReviewData()
		{
			// 1=1 lets every optional condition start with "and".
			string _where = "1=1";
			int _siftId;
			// A sift or naviid that is not all and does not parse as an integer is left out of the
			// SQL.
			if (sift.ToLower() != "all" && int.TryParse(sift, out _siftId))
				_where += " and isaudit=" + _siftId + " ";
			int _naviId;
			if (naviid.ToLower() != "all" && int.TryParse(naviid, out _naviId))
				_where += " and naviid=" + _naviId + " ";
			if (membername != "")
				_where += " and membername like '%" + membername.ToString().Replace("'", "''") + "%'";
			if (key != "")
				_where += " and content like '%" + key.ToString().Replace("'", "''") + "%'";
			// Rows are sorted newest first. GetList reports the total through _pageCount for the
			// pager.
			_reviewListDat = _ViewQuery.GetList("view_VideoReview", _pageSize, _pageIndex, _where, "addtime desc,id asc", "*", ref _pageCount);
		}
		#endregion

        #endregion
	}
}
