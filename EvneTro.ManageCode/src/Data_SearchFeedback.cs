/*
 * Lists search feedback entries page by page, newest first, five rows per page, for the admin
 * list.
 */
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Data;
namespace EvneTro.ManageCode
{
    public class Data_SearchFeedback : _Quote
	{
		/// <summary>
		/// 当前页码
		/// </summary>
		public int _pageIndex = Common.Utils.getQueryInt("page") == 0 ? 1 : Common.Utils.getQueryInt("page");
        /// <summary>
        /// 每页显示数量
        /// </summary>
        public int _pageSize = 5;
        /// <summary>
        /// 总数
        /// </summary>
        public int _pageCount = 0;
		public DataTable _feedbookListDat = null;
		public string getPagesInfo
		{
			get
			{
				// The {@page} placeholder in the link template stands for each page number; the
				// total comes from _pageCount.
				return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}", true);
			}

		}

		protected override void Page_OnLoad()
		{
            loadFeedbookData();//载入搜索反馈信息
		}

		protected override void Page_OnPost()
		{

		}
        private void loadFeedbookData() {

			string Where = "1=1";
			// The where clause 1=1 applies no filter, and id breaks ties between equal addtime
			// values. GetList writes the row total into _pageCount by ref, so getPagesInfo is only
			// right after this runs.
			_feedbookListDat = _ViewQuery.GetList("view_SearchFeedbook", _pageSize, _pageIndex, Where, "addtime desc,id asc", "*", ref _pageCount);
        }
	}
}
