/*
 * Sends a custom-service request from the posted form to a remote web service and shows the
 * outcome. On postback, addCustom calls setCustom through WebServiceHelper with the form values
 * and the client's IP, system and browser details, then reads the reply as a bool.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Cache;
using EvneTro.Model;
using EvneTro.Data;
namespace EvneTro.ManageCode
{
    public class Help_Custom : _Quote
    {
        protected override void Page_OnLoad()
        {

        }
        
        protected override void Page_OnPost()
        {

             addCustom();
        }

        private void addCustom()
        {
            string _url = "http://service.example/Custom.asmx";
            string _domain =  "Service.Web";
            string _class = "Custom";
            string _function = "setCustom";
            // The arguments are the selected service, the site host, the content text, the contact
            // text, the client IP, system and browser, and the current time, in that order.
            object _reObj = WebServiceHelper.loadWebservice(_url, _domain, _class, _function,new object[] { Utils.getFormString("serviceobj_select"),getUrlHost,Utils.getFormString("content_txt"),
            Utils.getFormString("contact_text"),Probe.GetIP(),Probe.GetSystemCheck(),Probe.GetBrowser(),DateTime.Now});
            // The reply is unboxed straight to bool. True shows the success message and returns to
            // Help_Custom.aspx; false shows the failure message.
            if ((bool)_reObj)
            {
                Jump.intoMsg(1, "提交服务成功!", "已成功提交定制服务,我们会尽快与您取得联系", "Help_Custom.aspx");
            }
            else
            {
                Jump.intoMsg(0, "提交失败!", "请直接联系官方，电话 (400-0000-000)，企业服务QQ（4000000000）");
            }
            
        }
    }
}
