/*
 * Lists members five to a page. The list can be narrowed by member class through the sift query
 * value and by a username fragment, which together build the WHERE clause for view_Member. The
 * pager links keep the sift value.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.CoreCalls;
using EvneTro.Cache;

namespace EvneTro.ManageCode
{
    public class Site_MemberManage : _Quote
    {
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public string membername = Utils.getQueryString("membername");
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 5;
        public int _pageCount = 0;
        public DataTable _memberDat = null;

        public string getPagesInfo
        {
            get
            {
                // The pager links carry sift but not membername, so moving to another page drops
                // the name filter.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?sift=" + sift + "&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            this.loadMemberData();
        }

        protected override void Page_OnPost()
        {

        }

        void loadMemberData()
        {
            string _strWhere = " 1=1 ";
            // A sift that is not a number parses to 0, which gives classid=0.
            if (sift.ToLower() != "all")
            {
                int classId;
                int.TryParse(sift, out classId);
                _strWhere += " and classid=" + classId + " ";
            }
            if (membername != "")
                _strWhere += "and username like '%" + membername.ToString().Replace("'", "''") + "%'";

            _memberDat = EvneTro.Data._ViewQuery.GetList("view_Member", _pageSize, _pageIndex, _strWhere, "id asc", "*", ref _pageCount);
        }
    }
}
