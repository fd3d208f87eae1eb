/*
 * Adds or renames a member class, whose only edited column is name. The com query value chooses
 * the mode, and classid chooses the record. In edit mode the load override prefills the name. On
 * post, addMemberClass or updateMemberClass saves it, logs the action and shows a message with
 * links to edit again, add another or return to MemberClass_Manage.aspx.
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
    public class MemberClass_Manage_Control : _Quote
	{
        
        public string com = Common.Utils.getQueryString("com") == "" ? "add" : Common.Utils.getQueryString("com");
		/// <summary>
		/// A missing classid becomes 0, which both the load and update paths reject as an invalid
		/// request.
		/// </summary>
		public int classid = Common.Utils.getQueryString("classid") == "" ? 0 : Common.Utils.getQueryInt("classid");
        public string _memberClassName = string.Empty;
		protected override void Page_OnLoad()
		{
			
			// Compared case-sensitively, unlike the lowercased switch in Page_OnPost.
			if (com == "alter")
			{
				loadMemberClassData();
			}
			
		}
		protected override void Page_OnPost()
		{
			switch (com.ToLower())
            {
                case "add":   //增加新数据
					addMemberClass();
                    break;
                case "alter":   //修改
					updateMemberClass();
                    break;
                default:
                    break;
            }
		}
        private void loadMemberClassData()
        {
			if (classid != 0)
			{
				EvneTro.Model.Member_Class m_m = new EvneTro.Model.Member_Class();
				m_m = Member_Class.GetModel("id", classid);
				_memberClassName = m_m.name.ToString();
			}
			else{
				Jump.intoMsg(3,"非法请求", "您的操作不正确,非法请求本站系统!","MemberClass_Manage.aspx");
			}  
        }
		private void addMemberClass()
		{
			EvneTro.Model.Member_Class m_m = new EvneTro.Model.Member_Class();

			m_m.name = Common.Utils.getFormString("memberClassName_txt");	
			// ReturnValue from a successful Add becomes the classid in the edit link, so the new
			// class can be reopened at once.
			Common.ReturnInfo m_m_r =Member_Class.Add(m_m);
			if (m_m_r.IsSuccessed)
			{
				UserControl.addUserLog(1, "添加会员分类[" + Common.Utils.getFormString("memberClassName_txt") + "]",false);
				Jump.intoMsg(1, "添加会员分类 [ " + Common.Utils.getFormString("memberClassName_txt") + " ] 成功!", "已成功添加一个身份!", new string[] { "返回编辑", "继续添加" }, new string[] { "MemberClass_Manage_Control.aspx?com=alter&classid=" + m_m_r.ReturnValue, "MemberClass_Manage_Control.aspx?com=add" }, "MemberClass_Manage.aspx");
			}
			else
			{
				Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
			}
		}
		/// <summary>
		/// Changes only the name column through Member_Class.Amend, rather than loading and saving
		/// a whole model.
		/// </summary>
		private void updateMemberClass()
		{
			if (classid != 0)
			{
				Common.ReturnInfo m_m_r = Member_Class.Amend(classid, "name", Common.Utils.getFormString("memberClassName_txt"));
				if (m_m_r.IsSuccessed)
				{
					UserControl.addUserLog(2, "编辑会员分类[" + Common.Utils.getFormString("memberClassName_txt") + "]",false);
					Jump.intoMsg(1, "更新 " + Common.Utils.getFormString("memberClassName_txt") + " 成功!", "已成功更新会员分类!", new string[] { "重新编辑", "添加分类" }, new string[] { "MemberClass_Manage_Control.aspx?com=alter&classid=" + classid, "MemberClass_Manage_Control.aspx?com=add" }, "MemberClass_Manage.aspx");
				}
				else
				{
					Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
				}
			}
			else
			{
				Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "MemberClass_Manage.aspx");
			}
		}

    }
}
