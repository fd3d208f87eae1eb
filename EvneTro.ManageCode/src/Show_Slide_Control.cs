/*
 * Adds or edits one slide (picture, title, slogan, link, intro and navigation entry), depending on
 * com, which defaults to "add". For "alter", Page_OnLoad loads the slide named by sid into the
 * string fields that prefill the form. On post, the form is saved through updateSlide or addSlide.
 * Both save paths read the same form fields and put the slide last in its navigation entry, using
 * the largest orderid plus one. After a successful save they mark the uploaded picture as used,
 * clear the slide cache and log the change, then offer links to edit again or add another.
 */
using System;
using System.Data;
using System.Web;
using System.Web.Security;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.WebControls.WebParts;
using System.Web.UI.HtmlControls;
using EvneTro.CoreCalls;
using EvneTro.Common;
using EvneTro.Cache;
using EvneTro.Data;
using EvneTro.Model;
using UserControl = EvneTro.CoreCalls.UserControl;
namespace EvneTro.ManageCode
{
    public class Show_Slide_Control : _Quote
    {
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");
        /// <summary>
        /// A missing sid gives 0, which both the load path and the update path reject as an invalid
        /// request.
        /// </summary>
        public int sid = Utils.getQueryString("sid") == "" ? 0 : Utils.getQueryInt("sid");
        public string _slideNaviid = string.Empty;
        public string _slidePic = string.Empty;
        public string _slideTitle = string.Empty;
        public string _slideSlogan = string.Empty;
        public string _slideUrl = string.Empty;
        public string _slideIntro = string.Empty;
        /// <summary>
        /// All navigation entries, ordered by id, for the entry selector.
        /// </summary>
        public DataTable _navibarDat = EvneTro.Data.NaviBar.GetList(0, "1=1", "id asc");

        protected override void Page_OnLoad()
        {
            // Only the alter mode prefills the form; add starts with the empty field values.
            if (com == "alter")
            {
                loadSlideData();
            }
        }

        protected override void Page_OnPost()
        {
            // A com value other than add or alter saves nothing on post.
            switch (com.ToLower())
            {
                case "add":
                    addSlide();
                    break;
                case "alter":
                    updateSlide();
                    break;
            }
        }

        private void loadSlideData()
        {
            if (sid != 0)
            {
                EvneTro.Model.Slide model = new EvneTro.Model.Slide();
                model = EvneTro.Data.Slide.GetModel("id", sid);
                _slideNaviid = model.naviid.ToString();
                _slidePic = model.picpath.ToString();
                _slideTitle = model.title.ToString();
                _slideSlogan = model.slogan.ToString();
                _slideUrl = model.url.ToString();
                _slideIntro = model.intro.ToString();
            }
            else
            {
                Jump.intoMsg((int)_resultType.isError, "非法请求", "您的操作不正确,非法请求本站系统!", "Show_Slide.aspx");
            }
        }

        private void updateSlide()
        {
            if (sid != 0)
            {
                EvneTro.Model.Slide model = new EvneTro.Model.Slide();
                // The stored record is loaded first and the form values are copied onto it, so
                // columns not set here keep their stored values.
                model = EvneTro.Data.Slide.GetModel("id", sid);
                model.intro = Utils.getFormString("slideIntro_txt");
                model.naviid = Utils.getFormInt("navibar_select");
                model.picpath = Utils.getFormString("slidePic_hide");
                model.slogan = Utils.getFormString("slideSlogan_txt");
                model.title = Utils.getFormString("slideTitle_txt");
                model.url = Utils.getFormString("slideUrl_txt");
                // Recomputed on every save: e.g. if the chosen entry's slides have orderid values
                // up to 4, the edited slide gets 5 and moves to the end.
                model.orderid = EvneTro.Data.Slide.GetMax("orderid", "naviid=" + Utils.getFormInt("navibar_select")) + 1;
                if (EvneTro.Data.Slide.Update(model))
                {
                    // The hidden field holds the uploaded file's name; that Upload row is flagged
                    // isuse only after the update succeeds, with quotes doubled inside the name
                    // literal.
                    if (Utils.getFormString("slidePic_hide") != "")
                    {
                        EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("slidePic_hide").Replace("'", "''") + "'", "isuse", true);
                    }
                    UserControl.addUserLog((int)_logType.alter, "编辑了[" + Utils.getFormString("slideTitle_txt") + "]幻灯图片!", false);
                    // Clearing the slide cache lets the next read pick up the changed slide.
                    EvneTro.Cache.Slide.delSlideCache();
                    Jump.intoMsg((int)_resultType.isOk, "更新 [" + Utils.getFormString("slideTitle_txt") + "] 幻灯片成功!", "已成功更新幻灯!", new string[] { "重新编辑", "添加链接" }, new string[] { "Show_Slide_Control.aspx?com=alter&sid=" + sid, "Show_Slide_Control.aspx?com=add" }, "Show_Slide.aspx");
                }
                else
                {
                    Jump.intoMsg((int)_resultType.noEnough, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg((int)_resultType.isError, "非法请求", "您的操作不正确,非法请求本站系统!", "Show_Slide.aspx");
            }
        }

        private void addSlide()  //添加
        {
            // A new model is filled from the form; unlike the update path, nothing is read from
            // the store first.
            EvneTro.Model.Slide model = new EvneTro.Model.Slide();
            model.intro = Utils.getFormString("slideIntro_txt");
            model.naviid = Utils.getFormInt("navibar_select");
            model.picpath = Utils.getFormString("slidePic_hide");
            model.slogan = Utils.getFormString("slideSlogan_txt");
            model.title = Utils.getFormString("slideTitle_txt");
            model.url = Utils.getFormString("slideUrl_txt");
            model.orderid = EvneTro.Data.Slide.GetMax("orderid", "naviid=" + Utils.getFormInt("navibar_select")) + 1;
            ReturnInfo result = EvneTro.Data.Slide.Add(model);
            // On success, ReturnValue carries the new slide's id, which builds the "edit again"
            // link below.
            if (result.IsSuccessed)
            {
                if (Utils.getFormString("slidePic_hide") != "")
                {
                    EvneTro.Data.Upload.Amend("name='" + Utils.getFormString("slidePic_hide").Replace("'", "''") + "'", "isuse", true);
                }
                EvneTro.Cache.Slide.delSlideCache();
                UserControl.addUserLog((int)_logType.addSome, "添加了幻灯[" + Utils.getFormString("slideTitle_txt") + "]", false);
                Jump.intoMsg((int)_resultType.isOk, "添加 [" + Utils.getFormString("slideTitle_txt") + "] 幻灯片成功!", "已成功添加幻灯!", new string[] { "返回编辑", "继续添加" }, new string[] { "Show_Slide_Control.aspx?com=alter&sid=" + result.ReturnValue, "Show_Slide_Control.aspx?com=add" }, "Show_Slide.aspx");
            }
            else
            {
                // On failure nothing is marked as used and the cache is left as it was.
                Jump.intoMsg((int)_resultType.noEnough, "添加失败!", "请检查各项填写是否正确!");
            }
        }
    }
}
