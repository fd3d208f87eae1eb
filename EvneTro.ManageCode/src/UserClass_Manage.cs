/*
 * Lists user classes from the view_UserClass view seven at a time. Page_OnLoad fills
 * _userClassListDat and _pageCount, and getPagesInfo turns these into pager links.
 */
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;

/*
 * 这里汇集了所有"用户类别"的程序代码
 * 
*/

namespace EvneTro.ManageCode
{
    #region 用户类别管理页面
    public class UserClass_Manage : _Quote
    {
        public int _pageIndex = (Utils.getQueryInt("page") == 0) ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 7;
        public int _pageCount = 0;
        public DataTable _userClassListDat = null;

        public string getPagesInfo
        {
            get
            {
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadUserClassData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadUserClassData()
        {
            // An empty string is passed as the filter here, where the other list pages pass "1=1";
            // _pageCount comes back by ref.
            _userClassListDat = _ViewQuery.GetList("view_UserClass", _pageSize, _pageIndex, "", "id asc", "*", ref _pageCount);
        }

    }
    #endregion

}
