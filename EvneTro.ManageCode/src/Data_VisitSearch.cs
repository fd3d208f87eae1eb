/*
 * Reports site search statistics and a paged, filterable search log. Each static property runs its
 * own query on every read, giving total, today's and yesterday's sums of the number column and
 * top-ten keyword tables. The instance side reads keyword, zero-result and date-range filters from
 * the query string, builds a WHERE clause in loadData and fetches one page of Visit_Search.
 * getPagesInfo repeats the same filters in the pager links.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Model;
namespace EvneTro.ManageCode
{
    public class Data_VisitSearch : _Quote
    {
        public static string allSearchCount
        {
            // SUM over no rows is NULL, which the DataRow returns as DBNull, so the text is empty
            // rather than "0" when nothing matches.
            get { return EvneTro.Data.Visit_Site.QuerySQL("select sum(number) as allcount from Visit_Search").Rows[0]["allcount"].ToString(); }
        }
        public static string todaySearchCount
        {
            // DateDiff in days equal to 0 keeps rows updated on the server's current calendar day;
            // subtracting 1 from getdate() shifts that to the previous day.
            get { return EvneTro.Data.Visit_Site.QuerySQL("select sum(number) as allcount from Visit_Search where DateDiff(dd,updatetime,getdate())=0").Rows[0]["allcount"].ToString(); }
        }
        public static string yesterdaySearchCount
        {
            get { return EvneTro.Data.Visit_Site.QuerySQL("select sum(number) as allcount from Visit_Search where DateDiff(dd,updatetime,getdate()-1)=0").Rows[0]["allcount"].ToString(); }
        }

        public static DataTable allSearchTop
        {
            // Top ten keywords by search count, with ties broken by result count.
            get { return EvneTro.Data.Visit_Search.GetList(10, "1=1", "number desc,result desc"); }
        }
        public static DataTable todaySearchTop
        {
            get { return EvneTro.Data.Visit_Search.GetList(10, "DateDiff(dd,updatetime,getdate())=0", "number desc,result desc"); }
        }
        public static DataTable yesterdaySearchTop
        {
            get { return EvneTro.Data.Visit_Search.GetList(10, "DateDiff(dd,updatetime,getdate()-1)=0", "number desc,result desc"); }
        }

        public static string yesSearchCount
        {
            // Counts rows whose result is nonzero, not the sum of their number column.
            get { return EvneTro.Data.Visit_Search.GetCount("result!=0").ToString(); }
        }
        public static DataTable noSearchCount
        {
            // Returns the rows themselves, every keyword whose result is 0, ordered by search
            // count and then by latest update.
            get { return EvneTro.Data.Visit_Search.GetList(0, "result=0", "number desc,updatetime desc"); }
        }
        
        public string getPagesInfo
        {
            get
            {
                string showPageStr = "";
                if (starttime != "")
                    showPageStr += "&starttime=" + starttime;
                if (endtime != "")
                    showPageStr += "&endtime=" + endtime;
                if (isNone != "")
                    showPageStr += "&isnone=" + isNone;
                if (keyWord != "")
                    showPageStr += "&keyword=" + keyWord;
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl+"?page={@page}" + showPageStr, true);
            }
        }

        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 10;
        public int _pageCount = 0;
        public string keyWord = Utils.getQueryString("keyword");
        public string isNone =Utils.getQueryString("isnone");
        public string starttime = Utils.getQueryString("starttime");
        public string endtime = Utils.getQueryString("endtime");


        public DataTable _visitListDat = null;

        protected override void Page_OnLoad()
        {
            loadData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadData()
        {
            string where = "1=1";
            // The date filter applies only when both ends are given; each bound is the posted day
            // text with a time appended, with quotes doubled.
            if (starttime != "" && endtime != "")
            {
                where += " and updatetime between '" + starttime.Replace("'", "''") + " 00:00' and '" + endtime.Replace("'", "''") + " 23:59' ";
            }
            // Any nonempty isnone value, whatever it is, limits the list to searches with no
            // results.
            if (isNone!="")
            {
                where += " and result=0";
            }
            if (keyWord != "")
            {
                where += " and keyword='" + keyWord.Replace("'", "''") + "'";
            }
            _visitListDat = EvneTro.Data.Visit_Search.GetList(_pageSize, _pageIndex, where, "updatetime desc,id asc", "*", ref _pageCount);
        }


    }
}
