/*
 * Lists online contact tools eight to a page. The page index comes from the page query value,
 * loadOnlineToolsData fills _Dat and _pageCount for that page, and getPagesInfo builds the pager
 * HTML from those values.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Common;

namespace EvneTro.ManageCode
{
    public class Show_OnlineTools : _Quote
    {
        /// <summary>
        /// A missing or zero page value becomes page 1.
        /// </summary>
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 8;
        public int _pageCount = 0;
        public DataTable _Dat = null;

        public string getPagesInfo
        {
            get
            {
                // {@page} marks where each link's page number goes. _pageCount is still 0 until
                // loadOnlineToolsData has run.
                return EvneTro.CoreCalls.ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            this.loadOnlineToolsData();
        }

        protected override void Page_OnPost()
        {
        }

        void loadOnlineToolsData()
        {
            _Dat = EvneTro.Data._ViewQuery.GetList("view_OnlineTools", _pageSize, _pageIndex, "", "orderid asc,id asc", "*", ref _pageCount);
        }
    }
}
