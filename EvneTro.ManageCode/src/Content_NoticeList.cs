/*
 * Lists all notices ten per page, newest first, with no filtering: Page_OnLoad fetches one page
 * through Notice.GetList, which also fills _pageCount for the pager.
 */
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Data;
using EvneTro.Model;
namespace EvneTro.ManageCode
{
    public class Content_NoticeList : _Quote
    {
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 10;
        public int _pageCount = 0;

        public string getPagesInfo
        {
            get
            {
                // Only the page number goes into pager links because the list has no filters to
                // carry over.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?page={@page}", true);
            }
        }

        public DataTable _noticeListDat = null;

        protected override void Page_OnLoad()
        {
            loadNoticeListData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadNoticeListData()
        {
            _noticeListDat = EvneTro.Data.Notice.GetList(_pageSize, _pageIndex, "1=1", "addtime desc,id asc", "*", ref _pageCount);
        }
    }
}
