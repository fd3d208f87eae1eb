/*
 * Lists memorandum entries from view_UserMemorandum five per page. The list covers one user given
 * by userid in the query string, or all users when userid is absent or 0. Every user is also
 * loaded into _userDat, ordered by id. The pager keeps userid in each page link.
 */
using System.Web;
using System.Data;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Site_Memorandum : _Quote
    {

        /// <summary>
        /// An absent userid becomes the text 0, which selects all users.
        /// </summary>
        public string userid = Utils.getQueryString("userid") == "" ? "0" : Utils.getQueryString("userid");
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 5;
        public int _pageCount = 0;

        public DataTable _userDat = null;
        public DataTable _memorandumDat = null;

        /// <summary>
        /// 页信息
        /// </summary>
        public string getPagesInfo
        {
            get
            {
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?userid=" + HttpUtility.UrlEncode(userid) + "&page={@page}", true);
            }
        }


        protected override void Page_OnLoad()
        {
            loadMemorandumData();
        }
        protected override void Page_OnPost()
        {
        }

        private void loadMemorandumData()
        {
            _userDat = EvneTro.Data.User.GetList(0, "1=1", "id asc");
            if (userid!="0")
            {
                int memoUserId;
                // A non-numeric userid parses to 0, so the filter becomes userid=0.
                int.TryParse(userid, out memoUserId);
                _memorandumDat = _ViewQuery.GetList("view_UserMemorandum", _pageSize, _pageIndex, "userid=" + memoUserId, "addtime desc,id asc", "*", ref _pageCount);
            }
            else
            {
                // An empty condition is passed to get the unfiltered list.
                _memorandumDat = _ViewQuery.GetList("view_UserMemorandum", _pageSize, _pageIndex, "", "addtime desc,id asc", "*", ref _pageCount);            
            }
        }


    }
}
