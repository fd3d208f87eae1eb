/*
 * Adds or edits one job posting in the admin area. The query string picks the mode (com, default
 * "add") and the row (jobid, default "0"). It also carries the navigation id and name, which go
 * into every return link. In edit mode the load override copies the row into public fields for the
 * form. On post the same mode selects addJob or updateJob, which read the form into an
 * EvneTro.Model.Job, save it, write a user log entry and show a message with links to edit again,
 * add another or go back to the list.
 */
using System;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Data;
using UserControl = EvneTro.CoreCalls.UserControl;
namespace EvneTro.ManageCode
{
    public class Content_JobList_Control : _Quote
	{

		/// <summary>
		/// Field initialisers read the query string once per page instance, before either override
		/// runs.
		/// </summary>
		public string com = Common.Utils.getQueryString("com") == "" ? "add" : Common.Utils.getQueryString("com");
        public string jobid = Common.Utils.getQueryString("jobid") == "" ? "0" : Common.Utils.getQueryString("jobid");
		
        public string naviid = Common.Utils.getQueryString("naviid");
        public string naviname = Common.Utils.getQueryString("naviname");
        public string _jobPlace = string.Empty;
        public string _jobPostname = string.Empty;
        public string _jobDepartment = string.Empty;
        public int _jobPostnumber=0;
        public string _jobPostask = string.Empty;
        public string _jobPostexplain = string.Empty;
        public string _jobStarttime = string.Empty;
        public string _jobLasttime = string.Empty;
        public string _jobPay = string.Empty;
        public string _jobJump = string.Empty;
		protected override void Page_OnLoad()
		{
			
			// com is compared case-sensitively here, while Page_OnPost lowercases it first, so
			// "Alter" updates on post but does not prefill the form.
			if (com == "alter")
			{
				loadJobData(); ;
			}
			
		}
		protected override void Page_OnPost()
		{
			switch (com.ToLower())
            {
                case "add":   //增加新数据
					addJob();
                    break;
                case "alter":   //修改
					updateJob();
                    break;
                default:
                    break;
            }
		}
        /// <summary>
        /// A jobid of "0" means none was given, and that case shows an error linking back to the
        /// list for the same navigation entry. Any other value goes through int.Parse, which throws
        /// on text that is not an integer.
        /// </summary>
        private void loadJobData()
        {
            if (jobid != "0")
            {
                EvneTro.Model.Job j_m = new EvneTro.Model.Job();
                j_m = Job.GetModel("id", int.Parse(jobid));

                _jobPlace = j_m.place.ToString();
                _jobPostname = j_m.postname.ToString();
                _jobDepartment = j_m.department.ToString();
                _jobPostnumber = j_m.postnumber;
                _jobPostask = j_m.postask.ToString();
                _jobPostexplain = j_m.postexplain.ToString();
                // Start and end dates are reduced to yyyy-MM-dd form for the date inputs.
                _jobStarttime = TimeTool.ConvertDate(j_m.starttime.ToString(),"yyyy-MM-dd");
                _jobLasttime = TimeTool.ConvertDate(j_m.lasttime.ToString(), "yyyy-MM-dd");
                _jobPay = j_m.pay.ToString();
                _jobJump = j_m.jumplink.ToString();
				_jobTitleColor = j_m.t_color.ToString();
				_jobTitleIsBlod = j_m.t_isbold;
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_JobList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
        public string _jobTitleColor = string.Empty;
        public bool _jobTitleIsBlod = false;
		/// <summary>
		/// Fetches the existing row before assigning. addtime and clicks are not set here, so they
		/// keep their stored values, while updatetime is reset to now.
		/// </summary>
		private void updateJob()
		{
            if (jobid != "0")
            {
                EvneTro.Model.Job j_m = new EvneTro.Model.Job();

                j_m = Job.GetModel("id", int.Parse(jobid));
                j_m.department = Common.Utils.getFormString("jobDepartment_txt");
                // Convert.ToDateTime throws on text that is not a date, so a bad date field stops
                // the update before Job.Update runs.
                j_m.lasttime = Convert.ToDateTime(Common.Utils.getFormString("jobLasttime_txt"));
                // naviid comes from the query string, not the form, and int.Parse throws if it is
                // not an integer.
                j_m.naviid = int.Parse(naviid);
                j_m.pay = Common.Utils.getFormString("jobPay_txt");
                j_m.place = Common.Utils.getFormString("jobPlace_txt");
                j_m.postask = Common.Utils.getFormString("jobPostask_txt");
                j_m.postexplain = Common.Utils.getFormString("jobPostexplain_txt");
                j_m.postname = Common.Utils.getFormString("jobPostname_txt");
                j_m.postnumber = Common.Utils.getFormInt("jobPostnumber_txt");
                j_m.rewrite = "";
                j_m.jumplink = Common.Utils.getFormString("jobJump_text");
                j_m.starttime = Convert.ToDateTime(Common.Utils.getFormString("jobStarttime_txt"));
                j_m.updatetime = DateTime.Now;
				j_m.t_color = Common.Utils.getFormString("jobTitleColor_hide");
				// Bold is true only when the checkbox posts exactly "0"; any other value gives
				// false. addJob uses the same rule.
				j_m.t_isbold = Common.Utils.getFormString("jobTitleisbold_chk") == "0" ? true : false;
                // The record is attributed to the admin who saves it, replacing the previous
                // userid, and memberid is reset to 0.
                j_m.userid = UserControl.nowUserID;
                j_m.memberid = 0;

                if (Job.Update(j_m)) {
                    UserControl.addUserLog(2, "编辑了人才[" + Common.Utils.getFormString("jobPostname_txt") + "]!",false);
					// The two arrays pair up by position: the edit link reuses this jobid and
					// naviid, and the add link starts a new entry under the same navigation.
					Jump.intoMsg(1, "更新 [" + Common.Utils.getFormString("jobPostname_txt") + "] 成功!", "已成功更新人才!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_JobList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&jobid=" + jobid, "Content_JobList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_JobList.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else { 
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else { 
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_JobList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            

        }
		
		/// <summary>
		/// Builds a new row from scratch, so addtime and updatetime both get the current time and
		/// clicks starts at 0.
		/// </summary>
		private void addJob()
		{
			EvneTro.Model.Job j_m = new EvneTro.Model.Job();
		
			j_m.department=Common.Utils.getFormString("jobDepartment_txt");
			j_m.lasttime=Convert.ToDateTime(Common.Utils.getFormString("jobLasttime_txt"));
			j_m.naviid=int.Parse(naviid);
			j_m.pay=Common.Utils.getFormString("jobPay_txt");
			j_m.place=Common.Utils.getFormString("jobPlace_txt");
			j_m.postask=Common.Utils.getFormString("jobPostask_txt");
			j_m.postexplain=Common.Utils.getFormString("jobPostexplain_txt");
			j_m.postname=Common.Utils.getFormString("jobPostname_txt");
			j_m.postnumber=Common.Utils.getFormInt("jobPostnumber_txt");
			j_m.rewrite="";
			j_m.starttime=Convert.ToDateTime(Common.Utils.getFormString("jobStarttime_txt"));
			j_m.updatetime=DateTime.Now;
			j_m.addtime=DateTime.Now;
            j_m.jumplink = Common.Utils.getFormString("jobJump_text");
			j_m.t_color =Common.Utils.getFormString("jobTitleColor_hide");
			j_m.t_isbold = Common.Utils.getFormString("jobTitleisbold_chk") == "0" ? true : false;
			j_m.userid = UserControl.nowUserID;
            j_m.memberid = 0;
            j_m.clicks = 0;
			// On success ReturnValue goes into the edit link as jobid, so the admin can reopen the
			// posting just added.
			Common.ReturnInfo r = Job.Add(j_m);
			if (r.IsSuccessed)
			{
				UserControl.addUserLog(1,"添加了人才[" + Common.Utils.getFormString("jobPostname_txt") + "]",false);
				Jump.intoMsg(1, "添加 [" + Common.Utils.getFormString("jobPostname_txt") + "] 成功!", "已成功添加人才!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_JobList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&jobid=" + r.ReturnValue, "Content_JobList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_JobList.aspx?naviid=" + naviid + "&naviname=" + naviname);
			}
			else
			{
				Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
			}
		}
    }
}
