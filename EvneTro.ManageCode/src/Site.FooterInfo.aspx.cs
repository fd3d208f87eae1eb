using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Cache;
using UserControl = EvneTro.CoreCalls.UserControl;

namespace EvneTro.ManageCode
{
    public class Site_FooterInfo : _Quote
    {
        public string _siteIcp = string.Empty;
        public string _siteStatisCode = string.Empty;
        public string _siteCopyRight = string.Empty;

        protected override void Page_OnLoad()
        {
            this.loadSiteFooterInfoData();
        }

        protected override void Page_OnPost()
        {
            this.setSiteFooterInfoData();
        }

        void setSiteFooterInfoData()
        {
            // Only record 1 is amended, the same record that loadSiteFooterInfoData reads.
            ReturnInfo _rinfo = EvneTro.Data.Site_Config.Amend(1, new string[] { "icp", "statiscode", "copyright" }, new object[] { Utils.getFormString("siteIcp_txt"),
                                     Utils.getFormString("siteStatisCode_txt"),
                                     Utils.getFormString("siteCopyRight_txt") });
            if (_rinfo.IsSuccessed)
            {
                // The site config cache is cleared only when the amend succeeds.
                SiteConfig.delSiteConfigCache();
                UserControl.addUserLog(2, "编辑了底部信息");
                Jump.intoMsg(1, "更新成功!", "已成功更新站点配置", "Site_FooterInfo.aspx");
            }
            else
            {
                Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
            }
        }

        void loadSiteFooterInfoData()
        {
            Model.Site_Config model = new EvneTro.Model.Site_Config();
            // The new instance is discarded, and the fields come from the fetched record with id
            // 1.
            model = EvneTro.Data.Site_Config.GetModel("id", 1);
            _siteIcp = model.icp.ToString();
            _siteStatisCode = model.statiscode.ToString();
            _siteCopyRight = model.copyright.ToString();
        }
    }
}
