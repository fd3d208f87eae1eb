/*
 * Lists product orders page by page for the admin, filtered by order state, navigation entry,
 * barcode and a date range, all read from the query string when the page object is built.
 * Page_OnLoad calls loadOrderData, which builds the where clause and fills _orderListDat and
 * _pageCount. getPagesInfo repeats the active filters in the pager links, and it needs _pageCount
 * from the load.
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
    /// 功能：产品订单管理页面
    /// 创建日期：2013-5-27
    /// </summary>
    public class Product_Order_Manage : _Quote
    {

        /// <summary>
        /// A page value of 0 becomes 1.
        /// </summary>
        public int
                _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        /// <summary>
        /// sift defaults to "all", meaning any state. naviid and barcode stay empty when absent,
        /// meaning no filter.
        /// </summary>
        public string
                sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift"),
                naviid = Utils.getQueryString("naviid") == "" ? "" : Utils.getQueryString("naviid"),
                naviname = Utils.getQueryString("naviname"),
                barcode = Utils.getQueryString("barcode") == "" ? "" : Utils.getQueryString("barcode"),
                time1 = Utils.getQueryString("time1"),
                time2 = Utils.getQueryString("time2");
        public int
                _pageSize = 5;
        public int
                _pageCount = 0;
        public DataTable
                _navibarDat = EvneTro.Data._ViewQuery.GetList("view_NaviBar", 0, "id,name", "(moduleid=4 and parent>0) or (moduleid=4 and isparent=0)", "id asc"),
                _orderListDat = null;
        #region 取得分页信息
        public string getPagesInfo
        {
            get
            {
                string str = string.Empty;
                if (sift.ToLower() != "all")
                    str += "&sift=" + sift;
                if (naviid.ToLower() != "")
                    str += "&naviid=" + naviid;
                // The barcode is added to the link only when one was searched.
                if (barcode.ToLower() != "")
                    str += "&barcode=" + barcode;
                if (naviname != "")
                    str += "&naviname=" + naviname;
                // Both dates are passed whenever either is set; loadOrderData ignores an empty one.
                if (time1 != "" || time2 != "")
                    str += "&time1=" + time1 + "&time2=" + time2;
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + str, true);
            }
        }
        #endregion
        /// <summary>
        /// 页面LOAD时操作
        /// </summary>
        protected override void Page_OnLoad()
        {
            loadOrderData();
        }
        /// <summary>
        /// 页面POST时操作
        /// </summary>
        protected override void Page_OnPost()
        {

        }
        #region 加载订单列表
        StringBuilder strTemp = new StringBuilder();
        private void loadOrderData()
        {
            // Starting with "1=1" lets each optional clause begin with " and".
            strTemp.Append("1=1");
            if (sift.ToLower() != "all")
                strTemp.Append(" and state=" + toSqlInt(sift) + " ");
            if (naviid.ToLower() != "")
                strTemp.Append(" and naviid=" + toSqlInt(naviid) + " ");
            if (barcode.ToLower() != "")
                strTemp.Append(" and barcode like '%" + toSqlText(barcode) + "%' ");
            // The range spans whole days, from 00:00 of time1 to 23:59 of time2; if one date is
            // empty that side of the range is left open.
            if (time1 != "")
                strTemp.Append(" and addtime >= '" + toSqlText(time1) + " 00:00' ");
            if (time2 != "")
                strTemp.Append(" and addtime <= '" + toSqlText(time2) + " 23:59' ");
            // Reads one page of orders, newest addtime first with id as the tiebreaker, and sets
            // _pageCount through ref.
            _orderListDat = EvneTro.Data._ViewQuery.GetList("view_ProductOrder", _pageSize, _pageIndex, strTemp.ToString(), "addtime desc,id asc", "*", ref _pageCount);
        }
        private static string toSqlInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }
        private static string toSqlText(string value)
        {
            // Doubling single quotes keeps barcode and date text inside their quoted literals.
            // Null becomes an empty string.
            return value == null ? "" : value.Replace("'", "''");
        }
        #endregion
    }
}
