/*
 * Adds or edits a friendly link. The com query value chooses the mode (add when absent), and
 * linkid chooses the link. On load, alter mode fills the public fields from the stored link for
 * the form. On post, add builds a new Link, while alter reloads the stored one and overwrites its
 * fields, both from the same form inputs. After a successful save, a logo upload is marked in use,
 * the link cache is refreshed, the action is logged and a message page offers follow-up links.
 */
using System;
using System.Web;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;
using EvneTro.Common;
using EvneTro.CoreCalls;

namespace EvneTro.ManageCode
{
    public class Show_Links_Control : _Quote
    {

        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// An absent linkid is 0, which the load and update paths treat as an invalid request.
        /// </summary>
        public int linkid = Utils.getQueryString("linkid") == "" ? 0 : Utils.getQueryInt("linkid");
        public string _linksName = string.Empty;
        public string _linksUrl = string.Empty;
        public string _linksIntro = string.Empty;
        public bool _linksTarget = false;
        public string _linksLogo = string.Empty;
        public string _linksOrderID = string.Empty;
        public string _linksAddtime = string.Empty;
        public string _linksUpdatetime = string.Empty;


        protected override void Page_OnLoad()
        {
            // This check is case-sensitive, whereas Page_OnPost lowercases com before matching.
            if (com == "alter")
            {
                loadlinkData();
            }
        }
        protected override void Page_OnPost()
        {
            // Any com value other than add or alter does nothing on post.
            switch (com.ToLower())
            {
                case "add":
                    addLink();
                    break;
                case "alter":
                    updateLink();
                    break;
            }
        }

        /// <summary>
        /// 加载友情链接信息
        /// </summary>
        private void loadlinkData()
        {
            if (linkid != 0)
            {
                EvneTro.Model.Link link = new EvneTro.Model.Link();
                link = EvneTro.Data.Link.GetModel("id", linkid);

                _linksLogo = link.logourl.ToString();
                _linksName = link.name.ToString();
                _linksUrl = link.url.ToString();
                _linksTarget = link.target;
                _linksIntro = link.intro.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Show_Links.aspx");
            }
        }
        /// <summary>
        /// 更新友情链接
        /// </summary>
        private void updateLink()
        {
            if (linkid != 0)
            {
                EvneTro.Model.Link link = new EvneTro.Model.Link();
                //取原图片地址
                link = EvneTro.Data.Link.GetModel("id", linkid);

                // A siteLinkType_radio value of 0 makes a logo link, taking the logo from
                // siteLinkLogo_hide. Any other value clears logourl, which makes a text link.
                link.logourl = (Utils.getFormString("siteLinkType_radio") == "0" ? Utils.getFormString("siteLinkLogo_hide") : "");
                link.name = Utils.getFormString("siteLinkName_txt");
                link.url = Utils.getFormString("siteLinkUrl_txt");
                // A radio value of 0 stores false, and any other value stores true.
                link.target = (Utils.getFormString("siteLinkTarget_radio") == "0" ? false : true);
                link.intro = Utils.getFormString("siteLinkIntro_txt");
                // Fields not set here, such as orderid and addtime, keep the values loaded from
                // the stored record.
                link.updatetime = System.DateTime.Now;

                bool flag = EvneTro.Data.Link.Update(link);
                if (flag == true)
                {
                    if (Utils.getFormString("siteLinkType_radio") == "0")
                    {
                        if (Utils.getFormString("siteLinkLogo_hide") != "")
                        {
                            // Marks the upload row whose name matches the logo as isuse, with
                            // quotes doubled inside the SQL text. This runs only after a
                            // successful save, so a failed update leaves the upload unmarked.
                            EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("siteLinkLogo_hide").Replace("'", "''") + "'", "isuse", true);
                        }

                    }

                    //强制更新一次缓存
                    EvneTro.Cache.Link.setUpdateLinkCache();

                    UserControl.addUserLog(2, "编辑了[" + Utils.getFormString("siteLinkName_txt") + "]友情链接链接!", false);

                    int mold = 1;
                    string message = "更新 " + Utils.getFormString("siteLinkName_txt") + " 成功!";
                    string desc = "已成功更新一个友情链接!";
                    string[] linkname = { "重新编辑", "添加链接" };
                    // The re-edit link points at this same linkid, and the other link opens an
                    // empty add form.
                    string[] linkurl = { "Show_Links_Control.aspx?com=alter&linkid=" + linkid + "", "Show_Links_Control.aspx?com=add" };
                    Jump.intoMsg(mold, message, desc, linkname, linkurl, "Show_Links.aspx");
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Show_Links.aspx");
            }
        }

        /// <summary>
        /// 添加友情链接
        /// </summary>
        private void addLink()
        {
            EvneTro.Model.Link link = new EvneTro.Model.Link();

            link.logourl = (Utils.getFormString("siteLinkType_radio") == "0" ? Utils.getFormString("siteLinkLogo_hide") : "");
            link.name = Utils.getFormString("siteLinkName_txt");
            link.url = Utils.getFormString("siteLinkUrl_txt");
            link.target = (Utils.getFormString("siteLinkTarget_radio") == "0" ? false : true);
            link.intro = Utils.getFormString("siteLinkIntro_txt");
            //设置orderID
            if (Utils.getFormString("siteLinkType_radio") == "0")
            {
                // Logo links and text links are numbered separately. The new link takes the
                // highest orderid among links of its own kind plus one; for example, if text links
                // go up to 4, the new one gets 5.
                link.orderid = EvneTro.Data.Link.GetMax("orderid", "convert(nvarchar(255),logourl)!=''") + 1;
            }
            else
            {
                link.orderid = EvneTro.Data.Link.GetMax("orderid", "convert(nvarchar(255),logourl)=''") + 1;
            }
            link.updatetime = System.DateTime.Now;
            // Both timestamps start out equal on creation.
            link.addtime = System.DateTime.Now;

            ReturnInfo reinfo = EvneTro.Data.Link.Add(link);
            if (reinfo.IsSuccessed == true)
            {
                if (Utils.getFormString("siteLinkType_radio") == "0")
                {
                    if (Utils.getFormString("siteLinkLogo_hide") != "")
                    {
                        EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("siteLinkLogo_hide").Replace("'", "''") + "'", "isuse", true);
                    }
                }

                //强制更新一次缓存
                EvneTro.Cache.Link.setUpdateLinkCache();

                UserControl.addUserLog(1, "添加了友情链接[" + Utils.getFormString("siteLinkName_txt") + "]", false);

                int mold = 1;
                string message = "添加 " + Utils.getFormString("siteLinkName_txt") + " 成功!";
                string desc = "已成功添加一个友情链接!";
                string[] linkname = { "返回编辑", "继续添加" };
                // ReturnValue is used as the linkid of the re-edit link.
                string[] linkurl = { "Show_Links_Control.aspx?com=alter&linkid=" + reinfo.ReturnValue + "", "Show_Links_Control.aspx?com=add" };
                Jump.intoMsg(mold, message, desc, linkname, linkurl, "Show_Links.aspx");
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
   
    }
}
