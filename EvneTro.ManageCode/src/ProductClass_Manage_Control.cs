/*
 * Drives the product-category add and edit form. Query-string values set the action, the category
 * id and the navigation column. Page_OnLoad copies a stored category into the public _productClass
 * fields in edit mode, and Page_OnPost sends a post to addProductClass or updateProductClass.
 * Adding places the new category last among the children of the chosen parent. Editing changes
 * only the descriptive fields and leaves column, order and parent as stored. Both paths log the
 * action and end in Jump.intoMsg with links back to this form and to the category list.
 */
using System;
using System.Web;
using System.Data.Odbc;
using System.Web.UI.WebControls;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// 说明：产品分类管理控制层[添加、编辑][ProductClass_Manage_Control.cs]
    /// </summary>

    public class ProductClass_Manage_Control : _Quote
    {
        //================= 控制器属性列表 =======================//
        #region 属性

        //所有列表基本都需要变量
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");//动作
        /// <summary>
        /// Kept as the raw string. It is echoed into links and parsed to int only when adding, so
        /// an add needs a numeric naviid.
        /// </summary>
        public string naviid = Utils.getQueryString("naviid");
        public string naviname = Utils.getQueryString("naviname");

        /// <summary>
        /// 0 when absent; updateProductClass turns away a classid of 0.
        /// </summary>
        public int classid = Utils.getQueryString("classid") == "" ? 0 : Utils.getQueryInt("classid");

        //分类属性
        public string _productClassName = string.Empty;
        public string _productClassOrderID = string.Empty;
        public string _productClassNaviID = string.Empty;
        public string _productClassPicPath = string.Empty;
        public string _productClassKeyWord = string.Empty;
        public string _productClassDescription = string.Empty;
        public string _productClassParent = string.Empty;
        public string _productClassIntro = string.Empty;
        #endregion

        #region 私有方法
        /// <summary>
        /// 页面初始化时载入数据
        /// </summary>
        protected override void Page_OnLoad()
        {
            // This test is case-sensitive, while Page_OnPost lowercases com.
            if (com == "alter")
            {
                loadProductClassData();
            }
        }

        /// <summary>
        /// 提交页面
        /// </summary>
        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "add"://添加
                    addProductClass();

                    break;
                case "alter"://编辑
                    updateProductClass();

                    break;
            }
        }

        /// <summary>
        /// 载入分类信息
        /// 注意:编辑才调用，增加的话就不要调用这个函数
        /// </summary>
        private void loadProductClassData()
        {
            Model.Product_Class _getmodel = new Model.Product_Class();
            // The category is read by classid, and each field is turned into text for the form,
            // numeric ones such as orderid, naviid and parent included.
            _getmodel = Data.Product_Class.GetModel("id", classid);
            _productClassName = _getmodel.name.ToString();
            _productClassOrderID = _getmodel.orderid.ToString();
            _productClassNaviID = _getmodel.naviid.ToString();
            _productClassPicPath = _getmodel.picpath.ToString();
            _productClassKeyWord = _getmodel.keyword.ToString();
            _productClassDescription = _getmodel.description.ToString();
            _productClassParent = _getmodel.parent.ToString();
            _productClassIntro = _getmodel.intro.ToString();
        }
        /// <summary>
        /// 添加召唤
        /// 注意:Page_OnPost事件
        /// </summary>
        private void addProductClass()
        {

            //添加数据
            Model.Product_Class addmodel = new Model.Product_Class();
            addmodel.name = Utils.getFormString("productClassName_txt");
            addmodel.intro = Utils.getFormString("productIntro_txt");
            addmodel.keyword = Utils.getFormString("productKeyWord_txt");
            addmodel.description = Utils.getFormString("productDescription_txt");
            // int.Parse throws if naviid is empty or not a number.
            addmodel.naviid = int.Parse(naviid);
            addmodel.picpath = Utils.getFormString("classPicPath_hide");
            // The order is one past the highest orderid among categories with the same parent; for
            // example, siblings at 1, 2 and 5 give 6.
            addmodel.orderid = Data.Product_Class.GetMax("orderid", "parent=" + Utils.getFormInt("productClass_select")) + 1;//排序
            addmodel.parent = Utils.getFormInt("productClass_select");//入上级分类
            // On success, ReturnValue becomes the classid in the return-to-edit link.
            ReturnInfo returninfo = Data.Product_Class.Add(addmodel);
            if (returninfo.IsSuccessed)
            {
                UserControl.addUserLog(1, "添加[" + naviname + "] - 产品分类[" + Utils.getFormString("productClassName_txt") + "]", false);
                Jump.intoMsg(1, "添加 [" + naviname + "] 产品分类 [ " + Utils.getFormString("productClassName_txt") + " ] 成功!"
                    , "已成功添加一个产品分类!"
                    , new string[] { "返回编辑", "继续添加" }
                    , new string[] { "ProductClass_Manage_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&classid=" + returninfo.ReturnValue, "ProductClass_Manage_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }
                    , "ProductClass_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        /// <summary>
        /// 编辑
        /// </summary>
        private void updateProductClass()
        {
            if (classid != 0)
            {
                Model.Product_Class updatemodel = new Model.Product_Class();
                // Starting from the stored record keeps naviid, orderid and parent unchanged; only
                // the five form fields below are replaced.
                updatemodel = Data.Product_Class.GetModel("id", classid);
                updatemodel.name = Utils.getFormString("productClassName_txt");
                updatemodel.picpath = Utils.getFormString("classPicPath_hide");
                updatemodel.intro = Utils.getFormString("productIntro_txt");
                updatemodel.keyword = Utils.getFormString("productKeyWord_txt");
                updatemodel.description = Utils.getFormString("productDescription_txt");

                if (Data.Product_Class.Update(updatemodel))
                {

                    // Log type 2 marks an update, as 1 marks an add above.
                    UserControl.addUserLog(2, "更新[" + naviname + "] - 产品分类[" + Utils.getFormString("productClassName_txt") + "]", false);
                    Jump.intoMsg(1, "更新 [" + naviname + "] 产品分类 [ " + Utils.getFormString("productClassName_txt") + " ] 成功!"
                        , "已成功更新产品分类!"
                        , new string[] { "重新编辑", "添加产品分类" }
                        , new string[] { "ProductClass_Manage_Control.aspx?com=alter&classid=" + classid + "&naviid=" + naviid + "&naviname=" + naviname, "ProductClass_Manage_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }
                        , "ProductClass_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");

                }

            }
            else
            {
                // A classid of 0 means no id was passed, so the user is sent back to the category
                // list of the same column.
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "ProductClass_Manage.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }

        }
        #endregion

    }

}
