/*
 * A page class with empty load and post handlers. Its only state is templateDatList, an empty
 * DataTable with no columns that this class never fills.
 */
using System.Data;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.CoreCalls;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;

namespace EvneTro.ManageCode
{
    public class Template_Online : _Quote
    {
		#region 页面权限读取
		#region 变量区
        public DataTable templateDatList = new DataTable();
		#endregion
		#region 属性区
		#endregion
        #endregion
        #region 页面处理
        #region 页面加载
        /// <summary>
        /// 页面加载时
        /// </summary>
        protected override void Page_OnLoad()
        {
        }
        #endregion

        #region 页面提交
        /// <summary>
        /// 页面提交时
        /// </summary>
        protected override void Page_OnPost()
        {

        }
        #endregion
        #endregion
	}
}
