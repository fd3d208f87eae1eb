/*
 * Shows the admin action log ten entries per page, optionally filtered by log type (sift) and an
 * exact user name. loadUserLogData builds the where clause and reads one page through
 * User_Log.GetList, newest first, setting _pageCount. getPagesInfo passes sift and username
 * through every pager link.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Data;
using EvneTro.CoreCalls;
using EvneTro.Common;

namespace EvneTro.ManageCode
{
    public class Site_UserLog : _Quote
    {
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public string userName = Utils.getQueryString("username");
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 10;
        public int _pageCount = 0;
        public DataTable _UserLogDat = null;

        public string getPagesInfo
        {
            get
            {
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?sift=" + sift + "&username=" + userName + "&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadUserLogData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadUserLogData()  //加载日志
        {
            string where = " 1=1 ";
            int siftType;
            // The type filter applies only when sift is not "all" and parses as an integer; e.g.
            // sift=2 adds "type=2", while sift=x adds nothing.
            if (sift.ToLower() != "all" && int.TryParse(sift, out siftType)) where += " and type=" + siftType + " ";
            if (userName != "")
                where += " and username='" + userName.Replace("'", "''") + "' ";
            _UserLogDat = User_Log.GetList(_pageSize, _pageIndex, where, "addtime desc,id asc", "*", ref _pageCount);
        }
    }
}
