/*
 * Shows member roles seven per page. Page_OnLoad calls loadMemberClassData, which reads one
 * unfiltered page of view_MemberClass ordered by id and sets _pageCount. getPagesInfo turns that
 * count into pager HTML whose links differ only in page number.
 */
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
    public class MemberClass_Manage : _Quote
    {
        /// <summary>
        /// A missing or zero page becomes page 1.
        /// </summary>
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 7;
        public int _pageCount = 0;
        public DataTable _memberClassListDat = null;

        public string getPagesInfo
        {
            get
            {
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadMemberClassData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadMemberClassData()  //加载角色
        {
            // An empty where string means all roles are listed.
            _memberClassListDat = _ViewQuery.GetList("view_MemberClass", _pageSize, _pageIndex, "", "id asc", "*", ref _pageCount);
        }
    }
}
