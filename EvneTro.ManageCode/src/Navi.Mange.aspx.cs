/*
 * Supplies the navigation tree for the navigation management page. The top-level bars, those with
 * parent 0, are fetched when the page object is built. _naviSonDat fetches the children of a given
 * parent. Both lists are sorted by orderid and then by id.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.CoreCalls;
using EvneTro.Common;

namespace EvneTro.ManageCode
{
    public class Navi_Mange : _Quote
    {
        public string _fileName = string.Empty;
        public string _linkName = string.Empty;
        public System.Data.DataTable _naviParenDat = EvneTro.Data._ViewQuery.GetList("view_Navibar", 0, "*", "[parent]=0", "orderid asc,id asc");

        public System.Data.DataTable _naviSonDat(string parentID)
        {
            // parentID is placed into the filter text as given, so it must be a numeric id string.
            return EvneTro.Data._ViewQuery.GetList("view_Navibar", 0, "*", "[parent]=" + parentID, "orderid asc,id asc");
        }


        protected override void Page_OnLoad()
        {
        }

        protected override void Page_OnPost()
        {
        }
    }
}
