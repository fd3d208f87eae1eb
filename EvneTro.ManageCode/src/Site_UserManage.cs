/*
 * Lists users from the view_User view five at a time. The sift query value either shows every user
 * or limits the list to one user class id. Page_OnLoad loads the page and sets _pageCount, and
 * getPagesInfo builds pager links that keep sift.
 */
using System;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;

/*
 * 这里汇集了所有"用户管理"的程序代码
 * 
*/

namespace EvneTro.ManageCode
{
    #region 用户列表页面
    public class Site_UserManage : _Quote
    {
        /// <summary>
        /// A missing sift becomes "all", so the unfiltered list is the default.
        /// </summary>
        public string sift = (Utils.getQueryString("sift") == "") ? "all" : Utils.getQueryString("sift");
        public int _pageIndex = (Utils.getQueryInt("page") == 0) ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 5;
        public int _pageCount = 0;
        public DataTable _userDat = null;

        public string getPagesInfo
        {
            get
            {
                // sift is repeated in each pager link so the class filter survives paging.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?sift=" + sift + "&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadUserData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadUserData()
        {
            // "all" is matched without regard to case, and every other value is treated as a class
            // id.
            switch (sift.ToLower())
            {
                case "all":
                    _userDat = _ViewQuery.GetList("view_User", _pageSize, _pageIndex, "1=1", "id asc", "*", ref _pageCount);
                    break;
                default:
                    int classId;
                    // A value that isn't a number parses to 0, so sift=abc queries classid=0.
                    int.TryParse(sift, out classId);
                    _userDat = _ViewQuery.GetList("view_User", _pageSize, _pageIndex, "classid=" + classId, "id asc", "*", ref _pageCount);
                    break;
            }

        }

    }
    #endregion
}
