/*
 * Drives the article add and edit form. Query-string values set the action, the article id and the
 * navigation column when the page object is built. Page_OnLoad copies a stored article into the
 * public _art fields in edit mode and always loads the column's article pictures. Page_OnPost
 * sends a post to addArticle or updateArtile, each of which saves the model, passes the cover
 * picture value to Upload.updateUploadIsuse and moves the selected pictures onto the article. Each
 * then writes a user log entry and ends in Jump.intoMsg with follow-up links that carry naviid and
 * naviname back to the column list.
 */
using System;
using System.Text.RegularExpressions;
using System.Web;
using System.Data.Odbc;
using System.Data;
using System.Web.UI.WebControls;
using EvneTro.Data;
using EvneTro.Model;
using EvneTro.Common;
using EvneTro.CoreCalls;
using Upload = EvneTro.CoreCalls.Upload;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// 说明：文章管理控制层[添加、编辑][Content_ArticleList_Control.cs]
    /// </summary>
    public class Content_ArticleList_Control : _Quote
    {
        //================= 控制器属性列表 ==================//
        #region 属性

        //所有列表基本都需要变量
        public string com = Utils.getQueryString("com") == "" ? "add" : Utils.getQueryString("com");//动作
        /// <summary>
        /// An absent artid gives 0, which loadData and updateArtile both treat as an invalid
        /// request; any non-empty value is parsed by Utils.getQueryInt.
        /// </summary>
        public int artid = Utils.getQueryString("artid") == "" ? 0 : Utils.getQueryInt("artid");//id

        /// <summary>
        /// naviid and naviname are echoed into every follow-up and back link, so the user returns
        /// to the list of the same column.
        /// </summary>
        public int naviid = Utils.getQueryInt("naviid");
        public string naviname = Utils.getQueryString("naviname");

        public string _artTitle = string.Empty;
        public string _artContent = string.Empty;
        public string _artTitleColor = string.Empty;
        public bool _artTitleIsBlod = false;
        public string _artPic = string.Empty;
        public bool _artAttribute1 = false;
        public bool _artAttribute2 = false;
        public bool _artAttribute3 = false;
        public string _artRewrite = string.Empty;
        public string _artJump = string.Empty;
        public string _artSource = string.Empty;
        public string _artAuthor = string.Empty;
        public string _artKey = string.Empty;
        public string _artDescription = string.Empty;

        /// <summary>
        /// Filled on every load, in add mode too; there artid is 0, so the query returns this
        /// column's picture rows whose articleid is 0, newest first by addtime.
        /// </summary>
        public System.Data.DataTable _articlePicDat = new System.Data.DataTable();//下属文章图片

        #endregion
        #region 私有方法

        /// <summary>
        /// 页面初始化时载入数据
        /// </summary>
        protected override void Page_OnLoad()
        {
            // This comparison is case-sensitive, while Page_OnPost lowercases com, so a value such
            // as 'Alter' reaches updateArtile on post but skips loadData here.
            if (com == "alter")
            {
                loadData();
            }
            //加载下属文章图片
            _articlePicDat = Data.Article_Pic.GetList(0, "naviid=" + naviid + " and articleid=" + artid, "addtime desc");
        }

        /// <summary>
        /// 提交页面
        /// </summary>
        protected override void Page_OnPost()
        {
            // After lowercasing, any value other than add or alter does nothing on post.
            switch (com.ToLower())
            {
                case "add"://添加
                    addArticle();
                    break;
                case "alter"://编辑
                    updateArtile();
                    break;
            }
        }

        private void loadData()
        {
            if (artid != 0)
            {
                Model.Article _getmodel = new Model.Article();
                // The stored record replaces the empty model. Each text field is read through
                // ToString, so the record must exist and its text fields must be non-null.
                _getmodel = Data.Article.GetModel("id", artid);
                _artTitle = _getmodel.title.ToString();
                _artTitleColor = _getmodel.t_color.ToString();
                _artTitleIsBlod = _getmodel.t_isbold;
                _artContent = _getmodel.content.ToString();
                _artPic = _getmodel.picpath.ToString();
                _artAttribute1 = _getmodel.attribute1;
                _artAttribute2 = _getmodel.attribute2;
                _artAttribute3 = _getmodel.attribute3;
                _artRewrite = _getmodel.rewrite.ToString();
                _artJump = _getmodel.jumplink.ToString();
                _artSource = _getmodel.source.ToString();
                _artAuthor = _getmodel.author.ToString();
                _artKey = _getmodel.keyword.ToString();
                _artDescription = _getmodel.description.ToString();
            }
            else
            {
                // An id of 0 means no artid was given, so the user is sent back to the column list
                // with a type 3 message.
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_ArticleList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
        /// <summary>
        /// 编辑文章
        /// </summary>
        private void updateArtile()
        {
            if (artid != 0)
            {
                Model.Article updatemodel = new Model.Article();
                // Starting from the stored record keeps fields the form does not post, such as
                // naviid and addtime, at their saved values.
                updatemodel = Data.Article.GetModel("id", artid);
                // Only the exact value '0' sets a flag; any other value, an empty one included,
                // clears it. For example articleAttribute1_chk='0' gives attribute1=true and ''
                // gives false.
                updatemodel.attribute1 = Utils.getFormString("articleAttribute1_chk") == "0" ? true : false;
                updatemodel.attribute2 = Utils.getFormString("articleAttribute2_chk") == "0" ? true : false;
                updatemodel.attribute3 = Utils.getFormString("articleAttribute3_chk") == "0" ? true : false;
                updatemodel.userid = UserControl.nowUserID;
                updatemodel.author = Utils.getFormString("aricleAuthor_text");
                updatemodel.content = Utils.getFormString("articleContent_txt");
                updatemodel.description = Utils.getFormString("articleDescription_text");
                updatemodel.jumplink = Utils.getFormString("articleJump_text");
                updatemodel.keyword = Utils.getFormString("articlekey_text");
                updatemodel.picpath = Utils.getFormString("articlePic_hide");
                // rewrite is cleared on every save and is never taken from the form.
                updatemodel.rewrite = "";
                updatemodel.source = Utils.getFormString("articleSource_text");
                updatemodel.t_color = Utils.getFormString("articleTitleColor_hide");
                updatemodel.t_isbold = Utils.getFormString("articleTitleisbold_chk") == "0" ? true : false;
                updatemodel.title = Utils.getFormString("articleTitle_text");
                updatemodel.updatetime = DateTime.Now;
                //更新数据库
                if (Data.Article.Update(updatemodel))
                {
                    //扫描并更新上传的文件为编辑状态
                    Upload.updateUploadIsuse(Utils.getFormString("articlePic_hide"));
                    //下级文章图片处理
                    string _pica = Utils.getFormString("articlePicSet_hide");
                    // The pattern admits only digits and commas, so '12,15,' matches. The list
                    // then passes through StringPlus.DelLastChar with a comma and becomes the
                    // in-list, moving each named picture row onto this article.
                    if (_pica != "" && Regex.IsMatch(_pica, "^[0-9,]+$"))
                    {
                        Data.Article_Pic.ComplexSQL("update article_pic set articleid=" + artid + " where id in(" + StringPlus.DelLastChar(_pica, ",") + ")");
                    }
                   
                    // Log type 2 marks an edit; addArticle uses 1 for an add.
                    UserControl.addUserLog(2, "编辑了文章[" + Utils.getFormString("articleTitle_text") + "]!", false);
                    // On success the message offers re-editing this article or adding another one,
                    // and gives the column list as the back target.
                    Jump.intoMsg(1, "更新 [" + Utils.getFormString("articleTitle_text") + "] 成功!"
                       , "已成功更新文章!"
                       , new string[] { "重新编辑", "继续添加" }
                       , new string[] { "Content_ArticleList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&artid=" + artid
                       , "Content_ArticleList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }
                       , "Content_ArticleList.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");

                }

            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_ArticleList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }

        }

        /// <summary>
        /// 添加文章
        /// </summary>
        private void addArticle()
        {
            Model.Article addmodel = new Model.Article();
            addmodel.attribute1 = Utils.getFormString("articleAttribute1_chk") == "0" ? true : false;
            addmodel.attribute2 = Utils.getFormString("articleAttribute2_chk") == "0" ? true : false;
            addmodel.attribute3 = Utils.getFormString("articleAttribute3_chk") == "0" ? true : false;
            addmodel.author = Utils.getFormString("aricleAuthor_text");
            addmodel.content = Utils.getFormString("articleContent_txt");
            addmodel.description = Utils.getFormString("articleDescription_text");
            addmodel.jumplink = Utils.getFormString("articleJump_text");
            addmodel.keyword = Utils.getFormString("articlekey_text");
            addmodel.picpath = Utils.getFormString("articlePic_hide");
            addmodel.rewrite = "";
            addmodel.source = Utils.getFormString("articleSource_text");
            addmodel.t_color = Utils.getFormString("articleTitleColor_hide");
            addmodel.t_isbold = Utils.getFormString("articleTitleisbold_chk") == "0" ? true : false;
            addmodel.title = Utils.getFormString("articleTitle_text");
            addmodel.updatetime = DateTime.Now;
            // naviid and addtime are set only here; updateArtile leaves both as stored.
            addmodel.naviid = naviid;
            addmodel.addtime = DateTime.Now;
            addmodel.userid = UserControl.nowUserID;
            // On success, ReturnValue serves as the new article id for the picture update and for
            // the re-edit link.
            ReturnInfo returninfo = Data.Article.Add(addmodel);
            if (returninfo.IsSuccessed)
            {
                //扫描并更新上传的文件为编辑状态
                Upload.updateUploadIsuse(Utils.getFormString("articlePic_hide"));

                //下级文章图片处理
                string _pica = Utils.getFormString("articlePicSet_hide");
                if (_pica != "" && Regex.IsMatch(_pica, "^[0-9,]+$"))
                {
                    // Same digit-and-comma check as in updateArtile, but the pictures are tied to
                    // the id returned by Add, since artid is 0 in add mode.
                    Data.Article_Pic.ComplexSQL("update article_pic set articleid=" + returninfo.ReturnValue + " where id in(" + StringPlus.DelLastChar(_pica, ",") + ")");
                }
                UserControl.addUserLog(1, "添加了文章[" + Utils.getFormString("articleTitle_text") + "]", false);
                Jump.intoMsg(1, "添加 [" + Utils.getFormString("articleTitle_text") + "] 成功!"
                    , "已成功添加文章!"
                    , new string[] { "重新编辑", "继续添加" }
                    , new string[] { "Content_ArticleList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&artid=" + returninfo.ReturnValue
                    , "Content_ArticleList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }
                    , "Content_ArticleList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
        #endregion
    }

}
