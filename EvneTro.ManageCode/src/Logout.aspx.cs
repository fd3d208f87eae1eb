/*
 * Logs the user out whenever the page loads: it clears the stored login info and sends the browser
 * to Login.aspx. The class derives directly from Page, not from _Quote like the other admin pages.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;

using EvneTro.Common;
using EvneTro.CoreCalls;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Logout : Page
    {
        protected void Page_Load(object sender, EventArgs e)
        {
            UserControl.delLoginInfo();
            Jump.into("Login.aspx");            
        }
    }
}
