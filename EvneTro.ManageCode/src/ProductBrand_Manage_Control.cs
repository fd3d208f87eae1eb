/*
 * Backs the admin page that adds or edits a product brand within a navigation item, using the same
 * flow as the other _Quote pages. Query values are read at construction, Page_OnLoad fills the
 * _productBrand* fields for the edit form, and Page_OnPost saves the posted form. Brands form a
 * tree through the parent column. A new brand is placed after its siblings by orderid, while an
 * edit changes only the descriptive columns.
 */
using System;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// Relies on _Quote.OnLoad for the login redirect and for the choice between Page_OnLoad and
    /// Page_OnPost.
    /// </summary>
    public class ProductBrand_Manage_Control : _Quote
    {
        /// <summary>
        /// 页面操作，添加/修改
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// 导航条目ID
        /// </summary>
        public string naviid = Utils.getQueryString("naviid");
        /// <summary>
        /// 导航条目名称
        /// </summary>
        public string naviname = Utils.getQueryString("naviname");
        /// <summary>
        /// 管理ID，用于修改品牌
        /// </summary>
        public int brandid = Utils.getQueryString("brandid") == "" ? 0 : Utils.getQueryInt("brandid");

        //载入品牌基础数据
        public string _productBrandName = string.Empty;
        /// <summary>
        /// Display copies of the stored brand's columns, filled only in alter mode by
        /// loadproductBrandData. Otherwise they stay empty for a blank add form.
        /// </summary>
        public string _productBrandOrderID = string.Empty;
        public string _productBrandNaviID = string.Empty;
        public string _productBrandPicPath = string.Empty;
        public string _productBrandKeyWord = string.Empty;
        public string _productBrandDescription = string.Empty;
        public string _productBrandParent = string.Empty;
        public string _productBrandIntro = string.Empty;

        /// <summary>
        /// Matches "alter" with exact case, while Page_OnPost lower-cases com before matching.
        /// </summary>
        protected override void Page_OnLoad()
        {
            //载入修改内容
            if (com == "alter")
            {
                loadproductBrandData();
            }
        }

        protected override void Page_OnPost()
        {
            string _userAction = com.ToLower();
            switch (_userAction)
            {
                case "add":
                    //操作添加 
                    addproductBrand();
                    break;
                case "alter":
                    //操作修改
                    updateproductBrand();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Reads the brand whose id equals brandid, which is 0 when the query string has no
        /// brandid. Every column is turned into text with ToString, including the numeric orderid,
        /// naviid and parent.
        /// </summary>
        private void loadproductBrandData()
        {
            EvneTro.Model.Product_Brand _model = new EvneTro.Model.Product_Brand();
            _model = EvneTro.Data.Product_Brand.GetModel("id", brandid);
            _productBrandName = _model.name.ToString();
            _productBrandOrderID = _model.orderid.ToString();
            _productBrandPicPath = _model.picpath.ToString();
            _productBrandNaviID = _model.naviid.ToString();
            _productBrandKeyWord = _model.keyword.ToString();
            _productBrandDescription = _model.description.ToString();
            _productBrandParent = _model.parent.ToString();
            _productBrandIntro = _model.intro.ToString();
        }

        //开始添加新品牌
        private void addproductBrand()
        {
            EvneTro.Model.Product_Brand _model = new EvneTro.Model.Product_Brand();
            _model.name = Utils.getFormString("productBrandName_txt");
            _model.intro = Utils.getFormString("productIntro_txt");
            _model.keyword = Utils.getFormString("productKeyWord_txt");
            _model.description = Utils.getFormString("productDescription_txt");
            // int.Parse throws before any save if naviid is absent or not an integer.
            _model.naviid = int.Parse(naviid);
            _model.picpath = Utils.getFormString("brandPicPath_hide");
            // orderid is one more than the largest orderid among brands with the chosen parent.
            // For example, siblings at 1, 2 and 4 give 5, so the new brand sorts last under the
            // "orderid asc" ordering used by _Quote.
            _model.orderid = EvneTro.Data.Product_Brand.GetMax("orderid", "parent=" + Utils.getFormInt("productBrand_select")) + 1;
            // parent comes from the productBrand_select dropdown. A value of 0 makes a top-level
            // brand, which is what _Quote._productBrandDat selects with [parent]=0.
            _model.parent = Utils.getFormInt("productBrand_select");
            ReturnInfo _rirval = EvneTro.Data.Product_Brand.Add(_model);
            if (_rirval.IsSuccessed)
            {
                CoreCalls.UserControl.addUserLog(1, "添加[" + naviname + "] - 产品品牌[" + Utils.getFormString("productBrandName_txt") + "]", false);

                // The button labels pair by index with the URLs: edit the new brand, whose id
                // comes from ReturnValue, or add another one. The last URL returns to the brand
                // list.
                Jump.intoMsg(1, "添加 [" + naviname + "] 产品品牌 [ " + Utils.getFormString("productBrandName_txt") + " ] 成功!", "已成功添加一个产品品牌!", new string[] { "返回编辑", "继续添加" }, new string[] { "productBrand_Manage_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&brandid=" + _rirval.ReturnValue, "productBrand_Manage_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "productBrand_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }

        /// <summary>
        /// Overwrites only name, intro, keyword, description and picpath. parent, orderid and
        /// naviid keep their stored values, so this form cannot move a brand within the tree.
        /// </summary>
        private void updateproductBrand()
        {
            // A brandid of 0, meaning the query value was absent, is answered with an
            // invalid-request message pointing to the brand list.
            if (brandid != 0)
            {
                EvneTro.Model.Product_Brand _model = new EvneTro.Model.Product_Brand();
                _model = EvneTro.Data.Product_Brand.GetModel("id", brandid);
                _model.name = Utils.getFormString("productBrandName_txt");
                _model.intro = Utils.getFormString("productIntro_txt");
                _model.keyword = Utils.getFormString("productKeyWord_txt");
                _model.description = Utils.getFormString("productDescription_txt");
                _model.picpath = Utils.getFormString("brandPicPath_hide");

                if (EvneTro.Data.Product_Brand.Update(_model))
                {
                    CoreCalls.UserControl.addUserLog(2, "更新[" + naviname + "] - 产品品牌[" + Utils.getFormString("productBrandName_txt") + "]", false);

                    Jump.intoMsg(1, "更新 [" + naviname + "] 产品品牌 [ " + Utils.getFormString("productBrandName_txt") + " ] 成功!", "已成功更新产品品牌!", new string[] { "重新编辑", "添加产品品牌" }, new string[] { "productBrand_Manage_Control.aspx?com=alter&brandid=" + brandid + "&naviid=" + naviid + "&naviname=" + naviname, "productBrand_Manage_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "productBrand_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "productBrand_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
    }
}
