/*
 * Has no content of its own: each load is sent straight on to Main.aspx, and a post does nothing.
 */
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.SessionState;
using System.Web.Caching;
using System.Web.UI.HtmlControls;
namespace EvneTro.ManageCode
{
    public class Default : _Quote
    {
        protected override void Page_OnLoad()
        {
            Common.Jump.into("Main.aspx");
        }
        protected override void Page_OnPost()
        {
        }
    }
}
