/*
 * Reads and saves the article module settings kept in XmlConfig/ModuleArticle.config. On load,
 * each configuration node is read through ModuleConfig into the public fields the page displays,
 * and the two flag nodes become booleans. On post, each form field is written back to its node
 * with XMLWriter, the change is logged and a success message is shown. Loading and saving use the
 * same node paths, so a new setting has to be added to both methods.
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
    public class Module_Article : _Quote
    {
        public string _listcount = string.Empty;
        public string _reviewcount = string.Empty;
        public bool _isreview = false;
        public bool _isclick = false;
        public string _listorder = string.Empty;
        public string _listattributeorder = string.Empty;

        protected override void Page_OnLoad()
        {
            loadModuleArticleData();
        }

        protected override void Page_OnPost()
        {
            setModuleArticleData();
        }

        private void setModuleArticleData()  //设置
        {
            XMLWriter xmlw = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleArticle.config"));
            xmlw.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
            xmlw.SetXmlNodeValue("configuration/reviewcount", Utils.getFormString("reviewcount_txt"));
            // An unchecked checkbox is not sent with the form and reads as "", which is stored as
            // "0"; any submitted value is stored as "1".
            xmlw.SetXmlNodeValue("configuration/isreview", Utils.getFormString("isreview_chk") == "" ? "0" : "1");
            xmlw.SetXmlNodeValue("configuration/isclick", Utils.getFormString("isclick_chk") == "" ? "0" : "1");
            xmlw.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            xmlw.SetXmlNodeValue("configuration/listattributeorder", Utils.getFormString("listattributeorder_select"));
            // The log entry is added only after every node has been written.
            UserControl.addUserLog((int)_logType.alter, "更新模型配置-文章模型", false);
            Jump.intoMsg((int)_resultType.isOk, "更新成功!", "已成功更新模型配置");
        }

        private void loadModuleArticleData()  //加载
        {

            _listcount = ModuleConfig.getArticleModule("configuration/listcount");
            _reviewcount = ModuleConfig.getArticleModule("configuration/reviewcount");
            // Only the exact text "0" reads as false; "1", an empty value or any other text reads
            // as true.
            _isreview = ModuleConfig.getArticleModule("configuration/isreview") == "0" ? false : true;
            _isclick = ModuleConfig.getArticleModule("configuration/isclick") == "0" ? false : true;
            _listorder = ModuleConfig.getArticleModule("configuration/listorder");
            _listattributeorder = ModuleConfig.getArticleModule("configuration/listattributeorder");

        }
    }
}
