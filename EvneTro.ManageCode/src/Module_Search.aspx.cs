/*
 * Edits the search module settings kept in ~/XmlConfig/ModuleSearch.config. On load,
 * loadModuleSearchData reads six on/off flags and two text settings through
 * ModuleConfig.getSearchModule into public fields for the page. On postback, setModuleSearchData
 * writes the posted form values to the same configuration/ node paths with XMLWriter, logs the
 * change and shows a message. Reading and writing use the same node names, so a new setting has to
 * be added in both methods.
 */
using System.Web;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.CoreCalls;
using EvneTro.Common.Imaging;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace EvneTro.ManageCode
{
    public class Module_Search : _Quote
    {
		#region 页面权限读取
        #region 变量区
		/// <summary>
		/// These flags default to false and are set in loadModuleSearchData.
		/// </summary>
		public bool _issearch = false;
		public bool _isvisit = false;
		public bool _iskeysupply = false;
		public bool _isrelated = false;
		public bool _istag = false;
		public bool _isfeedback = false;
		public string _listcount = string.Empty;	
		public string _listorder = string.Empty;	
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
			loadModuleSearchData();
        }
        #endregion

        #region 页面提交
        /// <summary>
        /// 页面提交时
        /// </summary>
        protected override void Page_OnPost()
        {
			setModuleSearchData();
        }
        #endregion
		#region 更新模型配置数据
		private void setModuleSearchData()
		{
			XMLWriter _xml = new XMLWriter(HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleSearch.config"));
			// An unchecked HTML checkbox posts nothing, so an empty value is stored as 0 and any
			// posted value as 1.
			_xml.SetXmlNodeValue("configuration/issearch", Utils.getFormString("issearch_chk")==""?"0":"1");
			_xml.SetXmlNodeValue("configuration/isvisit", Utils.getFormString("isvisit_chk") == "" ? "0" : "1");
			_xml.SetXmlNodeValue("configuration/iskeysupply", Utils.getFormString("iskeysupply_chk") == "" ? "0" : "1");
			_xml.SetXmlNodeValue("configuration/isrelated", Utils.getFormString("isrelated_chk") == "" ? "0" : "1");
			_xml.SetXmlNodeValue("configuration/istag", Utils.getFormString("istag_chk") == "" ? "0" : "1");
			_xml.SetXmlNodeValue("configuration/isfeedback", Utils.getFormString("isfeedback_chk") == "" ? "0" : "1");
			// listcount and listorder are written exactly as posted, with no parsing.
			_xml.SetXmlNodeValue("configuration/listcount", Utils.getFormString("listcount_txt"));
			_xml.SetXmlNodeValue("configuration/listorder", Utils.getFormString("listorder_select"));
            //记录操作日志
            CoreCalls.UserControl.addUserLog(2, "更新模型配置-智能搜索模型",false);
			Jump.intoMsg(1, "更新成功!", "已成功更新模型配置");
		}
		#endregion
		#region 载入模型配置数据
		private void loadModuleSearchData()
		{
			// Only the exact string "0" reads as false. Any other stored value, including an empty
			// string, turns the flag on.
			_issearch = ModuleConfig.getSearchModule("configuration/issearch") == "0"?false:true;
			_isvisit = ModuleConfig.getSearchModule("configuration/isvisit") == "0" ? false : true;
			_iskeysupply = ModuleConfig.getSearchModule("configuration/iskeysupply") == "0" ? false : true;
			_isrelated = ModuleConfig.getSearchModule("configuration/isrelated") == "0" ? false : true;
			_istag = ModuleConfig.getSearchModule("configuration/istag") == "0" ? false : true;
			_isfeedback = ModuleConfig.getSearchModule("configuration/isfeedback") == "0" ? false : true;
			// These two are kept as strings for the page to show.
			_listcount = ModuleConfig.getSearchModule("configuration/listcount");
			_listorder = ModuleConfig.getSearchModule("configuration/listorder");
		}
		#endregion
        #endregion
	}
}
