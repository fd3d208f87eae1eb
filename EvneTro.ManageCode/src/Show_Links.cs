/*
 * Lists friendly links page by page, where sift chooses all links, only links with a logo, or only
 * text links. loadLinkData fetches the page through Link.GetList and adds three string columns.
 * For each row it fills them with a fixed isurl flag of "1", a relative time computed from
 * addtime, and addtime formatted as month-day hour:minute. getPagesInfo keeps sift in the pager
 * links.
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
using Link = EvneTro.Data.Link;

namespace EvneTro.ManageCode
{
    public class Show_Links : _Quote
    {
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public int _pageSize = 5;
        public int _pageCount = 0;
        public DataTable _LinkDat = null;

        public string getPagesInfo
        {
            get
            {
                // sift is placed before the page placeholder, so every page link keeps the chosen
                // view.
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, _Quote.getFormUrl + "?sift=" + sift + "&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadLinkData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadLinkData()  //加载友情链接
        {
            switch (sift.ToLower())
            {
                case "all":
                    // The "all" view sorts newest first; the logo and text views sort by orderid
                    // instead.
                    _LinkDat = Link.GetList(_pageSize, _pageIndex, "", "addtime desc,id asc", "*", ref _pageCount);
                    break;
                case "pic":
                    // logourl is converted to nvarchar(255) so it can be compared with the empty
                    // string; a non-empty value counts as a picture link.
                    _LinkDat = Link.GetList(_pageSize, _pageIndex, "convert(nvarchar(255),logourl)!=''", "orderid asc,id asc", "*", ref _pageCount);
                    break;
                case "text":
                    _LinkDat = Link.GetList(_pageSize, _pageIndex, "convert(nvarchar(255),logourl)=''", "orderid asc,id asc", "*", ref _pageCount);
                    break;
            }
            // The three columns must exist before the loop writes into them.
            _LinkDat.Columns.Add("isurl", System.Type.GetType("System.String"));
            _LinkDat.Columns.Add("time1", System.Type.GetType("System.String"));
            _LinkDat.Columns.Add("time2", System.Type.GetType("System.String"));
            for (int i = 0; i < _LinkDat.Rows.Count; i++)
            {
                _LinkDat.Rows[i]["isurl"] = "1";
                // addtime must convert to a DateTime: time1 holds TimeTool's text relative to now,
                // and time2 holds the same moment as "MM-dd HH:mm".
                _LinkDat.Rows[i]["time1"] = TimeTool.DateStringFromNow(Convert.ToDateTime(_LinkDat.Rows[i]["addtime"])).ToString();
                _LinkDat.Rows[i]["time2"] = TimeTool.ConvertDate(_LinkDat.Rows[i]["addtime"].ToString(), "MM-dd HH:mm").ToString();
            }
        }
    }
}
