/*
 * Loads the top-level entries of view_Navibar (parent 0) on page load, ordered by orderid then id.
 * getSonDat lets the page fetch the children of any entry with the same ordering.
 */
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Content_Tree : _Quote
    {
        public DataTable _parenDat = null;
        public DataTable _sonDat = null;
        public DataTable getSonDat(string parentID)
        {
            return EvneTro.Data._ViewQuery.GetList("view_Navibar", 0, "*", "[parent]=" + parentID, "orderid asc,id asc");
        }

        protected override void Page_OnLoad()
        {
            loadData();
        }
        protected override void Page_OnPost()
        {
        }

        private void loadData()
        {
            _parenDat = EvneTro.Data._ViewQuery.GetList("view_Navibar", 0, "*", "[parent]=0", "orderid asc,id asc");
        }

    }
}
