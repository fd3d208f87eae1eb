/*
 * Reads and saves the job module settings in XmlConfig/ModuleJob.config: two switches, a list
 * count and a list order. Load copies them from ModuleConfig.getJobModule into public fields for
 * the form. Post writes the form fields back with XMLWriter, logs the change and shows a success
 * message.
 */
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
    public class Module_Job : _Quote
    {
        #region 变量 和 属性
        //用于模型的配置
        public bool _isengage = false;
        public bool _isclick = false;
        public string _listcount = string.Empty;
        public string _listorder = string.Empty;
        #endregion


        protected override void Page_OnLoad()
        {
            loadModuleJobData();
        }
        protected override void Page_OnPost()
        {
            setModuleJobData();
        }

        #region 模型的配置
        /// <summary>
        /// 设置模型的数据
        /// </summary>
        private void setModuleJobData()
        {
            // The path is resolved from the application root into the site's XmlConfig folder.
            XMLWriter xf = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleJob.config"));
            // An unticked checkbox posts nothing and is stored as 0; any posted value is stored as
            // 1.
            xf.SetXmlNodeValue("configuration/isengage", Utils.getFormString("isengage_chk") == "" ? "0" : "1");
            xf.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            // The list count and order are written exactly as posted, with no parsing.
            xf.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xf.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            CoreCalls.UserControl.addUserLog(2, "更新模型配置-人才模型", false);
            Jump.intoMsg(Jump.EnumMessage.message_ok, "更新成功!", "已成功更新模型配置");
        }
        /// <summary>
        /// 载入模型的数据
        /// </summary>
        private void loadModuleJobData()
        {
            // Only the stored text 0 gives false; any other value, an empty one included, gives
            // true.
            _isengage = (ModuleConfig.getJobModule("configuration/isengage") == "0" ? 0 : 1) == 0 ? false : true;
            _isclick = (ModuleConfig.getJobModule("configuration/isclick") == "0" ? 0 : 1) == 0 ? false : true;
            // The list count and order stay as the stored text for the form to show.
            _listcount = ModuleConfig.getJobModule("configuration/listcount");
            _listorder = ModuleConfig.getJobModule("configuration/listorder");
        }
        #endregion
    }
}
