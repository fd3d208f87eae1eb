/*
 * Lists reviews from the view_DownLoadReview view on a management page, five per page. Field
 * initializers read the page number, filters and search terms from the query string. Page_OnLoad
 * then calls loadReviewData, which turns these into a WHERE clause and fills _reviewListDat and
 * _pageCount through _ViewQuery.GetList. getPagesInfo rebuilds the same filters into the pager
 * links, so moving between pages keeps them. _navibarDat is loaded on its own from view_NaviBar.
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
    public class Content_DownLoadReview : _Quote
    {
		#region 页面权限读取
		#region 变量区
		/// <summary>
		/// A missing or zero page value is treated as page 1.
		/// </summary>
		public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
		/// <summary>
		/// Empty sift and naviid become the value "all", which both loadReviewData and getPagesInfo
		/// treat as no filter.
		/// </summary>
		public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
		public string naviid = Utils.getQueryString("naviid") == "" ? "all" : Utils.getQueryString("naviid");
		public string naviname = Utils.getQueryString("naviname");
		public string membername = Utils.getQueryString("membername");
		public string key = Utils.getQueryString("key");
		public int _pageSize = 5; //显示条数
		/// <summary>
		/// GetList fills this through its ref parameter during Page_OnLoad, so getPagesInfo gives a
		/// correct pager only after loading.
		/// </summary>
		public int _pageCount = 0; //总数
		public DataTable _navibarDat = _ViewQuery.GetList("view_NaviBar", 0, "id,name", "(moduleid=5 and parent>0) or (moduleid=5 and isparent=0)", "id asc");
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
                if (naviname != "all")
                    _queryStr += "&naviname=" + naviname;
                if (membername != "")
                    _queryStr += "&membername=" + membername;
                if (key != "")
                    _queryStr += "&key=" + key;
                // The URL keeps {@page} as a placeholder for BiuldPageHtml. For example, sift=1
                // and key=abc with nothing else set give ?page={@page}&sift=1&naviname=&key=abc,
                // because an empty naviname is not "all".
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
            // Starting from 1=1 lets each optional condition be appended with "and".
            string _where = "1=1";
			int _siftId;
			// sift is only applied when it parses as an integer, so any other value except all
			// adds no isaudit filter. naviid is handled the same way below.
			if (sift.ToLower() != "all" && int.TryParse(sift, out _siftId))
				_where += " and isaudit=" + _siftId + " ";
			int _naviId;
			if (naviid.ToLower() != "all" && int.TryParse(naviid, out _naviId))
				_where += " and naviid=" + _naviId + " ";
			if (membername != "")
				_where += "and membername like '%" + membername.ToString().Replace("'", "''") + "%'";
			if (key != "")
				_where += "and content like '%" + key.ToString().Replace("'", "''") + "%'";
			// Rows are sorted newest first, with id breaking ties. GetList writes the total into
			// _pageCount for the pager.
			_reviewListDat = _ViewQuery.GetList("view_DownLoadReview", _pageSize, _pageIndex, _where, "addtime desc,id asc", "*", ref _pageCount);
		}
		#endregion
 
        #endregion
	}
}
