/*
 * Backs the add and edit form for one download record. The com query value picks the mode, with
 * "add" when it is absent. On load, "alter" copies the stored record into the public _down* fields
 * that prefill the form, and the pictures linked to this navigation entry and download are listed.
 * On post, add builds a new Download from the form and update reloads the stored record and
 * overwrites it from the form. Both then mark the uploaded file used, write a user log and
 * redirect through Jump.intoMsg.
 */
using System;
using System.Web;
using System.Data;
using EvneTro.Common;
using EvneTro.CoreCalls;
using EvneTro.Model;
using Upload = EvneTro.CoreCalls.Upload;
namespace EvneTro.ManageCode
{
    public class Content_DownloadList_Control : _Quote
    {
        /// <summary>
        /// Absent com means "add"; Page_OnPost acts only on "add" or "alter", in any letter case,
        /// and ignores any other value.
        /// </summary>
        public string com = Utils.getQueryString("com") == "" ? "add" :Utils.getQueryString("com");

        /// <summary>
        /// An empty downid gives 0, the value the edit and update paths reject as an invalid
        /// request.
        /// </summary>
        public int downid = Utils.getQueryString("downid") == "" ? 0 : Utils.getQueryInt("downid");

        /// <summary>
        /// Kept as text and echoed into every redirect link; addDownLoad parses it to an int.
        /// </summary>
        public string naviid =Utils.getQueryString("naviid");        //导航ID
        public string naviname =Utils.getQueryString("naviname");//导航名称

        /// <summary>
        /// The _down* fields start empty so an add form renders blank; loadData fills them only in
        /// alter mode.
        /// </summary>
        public string _downTitle = string.Empty;
        public string _downContent = string.Empty;
        public string _downClassID = string.Empty;

        /// <summary>
        /// _downTitleColor and _downTitleIsBlod hold the title style, read back from t_color and
        /// t_isbold.
        /// </summary>
        public string _downTitleColor = string.Empty;
        public bool _downTitleIsBlod = false;
        public string _downPic = string.Empty;

        public string _downMemberClassID = string.Empty;

        /// <summary>
        /// These flags mirror attribute1 to attribute3, the same columns the list pages filter on
        /// through the sift value.
        /// </summary>
        public bool _downAttribute1 = false;
        public bool _downAttribute2 = false;
        public bool _downAttribute3 = false;

        public string _downRewrite = string.Empty;
        public string _downJump = string.Empty;
        public string _downSource = string.Empty;
        public string _downAuthor = string.Empty;

        public string _downKey = string.Empty;
        public string _downDescription = string.Empty;

        /// <summary>
        /// The file fields hold the attached file's stored name, suffix, size and path as text.
        /// </summary>
        public string _downFileName = string.Empty;
        public string _downFileSuffix = string.Empty;
        public string _downFileSize = string.Empty;
        public string _downFilePath = string.Empty;

        /// <summary>
        /// _downValue1 to _downValue20 carry the record's value1 to value20 columns.
        /// </summary>
        public string _downValue1 = string.Empty;
        public string _downValue2 = string.Empty;
        public string _downValue3 = string.Empty;
        public string _downValue4 = string.Empty;
        public string _downValue5 = string.Empty;
        public string _downValue6 = string.Empty;
        public string _downValue7 = string.Empty;
        public string _downValue8 = string.Empty;
        public string _downValue9 = string.Empty;
        public string _downValue10 = string.Empty;
        public string _downValue11 = string.Empty;
        public string _downValue12 = string.Empty;
        public string _downValue13 = string.Empty;
        public string _downValue14 = string.Empty;
        public string _downValue15 = string.Empty;
        public string _downValue16 = string.Empty;
        public string _downValue17 = string.Empty;
        public string _downValue18 = string.Empty;
        public string _downValue19 = string.Empty;
        public string _downValue20 = string.Empty;
        public string _downValue21 = string.Empty;

        /// <summary>
        /// Pictures for this navigation entry and download, newest first; it is an empty table
        /// until load runs.
        /// </summary>
        public DataTable _downloadPicDat = new DataTable();

