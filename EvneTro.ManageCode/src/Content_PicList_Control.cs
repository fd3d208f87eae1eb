/*
 * Backs the admin page that adds or edits one picture-library entry under a navigation item. The
 * query-string values com, picid, naviid and naviname are read when the page object is built.
 * _Quote's OnLoad then calls Page_OnLoad on a plain request or Page_OnPost on a postback. On a
 * plain request in alter mode, the public _pic* fields are filled from the stored record, and
 * _picPicDat lists the gallery images tied to this navigation item and picture. On a postback the
 * form is copied into a Model.Pic and saved. Then the chosen gallery images are pointed at the
 * saved picture, a user log entry is written, and a message page with follow-up links is shown.
 */
using System;
using System.Data;
using System.Data.SqlClient;
using EvneTro.Common;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Cache;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// Inherits _Quote's OnLoad, which sends users who are not logged in to Login.aspx before
    /// either handler runs. It also supplies the toSqlInt and toSqlIdList helpers used below.
    /// </summary>
    public class Content_PicList_Control : _Quote
    {
        /// <summary>
        /// 页面操作，添加/修改
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");

        /// <summary>
        /// 管理ID，用于修改图片
        /// </summary>
        public string picid = Utils.getQueryString("picid") == "" ? "0" : Utils.getQueryString("picid");
        /// <summary>
        /// 导航条目ID
        /// </summary>
        public string naviid = Utils.getQueryString("naviid");
        /// <summary>
        /// 导航条目名称
        /// </summary>
        public string naviname = Utils.getQueryString("naviname");

        #region 载入图片库基础数据
        /// <summary>
        /// These are the values the editor form shows. They keep these empty or false defaults in
        /// add mode and are overwritten only by loadPicData in alter mode, so a new entry gets a
        /// blank form.
        /// </summary>
        public string _picTitle = string.Empty;
        public string _picContent = string.Empty;
        public string _picTitleColor = string.Empty;
        public bool _picTitleIsBlod = false;
        public string _picPic = string.Empty;
        public string _picJump = string.Empty;
        public bool _picAttribute1 = false;
        public bool _picAttribute2 = false;
        public bool _picAttribute3 = false;
        public string _picRewrite = string.Empty;
        public string _picKey = string.Empty;
        public string _picDescription = string.Empty;
        public string _picValue1 = string.Empty;
        public string _picValue2 = string.Empty;
        public string _picValue3 = string.Empty;
        public string _picValue4 = string.Empty;
        public string _picValue5 = string.Empty;
        public string _picValue6 = string.Empty;
        public string _picValue7 = string.Empty;
        public string _picValue8 = string.Empty;
        public string _picValue9 = string.Empty;
        public string _picValue10 = string.Empty;
        public string _picValue11 = string.Empty;
        public string _picValue12 = string.Empty;
        public string _picValue13 = string.Empty;
        public string _picValue14 = string.Empty;
        public string _picValue15 = string.Empty;
        public string _picValue16 = string.Empty;
        public string _picValue17 = string.Empty;
        public string _picValue18 = string.Empty;
        public string _picValue19 = string.Empty;
        public string _picValue20 = string.Empty;
        public string _picValue21 = string.Empty;
        #endregion
        /// <summary>
        /// 图片集
        /// </summary>
        public DataTable _picPicDat = new DataTable();



        /// <summary>
        /// In add mode picid stays "0", so the gallery query returns this navigation item's images
        /// stored with picid 0. In alter mode it returns the images already linked to the edited
        /// picture.
        /// </summary>
        protected override void Page_OnLoad()
        {
            //载入修改内容
            if (com == "alter")
            {
                loadPicData();
            }
            // Both ids pass through toSqlInt before concatenation, so a missing or non-numeric
            // value becomes 0. For example, naviid "5" and picid "0" give the filter "naviid=5 and
            // picid=0", newest addtime first.
            _picPicDat = Data.Pic_Pic.GetList(0, "naviid=" + toSqlInt(naviid) + " and picid=" + toSqlInt(picid), "addtime desc");
        }

        /// <summary>
        /// Runs only on postback. com is lower-cased before matching, so "ALTER" or "Add" still
        /// dispatch; any other value falls to default and the post does nothing.
        /// </summary>
        protected override void Page_OnPost()
        {
            string _userAction = com.ToLower();
            switch (_userAction)
            {
                case "add":
                    //操作添加 
                    addPic();
                    break;
                case "alter":
                    //操作修改
                    updatePic();
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Called only when com equals "alter". A picid of "0", the default when absent, is
        /// answered with an invalid-request message pointing back to the list page. Any other value
        /// goes through int.Parse, which throws FormatException if it is not an integer.
        /// </summary>
        private void loadPicData()
        {
            if (picid != "0")
            {
                Model.Pic _model = new Model.Pic();
                // Fetches the record whose id column equals picid. Each string member is read
                // through ToString, so every one of them is expected to be non-null.
                _model = Data.Pic.GetModel("id", int.Parse(picid));
                _picTitle = _model.title.ToString();
                _picTitleColor = _model.t_color.ToString();
                _picTitleIsBlod = _model.t_isbold;
                _picContent = _model.content.ToString();
                _picPic = _model.picpath.ToString();
                _picJump = _model.jumplink.ToString();
                _picAttribute1 = _model.attribute1;
                _picAttribute2 = _model.attribute2;
                _picAttribute3 = _model.attribute3;
                _picRewrite = _model.rewrite.ToString();
                _picKey = _model.keyword.ToString();
                _picDescription = _model.description.ToString();
                _picValue1 = _model.value1.ToString();
                _picValue2 = _model.value2.ToString();
                _picValue3 = _model.value3.ToString();
                _picValue4 = _model.value4.ToString();
                _picValue5 = _model.value5.ToString();
                _picValue6 = _model.value6.ToString();
                _picValue7 = _model.value7.ToString();
                _picValue8 = _model.value8.ToString();
                _picValue9 = _model.value9.ToString();
                _picValue10 = _model.value10.ToString();
                _picValue11 = _model.value11.ToString();
                _picValue12 = _model.value12.ToString();
                _picValue13 = _model.value13.ToString();
                _picValue14 = _model.value14.ToString();
                _picValue15 = _model.value15.ToString();
                _picValue16 = _model.value16.ToString();
                _picValue17 = _model.value17.ToString();
                _picValue18 = _model.value18.ToString();
                _picValue19 = _model.value19.ToString();
                _picValue20 = _model.value20.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_PicList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }

        /// <summary>
        /// Starts from the stored record rather than a new model, so columns the form does not
        /// cover, such as naviid and addtime, keep their saved values. Every form-backed column is
        /// overwritten with whatever Utils.getFormString returns for its field.
        /// </summary>
        private void updatePic()
        {
            if (picid != "0")
            {
                Model.Pic _model = new Model.Pic();
                _model = Data.Pic.GetModel("id", int.Parse(picid));
                // Checkbox convention used by both save paths: a posted value of "0" becomes true,
                // and any other value, including an absent field, becomes false.
                _model.attribute1 = Utils.getFormString("picAttribute1_chk") == "0" ? true : false;
                _model.attribute2 = Utils.getFormString("picAttribute2_chk") == "0" ? true : false;
                _model.attribute3 = Utils.getFormString("picAttribute3_chk") == "0" ? true : false;
                _model.content = Utils.getFormString("picContent_txt");
                _model.description = Utils.getFormString("picDescription_text");
                _model.jumplink = Utils.getFormString("picJump_text");
                _model.keyword = Utils.getFormString("pickey_text");
                _model.picpath = Utils.getFormString("picPic_hide");
                // rewrite is filled from the same picJump_text field as jumplink, just as in
                // addPic.
                _model.rewrite = Utils.getFormString("picJump_text");
                _model.t_color = Utils.getFormString("picTitleColor_hide");
                _model.t_isbold = Utils.getFormString("picTitleisbold_chk") == "0" ? true : false;
                _model.title = Utils.getFormString("picTitle_text");
                // Each save refreshes updatetime to the current time and userid to the logged-in
                // user from CoreCalls.UserControl.nowUserID.
                _model.updatetime = DateTime.Now;
                _model.userid = CoreCalls.UserControl.nowUserID;
                _model.value1 = Utils.getFormString("picValue1");
                _model.value2 = Utils.getFormString("picValue2");
                _model.value3 = Utils.getFormString("picValue3");
                _model.value4 = Utils.getFormString("picValue4");
                _model.value5 = Utils.getFormString("picValue5");
                _model.value6 = Utils.getFormString("picValue6");
                _model.value7 = Utils.getFormString("picValue7");
                _model.value8 = Utils.getFormString("picValue8");
                _model.value9 = Utils.getFormString("picValue9");
                _model.value10 = Utils.getFormString("picValue10");
                _model.value11 = Utils.getFormString("picValue11");
                _model.value12 = Utils.getFormString("picValue12");
                _model.value13 = Utils.getFormString("picValue13");
                _model.value14 = Utils.getFormString("picValue14");
                _model.value15 = Utils.getFormString("picValue15");
                _model.value16 = Utils.getFormString("picValue16");
                _model.value17 = Utils.getFormString("picValue17");
                _model.value18 = Utils.getFormString("picValue18");
                _model.value19 = Utils.getFormString("picValue19");
                _model.value20 = Utils.getFormString("picValue20");

                // All follow-up steps sit inside the success branch. A failed Update therefore
                // does not re-link gallery images, write a log entry or touch the upload flag.
                if (Data.Pic.Update(_model))
                {
                    // picPicSet_hide carries a comma-separated list of Pic_Pic ids. toSqlIdList
                    // keeps only the integer entries: "12,15,x," gives in(12,15), and a list with
                    // no valid entry gives in(0).
                    string _article = Utils.getFormString("picPicSet_hide");
                    if (_article != "")
                    {
                        // picid is concatenated as it stands; int.Parse above has already required
                        // it to be an integer. The statement sets picid only on the listed rows
                        // and leaves any other rows already linked to this picture unchanged.
                        Data.Pic_Pic.ComplexSQL("update pic_pic set picid=" + picid + " where id in(" + toSqlIdList(StringPlus.DelLastChar(_article, ",")) + ")");
                    }
                    //写入记录
                    CoreCalls.UserControl.addUserLog(2, "编辑了图片[" + Utils.getFormString("picTitle_text") + "]!", false);
                    //开始更新标志
                    CoreCalls.Upload.updateUploadIsuse(Utils.getFormString("picPic_hide"));

                    // The two button labels pair by index with the two URLs: re-edit this picid,
                    // or open a blank add form for the same navigation item. The final URL leads
                    // back to that item's picture list.
                    Jump.intoMsg(1, "更新 [" + Utils.getFormString("picTitle_text") + "] 成功!", "已成功更新图片!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_PicList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&picid=" + picid, "Content_PicList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_PicList.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_PicList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }

        /// <summary>
        /// Builds a new record from the form plus naviid from the query string. int.Parse(naviid)
        /// throws if naviid is missing or non-numeric, before anything is saved.
        /// </summary>
        private void addPic()
        {
            EvneTro.Model.Pic _model = new EvneTro.Model.Pic();
            _model.attribute1 = Utils.getFormString("picAttribute1_chk") == "0" ? true : false;
            _model.attribute2 = Utils.getFormString("picAttribute2_chk") == "0" ? true : false;
            _model.attribute3 = Utils.getFormString("picAttribute3_chk") == "0" ? true : false;
            _model.content = Utils.getFormString("picContent_txt");
            _model.description = Utils.getFormString("picDescription_text");
            _model.keyword = Utils.getFormString("pickey_text");
            _model.picpath = Utils.getFormString("picPic_hide");
            _model.rewrite = Utils.getFormString("picJump_text");
            _model.jumplink = Utils.getFormString("picJump_text");
            _model.t_color = Utils.getFormString("picTitleColor_hide");
            _model.t_isbold = Utils.getFormString("picTitleisbold_chk") == "0" ? true : false;
            _model.title = Utils.getFormString("picTitle_text");
            // A new record starts with addtime and updatetime both set to now; updatePic later
            // changes only updatetime.
            _model.updatetime = DateTime.Now;
            _model.naviid = int.Parse(naviid);
            _model.addtime = DateTime.Now;
            _model.userid = CoreCalls.UserControl.nowUserID;
            _model.value1 = Utils.getFormString("picValue1");
            _model.value2 = Utils.getFormString("picValue2");
            _model.value3 = Utils.getFormString("picValue3");
            _model.value4 = Utils.getFormString("picValue4");
            _model.value5 = Utils.getFormString("picValue5");
            _model.value6 = Utils.getFormString("picValue6");
            _model.value7 = Utils.getFormString("picValue7");
            _model.value8 = Utils.getFormString("picValue8");
            _model.value9 = Utils.getFormString("picValue9");
            _model.value10 = Utils.getFormString("picValue10");
            _model.value11 = Utils.getFormString("picValue11");
            _model.value12 = Utils.getFormString("picValue12");
            _model.value13 = Utils.getFormString("picValue13");
            _model.value14 = Utils.getFormString("picValue14");
            _model.value15 = Utils.getFormString("picValue15");
            _model.value16 = Utils.getFormString("picValue16");
            _model.value17 = Utils.getFormString("picValue17");
            _model.value18 = Utils.getFormString("picValue18");
            _model.value19 = Utils.getFormString("picValue19");
            _model.value20 = Utils.getFormString("picValue20");
            // ReturnInfo.ReturnValue is used as the new record's id, both in the gallery re-link
            // SQL and in the re-edit link.
            ReturnInfo _rirval = Data.Pic.Add(_model);
            if (_rirval.IsSuccessed)
            {
                string _article = Utils.getFormString("picPicSet_hide");
                if (_article != "")
                {
                    // Same re-link as in updatePic, but aimed at the new id. Images listed in add
                    // mode with picid 0 thus become linked to this picture.
                    Data.Pic_Pic.ComplexSQL("update pic_pic set picid=" + _rirval.ReturnValue + " where id in(" + toSqlIdList(StringPlus.DelLastChar(_article, ",")) + ")");
                }
                //写入记录
                CoreCalls.UserControl.addUserLog(1, "添加了图片[" + Utils.getFormString("picTitle_text") + "]", false);
                //开始更新标志
                CoreCalls.Upload.updateUploadIsuse(Utils.getFormString("picPic_hide"));

                Jump.intoMsg(1, "添加 [" + Utils.getFormString("picTitle_text") + "] 成功!", "已成功添加图片!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_PicList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&picid=" + _rirval.ReturnValue, "Content_PicList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_PicList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            else
            {
                // The gallery re-link, the log entry and the upload flag all happen only in the
                // success branch, so on failure nothing beyond Add has run.
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
    }
}
