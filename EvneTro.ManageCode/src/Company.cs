/*
 * Edits the single company record with id 1. The load override copies that row's columns into
 * public fields for the page to print. The post override rebuilds the same row from posted form
 * fields, saves it and reports the outcome. Both overrides fetch the row through
 * EvneTro.Data.Company.GetModel, so the form and the save always work on that one row. Location
 * and industry are stored as comma-joined id lists and split back into arrays on load.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
namespace EvneTro.ManageCode
{
    public class Company : _Quote
    {
        /// <summary>
        /// Public so the page markup can print them; they are filled only by loadCompanyData.
        /// </summary>
        public string _comName = string.Empty;
        public string _comTel = string.Empty;
        public string _comFox = string.Empty;
        public string _comEmail = string.Empty;
        public string _comAddress = string.Empty;
		/// <summary>
		/// Split from the stored seat string in province, city, district order, so "11,0,0" gives
		/// three entries.
		/// </summary>
		public string[] _comSeat;
		public string[] _comIndustry;
		public string _comInfo = string.Empty;
        public string _comDeal = string.Empty;
        protected override void Page_OnLoad()
        {
            loadCompanyData();//载入公司信息
        }
        protected override void Page_OnPost()
        {
            setCompanyData();
        }

        /// <summary>
        /// Loads the stored row first and then overwrites the edited columns, so any column not
        /// assigned here keeps its saved value.
        /// </summary>
        private void setCompanyData()
        {
            EvneTro.Model.Company c_m = new EvneTro.Model.Company();
            c_m = EvneTro.Data.Company.GetModel("id", 1);
            c_m.address =EvneTro.Common.Utils.getFormString("comAddress_txt");
            // deal is filled from its own form field, separate from info.
            c_m.deal = EvneTro.Common.Utils.getFormString("comDeal_txt");
            c_m.fox = EvneTro.Common.Utils.getFormString("comFox_txt");
            c_m.email = EvneTro.Common.Utils.getFormString("comEmail_txt");
            // An empty select becomes "0", so industry is always stored as two ids; main 3 with no
            // sub gives "3,0".
            string ind_Com = EvneTro.Common.Utils.getFormString("comIndustry_select") == "" ? "0" : EvneTro.Common.Utils.getFormString("comIndustry_select");
            string ind_Sub_Com = EvneTro.Common.Utils.getFormString("comIndustrySub_select") == "" ? "0" : EvneTro.Common.Utils.getFormString("comIndustrySub_select");
            c_m.industry =ind_Com + "," + ind_Sub_Com;
            c_m.info =EvneTro.Common.Utils.getFormString("comInfo_txt");
            c_m.name =EvneTro.Common.Utils.getFormString("comName_txt");
            // Location follows the same rule with three ids; province 11 with city and district
            // left empty gives "11,0,0".
            string seat_prov = EvneTro.Common.Utils.getFormString("comProvices_select") == "" ? "0" : EvneTro.Common.Utils.getFormString("comProvices_select");
            string seat_city = EvneTro.Common.Utils.getFormString("comCity_select") == "" ? "0" : EvneTro.Common.Utils.getFormString("comCity_select");
            string seat_dist = EvneTro.Common.Utils.getFormString("comDistricts_select") == "" ? "0" : EvneTro.Common.Utils.getFormString("comDistricts_select");
            c_m.seat = seat_prov + "," + seat_city + "," + seat_dist;
            c_m.tel = EvneTro.Common.Utils.getFormString("comTel_txt");

            // The company cache is cleared only after Update succeeds, so cached company data is
            // dropped once the row has actually changed.
            if (EvneTro.Data.Company.Update(c_m)) {
                EvneTro.Cache.Company.delCompanyCache(); //删除缓存
                EvneTro.CoreCalls.UserControl.addUserLog(2, "编辑了公司信息",false);
                Common.Jump.intoMsg(1, "更新成功!", "已成功更新公司信息", "Company.aspx");
            }
            else
            {
                Common.Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!", "Company.aspx");
            }
        }

        private void loadCompanyData()
        {
            EvneTro.Model.Company c_m = new EvneTro.Model.Company();
            c_m = EvneTro.Data.Company.GetModel("id", 1);
            _comName = c_m.name.ToString();
            _comTel =c_m.tel.ToString();
            _comFox = c_m.fox.ToString();
            _comAddress = c_m.address.ToString();
            _comSeat = c_m.seat.ToString().Split(',');
            _comIndustry = c_m.industry.ToString().Split(',');
            _comInfo = c_m.info.ToString();
            _comDeal = c_m.deal.ToString();
            _comEmail = c_m.email.ToString();
        }
    }
}