        protected override void Page_OnLoad()
        {
            // Only edit mode loads the existing record; in add mode the form fields stay empty.
            if (com == "alter")
            {
                loadData();//载入有关数据
            }
            int naviidValue;
            // A non-numeric naviid becomes 0 here. In add mode downid is 0, so the query looks for
            // pictures with downloadid=0.
            int.TryParse(naviid, out naviidValue);
            _downloadPicDat = EvneTro.Data.DownLoad_Pic.GetList(0, "naviid=" + naviidValue + " and downloadid=" + downid,"addtime desc");
        }

        /// <summary>
        /// com is read from the query string, not the form, so the posted URL must keep com, naviid
        /// and downid.
        /// </summary>
        protected override void Page_OnPost()
        {
            // The lowercase switch means "ALTER" or "Add" still reach the matching handler.
            switch (com.ToLower())
            {
                case "add":
                    addDownLoad();//添加DownLoad
                    break;
                case "alter":
                    updateDownLoad();
                    break;
                default:
                    return;
            }
        }
        /// <summary>
        /// 编辑时载入相关数据
        /// </summary>
        private void loadData()
        {
            // A downid of 0 means no record was named, so the user is sent to the message page
            // with a link back to this navigation entry's list instead of loading anything.
            if (downid != 0)
            {
                Download dat = new Download();
                // The new Download above is replaced by the stored record fetched by its id
                // column.
                dat =  EvneTro.Data.Download.GetModel("id", downid);
                // Each value goes through ToString so the form fields receive text; the bool flags
                // are copied as they are.
                this._downTitle = dat.title.ToString();
                this._downTitleColor = dat.t_color.ToString();
                this._downTitleIsBlod = dat.t_isbold;
                this._downContent = dat.content.ToString();
                this._downPic = dat.picpath.ToString();
                this._downClassID = dat.classid.ToString();
                this._downAttribute1 = dat.attribute1;
                this._downAttribute2 = dat.attribute2;
                this._downAttribute3 = dat.attribute3;
                this._downMemberClassID = dat.memberclassid.ToString();
                this._downRewrite = dat.rewrite.ToString();
                this._downJump = dat.jumplink.ToString();
                this._downKey = dat.keyword.ToString();
                this._downDescription = dat.description.ToString();

                this._downFileName = dat.filename.ToString();
                this._downFileSuffix = dat.filesuffix.ToString();
                this._downFileSize = dat.filesize.ToString();
                this._downFilePath = dat.filepath.ToString();

                this._downValue1 = dat.value1.ToString();
                this._downValue2 = dat.value2.ToString();
                this._downValue3 = dat.value3.ToString();
                this._downValue4 = dat.value4.ToString();
                this._downValue5 = dat.value5.ToString();
                this._downValue6 = dat.value6.ToString();
                this._downValue7 = dat.value7.ToString();
                this._downValue8 = dat.value8.ToString();
                this._downValue9 = dat.value9.ToString();
                this._downValue10 = dat.value10.ToString();
                this._downValue11 = dat.value11.ToString();
                this._downValue12 = dat.value12.ToString();
                this._downValue13 = dat.value13.ToString();
                this._downValue14 = dat.value14.ToString();
                this._downValue15 = dat.value15.ToString();
                this._downValue16 = dat.value16.ToString();
                this._downValue17 = dat.value17.ToString();
                this._downValue18 = dat.value18.ToString();
                this._downValue19 = dat.value19.ToString();
                this._downValue20 = dat.value20.ToString();
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_DownLoadList.aspx?naviid=" + naviid+"&naviname="+naviname);
            }
        }

