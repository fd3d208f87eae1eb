/*
 * Page class for the main admin view; both the load and post hooks are empty, so all its behaviour
 * comes from the _Quote base class.
 */
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;

using EvneTro.CoreCalls;
using EvneTro.Common;

namespace EvneTro.ManageCode
{
    public class Main: _Quote
    {
        protected override void Page_OnLoad()
        {
        }
        protected override void Page_OnPost()
        {
        }
    }
}
