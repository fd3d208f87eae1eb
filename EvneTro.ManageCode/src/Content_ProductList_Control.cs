/*
 * Creates or edits one product in the admin; the com query value chooses the mode and defaults to
 * "add". On load, edit mode copies the stored product into the public _pro fields for the form.
 * Both modes read the picture rows matching naviid and proid into _productPicDat. On post,
 * addProduct or updateProduct reads the form into a product model and saves it. After a successful
 * save, it calls Upload.updateUploadIsuse for the main picture, ties the posted extra pictures to
 * the product, writes a user log and shows a result message with follow-up links. A price that
 * does not parse, or a failed save, shows an error message instead.
 */
using System;
using System.Web;
using System.Text;
using System.Data;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// 功能：产品管理_控制
    /// 创建日期：2011-8-2
    /// </summary>
    public class Content_ProductList_Control : _Quote
    {
        #region 页面操作
        /// <summary>
        /// com selects the mode. proid defaults to "0", which loadProductData and updateProduct
        /// treat as no product named.
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com"),
            proid = Utils.getQueryString("proid") == "" ? "0" : Utils.getQueryString("proid"),
            naviid = Utils.getQueryString("naviid"),
            naviname = Utils.getQueryString("naviname");
        /// <summary>
        /// These are form-bound values. In add mode they stay empty; only loadProductData fills
        /// them from the database.
        /// </summary>
        public string
                _proTitle = string.Empty,
                _proContent = string.Empty,
                _proClassID = string.Empty,
                _proBrandID = string.Empty,
                _proClassName = string.Empty,
                _proPrice = string.Empty,
                _proTitleColor = string.Empty;
        /// <summary>
        /// A ticked bold checkbox in the form is stored as true here when editing.
        /// </summary>
        public bool _proTitleIsBlod = false;
        public string
                _proPic = string.Empty;
        public bool _proAttribute1 = false,
                     _proAttribute2 = false,
                     _proAttribute3 = false;
        public string
                _proRewrite = string.Empty,
                _proKey = string.Empty,
                _proDescription = string.Empty,
                _proJump = string.Empty,
                _proValue1 = string.Empty,
                _proValue2 = string.Empty,
                _proValue3 = string.Empty,
                _proValue4 = string.Empty,
                _proValue5 = string.Empty,
                _proValue6 = string.Empty,
                _proValue7 = string.Empty,
                _proValue8 = string.Empty,
                _proValue9 = string.Empty,
                _proValue10 = string.Empty,
                _proValue11 = string.Empty,
                _proValue12 = string.Empty,
                _proValue13 = string.Empty,
                _proValue14 = string.Empty,
                _proValue15 = string.Empty,
                _proValue16 = string.Empty,
                _proValue17 = string.Empty,
                _proValue18 = string.Empty,
                _proValue19 = string.Empty,
                _proValue20 = string.Empty,
                _proValue21 = string.Empty;
        /// <summary>
        /// Starts as an empty table, so the page has a table to read before Page_OnLoad assigns the
        /// query result.
        /// </summary>
        public DataTable
                _productPicDat = new DataTable();
        #endregion

        /// <summary>
        /// 页面LOAD时操作
        /// </summary>
        protected override void Page_OnLoad()
        {
            if (com == "alter")
            {
                loadProductData();
            }
            // Runs in both modes. In add mode proid is "0", so this asks for pictures with
            // productid=0. Both ids go through toSqlInt, so a non-numeric naviid becomes 0.
            _productPicDat = EvneTro.Data.Product_Pic.GetList(0, "naviid=" + toSqlInt(naviid) + " and productid=" + toSqlInt(proid), "addtime desc");
        }
        /// <summary>
        /// 页面POST时操作
        /// </summary>
        protected override void Page_OnPost()
        {
            // Lower-casing lets "ADD" or "Alter" reach the same branch. Any other value does
            // nothing on post.
            switch (com.ToLower())
            {
                case "add": addProduct(); break;
                case "alter": updateProduct(); break;
            }
        }
        #region 加载产品资料
        private void loadProductData()
        {
            if (proid != "0")
            {
                EvneTro.Model.Product product = new EvneTro.Model.Product();
                // The freshly built model is replaced by the one GetModel returns for this id.
                product = EvneTro.Data.Product.GetModel("id", int.Parse(proid));
                _proTitle = product.title.ToString();
                _proTitleColor = product.t_color.ToString();
                _proTitleIsBlod = product.t_isbold;
                _proContent = product.content.ToString();
                _proPic = product.picpath.ToString();
                _proClassID = product.classid.ToString();
                _proPrice = product.price.ToString();
                _proBrandID = product.brandid.ToString();
                // These three flags are copied as booleans. Every other field is turned into text
                // for the form.
                _proAttribute1 = product.attribute1;
                _proAttribute2 = product.attribute2;
                _proAttribute3 = product.attribute3;
                _proRewrite = product.rewrite.ToString();
                _proKey = product.keyword.ToString();
                _proDescription = product.description.ToString();
                _proJump = product.jumplink.ToString();
                _proValue1 = product.value1.ToString();
                _proValue2 = product.value2.ToString();
                _proValue3 = product.value3.ToString();
                _proValue4 = product.value4.ToString();
                _proValue5 = product.value5.ToString();
                _proValue6 = product.value6.ToString();
                _proValue7 = product.value7.ToString();
                _proValue8 = product.value8.ToString();
                _proValue9 = product.value9.ToString();
                _proValue10 = product.value10.ToString();
                _proValue11 = product.value11.ToString();
                _proValue12 = product.value12.ToString();
                _proValue13 = product.value13.ToString();
                _proValue14 = product.value14.ToString();
                _proValue15 = product.value15.ToString();
                _proValue16 = product.value16.ToString();
                _proValue17 = product.value17.ToString();
                _proValue18 = product.value18.ToString();
                _proValue19 = product.value19.ToString();
                _proValue20 = product.value20.ToString();
            }
            else
            {
                // A proid of "0" means no product was named. The page shows an error and points
                // back to the product list for the same navigation entry.
                EvneTro.Common.Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_ProductList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
        #endregion
        #region 修改产品
        private void updateProduct()
        {
            if (proid != "0")
            {
                EvneTro.Model.Product product = new EvneTro.Model.Product();
                // Loading the stored product first means fields the form does not set, such as
                // naviid, addtime and clicks, keep their saved values when Update writes the model
                // back.
                product = EvneTro.Data.Product.GetModel("id", int.Parse(proid));
                // A checkbox counts as ticked only when the form posts "0". Any other value gives
                // false, including an absent field.
                product.attribute1 = (Utils.getFormString("productAttribute1_chk") == "0" ? true : false);
                product.attribute2 = (Utils.getFormString("productAttribute2_chk") == "0" ? true : false);
                product.attribute3 = (Utils.getFormString("productAttribute3_chk") == "0" ? true : false);
                product.content = Utils.getFormString("productContent_txt");
                product.description = Utils.getFormString("productDescription_text");
                product.userid = EvneTro.CoreCalls.UserControl.nowUserID;
                product.keyword = Utils.getFormString("productkey_text");
                product.picpath = Utils.getFormString("productPic_hide");
                product.rewrite = Utils.getFormString("productJump_text");
                product.classid = Utils.getFormInt("productClass_select");
                product.brandid = Utils.getFormInt("productBrand_select");
                product.t_color = Utils.getFormString("productTitleColor_hide");
                product.t_isbold = (Utils.getFormString("productTitleisbold_chk") == "0" ? true : false);
                product.title = Utils.getFormString("productTitle_text");
                // Only updatetime is refreshed. addtime keeps the value loaded from the database.
                product.updatetime = System.DateTime.Now;
                product.jumplink = Utils.getFormString("proJump_text");
                // An empty or non-numeric price aborts the whole save with an error message.
                decimal price;
                if (!decimal.TryParse(Utils.getFormString("proPrice_text"), out price))
                {
                    EvneTro.Common.Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                    return;
                }
                product.price = price;
                product.value1 = Utils.getFormString("proValue1");
                product.value2 = Utils.getFormString("proValue2");
                product.value3 = Utils.getFormString("proValue3");
                product.value4 = Utils.getFormString("proValue4");
                product.value5 = Utils.getFormString("proValue5");
                product.value6 = Utils.getFormString("proValue6");
                product.value7 = Utils.getFormString("proValue7");
                product.value8 = Utils.getFormString("proValue8");
                product.value9 = Utils.getFormString("proValue9");
                product.value10 = Utils.getFormString("proValue10");
                product.value11 = Utils.getFormString("proValue11");
                product.value12 = Utils.getFormString("proValue12");
                product.value13 = Utils.getFormString("proValue13");
                product.value14 = Utils.getFormString("proValue14");
                product.value15 = Utils.getFormString("proValue15");
                product.value16 = Utils.getFormString("proValue16");
                product.value17 = Utils.getFormString("proValue17");
                product.value18 = Utils.getFormString("proValue18");
                product.value19 = Utils.getFormString("proValue19");
                product.value20 = Utils.getFormString("proValue20");
                // Update returns a bool. The picture, log and message steps run only when it
                // reports success.
                if (EvneTro.Data.Product.Update(product))
                {
                    // The main picture path is passed on only after the product row has been
                    // saved.
                    EvneTro.CoreCalls.Upload.updateUploadIsuse(Utils.getFormString("productPic_hide"));
                    string in_imgs = Utils.getFormString("productPicSet_hide");
                    // An empty picture set skips the update, so no extra query runs.
                    if (in_imgs != "")
                        EvneTro.Data.Product_Pic.ComplexSQL("update product_pic set productid=" + toSqlInt(proid) + " where id in(" + toSqlIdList(StringPlus.DelLastChar(in_imgs, ",")) + ")");
                    EvneTro.CoreCalls.UserControl.addUserLog(2, "编辑了产品[" + Utils.getFormString("productTitle_text") + "]!", false);
                    // Success offers two links: edit this product again, or add another. A third
                    // URL leads back to the product list. naviid and naviname are carried along so
                    // each link keeps the same navigation context.
                    EvneTro.Common.Jump.intoMsg(1, "更新 [" + Utils.getFormString("productTitle_text") + "] 成功!", "已成功更新产品!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_ProductList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&proid=" + proid, "Content_ProductList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_ProductList.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    EvneTro.Common.Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                EvneTro.Common.Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_ProductList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
        #endregion
        #region 添加产品
        /// <summary>
        /// Builds a brand-new product. clicks starts at 0, and addtime and updatetime both take the
        /// current time.
        /// </summary>
        private void addProduct()
        {
            EvneTro.Model.Product product = new EvneTro.Model.Product();
            product.attribute1 = (Utils.getFormString("productAttribute1_chk") == "0" ? true : false);
            product.attribute2 = (Utils.getFormString("productAttribute2_chk") == "0" ? true : false);
            product.attribute3 = (Utils.getFormString("productAttribute3_chk") == "0" ? true : false);
            product.userid = EvneTro.CoreCalls.UserControl.nowUserID;
            product.content = Utils.getFormString("productContent_txt");
            product.description = Utils.getFormString("productDescription_text");
            product.classid = Utils.getFormInt("productClass_select");
            product.brandid = Utils.getFormInt("productBrand_select");
            product.clicks = 0;
            product.keyword = Utils.getFormString("productkey_text");
            product.picpath = Utils.getFormString("productPic_hide");
            product.rewrite = Utils.getFormString("productJump_text");
            decimal price;
            // Same price rule as in updateProduct: an empty or unparsable price returns before
            // Add, so nothing is stored.
            if (!decimal.TryParse(Utils.getFormString("proPrice_text"), out price))
            {
                EvneTro.Common.Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
                return;
            }
            product.price = price;
            product.t_color = Utils.getFormString("productTitleColor_hide");
            product.t_isbold = (Utils.getFormString("productTitleisbold_chk") == "0" ? true : false);
            product.title = Utils.getFormString("productTitle_text");
            product.updatetime = System.DateTime.Now;
            // naviid must be an integer string here, because int.Parse throws a FormatException
            // otherwise.
            product.naviid = int.Parse(naviid);
            product.addtime = System.DateTime.Now;
            product.jumplink = Utils.getFormString("proJump_text");
            product.value1 = Utils.getFormString("proValue1");
            product.value2 = Utils.getFormString("proValue2");
            product.value3 = Utils.getFormString("proValue3");
            product.value4 = Utils.getFormString("proValue4");
            product.value5 = Utils.getFormString("proValue5");
            product.value6 = Utils.getFormString("proValue6");
            product.value7 = Utils.getFormString("proValue7");
            product.value8 = Utils.getFormString("proValue8");
            product.value9 = Utils.getFormString("proValue9");
            product.value10 = Utils.getFormString("proValue10");
            product.value11 = Utils.getFormString("proValue11");
            product.value12 = Utils.getFormString("proValue12");
            product.value13 = Utils.getFormString("proValue13");
            product.value14 = Utils.getFormString("proValue14");
            product.value15 = Utils.getFormString("proValue15");
            product.value16 = Utils.getFormString("proValue16");
            product.value17 = Utils.getFormString("proValue17");
            product.value18 = Utils.getFormString("proValue18");
            product.value19 = Utils.getFormString("proValue19");
            product.value20 = Utils.getFormString("proValue20");
            // On success, ReturnInfo.ReturnValue is used as the new product's id, both for linking
            // pictures and for the edit link.
            EvneTro.Common.ReturnInfo result = EvneTro.Data.Product.Add(product);
            if (result.IsSuccessed == true)
            {
                EvneTro.CoreCalls.Upload.updateUploadIsuse(Utils.getFormString("productPic_hide"));
                string in_imgs = Utils.getFormString("productPicSet_hide");
                if (in_imgs != "")
                    EvneTro.Data.Product_Pic.ComplexSQL("update product_pic set productid=" + result.ReturnValue + " where id in(" + toSqlIdList(StringPlus.DelLastChar(in_imgs, ",")) + ")");
                EvneTro.CoreCalls.UserControl.addUserLog(1, "添加了产品[" + Utils.getFormString("productTitle_text") + "]", false);
                // The "edit again" link uses result.ReturnValue as proid, so it opens the product
                // just created.
                EvneTro.Common.Jump.intoMsg(1, "添加 [" + Utils.getFormString("productTitle_text") + "] 成功!", "已成功添加产品!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_ProductList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&proid=" + result.ReturnValue, "Content_ProductList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_ProductList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            else
            {
                EvneTro.Common.Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        #endregion
        /// <summary>
        /// "42" gives "42", while "4x" or null gives "0". Only an integer is ever spliced into the
        /// SQL text.
        /// </summary>
        private static string toSqlInt(string value)
        {
            int number;
            return int.TryParse(value, out number) ? number.ToString() : "0";
        }
        /// <summary>
        /// Splits on commas and keeps the entries that parse as integers after trimming, so " 5,
        /// 7,abc" gives "5,7". If nothing parses it returns "0", so the in() list is never empty.
        /// </summary>
        private static string toSqlIdList(string value)
        {
            StringBuilder ids = new StringBuilder();
            foreach (string part in (value ?? "").Split(','))
            {
                int id;
                if (int.TryParse(part.Trim(), out id))
                    ids.Append(ids.Length > 0 ? "," : "").Append(id);
            }
            return ids.Length > 0 ? ids.ToString() : "0";
        }
    }
}
