/*
 * Edits the member module settings. On load, each setting is read through
 * ModuleConfig.getMemberModule into public fields for the page. On post, the submitted form values
 * are written into ~/XmlConfig/ModuleMember.config by node path, the change is logged and a
 * success message is shown. getMemberModuleItem returns a trimmed entry from
 * ModuleConfig.getMemberModuleItem.
 */
using System;
using System.Web;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Module_Member : _Quote
    {
        public bool _isreg = false;
        public bool _isaudit = false;
        public string _memberclass = string.Empty;
        public string _gold = string.Empty;
        public string _regjumpurl = string.Empty;
        public string _loginjumpurl = string.Empty;
        public string _logingold = string.Empty;

        protected override void Page_OnLoad()
        {
            loadModuleMemberData();
        }
        protected override void Page_OnPost()
        {
            setModuleMemberData();
        }

        /// <summary>
        /// 提交修改
        /// </summary>
        private void setModuleMemberData()
        {
            XMLWriter xwrite = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleMember.config"));
            // Checkboxes are stored as 1 when present in the form and 0 when absent, because an
            // unchecked box sends no value.
            xwrite.SetXmlNodeValue("configuration/isreg", Utils.getFormString("isreg_chk") == "" ? "0" : "1");
            xwrite.SetXmlNodeValue("configuration/isaudit", Utils.getFormString("isaudit_chk") == "" ? "0" : "1");
            // The remaining fields are written as the submitted text, with no conversion or check.
            xwrite.SetXmlNodeValue("configuration/memberclass", Utils.getFormString("memberClass_select"));
            xwrite.SetXmlNodeValue("configuration/gold", Utils.getFormString("gold_txt"));
            xwrite.SetXmlNodeValue("configuration/regjumpurl", Utils.getFormString("regjumpurl_txt"));
            xwrite.SetXmlNodeValue("configuration/loginjumpurl", Utils.getFormString("loginjumpurl_txt"));
            xwrite.SetXmlNodeValue("configuration/logingold", Utils.getFormString("logingold_txt"));
            //保存日志
            UserControl.addUserLog(2, "更新模型配置-会员模型",false);
            //提示成功
            Jump.intoMsg(1, "更新成功!", "已成功更新模型配置");
        }


        /// <summary>
        /// 初始化数据
        /// </summary>
        private void loadModuleMemberData()
        {
            // Any stored value other than the text 0 reads as enabled.
            _isreg = (ModuleConfig.getMemberModule("configuration/isreg") == "0" ? false : true);
            _isaudit = (ModuleConfig.getMemberModule("configuration/isaudit") == "0" ? false : true);
            _memberclass = ModuleConfig.getMemberModule("configuration/memberclass");
            _gold = ModuleConfig.getMemberModule("configuration/gold");
            _regjumpurl = ModuleConfig.getMemberModule("configuration/regjumpurl");
            _loginjumpurl = ModuleConfig.getMemberModule("configuration/loginjumpurl");
            _logingold = ModuleConfig.getMemberModule("configuration/logingold");
        }

        public string getMemberModuleItem(int i)
        {
            // The key is built from the number; for example, i = 3 looks up item3.
            return ModuleConfig.getMemberModuleItem["item" + i].Trim();
        }


    }
}