        private void updateDownLoad()
        {
            // Update reuses the stored record, so columns this method never sets, such as naviid
            // and addtime, keep their stored values.
            if (downid != 0)
            {
                Download dat = new Download();
                dat = EvneTro.Data.Download.GetModel("id", downid);
                // A checkbox counts as set only when it posts the value "0"; any other value, or
                // none, clears the flag.
                dat.attribute1 = Utils.getFormString("downAttribute1_chk") == "0" ? true : false;
                dat.attribute2 = Utils.getFormString("downAttribute2_chk") == "0" ? true : false;
                dat.attribute3 = Utils.getFormString("downAttribute3_chk") == "0" ? true : false;
                dat.content = Utils.getFormString("downContent_txt");
                dat.description = Utils.getFormString("downDescription_text");
                dat.jumplink = Utils.getFormString("downJump_text");
                dat.keyword = Utils.getFormString("downkey_text");
                dat.picpath = Utils.getFormString("downloadPic_hide");
                dat.rewrite = Utils.getFormString("downJump_text");
                dat.classid = Utils.getFormInt("downClass_select");
                dat.memberclassid = Utils.getFormInt("memberClass_select");
                dat.t_color = Utils.getFormString("downTitleColor_hide");
                dat.t_isbold = Utils.getFormString("downTitleisbold_chk") == "0" ? true : false;
                dat.title = Utils.getFormString("downTitle_text");
                dat.updatetime = DateTime.Now; //当前时间
                // The four file fields are read from hidden inputs and saved as posted; filepath
                // is also the key later passed to updateUploadIsuse.
                dat.filename = Utils.getFormString("downFileName_hide");
                dat.filepath = Utils.getFormString("downFilePath_hide");
                dat.filesize = Utils.getFormString("downFileSize_hide");
                dat.filesuffix = Utils.getFormString("downFileSuffix_hide");
                dat.userid = UserControl.nowUserID; //当前操作用户

                dat.value1 = Utils.getFormString("downValue1");
                dat.value2 = Utils.getFormString("downValue2");
                dat.value3 = Utils.getFormString("downValue3");
                dat.value4 = Utils.getFormString("downValue4");
                dat.value5 = Utils.getFormString("downValue5");
                dat.value6 = Utils.getFormString("downValue6");
                dat.value7 = Utils.getFormString("downValue7");
                dat.value8 = Utils.getFormString("downValue8");
                dat.value9 = Utils.getFormString("downValue9");
                dat.value10 = Utils.getFormString("downValue10");
                dat.value11 = Utils.getFormString("downValue11");
                dat.value12 = Utils.getFormString("downValue12");
                dat.value13 = Utils.getFormString("downValue13");
                dat.value14 = Utils.getFormString("downValue14");
                dat.value15 = Utils.getFormString("downValue15");
                dat.value16 = Utils.getFormString("downValue16");
                dat.value17 = Utils.getFormString("downValue17");
                dat.value18 = Utils.getFormString("downValue18");
                dat.value19 = Utils.getFormString("downValue19");
                dat.value20 = Utils.getFormString("downValue20");

                // Only a successful Update marks the file used and writes a log.
                if (EvneTro.Data.Download.Update(dat))
                {
                    // Marks the upload at the posted file path as in use, as addDownLoad does
                    // after inserting.
                    Upload.updateUploadIsuse(Utils.getFormString("downFilePath_hide"));
                    EvneTro.CoreCalls.UserControl.addUserLog(2, "编辑了下载[" + Utils.getFormString("downTitle_text") + "]!", false);//记录日志!
                    // The message offers re-edit and add-another links and falls back to the list
                    // for this navigation entry; all carry naviid and naviname, so the user stays
                    // on the same entry.
                    Jump.intoMsg(1, "更新 [" + Utils.getFormString("downTitle_text") + "] 成功!", "已成功更新下载!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_DownLoadList_Control.aspx?com=alter&naviid="+naviid+"&naviname="+naviname+"&downid=" + downid, "Content_DownLoadList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_DownLoadList.aspx?naviid=" + naviid + "&naviname=" + naviname);
                }
                else
                {
                    // Failure shows only a generic message and writes no log.
                    Jump.intoMsg(0, "更新失败!", "请检查各项填写是否正确!");
                }
            }
            else
            {
                Jump.intoMsg(3, "非法请求", "您的操作不正确,非法请求本站系统!", "Content_DownLoadList.aspx?naviid=" + naviid + "&naviname=" + naviname);
            }
        }
        /// <summary>
        /// Builds a fresh Download entirely from the form plus naviid from the query, sets addtime
        /// and updatetime to now, and inserts it through Download.Add.
        /// </summary>
        private void addDownLoad()
        {
            Download dat = new Download();
            // Same checkbox rule as in updateDownLoad: the value "0" means checked.
            dat.attribute1 = Utils.getFormString("downAttribute1_chk")=="0"?true:false;
            dat.attribute2 = Utils.getFormString("downAttribute2_chk") == "0" ? true : false;
            dat.attribute3 = Utils.getFormString("downAttribute3_chk") == "0" ? true : false;
            dat.content = Utils.getFormString("downContent_txt");
            dat.description = Utils.getFormString("downDescription_text");
            dat.jumplink = Utils.getFormString("downJump_text");
            dat.keyword = Utils.getFormString("downkey_text");
            dat.picpath = Utils.getFormString("downloadPic_hide");
            dat.rewrite =Utils.getFormString("downJump_text");
            dat.classid =Utils.getFormInt("downClass_select");
            dat.memberclassid = Utils.getFormInt("memberClass_select");
            dat.userid = UserControl.nowUserID; //当前操作用户
            dat.t_color=Utils.getFormString("downTitleColor_hide");
            dat.t_isbold = Utils.getFormString("downTitleisbold_chk") == "0" ? true : false;
            dat.title = Utils.getFormString("downTitle_text");
            dat.updatetime = DateTime.Now; //当前时间
            // int.Parse throws FormatException when naviid is empty or not a number, so an add
            // needs a numeric naviid in the query.
            dat.naviid = int.Parse(naviid);
            dat.addtime = DateTime.Now;  //增加时间

            dat.filename =Utils.getFormString("downFileName_hide");
            dat.filepath =Utils.getFormString("downFilePath_hide");
            dat.filesize =Utils.getFormString("downFileSize_hide");
            dat.filesuffix = Utils.getFormString("downFileSuffix_hide");

            dat.value1 = Utils.getFormString("downValue1");
            dat.value2 = Utils.getFormString("downValue2");
            dat.value3 = Utils.getFormString("downValue3");
            dat.value4 = Utils.getFormString("downValue4");
            dat.value5 = Utils.getFormString("downValue5");
            dat.value6 = Utils.getFormString("downValue6");
            dat.value7 = Utils.getFormString("downValue7");
            dat.value8 = Utils.getFormString("downValue8");
            dat.value9 = Utils.getFormString("downValue9");
            dat.value10 = Utils.getFormString("downValue10");
            dat.value11 = Utils.getFormString("downValue11");
            dat.value12 = Utils.getFormString("downValue12");
            dat.value13 = Utils.getFormString("downValue13");
            dat.value14 = Utils.getFormString("downValue14");
            dat.value15 = Utils.getFormString("downValue15");
            dat.value16 = Utils.getFormString("downValue16");
            dat.value17 = Utils.getFormString("downValue17");
            dat.value18 = Utils.getFormString("downValue18");
            dat.value19 = Utils.getFormString("downValue19");
            dat.value20 = Utils.getFormString("downValue20");

            // Add reports success and, in ReturnValue, the value used as downid in the re-edit
            // link below.
            ReturnInfo rdat = EvneTro.Data.Download.Add(dat);
            if (rdat.IsSuccessed)
            {
                //将添加成功的附件置为被使用状态
                Upload.updateUploadIsuse(Utils.getFormString("downFilePath_hide"));
                // Uses log type 1, while updateDownLoad passes 2.
                EvneTro.CoreCalls.UserControl.addUserLog(1, "添加了下载[" + Utils.getFormString("downTitle_text") + "]", false); //记录日志!
                Jump.intoMsg(1, "添加 [" + Utils.getFormString("downTitle_text") + "] 成功!", "已成功添加下载!", new string[] { "重新编辑", "继续添加" }, new string[] { "Content_DownLoadList_Control.aspx?com=alter&naviid=" + naviid + "&naviname=" + naviname + "&downid=" + rdat.ReturnValue, "Content_DownLoadList_Control.aspx?com=add&naviid=" + naviid + "&naviname=" + naviname }, "Content_DownLoadList.aspx?naviid=" + naviid+"&naviname="+naviname);
            }
            else
            {
                Jump.intoMsg(0, "添加失败!", "请检查各项填写是否正确!");
            }
        }
    }
}
