/*
 * Loads and saves the message module's three settings for an admin page. On load it copies the
 * values returned by ModuleConfig into public fields. On post it writes the submitted form values
 * into ModuleMessage.config, then logs the change and shows a success message.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using System.Web.Hosting;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;
using EvneTro.Model;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Module_Message : _Quote
    {
        /// <summary>
        /// These fields keep their defaults until Page_OnLoad fills them.
        /// </summary>
        public bool _ismessage = false;
        public string _listcount = string.Empty;
        public string _listorder = string.Empty;

        protected override void Page_OnLoad()
        {
            loadModuleMessageData();
        }

        protected override void Page_OnPost()
        {
            setModuleMessageData();
        }

        private void setModuleMessageData()  //设置
        {
            // Form values overwrite the message module config file directly.
            XMLWriter xmlw = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleMessage.config"));
            // An unticked checkbox posts nothing, which is stored as "0".
            xmlw.SetXmlNodeValue("configuration/ismessage", Utils.getFormString("ismessage_chk") == "" ? "0" : "1");
            // listcount is saved as typed, with no check that it is a number.
            xmlw.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xmlw.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            // Logging and the success message run only after all three nodes have been written.
            UserControl.addUserLog((int)_logType.alter, "更新模型配置-留言模型", false);
            Jump.intoMsg((int)_resultType.isOk, "更新成功!", "已成功更新模型配置");
        }

        private void loadModuleMessageData()  //加载
        {
            // Only an exact "0" disables messages; any other value, including empty, enables them.
            _ismessage = ModuleConfig.getMessageModule("configuration/ismessage") == "0" ? false : true;
            // Count and order stay raw strings here; nothing parses them.
            _listcount = ModuleConfig.getMessageModule("configuration/listcount");
            _listorder = ModuleConfig.getMessageModule("configuration/listorder");
        }
    }
}
