/*
 * Shows and saves the site's base configuration, held in the Site_Config record with id 1. On
 * load, loadSiteConfigData copies that record's fields into trimmed strings for the page. On
 * postback, setSiteConfigData reads the record again, overwrites it with the posted form values
 * and updates it. After a successful update it clears the site-config and navigation caches,
 * rebuilds the navigation rewrite data and the URL rewrite cache, logs the edit and shows a
 * message.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Site_BaseConfig : _Quote
    {	
        #region 变量区
		//站点配置
		public string _siteName = string.Empty;
		public string _siteLogo = string.Empty;
		public string _siteNotice = string.Empty;
		public string _siteKeyWord = string.Empty;
		public string _siteDescription = string.Empty;
		public string _siteTemplate = string.Empty;
		public string _siteSuffix = string.Empty;
		public string _visitCount = string.Empty;
		
		/// <summary>
		/// The template list is read when the page object is constructed, for GET and POST alike.
		/// </summary>
		public List<string> _siteTemplateDat = CoreCalls.GetTemplate.getTemplateList();
		#endregion

		#region 页面处理
        #region 页面加载
        /// <summary>
        /// 页面加载时
        /// </summary>
        protected override void Page_OnLoad()
        {
            loadSiteConfigData();
        }
        #endregion

        #region 页面提交
        /// <summary>
        /// 页面提交时
        /// </summary>
        protected override void Page_OnPost()
        {
            setSiteConfigData();
        }
        #endregion
        #endregion
        #region 自定义方法

        #region 更新站点配置数据
        /// <summary>
        /// 更新站点配置数据
        /// </summary>
        private void setSiteConfigData()
        {
            Model.Site_Config _siteConfig = new Model.Site_Config();
            // The stored record is read first, so fields the form does not set, such as logo, keep
            // their values when it is updated.
            _siteConfig = Data.Site_Config.GetModel("id", 1);
            _siteConfig.name = Utils.getFormString("siteName_txt");
            _siteConfig.notice = Utils.getFormString("siteNotice_txt");
            _siteConfig.keyword = Utils.getFormString("siteKeyWord_txt");
            _siteConfig.description = Utils.getFormString("siteDescription_txt");
            _siteConfig.template = Utils.getFormString("sitetemplate_select");
            _siteConfig.suffix = Utils.getFormString("sitesuffix_select");
            // A posted value of 0 sets isvisit to false. Any other number sets it to true.
            _siteConfig.isvisit = Utils.getFormInt("visitCount_select") == 0 ? false : true;
            // Caches and rewrite data are cleared or rebuilt only after the update succeeds, in
            // this order: config cache, navigation cache, navigation rewrite data, URL rewrite
            // cache.
            if (Data.Site_Config.Update(_siteConfig))
            {
				// 删除站点配置[缓存]
				EvneTro.Cache.SiteConfig.delSiteConfigCache();
				// 删除网站导航[缓存]
				EvneTro.Cache.NaviBar.delNaviBarCache();
				// 初始化导航URL
				CoreCalls.NaviControl.updateNaviRewriteXml();
				// 初始化URLREWRITE
				EvneTro.Cache.UrlRewrite.setUpdateUrlRewriteCache();

                //记录操作日志
                CoreCalls.UserControl.addUserLog(2, "编辑了站点配置",false);

                //提示
                Jump.intoMsg(1, "更新成功!", "已成功更新站点配置", "Site_BaseConfig.aspx");
            }
            else
            {
                // On failure, nothing is cleared or logged. Only the error message is shown.
                Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
            }
        }
        #endregion
		#region 载入站点配置数据
        /// <summary>
        /// 载入站点配置数据
        /// </summary>
        private void loadSiteConfigData()
        {
            Model.Site_Config _siteConfig = new Model.Site_Config();
            _siteConfig = Data.Site_Config.GetModel("id", 1);
			// Each field goes through ToString and Trim. isvisit becomes the text of a bool, such
			// as "True".
			_siteName = _siteConfig.name.ToString().Trim();
			_siteLogo = _siteConfig.logo.ToString().Trim();
			_siteNotice = _siteConfig.notice.ToString().Trim();
			_siteKeyWord = _siteConfig.keyword.ToString().Trim();
			_siteDescription = _siteConfig.description.ToString().Trim();
			_siteTemplate = _siteConfig.template.ToString().Trim();
			_siteSuffix = _siteConfig.suffix.ToString().Trim();
			_visitCount = _siteConfig.isvisit.ToString().Trim();
        }
        #endregion

        #endregion
    }
}
