/*
 * On post, sends a user's suggestion to a remote web service and shows a success or failure
 * message; a plain page load does nothing. addSuggestions passes the content and contact form
 * fields, the site host and the current time to the service's setSuggestions method.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.CoreCalls;
using EvneTro.Cache;
using EvneTro.Common;
namespace EvneTro.ManageCode
{
    public class Help_Suggestions : _Quote
    {
        protected override void Page_OnLoad()
        {

        }

        protected override void Page_OnPost()
        {
            addSuggestions();
        }

        private void addSuggestions()  //添加
        {
            object obj = WebServiceHelper.loadWebservice("http://service.vendor.example/Suggestions.asmx", "Service.Web", "Suggestions", "setSuggestions", Utils.getFormString("content_txt"), Utils.getFormString("contact_text"), _Quote.getUrlHost, DateTime.Now);
            // The service result is unboxed as bool, so the call must return a boolean. true
            // returns to this page with a success message; false shows a failure message instead.
            if ((bool)obj)
            {
                Jump.intoMsg((int)_resultType.isOk, "提交建议成功!", "已成功提交建议，感谢您对本产品的支持", "Help_Suggestions.aspx");
            }
            else
            {
                Jump.intoMsg((int)_resultType.noEnough, "提交失败!", "请直接联系官方Email（admin@vendor.example）");
            }
        }
    }
}
