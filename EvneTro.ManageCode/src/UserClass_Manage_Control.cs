/*
 * Drives the add and edit form for back-office user roles, each of which holds a name and a power
 * string. In edit mode Page_OnLoad loads the role into _userClassName and _userClassPower.
 * loadXmlMenus_Chk then builds the permission checkbox tree from Menus.xml and ticks each entry
 * that UserControl.IsUserClassPower finds in that power string, so it must run after the load. A
 * post saves the name and the hidden-field power value through addUserClass or updateUserClass,
 * logs the action and ends in Jump.intoMsg.
 */
using System;
using System.Text;
using System.Web;
using System.Data.Odbc;
using System.Web.UI.WebControls;
using System.Xml;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.CoreCalls;
namespace EvneTro.ManageCode
{
    /// <summary>
    /// 说明：用户类别管理控制层[添加、编辑][UserClass_Manage_Control.cs]
    /// </summary>
    public class UserClass_Manage_Control : _Quote
    {
        //================= 控制器属性列表 ==================//
        #region 控制器属性

        //所有列表基本都需要变量
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");//动作
        /// <summary>
        /// 0 when absent; loadUserClassData and updateUserClass both turn this away.
        /// </summary>
        public int classid = Utils.getQueryString("classid") == "" ? 0 : Utils.getQueryInt("classid");
        //身份属性
        public string _userClassName = string.Empty;
        public string _userClassPower = string.Empty;

        #endregion

        #region 私有方法

        /// <summary>
        /// 页面初始化时载入数据
        /// </summary>
        protected override void Page_OnLoad()
        {
            // This test is case-sensitive, while Page_OnPost lowercases com.
            if (com == "alter")
            {
                loadUserClassData();
            }
        }

        /// <summary>
        /// 提交页面
        /// </summary>
        protected override void Page_OnPost()
        {
            switch (com.ToLower())
            {
                case "add"://添加
                    addUserClass();

                    break;
                case "alter"://编辑
                    updateUserClass();

                    break;
            }
        }
        /// <summary>
        /// 加载数据
        /// 注意:编辑才调用，增加的话就不要调用这个函数
        /// </summary>
        private void loadUserClassData()
        {
            // Without an id, the user is sent to the role list with a type 3 message.
            if (classid != 0)
            {
                Model.User_Class _getmodel = new Model.User_Class();
                _getmodel = Data.User_Class.GetModel("id", classid);
                _userClassName = _getmodel.name.ToString();
                _userClassPower = _getmodel.power.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "UserClass_Manage.aspx");
            }
        }

