/*
 * For the module overview page, builds one comma-terminated list of navigation bar names for each
 * content module. loadData reads the cached navigation table once and filters it eight times by
 * moduleid. It appends the name of each matching row to the public string field for that module.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.Cache;
using EvneTro.Common;

namespace EvneTro.ManageCode
{
    public class Module_Home : _Quote
    {
        /// <summary>
        /// Each field starts empty and is only appended to, so its content reflects a single
        /// loadData run.
        /// </summary>
        public string _page = string.Empty;
        public string _article = string.Empty;
        public string _pic = string.Empty;
        public string _download = string.Empty;
        public string _product = string.Empty;
        public string _job = string.Empty;
        public string _video = string.Empty;
        public string _message = string.Empty;

        protected override void Page_OnLoad()
        {
            loadData();
        }

        protected override void Page_OnPost()
        {
        }

        private void loadData()
        {
            // One cache read serves all eight filters below.
            DataTable _navibarInfoDat = NaviBar.loadNaviBarCache();

            // moduleid is compared as a quoted string. The ids map to fields as 1 _page, 2 _pic, 3
            // _article, 4 _product, 5 _download, 6 _video, 7 _job and 8 _message, which is not the
            // order in which the fields are declared.
            DataTable _page_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='1'");
            foreach (DataRow dr in _page_Dat.Rows)
            {
                // Every name gets a trailing comma, so names A and B give "A,B,". A module with no
                // bars leaves its field empty.
                _page += dr["name"].ToString() + ",";
            }

            DataTable _pic_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='2'");
            foreach (DataRow dr in _pic_Dat.Rows)
            {
                _pic += dr["name"].ToString() + ",";
            }
            DataTable _art_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='3'");
            foreach (DataRow dr in _art_Dat.Rows)
            {
                _article += dr["name"].ToString() + ",";
            }
            DataTable _product_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='4'");
            foreach (DataRow dr in _product_Dat.Rows)
            {
                _product += dr["name"].ToString() + ",";
            }
            DataTable _download_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='5'");
            foreach (DataRow dr in _download_Dat.Rows)
            {
                _download += dr["name"].ToString() + ",";
            }
            DataTable _video_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='6'");
            foreach (DataRow dr in _video_Dat.Rows)
            {
                _video += dr["name"].ToString() + ",";
            }
            DataTable _job_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='7'");
            foreach (DataRow dr in _job_Dat.Rows)
            {
                _job += dr["name"].ToString() + ",";
            }
            DataTable _message_Dat = DatHelper.DatSelect(_navibarInfoDat, "[moduleid]='8'");
            foreach (DataRow dr in _message_Dat.Rows)
            {
                _message += dr["name"].ToString() + ",";
            }
        }

    }
}
