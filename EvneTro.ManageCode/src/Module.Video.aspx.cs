/*
 * Edits the video module settings kept in XmlConfig/ModuleVideo.config. On load, each setting is
 * read through ModuleConfig.getVideoModule into a public field for the form. On post, each posted
 * value is written back to its node through one XMLWriter, and then the change is logged and a
 * success message is shown.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.CoreCalls;
using EvneTro.Common;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Module_Video : _Quote
    {
        public string _listcount = string.Empty;
        public string _reviewcount = string.Empty;
        public bool _isreview = false;
        public bool _isclick = false;
        public string _listorder = string.Empty;
        public string _listattributeorder = string.Empty;

        protected override void Page_OnLoad()
        {
            loadModuleVideoData();
        }

        protected override void Page_OnPost()
        {
            setModuleVideoData();
        }

        void setModuleVideoData()
        {
            XMLWriter xwriter = new XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleVideo.config"));
            // Values from text boxes and selects are written exactly as posted, so an empty
            // listcount box stores an empty string.
            xwriter.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xwriter.SetXmlNodeValue("configuration/reviewcount", Utils.getFormString("reviewcount_txt"));
            // The checkbox nodes store 1 when the field is posted with any value and 0 when it is
            // absent.
            xwriter.SetXmlNodeValue("configuration/isreview", Utils.getFormString("isreview_chk") == "" ? "0" : "1");
            xwriter.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            xwriter.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            xwriter.SetXmlNodeValue("configuration/listattributeorder", Utils.getFormString("listattributeorder_select"));
            UserControl.addUserLog(2, "更新模型配置-视频模型");
            Jump.intoMsg(1, "更新成功!", "已成功更新模型配置");
        }

        void loadModuleVideoData()
        {
            _listcount = ModuleConfig.getVideoModule("configuration/listcount");
            _reviewcount = ModuleConfig.getVideoModule("configuration/reviewcount");
            // Only the exact string 0 reads as off. A 1, an empty node or any other text reads as
            // on.
            _isreview = ModuleConfig.getVideoModule("configuration/isreview") == "0" ? false : true;
            _isclick = ModuleConfig.getVideoModule("configuration/isclick") == "0" ? false : true;
            _listorder = ModuleConfig.getVideoModule("configuration/listorder");
            _listattributeorder = ModuleConfig.getVideoModule("configuration/listattributeorder");
        }
    }
}
