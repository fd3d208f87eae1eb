/*
 * Gives the template-code page filtered views of the cached navigation bar table: top-level
 * entries (parent '0'), all child entries, the children of one entry and the entries of one
 * module. Each selection reads the table through NaviBar.loadNaviBarCache and filters it with a
 * DataTable select expression; both page events are empty.
 */
using System.Data;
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
    public class Data_TemplateCode : _Quote
    {
        public DataTable _parentDat = DatHelper.DatSelect(NaviBar.loadNaviBarCache(), "[parent]='0'");
        public DataTable _sonDat = DatHelper.DatSelect(NaviBar.loadNaviBarCache(), "[parent]<>'0'");

        public DataTable _subDat(string naviid)
        {
            // The id is compared as a quoted string in the select expression; e.g. naviid "4"
            // gives [parent]='4'.
            return DatHelper.DatSelect(NaviBar.loadNaviBarCache(), "[parent]='" + naviid + "'");
        }

        public DataTable _moduleDat(string moduleID)
        {
            return DatHelper.DatSelect(NaviBar.loadNaviBarCache(), "[moduleid]='" + moduleID + "'");
        }

        protected override void Page_OnLoad()
        {
        }

        protected override void Page_OnPost()
        {
        }
    }
}
