/*
 * Lists product brands for one navigation entry from view_ProductBrand, nine per page. Page_OnLoad
 * runs loadProductBrandData, which fills _Dat and _pageCount. getPagesInfo builds the pager links,
 * which carry naviid and naviname forward.
 */
using System.Data;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.CoreCalls;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EvneTro.ManageCode
{
    public class ProductBrand_Manage : _Quote
    {
		#region 页面权限读取
		#region 变量区
		/// <summary>
		/// These are raw query values with no "all" default, unlike the review pages.
		/// </summary>
		public string naviid = Utils.getQueryString("naviid");
		public string naviname = Utils.getQueryString("naviname");
		public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
		public int _pageSize = 9; //显示条数
		public int _pageCount = 0; //总数
		public DataTable _Dat = null;
		#endregion
		#region 属性区
		#region 分页信息
		public string getPagesInfo
		{
			get
			{
                // naviid and naviname are always appended, even when empty, so every page link
                // keeps the current selection.
                string _queryStr = getFormUrl + "?page={@page}&naviid=" + naviid + "&naviname=" + naviname;
				

				return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _queryStr, true);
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
			loadProductBrandData();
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
		#region 载入品牌数据
		private void loadProductBrandData()
		{
            int _naviId;
            // TryParse leaves _naviId at 0 when naviid is missing or not numeric, so the query
            // then filters on naviid=0 instead of failing.
            int.TryParse(naviid, out _naviId);
            // Only rows with [parent]=0 are listed, ordered by orderid and then id.
            _Dat = _ViewQuery.GetList("view_ProductBrand", _pageSize, _pageIndex, "naviid="+_naviId+" and [parent]=0", "orderid asc,id asc", "*", ref _pageCount);
		}
		#endregion
        #endregion
	}
}
