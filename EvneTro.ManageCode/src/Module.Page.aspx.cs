/*
 * Shows and saves the single-page module's isclick switch. On load it reads the switch through
 * ModuleConfig; on post it writes the switch to XmlConfig/ModulePage.config and logs the change.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Common;
using EvneTro.CoreCalls;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Module_Page : _Quote
    {
        public bool _isclick = false;


        protected override void Page_OnLoad()
        {
            loadModulePageData();
        }

        protected override void Page_OnPost()
        {
            setModulePageData();
        }

        void setModulePageData()
        {
            XMLWriter xwriter = new XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModulePage.config"));
            // A checked box posts a value and stores 1. An unchecked box posts nothing, which
            // reads as empty, and stores 0.
            xwriter.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            UserControl.addUserLog(2, "更新模型配置-单页模型");
            Jump.intoMsg(1, "更新成功!", "已成功更新模型配置");
        }

        void loadModulePageData()
        {
            // getPageModule returns a bool here, while the video page's getter returns a string
            // that is then compared with 0.
            _isclick = ModuleConfig.getPageModule("configuration/isclick");
        }

    }
}
