/*
 * Reads and saves the product module settings in XmlConfig/ModuleProduct.config. On load,
 * loadModuleProductData copies list sizes, the order, review and click switches and sort choices
 * from ModuleConfig.getProModule into public fields for the form. On post, setModulePageData
 * writes the form fields back through XMLWriter, together with twenty item name slots. It then
 * logs the change and shows a success message. getProductModuleValue lets the markup read the item
 * slots by number.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Model;
using EvneTro.Data;

namespace EvneTro.ManageCode
{
    public class Module_Product : _Quote
    {
        #region 变量 和 属性
        //用于模型的配置
        public string _listcount = string.Empty;
        /// <summary>
        /// Counts and sort choices are kept as the stored text and are never parsed here.
        /// </summary>
        public string _reviewcount = string.Empty;
        public bool _isorder = false;
        public bool _isreview = false;
        public bool _isclick = false;
        public string _listorder = string.Empty;
        public string _listattributeorder = string.Empty;
        #endregion
        /// <summary>
        /// 获取模型的元素
        /// </summary>
        public string getProductModuleValue(int i)
        {
            // Reads the item slot keyed by number, so i=5 reads item5, with surrounding whitespace
            // trimmed.
            return ModuleConfig.getProductModule["item" + i].Trim();
        }
        protected override void Page_OnLoad()
        {
            loadModuleProductData();
        }
        protected override void Page_OnPost()
        {
            setModulePageData();
        }

        #region 产品的配置
        /// <summary>
        /// 设置产品的数据
        /// </summary>
        private void setModulePageData()
        {
            // The path is resolved from the application root into the site's XmlConfig folder.
            XMLWriter xf = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleProduct.config"));
            xf.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xf.SetXmlNodeValue("configuration/reviewcount", Utils.getFormString("reviewcount_txt"));
            // An unticked checkbox posts nothing and is stored as 0; any posted value is stored as
            // 1.
            xf.SetXmlNodeValue("configuration/isorder", Utils.getFormString("isorder_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/isreview", Utils.getFormString("isreview_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            xf.SetXmlNodeValue("configuration/listattributeorder", Utils.getFormString("listattributeorder_select"));
            // Slots item1 through item20 are written. An empty text box stores a fixed default
            // name so no slot is left blank.
            for (int i = 1; i < 21; i++)
            {
                if (Utils.getFormString("item" + i + "_text") != "")
                {
                    xf.SetXmlNodeValue("configuration/item" + i, Utils.getFormString("item" + i + "_text"));
                }
                else
                {
                    xf.SetXmlNodeValue("configuration/item" + i, "未命名");
                }
            }
            CoreCalls.UserControl.addUserLog(2, "更新模型配置-产品模型配置", false);
            Jump.intoMsg(Jump.EnumMessage.message_ok, "更新成功!", "已成功更新模型配置");
        }
        /// <summary>
        /// 载入产品的数据
        /// </summary>
        private void loadModuleProductData()
        {
            _listcount = ModuleConfig.getProModule("configuration/listcount");
            _reviewcount = ModuleConfig.getProModule("configuration/reviewcount");
            // Only the stored text 0 gives false; any other value, an empty one included, gives
            // true.
            _isorder = (ModuleConfig.getProModule("configuration/isorder") == "0" ? 0 : 1) == 0 ? false : true;
            _isreview = (ModuleConfig.getProModule("configuration/isreview") == "0" ? 0 : 1) == 0 ? false : true;
            _isclick = (ModuleConfig.getProModule("configuration/isclick") == "0" ? 0 : 1) == 0 ? false : true;
            _listorder = ModuleConfig.getProModule("configuration/listorder");
            _listattributeorder = ModuleConfig.getProModule("configuration/listattributeorder");
        }
        #endregion
    }
}
