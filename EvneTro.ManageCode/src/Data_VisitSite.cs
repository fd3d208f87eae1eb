/*
 * Shows visit records from view_VisitSite ten per page, optionally limited to a date range taken
 * from the query string, alongside site-wide and per-day totals. Each static property runs its own
 * query against Visit_Site every time it is read. IP figures count distinct ip rows, and PV
 * figures sum the number column. Page_OnLoad fills _visitListDat and _pageCount, which
 * getPagesInfo then uses while carrying the same date range into every page link.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Data_VisitSite : _Quote
    {

        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 10;
        public int _pageCount = 0;

        //获取查询的开始时间
        public string starttime = Utils.getQueryString("starttime");
        //获取查询的结束时间
        public string endtime = Utils.getQueryString("endtime");

        public DataTable _visitListDat = null;



        //获取所有IP
        public static string allip
        {
            get
            {
                // Counts the rows of the distinct result, so each IP counts once however many
                // visits it has.
                return EvneTro.Data.Visit_Site.QuerySQL("select distinct(ip) from Visit_Site").Rows.Count.ToString();
            }
        }

        //获取所有PV
        public static string allpv
        {
            get
            {
                string pv = EvneTro.Data.Visit_Site.QuerySQL("select sum(number) as pv from Visit_Site").Rows[0]["pv"].ToString();
                // SUM over no rows yields NULL, which converts to an empty string, and that case
                // is reported as 0.
                return pv == "" ? "0" : pv;
            }
        }

        //获取今日IP
        public static string todayip
        {
            get
            {
                // A day difference of 0 from getdate() keeps rows whose addtime falls on the
                // server's current date.
                return EvneTro.Data.Visit_Site.QuerySQL("select distinct(ip) from Visit_Site where DateDiff(dd,addtime,getdate())=0").Rows.Count.ToString();
            }
        }

        //获取今日PV
        public static string todaypv
        {
            get
            {
                string pv = EvneTro.Data.Visit_Site.QuerySQL("select sum(number) as pv from Visit_Site where DateDiff(dd,addtime,getdate())=0").Rows[0]["pv"].ToString();
                return pv == "" ? "0" : pv;
            }
        }

        //获取昨日IP
        public static string yesterdayip
        {
            get
            {
                // getdate()-1 moves the reference back one day, so only yesterday's rows match.
                return EvneTro.Data.Visit_Site.QuerySQL("select distinct(ip) from Visit_Site where DateDiff(dd,addtime,getdate()-1)=0").Rows.Count.ToString();
            }
        }

        //获取昨日PV
        public static string yesterdaypv
        {
            get
            {
                string pv = EvneTro.Data.Visit_Site.QuerySQL("select sum(number) as pv from Visit_Site where DateDiff(dd,addtime,getdate()-1)=0").Rows[0]["pv"].ToString();
                return pv == "" ? "0" : pv;
            }
        }

        /// <summary>
        /// 页信息
        /// </summary>
        public string getPagesInfo
        {
            get
            {
                string mode = "";

                // Only non-empty bounds are appended, so each page link repeats the filter present
                // in the query string.
                if (starttime != "") mode += "&starttime=" + starttime;
                if (endtime != "") mode += "&endtime=" + endtime;

                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + mode, true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadData();
        }
        protected override void Page_OnPost()
        {
        }

        private void loadData()
        {
            //通过网址传入搜索参数
            string condition = "1=1";
            // The range applies only when both dates are given; otherwise every record is listed.
            // The start is extended to 00:00 and the end to 23:59, so the whole end day is
            // included.
            if (starttime != "" && endtime != "")
            {
                condition += " and addtime between '" + ("" + starttime).Replace("'", "''") + " 00:00' and '" + ("" + endtime).Replace("'", "''") + " 23:59' ";
            }            

            _visitListDat = _ViewQuery.GetList("view_VisitSite", _pageSize, _pageIndex, condition, "addtime desc,id asc", "*", ref _pageCount);
        }

    }
}
