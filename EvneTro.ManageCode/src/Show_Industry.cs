/*
 * Lists industries five per page from view_Industry, ordered by id, and lets the page fetch each
 * industry's sub-industries.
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
    public class Show_Industry : _Quote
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
		public DataTable _Dat = null;
		/// <summary>
		/// parentID is parsed to an int before it goes into the filter, so only a number reaches
		/// it. Text that fails to parse becomes 0: "12" gives [parent]=12, and "x" gives
		/// [parent]=0.
		/// </summary>
		public DataTable _getSonIndustryDat(string parentID)
		{
			int parent;
			int.TryParse(parentID, out parent);
			return Industry_Sub.GetList(0,"[parent]="+parent,"id asc");
		}
		public string getPagesInfo
		{
			get
			{
				return ManagePage.BiuldPageHtml(_pageCount, _pageSize, _pageIndex, 9, getFormUrl + "?page={@page}", true);
			}

		}

		protected override void Page_OnLoad()
		{
            loadData();//载入行业信息
		}

		protected override void Page_OnPost()
		{

		}
        private void loadData()
        {

			string Where = "1=1";
			// _pageCount is written by GetList, so getPagesInfo must be read after Page_OnLoad.
			_Dat = _ViewQuery.GetList("view_Industry", _pageSize, _pageIndex, Where, "id asc", "*", ref _pageCount);
		}
	}
}
