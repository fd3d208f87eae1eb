/*
 * Browses uploaded image files in the admin area, 18 per page. The sift query value picks which
 * upload folders to scan. DatHelper.getFileData collects their files and sets the total count and
 * combined size by ref. DatHelper.getPageData then cuts out the requested page.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.CoreCalls;
namespace EvneTro.ManageCode
{
    public class Resource_Pic:_Quote
    {
        public int _pageIndex = Common.Utils.getQueryInt("page") == 0 ? 1 : Common.Utils.getQueryInt("page");
		public string sift = Common.Utils.getQueryString("sift") == "" ? "all" : Common.Utils.getQueryString("sift");
		public int _pageSize = 18;
        public int _pageCount = 0;
		public long _fileAllSize=0;//目录中的文件总大小
		public DataTable fileDatList = new DataTable();

		public string getPagesInfo
		{
			get
			{
				string sift_url = "";
				// The page links keep the current sift, so moving between pages stays within the
				// same folder set.
				return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}" + "&sift=" + sift + sift_url, true);
			}
		}
        protected override void Page_OnLoad()
        {
			loadUploadData();
        }

        protected override void Page_OnPost()
        {
        }

		private void loadUploadData()
		{
			string[] getFileDir = null;
			// sift "all" scans seven folders, and /upload/Picture/ is reached only through sift
			// "2". Any other sift value leaves getFileDir null when it is passed on.
			if (sift == "all")
			{
				string[] _fileDir = { "/upload/Edit_Pic/", "/upload/Ico/", "/upload/Insets/",
										"/upload/Job_Pic/", "/upload/Link/", "/upload/Slide/",
										"/upload/Video_Pic/"};
				getFileDir = _fileDir;
			}
			if (sift == "1")
			{
				string[] _fileDir = { "/upload/Insets/"};
				getFileDir = _fileDir;
			}
			if (sift == "2")
			{
				string[] _fileDir = { "/upload/Picture/" };
				getFileDir = _fileDir;
			}
			if (sift == "3")
			{
				string[] _fileDir = { "/upload/Edit_Pic/" };
				getFileDir = _fileDir;
			}
			if (sift == "4")
			{
				string[] _fileDir = { "/upload/Ico/" };
				getFileDir = _fileDir;
			}
			if (sift == "5")
			{
				string[] _fileDir = { "/upload/Link/" };
				getFileDir = _fileDir;
			}
			if (sift == "6")
			{
				string[] _fileDir = { "/upload/Slide/" };
				getFileDir = _fileDir;
			}
			if (sift == "7")
			{
				string[] _fileDir = { "/upload/Video_Pic/" };
				getFileDir = _fileDir;
			}
			if (sift == "8")
			{
				string[] _fileDir = { "/upload/Job_Pic/" };
				getFileDir = _fileDir;
			}
			// _pageCount and _fileAllSize are filled here by ref, so getPagesInfo is only correct
			// after this runs.
			fileDatList = DatHelper.getPageData(DatHelper.getFileData(getFileDir, ref _pageCount, ref _fileAllSize), _pageSize, _pageIndex);
		}
    }
}
