/*
 * Lists job applications one page at a time for the admin, filtered by navigation id, job id and
 * part of a real name, all taken from the query string. Page_OnLoad calls loadEngageData, which
 * builds a SQL where clause from those filter fields. It then fills _engageListDat with one page
 * of view_JobEngage rows, sets _pageCount, and loads the jobs of the chosen navigation entry into
 * _jobDat. getPagesInfo reads _pageCount to render the pager, so it is only meaningful after the
 * load has run.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;

namespace EvneTro.ManageCode
{
    public class Content_JobEngage : _Quote
    {
        /// <summary>
        /// A missing or unparsable page number comes back as 0 and is turned into 1, so paging
        /// starts at 1.
        /// </summary>
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        /// <summary>
        /// "all" stands for "no navigation filter"; both the where clause and the pager test for
        /// this value.
        /// </summary>
        public string naviid = Utils.getQueryString("naviid") == "" ? "all" : Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");
        public string jobid = Utils.getQueryString("jobid");
        public string realname = Utils.getQueryString("realname");
        public int _pageSize = 5;
        public int _pageCount = 0;
        public DataTable _jobDat = new DataTable();
        public DataTable _engageListDat = null;

        public string getPagesInfo
        {
            get
            {
                string extUrl = string.Empty;
                // Only active filters are added to the pager link, so each page keeps the current
                // filter set; e.g. naviid=3 with realname "Li" yields
                // "?page={@page}&naviid=3&realname=Li".
                if (naviid.ToLower() != "all")
                    extUrl += "&naviid=" + naviid;
                if (naviname != "")
                    extUrl += "&naviname=" + HttpUtility.UrlEncode(naviname);
                if (jobid != "")
                    extUrl += "&jobid=" + jobid;
                if (realname != "")
                    extUrl += "&realname=" + HttpUtility.UrlEncode(realname);

                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?page={@page}" + extUrl, true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadEngageData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadEngageData()  //加载
        {
            // "1=1" lets every filter append " and ..." without checking whether it is the first
            // condition.
            string where = "1=1";
            int naviValue;
            int jobValue;
            // A non-numeric naviid or jobid parses to 0, so the filter becomes "=0" rather than an
            // error; only the parsed integer goes into the SQL.
            int.TryParse(naviid, out naviValue);
            int.TryParse(jobid, out jobValue);
            if (naviid.ToLower() != "all")
                where += " and naviid=" + naviValue + " ";
            if (jobid != "")
                where += " and jobid=" + jobValue + " ";
            if (realname != "")
                where += " and realname like '%" + realname.ToString().Replace("'", "''") + "%'";

            _engageListDat = _ViewQuery.GetList("view_JobEngage", _pageSize, _pageIndex, where, "addtime desc,id asc", "*", ref _pageCount);
            // When naviid is "all", naviValue stays 0, so the job list is read for naviid=0.
            _jobDat = Job.GetList(0, "naviid=" + naviValue, "id asc");
        }
    }
}
