/*
 * Reads and saves the download module settings kept in XmlConfig/ModuleDownLoad.config. On load,
 * loadModuleDownLoadData copies list sizes, switches and sort choices from
 * ModuleConfig.getDownModule into public fields for the form. On post, setModuleDownLoadData
 * writes each form field back into its configuration node through XMLWriter, together with twenty
 * item name slots. It then logs the change and shows a success message. getDownLoadModule lets the
 * markup read the item slots by number.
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
    public class Module_DownLoad : _Quote
    {
        #region 变量 和 属性
        //用于模型的配置
        public string _listcount = string.Empty;
        /// <summary>
        /// Counts and sort choices are kept as the stored text and are never parsed here.
        /// </summary>
        public string _reviewcount = string.Empty;
        public bool _isreview = false;
        public bool _isclick = false;
        public bool _isclickdown = false;
        public string _listorder = string.Empty;
        public string _listattributeorder = string.Empty;
        #endregion

        public string getDownLoadModule(int i)
        {
            // Reads an item slot by key, so i=3 reads item3, with surrounding whitespace trimmed.
            return ModuleConfig.getDownLoadModule["item" + i].Trim();
        }

        protected override void Page_OnLoad()
        {
            loadModuleDownLoadData();
        }
        protected override void Page_OnPost()
        {
            setModuleDownLoadData();
        }

        #region 模型的配置
        /// <summary>
        /// 设置模型的数据
        /// </summary>
        private void setModuleDownLoadData()
        {
            // The path is resolved from the application root, so the file sits in the site's
            // XmlConfig folder.
            XMLWriter xf = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleDownLoad.config"));
            xf.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xf.SetXmlNodeValue("configuration/reviewcount", Utils.getFormString("reviewcount_txt"));
            // A checkbox that was not ticked posts nothing and is stored as 0; any posted value is
            // stored as 1.
            xf.SetXmlNodeValue("configuration/isreview", Utils.getFormString("isreview_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/isclickdown", Utils.getFormString("isclickdown_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            xf.SetXmlNodeValue("configuration/listattributeorder", Utils.getFormString("listattributeorder_select"));
            // Slots item1 through item20 are written. An empty text box stores a fixed default
            // name rather than an empty node.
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
            CoreCalls.UserControl.addUserLog(2, "更新模型配置-下载模型配置", false);
            Jump.intoMsg(Jump.EnumMessage.message_ok, "更新成功!", "已成功更新模型配置");
        }
        /// <summary>
        /// 载入模型的数据
        /// </summary>
        private void loadModuleDownLoadData()
        {
            _listcount = ModuleConfig.getDownModule("configuration/listcount");
            _reviewcount = ModuleConfig.getDownModule("configuration/reviewcount");
            // Only the stored text 0 gives false; anything else, an empty value included, gives
            // true.
            _isreview = (ModuleConfig.getDownModule("configuration/isreview") == "0" ? 0 : 1) == 0 ? false : true;
            _isclick = (ModuleConfig.getDownModule("configuration/isclick") == "0" ? 0 : 1) == 0 ? false : true;
            _isclickdown = (ModuleConfig.getDownModule("configuration/isclickdown") == "0" ? 0 : 1) == 0 ? false : true;
            _listorder = ModuleConfig.getDownModule("configuration/listorder");
            _listattributeorder = ModuleConfig.getDownModule("configuration/listattributeorder");
        }
        #endregion
    }
}