        /// <summary>
        /// 载入权限数据
        /// </summary>
        public string loadXmlMenus_Chk()
        {
            StringBuilder strHtml = new StringBuilder();
            XmlDocument menusDoc = new XmlDocument();
            XmlNode menuNode;
            string strChecked;//是否选中
            // The path joins the site root, the ManagePath setting and Config\Menus.xml;
            // XmlDocument.Load throws if the file cannot be read.
            menusDoc.Load(Utils.getRootPath() + ConfigHelper.GetConfigString("ManagePath") + "\\Config\\Menus.xml");
            menuNode = menusDoc.SelectSingleNode("/Menus");
            // Four levels are walked: top menus keyed by id, columns by sid, units by bid and
            // actions by cid. Each lower row also carries its ancestors' keys (mid, tid, bid) as
            // rootid, titleid and itemid attributes.
            foreach (XmlNode item in menuNode.ChildNodes)
            {
                // A top node whose id is '0' is skipped together with everything beneath it.
                if (item.Attributes["id"].InnerXml.ToString() != "0")
                {
                    // strChecked is cleared before each entry, so a tick never carries over to the
                    // next row.
                    strChecked = string.Empty;
                    // In add mode _userClassPower is still empty when this runs.
                    if (UserControl.IsUserClassPower(item.Attributes["id"].InnerXml.ToString(), _userClassPower))
                    {
                        strChecked = "checked=checked";
                    }
                    strHtml.AppendLine("<div><label class=\"checkbox\">");
                    strHtml.AppendLine("<input " + strChecked + " rel=\"rootChk\" type=\"checkbox\" value=\"" + item.Attributes["id"].InnerXml.ToString() + "\" />" + item.Attributes["name"].InnerXml.ToString() + "</label>");
                    // Only top rows get the stretch link, whose href is the menu id; every lower
                    // row starts with the class hide.
                    strHtml.AppendLine("<a rel=\"stretch\" class=\"stretch_off\" href=\"" + item.Attributes["id"].InnerXml.ToString() + "\"></a></div>");
                    foreach (XmlNode subitem in item.ChildNodes)//下层二级栏目
                    {
                        strChecked = string.Empty;
                        if (UserControl.IsUserClassPower(subitem.Attributes["sid"].InnerXml.ToString(), _userClassPower))
                        {
                            strChecked = "checked=checked";
                        }
                        strHtml.AppendLine("<div class=\"hide\" rootid=\"" + subitem.Attributes["mid"].InnerXml.ToString() + "\"><label class=\"checkbox subchk\">");
                        strHtml.AppendLine("<input " + strChecked + " rel=\"subChk\" type=\"checkbox\" value=\"" + subitem.Attributes["sid"].InnerXml.ToString() + "\" />" + subitem.Attributes["name"].InnerXml.ToString() + "</label>");
                        strHtml.AppendLine("</div>");
                        foreach (XmlNode itemitem in subitem.ChildNodes)//下层单元
                        {
                            strChecked = string.Empty;
                            if (UserControl.IsUserClassPower(itemitem.Attributes["bid"].InnerXml.ToString(), _userClassPower))
                            {
                                strChecked = "checked=checked";
                            }

                            strHtml.AppendLine("<div class=\"hide\" titleid=\"" + itemitem.Attributes["tid"].InnerXml.ToString() + "\" rootid=\"" + itemitem.Attributes["mid"].InnerXml.ToString() + "\"><label class=\"checkbox itemchk\">");
                            strHtml.AppendLine("<input " + strChecked + " rel=\"itemChk\" type=\"checkbox\" value=\"" + itemitem.Attributes["bid"].InnerXml.ToString() + "\" />" + itemitem.Attributes["name"].InnerXml.ToString() + "</label>");
                            strHtml.AppendLine("</div>");
                            foreach (XmlNode itemitemitem in itemitem.ChildNodes)//动作
                            {
                                strChecked = string.Empty;
                                if (UserControl.IsUserClassPower(itemitemitem.Attributes["cid"].InnerXml.ToString(), _userClassPower))
                                {
                                    strChecked = "checked=checked";
                                }
                                strHtml.AppendLine("<div class=\"hide\" itemid=\"" + itemitemitem.Attributes["bid"].InnerXml.ToString() + "\" titleid=\"" + itemitemitem.Attributes["tid"].InnerXml.ToString() + "\" rootid=\"" + itemitemitem.Attributes["mid"].InnerXml.ToString() + "\"><label class=\"checkbox operchk\">");
                                strHtml.AppendLine("<input " + strChecked + " rel=\"operChk\" type=\"checkbox\" value=\"" + itemitemitem.Attributes["cid"].InnerXml.ToString() + "\" />" + itemitemitem.Attributes["name"].InnerXml.ToString() + "</label>");
                                strHtml.AppendLine("</div>");
                            }
                        }
                    }
                }
            }

            return strHtml.ToString();
        }



        /// <summary>
        /// 添加用户类别
        /// </summary>
        private void addUserClass()
        {
            
                Model.User_Class addmodel = new Model.User_Class();
                addmodel.name = Utils.getFormString("userClassName_txt");
                // The power value is stored exactly as posted in the hidden field that the
                // checkbox tree feeds.
                addmodel.power = Utils.getFormString("userClassRole_hide");
                // On success, ReturnValue becomes the classid of the return-to-edit link.
                ReturnInfo returninfo = Data.User_Class.Add(addmodel);
                if (returninfo.IsSuccessed)
                {
                    UserControl.addUserLog(1, "添加后台用户身份[" + Utils.getFormString("userClassName_txt") + "]", false);
                    Jump.intoMsg(1, "添加身份 [ " + Utils.getFormString("userClassName_txt") + " ] 成功!"
                        , "已成功添加一个身份!"
                        , new string[] { "返回编辑", "继续添加" }
                        , new string[] { "UserClass_Manage_Control.aspx?com=alter&classid=" + returninfo.ReturnValue, "UserClass_Manage_Control.aspx?com=add" }
                        , "UserClass_Manage.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
                }
        }
        private void updateUserClass()
        {
            if (classid != 0)
            {
                // Amend writes only the name and power columns of row classid; the two arrays pair
                // up by position.
                ReturnInfo returninfo = Data.User_Class.Amend(classid, new string[] { "name", "power" }, new object[]{Utils.getFormString("userClassName_txt"),Utils.getFormString("userClassRole_hide")});
                if (returninfo.IsSuccessed)
                {
                    UserControl.addUserLog(2, "编辑身份[" + Utils.getFormString("userClassName_txt") + "]", false);
                    Jump.intoMsg(1, "更新 " + Utils.getFormString("userClassName_txt") + " 成功!"
                        , "已成功更新身份!"
                        , new string[] { "重新编辑", "添加身份" }
                        , new string[] { "UserClass_Manage_Control.aspx?com=alter&classid=" + classid, "UserClass_Manage_Control.aspx?com=add" }
                        , "UserClass_Manage.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");

                }

            }
            else
            {
                // A classid of 0 means no id was passed, so the user is sent back to the role
                // list.
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "UserClass_Manage.aspx");
            }

        }
        #endregion

    }
}
