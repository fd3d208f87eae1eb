/*
 * Lists products of one navigation column, ten per page, with optional filters. The query-string
 * fields supply the column id, an attribute filter (sift), a title keyword, and class and brand
 * ids. loadProductListData turns these into a where clause for view_product, filling
 * _productListDat and _pageCount. getPagesInfo rebuilds the same filters into the pager's links so
 * that moving between pages keeps the search. A post does nothing.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Content_ProductList : _Quote
    {
        ///商品Url参数
        // naviid 为栏目ID
        // naviname 为栏目名称
        // page 需要的页码
        // sift 搜索组合
        // key 搜索关键词
        // brandid 搜索参数
        // classid 搜索参数
        #region 方法&参数
        /// <summary>
        /// 获取商品翻页HTML
        /// </summary>
        public string getPagesInfo
        {
            get {
                // Only filters that differ from their defaults are added to the links. Because
                // sift defaults to "all" and is never empty, it is always added. For example, key
                // "a b" with sift "3" gives "&sift=3&key=a+b".
                string kindfind = "";
                if (sift != "")
                    kindfind = kindfind + "&sift=" + sift;
                if (key != "")
                    kindfind = kindfind + "&key=" + HttpUtility.UrlEncode(key.ToString());
                if (classid != "0")
                    kindfind = kindfind + "&classid=" + classid;
                if (brandid != "0")
                    kindfind = kindfind + "&brandid=" + brandid;
                return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?naviid=" + HttpUtility.UrlEncode(naviid) + "&naviname=" + HttpUtility.UrlEncode(naviname) + "&page={@page}" + kindfind, true);
            }
        }
        #endregion

        public string naviid = Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");
        public string key = Utils.getQueryString("key");
        /// <summary>
        /// A missing class or brand id becomes "0", which means no filter both here and in the
        /// where clause.
        /// </summary>
        public string classid = Utils.getQueryString("classid") == "" ? "0" : Utils.getQueryString("classid");
        public string brandid = Utils.getQueryString("brandid") == "" ? "0" : Utils.getQueryString("brandid");
        public int _pageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        public string sift = Utils.getQueryString("sift") == "" ? "all" : Utils.getQueryString("sift");
        public int _pageSize = 10;
        public int _pageCount = 0;
        public DataTable _productListDat = null;

        protected override void Page_OnLoad()
        {
            loadProductListData();
        }

        protected override void Page_OnPost()
        {
        }

        #region 加载商品数据
        /// <summary>
        /// 载入商品数据
        /// </summary>
        private void loadProductListData()
        {
            int naviidValue;
            // A column id that does not parse leaves naviidValue at 0.
            int.TryParse(naviid, out naviidValue);
            string kind = " naviid=" + naviidValue + " ";
            // Only an all-digit sift adds a filter, matching a column named attribute plus that
            // number. For example, sift "2" adds "and attribute2=1". "all" or any other text adds
            // nothing.
            if (sift.ToLower() != "all" && Regex.IsMatch(sift, "^[0-9]+$"))
                kind = kind + " and attribute" + sift.ToLower() + "=1 ";
            if (key != "")
                kind = kind + "and title like '%" + key.ToString().Replace("'", "''") + "%'";
            int classidValue;
            // A match on the record's own class or on its parent class counts. A non-numeric id
            // adds nothing.
            if (classid != "0" && int.TryParse(classid, out classidValue))
                kind = kind + " and (classid=" + classidValue + " or classparent=" + classidValue + ") ";
            int brandidValue;
            if (brandid != "0" && int.TryParse(brandid, out brandidValue))
                kind = kind + " and (brandid=" + brandidValue + " or brandparent=" + brandidValue + ") ";
            // Newest first, with id breaking ties. The ref parameter writes the total back into
            // _pageCount for the pager.
            _productListDat = EvneTro.Data._ViewQuery.GetList("view_product", _pageSize, _pageIndex, kind, "addtime desc,id asc", "*", ref _pageCount);
        }
        #endregion
    }
}
