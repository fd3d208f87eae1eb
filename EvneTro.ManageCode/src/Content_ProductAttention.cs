/*
 * Loads one page of rows from view_ProductAttention on page load, optionally filtered by
 * navigation ID, and builds pager HTML whose links repeat the naviid, naviname and sift query
 * values.
 */
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Content_ProductAttention : _Quote
    {
        //获取当前页传递的导航ID
        public int naviid = Utils.getQueryInt("naviid");
        //获取当前页传递的导航名称
        public string naviname = Utils.getQueryString("naviname");
        //获取当前页传递的查询关键字
        public string key = Utils.getQueryString("key");
        //分页变量
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        //获取查看的分类
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");

        public int _pageSize = 4;
        public int _pageCount = 0;

        public DataTable _attentionListDat = null;
        /// <summary>
        /// 页信息
        /// </summary>
        public string getPagesInfo
        {
            get
            {
                // Reads _pageCount, which only loadData fills, so this is meaningful only after
                // Page_OnLoad has run.
                return EvneTro.CoreCalls.ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?naviid=" + naviid + "&naviname=" + naviname + "&sift=" + sift + "&page={@page}", true);
            }
        }

        protected override void Page_OnLoad()
        {
            loadData();
        }
        protected override void Page_OnPost()
        {
        }

        private void loadData()
        {
            // A naviid of 0 gives the filter "1=1", which matches every row, while naviid 5 gives
            // "naviid=5"; rows come newest addtime first, with id breaking ties, and the total
            // page count is written back into _pageCount.
            _attentionListDat = EvneTro.Data._ViewQuery.GetList("view_ProductAttention", _pageSize, _pageIndex, naviid == 0 ? "1=1" : "naviid=" + naviid, "addtime desc,id asc", "*", ref _pageCount);
        }
    }
}
