/*
 * Handles the site's front-end requests from one page base class. Field initializers read the
 * query string and keep ids only if they are all digits. OnLoad then picks a handler. With a
 * naviid, the column's module number picks a list, a detail view, a file download or a form post;
 * without one, the requested file name picks the notice, search, login, registration or member
 * handlers. Each handler queries the data layer and copies the results into public fields and
 * DataTables that the page markup reads while rendering, and the pager properties rebuild links
 * from the same _PageCount and page size the list query used.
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
using EvneTro.Data;

namespace EvneTro.Web
{
    /// <summary>
    /// Uses many members inherited from _Quote without defining them here, among them rootPath,
    /// _siteSuffix, _memberID, _isMemberLogin, setUrlRow, getPagesize and the _get* queries. The
    /// four dispatch methods are virtual, so a derived page can replace the routing.
    /// </summary>
    public class _AspxCode : _Quote
    {
        #region 通用变量
        /// <summary>
        /// Query ids are read when the page object is constructed, so each request starts with
        /// fresh values. An id holding any non-digit becomes empty, and the dispatch below treats
        /// it as absent. getQueryId has to be static because a C# field initializer cannot call
        /// instance methods.
        /// </summary>
        public string naviid = getQueryId("naviid");
        public string toid = getQueryId("toid");
        public string downid = getQueryId("downid");
        public string jobid = getQueryId("jobid");
        /// <summary>
        /// An empty or rejected classid becomes "0", which productList, DownLoadList and the pager
        /// URLs read as no class filter. getQueryId is simply called a second time to get the value
        /// in the non-empty case.
        /// </summary>
        public string classid = getQueryId("classid") == "" ? "0" : getQueryId("classid");
        public string brandid = getQueryId("brandid") == "" ? "0" : getQueryId("brandid");
        /// <summary>
        /// Only a value that Utils.getQueryInt reads as 0 is mapped to page 1. For example, page=3
        /// stays 3 and a missing page parameter that reads as 0 starts at the first page.
        /// </summary>
        public int _PageIndex = Utils.getQueryInt("page") == 0 ? 1 : Utils.getQueryInt("page");
        /// <summary>
        /// Filled through the ref argument of each paged GetList call and read afterwards by the
        /// matching get...PagesInfo property. A pager property therefore shows real paging only
        /// after its list method has run in the same request.
        /// </summary>
        public int _PageCount = 0;

        /// <summary>
        /// Returns the query value when every character is an ASCII digit, or "" as soon as one is
        /// not. A null or empty value is handed back unchanged.
        /// </summary>
        private static string getQueryId(string key)
        {
            string value = Utils.getQueryString(key);
            if (string.IsNullOrEmpty(value)) return value;
            foreach (char c in value)
            {
                // A single character outside '0'..'9' rejects the whole value: "12" and "007"
                // pass, while "12a", "-5" and "1 2" become "". Because only digits survive,
                // callers splice these ids into SQL filter strings as bare numbers without quotes.
                if (c < '0' || c > '9') return "";
            }
            return value;
        }
        #endregion

        #region 站点运行
        /// <summary>
        /// Replaces the page's load step with the site's own routing. The handler runs first and
        /// the visit record and timer come after it. If a handler calls Response.Redirect or
        /// Response.End, the request stops there and the trailing steps do not run.
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            // The stopwatch covers the handler and the visit record, so _pageLoadTime measures the
            // server-side work of this dispatch only.
            System.Diagnostics.Stopwatch myStopwatch = new System.Diagnostics.Stopwatch();
            myStopwatch.Start();
            // A naviid means the request belongs to a content column; Utils.isPost then separates
            // form submissions from normal views in both branches.
            if (naviid != "")
            {
                if (Utils.isPost)
                    this.templatePage_OnPost();
                else this.templatePage_OnLoad();
            }
            else
            {
                if (Utils.isPost)
                    this.Page_OnPost();
                else this.Page_OnLoad();
            }
            // Records the visit against the column id, or against 0 for pages outside a column
            // such as search or login. naviid holds only digits here, so int.Parse receives a
            // numeric string.
            setVisit(HttpContext.Current, naviid == "" ? 0 : int.Parse(naviid));
            myStopwatch.Stop();
            // Elapsed seconds to four decimals, for example 0.034567 s becomes "0.0346". The
            // markup reads it from _pageLoadTime.
            _pageLoadTime = myStopwatch.Elapsed.TotalSeconds.ToString("0.0000");
            myStopwatch.Reset();
        }
        #endregion

        #region 栏目运行
        /// <summary>
        /// Chooses the handler from the module number that NaviControl.getModuleID returns for the
        /// column, compared as a string. In most modules a toid means a single record's detail view
        /// and no toid means the paged list. An unknown module number loads nothing.
        /// </summary>
        protected virtual void templatePage_OnLoad()
        {
            switch (NaviControl.getModuleID(naviid))
            {
                case "1": pageList(); break;
                // The pattern here repeats for modules 2 to 6: the detail handler when toid is
                // present, otherwise the list handler.
                case "2": if (toid != "") picInfo(); else picList(); break;
                case "3": if (toid != "") articleInfo(); else articleList(); break;
                case "4": if (toid != "") productInfo(); else productList(); break;
                // Download columns have three cases, checked in order: toid shows the detail page,
                // downid streams the file itself, and neither shows the list.
                case "5": if (toid != "") downloadInfo(); else if (downid != "") _downloadFile(); else DownLoadList(); break;
                case "6": if (toid != "") videoInfo(); else videoList(); break;
                // The jobid test is a separate if, not an else. With toid only, jobInfo runs and
                // then jobList runs as well. With jobid, _jobEngage loads the posting for the
                // application form. With neither, only jobList runs.
                case "7": if (toid != "") jobInfo(); if (jobid != "") _jobEngage(); else jobList(); break;
                case "8": messageList(); break;
                default: break;
            }
        }
        /// <summary>
        /// Form posts inside a column are routed by file name, not by module. rootPath plus "/" is
        /// removed from getFormUrl and the result is lower-cased: with rootPath "/cms",
        /// "/cms/MessageList.aspx" becomes "messagelist.aspx". With an empty rootPath every "/" is
        /// removed. Names that match no case do nothing.
        /// </summary>
        protected virtual void templatePage_OnPost()
        {
            switch (getFormUrl.ToString().Replace(rootPath + "/", "").ToLower())
            {
                case "jobengage.aspx": setJobEngage(); break;
                case "messagelist.aspx": setMessage(); break;
                default: break;
            }
        }
        #endregion

        #region 其他页运行
        /// <summary>
        /// Views outside any column are matched on the same normalized file name. logout.aspx is
        /// handled here, so following a plain link is enough to log a member out.
        /// </summary>
        protected virtual void Page_OnLoad()
        {
            switch (getFormUrl.ToString().Replace(rootPath + "/", "").ToLower())
            {
                case "notice.aspx": getNoticeList(); break;
                case "noticeinfo.aspx": getNoticeInfo(); break;
                case "search.aspx": getSearchInfo(); break;
                case "logout.aspx": logoutMember(); break;
                case "member.aspx": memberInfo(); break;
                case "memberreview.aspx": memberReview(); break;
                case "memberorder.aspx": memberOrder(); break;
                case "memberjobengage.aspx": memberJobEngage(); break;
                default: break;
            }
        }
        /// <summary>
        /// Form posts outside any column: login, registration, and the two member edit forms.
        /// </summary>
        protected virtual void Page_OnPost()
        {
            switch (getFormUrl.ToString().Replace(rootPath + "/", "").ToLower())
            {
                case "login.aspx": setLogin(); break;
                case "register.aspx": setRegister(); break;
                case "memberinfo.aspx": updateMemberInfo(); break;
                case "memberpassword.aspx": updateMemberPassWord(); break;
                default: break;
            }
        }
        #endregion

        #region 通知运行
        /// <summary>
        /// Output fields for the notice handlers. They keep their empty defaults when no handler or
        /// no matching row filled them.
        /// </summary>
        public DataTable _noticeListDat = new DataTable();
        public string _noticeId = string.Empty;
        public string _noticeTitle = string.Empty;
        public string _noticeContent = string.Empty;
        public string _noticeKey = string.Empty;
        public string _noticeDescription = string.Empty;
        public string _noticeClick = string.Empty;
        public string _noticeAddtime = string.Empty;
        public string _noticeUpdatetime = string.Empty;

        public string getNoticePagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/notice/{@page}/" + searchkey + "/";
                }
                else { pageUrl = "/notice-{@page}-" + searchkey + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, 8, _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// Loads one page of notices, newest first with id as a tie breaker, and sets _PageCount
        /// through the ref argument. A url column is then added to the returned table and filled
        /// row by row from getNoticeUrl, so the markup can bind links directly.
        /// </summary>
        private void getNoticeList()
        {
            _noticeListDat = Notice.GetList(8, _PageIndex, "1=1", "addtime desc,id desc", "*", ref _PageCount);
            _noticeListDat.Columns.Add("url", System.Type.GetType("System.String"));
            foreach (System.Data.DataRow dr in _noticeListDat.Rows)
            {
                dr["url"] = this.getNoticeUrl(dr["id"].ToString());
            }
        }
        /// <summary>
        /// Detail view for the notice chosen by toid. Only the first row is used. With no row, the
        /// fields keep their empty defaults and no counter is touched.
        /// </summary>
        private void getNoticeInfo()
        {
            DataTable _dat = Notice.GetList(1, "id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                _noticeId = _dat.Rows[0]["id"].ToString();
                _noticeTitle = _dat.Rows[0]["title"].ToString();
                _noticeContent = _dat.Rows[0]["content"].ToString();
                _noticeKey = _dat.Rows[0]["keyword"].ToString();
                _noticeDescription = _dat.Rows[0]["description"].ToString();
                _noticeClick = _dat.Rows[0]["clicks"].ToString();
                _noticeAddtime = _dat.Rows[0]["addtime"].ToString();
                _noticeUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                // The click counter is read and then written: the stored value plus one is written
                // back, so clicks 41 becomes 42. _noticeClick keeps the 41 that was read before
                // the update.
                Notice.Amend(int.Parse(_noticeId), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        #endregion

        #region 搜索运行
        /// <summary>
        /// The raw key text; unlike the ids, it is not digit-filtered. An empty key becomes "0",
        /// which getSearchInfo reads as no keyword, so a search for the literal text 0 also applies
        /// no keyword filter.
        /// </summary>
        public string searchkey = Utils.getQueryString("key") == "" ? "0" : Utils.getQueryString("key");
        /// <summary>
        /// Module filter, digits only; "0" means all modules.
        /// </summary>
        public string searchmodule = getQueryId("module") == "" ? "0" : getQueryId("module");
        public DataTable _searchListDat = new DataTable();
        public DataTable _searchRelatedListDat = new DataTable();

        public string getSearchPagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/search/{@page}/" + searchkey + "/" + searchmodule + "/";
                }
                else { pageUrl = "/search-{@page}-" + searchkey + "-" + searchmodule + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, ModuleConfig._searchModulePageSize, _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// Searches the view_SearchAll view, optionally loads related past searches, adds link urls
        /// and records the search. If ModuleConfig disables searching, it returns at once, leaving
        /// both tables empty and _PageCount at 0.
        /// </summary>
        private void getSearchInfo()
        {
            if (ModuleConfig._searchModuleIsSearch == false) return;
            // Single quotes are doubled before the key is placed inside the quoted LIKE patterns,
            // so O'Brien becomes O''Brien.
            string safeKey = searchkey.Replace("'", "''");
            // Related terms: up to 8 search-log rows whose keyword or pinyin contains the key and
            // whose result is not '0', most frequent first and then most recent.
            if (ModuleConfig._searchModuleIsRelated == true) _searchRelatedListDat = Visit_Search.GetList(8, "(keyword like '%" + safeKey + "%' or pinyin like '%" + safeKey + "%') and result!='0'", "number desc,updatetime desc");
            // Starting from 1=1 lets each optional filter be appended with a leading "and" in any
            // combination. With key "0" and module "0", the whole view is paged unfiltered.
            string where = "1=1";
            if (searchkey != "0")
            {
                where += " and (title like '%" + safeKey + "%' or content like '%" + safeKey + "%') ";
            }
            if (searchmodule != "0")
            {
                where += " and moduleid=" + searchmodule + " ";
            }
            // _PageCount comes back through ref. The pager property and both logging calls below
            // read it, so those calls must stay after this query.
            _searchListDat = _ViewQuery.GetList("view_SearchAll", ModuleConfig._searchModulePageSize, _PageIndex, where, ModuleConfig._searchModuleOrder, "*", ref _PageCount);
            _searchListDat.Columns.Add("url", System.Type.GetType("System.String"));
            foreach (System.Data.DataRow dr in _searchListDat.Rows)
            {
                // Each result row carries its own naviid, so rows from different modules link into
                // their own columns.
                dr["url"] = this.getNaviUrl(dr["naviid"].ToString(), dr["id"].ToString());
            }
            // The search is recorded even when no keyword was given, under the key "0".
            Search.setSearchVisit(searchkey, _PageCount);
            Search.setSearchTag(searchkey, _PageCount);
        }
        #endregion

        #region 会员运行
        /// <summary>
        /// Lists for the member centre pages. Each is filled only for a logged-in member on its own
        /// page.
        /// </summary>
        public DataTable memberReviewList = new DataTable();
        public DataTable memberOrderList = new DataTable();
        public DataTable memberJobEngageList = new DataTable();

        /// <summary>
        /// Clears the member's login info, then writes a script that alerts the visitor and sends
        /// the browser to /default.aspx. The redirect happens in the browser.
        /// </summary>
        private void logoutMember()
        {
            MemberControl.delLoginInfo();
            Response.Write("<script language='javascript' defer>alert('已成功退出登录');location.href='/default.aspx';</script>");
        }
        /// <summary>
        /// Only guards the page and loads no data. A visitor who is not logged in gets a script
        /// that alerts and sends the browser to the login URL. Nothing ends the response, so the
        /// server still renders the rest of the page.
        /// </summary>
        private void memberInfo()
        {
            if (!_isMemberLogin)
            {
                Response.Write("<script language='javascript' defer>alert('您还没登录！');location.href='" + getUrl("login") + "';</script>");
            }
        }
        /// <summary>
        /// Same login guard. A logged-in member gets every view_ReviewAll row with their memberid,
        /// lowest id first.
        /// </summary>
        private void memberReview()
        {
            if (!_isMemberLogin)
            {
                Response.Write("<script language='javascript' defer>alert('您还没登录！');location.href='" + getUrl("login") + "';</script>");
            }
            else memberReviewList = _ViewQuery.GetList("view_ReviewAll", 0, "*", "memberid=" + _memberID, "id asc");
        }
        /// <summary>
        /// Same login guard; loads the member's product orders, lowest id first.
        /// </summary>
        private void memberOrder()
        {
            if (!_isMemberLogin)
            {
                Response.Write("<script language='javascript' defer>alert('您还没登录！');location.href='" + getUrl("login") + "';</script>");
            }
            else memberOrderList = _getProductOrder(0, "memberid=" + _memberID, "id asc");
        }
        /// <summary>
        /// Same login guard; loads the member's job applications from view_JobEngage.
        /// </summary>
        private void memberJobEngage()
        {
            if (!_isMemberLogin)
            {
                Response.Write("<script language='javascript' defer>alert('您还没登录！');location.href='" + getUrl("login") + "';</script>");
            }
            else memberJobEngageList = _ViewQuery.GetList("view_JobEngage", 0, "*", "memberid=" + _memberID, "id asc");
        }
        /// <summary>
        /// Creates a member from the posted form, logs the new member straight in through the
        /// cookie and sends the browser to the configured page. Closed registration and a taken
        /// member name end with an alert and a step back in browser history.
        /// </summary>
        private void setRegister()
        {
            // ASP.NET reports IsPostBack only for a post that carries the page's own postback
            // fields. This body therefore runs for a form posted as plain HTML, and a server-form
            // postback does nothing here.
            if (!IsPostBack)
            {
                if (ModuleConfig._memberModuleIsReg == false) { Response.Write("<script language='javascript' defer>alert('本站已关闭会员注册，请联系管理员');javascript:history.go(-1);</script>"); return; }
                // 开始注册
                EvneTro.Model.Member mModel = new EvneTro.Model.Member();
                string membername = Utils.getFormString("username_text");
                // The password is stored only as Utils.GetMD5 of the posted text. setLogin and
                // updateMemberPassWord hash the same way before comparing, so all three must keep
                // the same function.
                string password = Utils.GetMD5(Utils.getFormString("pw_text"));
                //判断该用户名是否可用
                bool returnbool = Member.Exists("membername='" + membername.Replace("'", "''") + "'");
                if (!returnbool)
                {
                    // Class, starting gold and audit flag come from ModuleConfig, not from the
                    // form.
                    mModel.classid = ModuleConfig._memberModuleClassId;
                    mModel.membername = membername;
                    mModel.password = password;
                    // A sex_radio value of "1" maps to true; anything else, including a missing
                    // field, maps to false.
                    mModel.sex = Utils.getFormString("sex_radio") == "1" ? true : false;
                    mModel.nicheng = Utils.getFormString("nicheng_text");
                    mModel.realname = Utils.getFormString("realname_text");
                    mModel.age = Utils.getFormInt("age_select");
                    mModel.email = Utils.getFormString("email_text");
                    mModel.seat1 = Utils.getFormInt("seat_Provinces");
                    mModel.seat2 = Utils.getFormInt("seat_Cities");
                    mModel.seat3 = Utils.getFormInt("seat_Districts");
                    mModel.online = Utils.getFormString("onlinetools_text");
                    mModel.phone = Utils.getFormString("phone_text");
                    mModel.gold = ModuleConfig._memberModuleGold;
                    mModel.explain = Utils.getFormString("explain_text");
                    mModel.isaudit = ModuleConfig._memberModuleIsAudit;
                    mModel.addtime = DateTime.Now;
                    mModel.lastlogintime = DateTime.Now;
                    mModel.loginnumber = 0;
                    // On success, ReturnInfo.ReturnValue carries the new member id, which is used
                    // next to reload the stored row.
                    ReturnInfo returnInfo = Member.Add(mModel);
                    if (returnInfo.IsSuccessed)
                    {
                        // The row is reloaded by id because the cookie needs columns such as
                        // classname, seat and ipcity that the model object does not hold.
                        DataTable dt = MemberControl.getMemberInfo("id='" + returnInfo.ReturnValue.ToString() + "'");
                        // The stored sex flag prints as "True" or "False"; "True" becomes 男 (male)
                        // and anything else 女 (female). The same mapping appears in setLogin and
                        // updateMemberInfo.
                        MemberControl.setMemberCookie(dt.Rows[0]["id"].ToString(), dt.Rows[0]["classid"].ToString(), dt.Rows[0]["classname"].ToString(), dt.Rows[0]["membername"].ToString(), dt.Rows[0]["picpath"].ToString(), dt.Rows[0]["realname"].ToString(), dt.Rows[0]["sex"].ToString() == "True" ? "男" : "女", dt.Rows[0]["age"].ToString(), dt.Rows[0]["email"].ToString(), dt.Rows[0]["phone"].ToString(), dt.Rows[0]["seat"].ToString(), dt.Rows[0]["gold"].ToString(), dt.Rows[0]["addtime"].ToString(), dt.Rows[0]["lastlogintime"].ToString(), dt.Rows[0]["lastloginip"].ToString(), dt.Rows[0]["ipcity"].ToString(), dt.Rows[0]["loginnumber"].ToString());
                        // The log text is the member-login message, so a registration shows in the
                        // user log as a login.
                        EvneTro.CoreCalls.UserControl.addUserLog(0, mModel.membername.ToString() + "会员登录", true);
                        Response.Write("<script language='javascript' defer>alert('注册成功');location.href='" + getUrl(ModuleConfig._memberModuleRegJumpUrl) + "';</script>");
                    }
                    else { Response.Write("<script language='javascript' defer>alert('注册失败');javascript:history.go(-1);</script>"); }
                }
                else
                {
                    Response.Write("<script language='javascript' defer>alert('注册的会员名已存在');javascript:history.go(-1);</script>");
                }
            }
        }
        /// <summary>
        /// Unlike the other member posts, login is not wrapped in an IsPostBack check. Name and MD5
        /// of the posted password are matched in one query, and any returned row counts as success.
        /// </summary>
        private void setLogin()
        {
            string membername = Utils.getFormString("username_text");
            string password = Utils.getFormString("pw_text");
            DataTable _dat = MemberControl.getMemberInfo("membername='" + membername.Replace("'", "''") + "' and password='" + Utils.GetMD5(password) + "'");
            if (_dat.Rows.Count > 0)
            {
                int id = int.Parse(_dat.Rows[0]["id"].ToString());
                // Adds one to loginnumber, stamps lastlogintime and adds the login bonus from
                // ModuleConfig, which is a string parsed with int.Parse. For example, loginnumber
                // 4, gold 100 and bonus "5" become 5 and 105.
                Member.Amend(id, new string[] { "loginnumber", "lastlogintime", "gold" }, new object[] { int.Parse(_dat.Rows[0]["loginnumber"].ToString()) + 1, DateTime.Now.ToString(), int.Parse(_dat.Rows[0]["gold"].ToString()) + int.Parse(ModuleConfig._memberModuleLoginGold) });
                // The cookie is filled from the row read before the update, so it carries the old
                // login count, gold and last login time.
                MemberControl.setMemberCookie(_dat.Rows[0]["id"].ToString(), _dat.Rows[0]["classid"].ToString(), _dat.Rows[0]["classname"].ToString(), _dat.Rows[0]["membername"].ToString(), _dat.Rows[0]["picpath"].ToString(), _dat.Rows[0]["realname"].ToString(), _dat.Rows[0]["sex"].ToString() == "True" ? "男" : "女", _dat.Rows[0]["age"].ToString(), _dat.Rows[0]["email"].ToString(), _dat.Rows[0]["phone"].ToString(), _dat.Rows[0]["seat"].ToString(), _dat.Rows[0]["gold"].ToString(), _dat.Rows[0]["addtime"].ToString(), _dat.Rows[0]["lastlogintime"].ToString(), _dat.Rows[0]["lastloginip"].ToString(), _dat.Rows[0]["ipcity"].ToString(), _dat.Rows[0]["loginnumber"].ToString());
                EvneTro.CoreCalls.UserControl.addUserLog(0, membername + "会员登录!", true);
                // Response.Redirect ends the request here, so OnLoad's visit record and timer do
                // not run after a successful login.
                Response.Redirect(getUrl(ModuleConfig._memberModuleLoginJumpUrl));
            }
            else
            {
                Response.Write("<script language='javascript' defer>alert('用户名或密码错误');javascript:history.go(-1);</script>");
            }
        }
        /// <summary>
        /// Saves the editable profile fields for the logged-in member, then rebuilds the login
        /// cookie so it shows the new values.
        /// </summary>
        private void updateMemberInfo()
        {
            if (!IsPostBack)
            {
                // Visitors who are not logged in are sent to the login page before any record is
                // read.
                if (!_isMemberLogin) { Response.Write("<script language='javascript' defer>alert('请先登录后再操作');location.href='" + getUrl("login") + "';</script>"); return; }
                EvneTro.Model.Member mModel = new EvneTro.Model.Member();
                // Starts from the stored record, so the columns this form does not post (name,
                // password, email, seat, gold) keep their values when Member.Update writes the
                // whole model.
                mModel = Member.GetModel("id", int.Parse(_memberID));
                // classid is reset to the configured registration class on every profile save.
                mModel.classid = ModuleConfig._memberModuleClassId;
                mModel.sex = Utils.getFormString("sex_radio") == "1" ? true : false;
                mModel.nicheng = Utils.getFormString("nicheng_text");
                mModel.realname = Utils.getFormString("realname_text");
                mModel.age = Utils.getFormInt("age_select");
                mModel.online = Utils.getFormString("onlinetools_text");
                mModel.phone = Utils.getFormString("phone_text");
                mModel.explain = Utils.getFormString("explain_text");
                if (Member.Update(mModel) == true)
                {
                    // Clears the cookie and rebuilds it from a fresh read, so the member stays
                    // logged in with the updated profile.
                    MemberControl.delLoginInfo();
                    DataTable dt = MemberControl.getMemberInfo("id='" + mModel.id.ToString() + "'");
                    MemberControl.setMemberCookie(dt.Rows[0]["id"].ToString(), dt.Rows[0]["classid"].ToString(), dt.Rows[0]["classname"].ToString(), dt.Rows[0]["membername"].ToString(), dt.Rows[0]["picpath"].ToString(), dt.Rows[0]["realname"].ToString(), dt.Rows[0]["sex"].ToString() == "True" ? "男" : "女", dt.Rows[0]["age"].ToString(), dt.Rows[0]["email"].ToString(), dt.Rows[0]["phone"].ToString(), dt.Rows[0]["seat"].ToString(), dt.Rows[0]["gold"].ToString(), dt.Rows[0]["addtime"].ToString(), dt.Rows[0]["lastlogintime"].ToString(), dt.Rows[0]["lastloginip"].ToString(), dt.Rows[0]["ipcity"].ToString(), dt.Rows[0]["loginnumber"].ToString());
                    Response.Write("<script language='javascript' defer>alert('会员资料更新成功');location.href='" + getUrl("memberinfo") + "';</script>");
                }
                else { Response.Write("<script language='javascript' defer>alert('更新失败');javascript:history.go(-1);</script>"); }
            }
        }
        /// <summary>
        /// Changes the password only after the current one is confirmed, then logs the member out.
        /// </summary>
        private void updateMemberPassWord()
        {
            if (!IsPostBack)
            {
                if (!_isMemberLogin) { Response.Write("<script language='javascript' defer>alert('请先登录后再操作');location.href='" + getUrl("login") + "';</script>"); return; }
                // Checks the current password by hashing password0_text and looking for a row with
                // the logged-in name and that hash.
                string membername = _memberName;
                string password = Utils.GetMD5(Utils.getFormString("password0_text"));
                //判断当前密码是否正确
                bool returnbool = Member.Exists("membername='" + membername.Replace("'", "''") + "' and password='" + password.Replace("'", "''") + "'");
                if (returnbool)
                {
                    EvneTro.Model.Member mModel = new EvneTro.Model.Member();
                    mModel = Member.GetModel("id", int.Parse(_memberID));
                    // The new hash is built from password1_text alone; no other password field is
                    // read.
                    mModel.password = Utils.GetMD5(Utils.getFormString("password1_text"));
                    if (Member.Update(mModel) == true)
                    {
                        // Removing the login info forces the member to log in again with the new
                        // password.
                        MemberControl.delLoginInfo();
                        Response.Write("<script language='javascript' defer>alert('登录密码更新成功，请重新登录');location.href='" + getUrl("login") + "';</script>");
                    }
                    else { Response.Write("<script language='javascript' defer>alert('密码更新失败');javascript:history.go(-1);</script>"); }
                }
                else
                {
                    Response.Write("<script language='javascript' defer>alert('当前登录密码输入有误');javascript:history.go(-1);</script>");
                }
            }
        }
        #endregion

        #region 单页运行
        /// <summary>
        /// Output fields for the single-page module, filled by pageList.
        /// </summary>
        public string _pageID = string.Empty;
        public string _pageName = string.Empty;
        public string _pageContent = string.Empty;
        public string _pageImg = string.Empty;
        public string _pageNaviid = string.Empty;
        public string _pageClicks = string.Empty;
        public string _pageAddtime = string.Empty;
        public string _pageUpdatetime = string.Empty;
        public string _pageMemberID = string.Empty;
        public string _pageUserID = string.Empty;
        public string _pageMemberName = string.Empty;
        public string _pageUserName = string.Empty;
        public string _pageItemCount = string.Empty;
        public DataTable _pageItemListDat = new DataTable();
        /// <summary>
        /// Single-page module: the first view_Page row for the column fills the fields and its
        /// items are loaded. When enabled, the click counter is raised by one. The update's filter
        /// is naviid, so it applies to every Page row of the column, not only the id just read.
        /// </summary>
        private void pageList()
        {
            DataTable _dat = _ViewQuery.GetList("view_Page", 1, "*", "naviid=" + naviid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                _pageID = _dat.Rows[0]["id"].ToString();
                _pageName = _dat.Rows[0]["title"].ToString();
                _pageContent = _dat.Rows[0]["content"].ToString();
                _pageImg = _dat.Rows[0]["picpath"].ToString();
                _pageNaviid = _dat.Rows[0]["naviid"].ToString();
                _pageClicks = _dat.Rows[0]["clicks"].ToString();
                _pageAddtime = _dat.Rows[0]["addtime"].ToString();
                _pageUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _pageMemberID = _dat.Rows[0]["memberid"].ToString();
                _pageUserID = _dat.Rows[0]["userid"].ToString();
                _pageMemberName = _dat.Rows[0]["membername"].ToString();
                _pageUserName = _dat.Rows[0]["username"].ToString();
                _pageItemCount = _dat.Rows[0]["pageitemnumber"].ToString();
                // The item list is keyed on the page id just read. orderid desc puts higher sort
                // values first, then newer entries.
                _pageItemListDat = this._getPageItem(0, "pageid=" + _dat.Rows[0]["id"].ToString(), "orderid desc,addtime desc,id asc");
                if (ModuleConfig._pageModuleIsClicks) EvneTro.Data.Page.Amend("naviid=" + naviid, "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        #endregion

        #region 图片运行
        /// <summary>
        /// Output fields for picture columns, filled by picList or picInfo.
        /// </summary>
        public DataTable _picListDat = new DataTable();
        public string _picID = string.Empty;
        public string _picTitle = string.Empty;
        public string _picT_isbold = string.Empty;
        public string _picT_color = string.Empty;
        public string _picContent = string.Empty;
        public string _picNaviid = string.Empty;
        public string _picKeyword = string.Empty;
        public string _picDescription = string.Empty;
        public string _picAddtime = string.Empty;
        public string _picUpdatetime = string.Empty;
        public string _picPicpath = string.Empty;
        public string _picClicks = string.Empty;
        public string _picRewrite = string.Empty;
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
        public string _picAttribute1 = string.Empty;
        public string _picAttribute2 = string.Empty;
        public string _picAttribute3 = string.Empty;
        public string _picAttribute4 = string.Empty;
        public string _picAttribute5 = string.Empty;
        public string _picAttribute6 = string.Empty;
        public string _picAttribute7 = string.Empty;
        public string _picAttribute8 = string.Empty;
        public string _picNumber = string.Empty;
        public string _picMemberID = string.Empty;
        public string _picUserID = string.Empty;
        public string _picMemberName = string.Empty;
        public string _picUserName = string.Empty;
        /// <summary>
        /// The prev/next links are appended with +=. Each request builds a new page object with
        /// these fields empty, and picInfo runs once, so the += works as a plain assignment.
        /// </summary>
        public string _PicPrev = string.Empty;
        public string _PicNext = string.Empty;
        public DataTable _picSetListDat = new DataTable();

        public string getPicPagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}" + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._picModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// setUrlRow gives every row a url column that the markup uses for links.
        /// </summary>
        private void picList()
        {
            _picListDat = setUrlRow(_ViewQuery.GetList("view_pic", getPagesize(naviid) == 0 ? ModuleConfig._picModulePageSize : getPagesize(naviid), _PageIndex, "naviid=" + naviid, ModuleConfig._picModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Detail view for the picture record given by toid, limited to the current column. It also
        /// builds prev/next links, loads the picture set and raises the click counter.
        /// </summary>
        private void picInfo()
        {
            //读取主页面的详细内容
            DataTable _dat = _getPic(1, "naviid=" + naviid + " and id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                // A non-empty jumplink sends the visitor straight on. Response.Redirect ends the
                // request, so no fields are filled and no clicks are counted.
                if (_dat.Rows[0]["jumplink"].ToString().Trim() != "") Response.Redirect(_dat.Rows[0]["jumplink"].ToString());
                _picID = _dat.Rows[0]["id"].ToString();
                _picTitle = _dat.Rows[0]["title"].ToString();
                _picT_isbold = _dat.Rows[0]["t_isbold"].ToString();
                _picT_color = _dat.Rows[0]["t_color"].ToString();
                _picContent = _dat.Rows[0]["content"].ToString();
                _picNaviid = _dat.Rows[0]["naviid"].ToString();
                _picKeyword = _dat.Rows[0]["keyword"].ToString();
                _picDescription = _dat.Rows[0]["description"].ToString();
                _picAddtime = _dat.Rows[0]["addtime"].ToString();
                _picUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _picPicpath = _dat.Rows[0]["picpath"].ToString();
                _picRewrite = _dat.Rows[0]["rewrite"].ToString();
                _picClicks = _dat.Rows[0]["clicks"].ToString();
                _picValue1 = _dat.Rows[0]["value1"].ToString();
                _picValue2 = _dat.Rows[0]["value2"].ToString();
                _picValue3 = _dat.Rows[0]["value3"].ToString();
                _picValue4 = _dat.Rows[0]["value4"].ToString();
                _picValue5 = _dat.Rows[0]["value5"].ToString();
                _picValue6 = _dat.Rows[0]["value6"].ToString();
                _picValue7 = _dat.Rows[0]["value7"].ToString();
                _picValue8 = _dat.Rows[0]["value8"].ToString();
                _picValue9 = _dat.Rows[0]["value9"].ToString();
                _picValue10 = _dat.Rows[0]["value10"].ToString();
                _picValue11 = _dat.Rows[0]["value11"].ToString();
                _picValue12 = _dat.Rows[0]["value12"].ToString();
                _picValue13 = _dat.Rows[0]["value13"].ToString();
                _picValue14 = _dat.Rows[0]["value14"].ToString();
                _picValue15 = _dat.Rows[0]["value15"].ToString();
                _picValue16 = _dat.Rows[0]["value16"].ToString();
                _picValue17 = _dat.Rows[0]["value17"].ToString();
                _picValue18 = _dat.Rows[0]["value18"].ToString();
                _picValue19 = _dat.Rows[0]["value19"].ToString();
                _picValue20 = _dat.Rows[0]["value20"].ToString();
                _picAttribute1 = _dat.Rows[0]["attribute1"].ToString();
                _picAttribute2 = _dat.Rows[0]["attribute2"].ToString();
                _picAttribute3 = _dat.Rows[0]["attribute3"].ToString();
                _picAttribute4 = _dat.Rows[0]["attribute4"].ToString();
                _picAttribute5 = _dat.Rows[0]["attribute5"].ToString();
                _picAttribute6 = _dat.Rows[0]["attribute6"].ToString();
                _picAttribute7 = _dat.Rows[0]["attribute7"].ToString();
                _picAttribute8 = _dat.Rows[0]["attribute8"].ToString();
                _picNumber = _dat.Rows[0]["picnumber"].ToString();
                _picMemberID = _dat.Rows[0]["memberid"].ToString();
                _picUserID = _dat.Rows[0]["userid"].ToString();
                _picMemberName = _dat.Rows[0]["membername"].ToString();
                _picUserName = _dat.Rows[0]["username"].ToString();
                //上一篇
                DataTable _datPrev = setUrlRow(Pic.GetPrev("id", int.Parse(_picID), "naviid=" + naviid));
                // GetPrev and GetNext fetch the neighbouring record by id within the same column,
                // and setUrlRow gives them a url column. Without a neighbour, the text 最前一个了 or
                // 最后一个了 ("already the first" / "already the last") is shown instead of a link.
                if (_datPrev.Rows.Count > 0)
                {
                    _PicPrev += "<a href=\"" + _datPrev.Rows[0]["url"].ToString() + "\">" + _datPrev.Rows[0]["title"].ToString() + "</a>";
                }
                else { _PicPrev += "最前一个了"; }
                DataTable _datNext = setUrlRow(Pic.GetNext("id", int.Parse(_picID), "naviid=" + naviid));
                if (_datNext.Rows.Count > 0)
                {
                    _PicNext += "<a href=\"" + _datNext.Rows[0]["url"].ToString() + "\">" + _datNext.Rows[0]["title"].ToString() + "</a>";
                }
                else { _PicNext += "最后一个了"; }
                // Extra pictures belonging to this record, newest first.
                _picSetListDat = _getPicSet(0, "naviid=" + naviid + " and picid=" + _picID, "addtime desc,id asc");
                // Read-then-write counter when enabled, as in getNoticeInfo; _picClicks keeps the
                // value from before the increment.
                if (ModuleConfig._picModuleClick) Pic.Amend(int.Parse(_picID), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        #endregion

        #region 文章运行
        /// <summary>
        /// Output fields for article columns, filled by articleList or articleInfo.
        /// </summary>
        public DataTable _articleListDat = new DataTable();
        public string _artId = string.Empty;
        public string _artTitle = string.Empty;
        public string _artContent = string.Empty;
        public string _artAuthor = string.Empty;
        public string _artSource = string.Empty;
        public string _artPic = string.Empty;
        public string _artKey = string.Empty;
        public string _artDescription = string.Empty;
        public string _artClick = string.Empty;
        public string _artAddtime = string.Empty;
        public string _artUpdatetime = string.Empty;
        public string _artNaviid = string.Empty;
        public string _artT_isbold = string.Empty;
        public string _artT_color = string.Empty;
        public string _artRewrite = string.Empty;
        public string _artJumplink = string.Empty;
        public string _artAttribute1 = string.Empty;
        public string _artAttribute2 = string.Empty;
        public string _artAttribute3 = string.Empty;
        public string _artAttribute4 = string.Empty;
        public string _artAttribute5 = string.Empty;
        public string _artAttribute6 = string.Empty;
        public string _artAttribute7 = string.Empty;
        public string _artAttribute8 = string.Empty;
        public string _artReviewNumber = string.Empty;
        public string _artPicNumber = string.Empty;
        public string _artMemberID = string.Empty;
        public string _artUserID = string.Empty;
        public string _artMemberName = string.Empty;
        public string _artUserName = string.Empty;
        public string _artPrev = string.Empty;
        public string _artNext = string.Empty;
        public DataTable _articlePicDat = new DataTable();

        /// <summary>
        /// Same link shapes and page-size fallback as the picture pager, using the article module
        /// default.
        /// </summary>
        public string getArticlePagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}" + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._articleModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// One page of the column's articles in the configured order, with url columns added.
        /// </summary>
        private void articleList()
        {
            _articleListDat = setUrlRow(_ViewQuery.GetList("view_Article", getPagesize(naviid) == 0 ? ModuleConfig._articleModulePageSize : getPagesize(naviid), _PageIndex, "naviid=" + naviid + "", ModuleConfig._articleModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Article detail, following the same steps as picInfo: jumplink redirect, field copy,
        /// prev/next links, attached pictures and an optional click count.
        /// </summary>
        private void articleInfo()
        {
            //读取主页面的详细内容
            DataTable _dat = _getArticle(1, "naviid=" + naviid + " and id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                // A redirect here ends the request before any field is set.
                if (_dat.Rows[0]["jumplink"].ToString().Trim() != "") Response.Redirect(_dat.Rows[0]["jumplink"].ToString());
                _artId = _dat.Rows[0]["id"].ToString();
                _artTitle = _dat.Rows[0]["title"].ToString();
                _artContent = _dat.Rows[0]["content"].ToString();
                _artAuthor = _dat.Rows[0]["author"].ToString();
                _artSource = _dat.Rows[0]["source"].ToString();
                _artPic = _dat.Rows[0]["picpath"].ToString();
                _artKey = _dat.Rows[0]["keyword"].ToString();
                _artDescription = _dat.Rows[0]["description"].ToString();
                _artClick = _dat.Rows[0]["clicks"].ToString();
                _artAddtime = _dat.Rows[0]["addtime"].ToString();
                _artUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _artNaviid = _dat.Rows[0]["naviid"].ToString();
                _artT_isbold = _dat.Rows[0]["t_isbold"].ToString();
                _artT_color = _dat.Rows[0]["t_color"].ToString();
                _artRewrite = _dat.Rows[0]["rewrite"].ToString();
                _artJumplink = _dat.Rows[0]["jumplink"].ToString();
                _artAttribute1 = _dat.Rows[0]["attribute1"].ToString();
                _artAttribute2 = _dat.Rows[0]["attribute2"].ToString();
                _artAttribute3 = _dat.Rows[0]["attribute3"].ToString();
                _artAttribute4 = _dat.Rows[0]["attribute4"].ToString();
                _artAttribute5 = _dat.Rows[0]["attribute5"].ToString();
                _artAttribute6 = _dat.Rows[0]["attribute6"].ToString();
                _artAttribute7 = _dat.Rows[0]["attribute7"].ToString();
                _artAttribute8 = _dat.Rows[0]["attribute8"].ToString();
                _artReviewNumber = _dat.Rows[0]["review"].ToString();
                _artPicNumber = _dat.Rows[0]["picnumber"].ToString();
                _artMemberID = _dat.Rows[0]["memberid"].ToString();
                _artUserID = _dat.Rows[0]["userid"].ToString();
                _artMemberName = _dat.Rows[0]["membername"].ToString();
                _artUserName = _dat.Rows[0]["username"].ToString();
                //上一篇
                DataTable _datPrev = setUrlRow(Article.GetPrev("id", int.Parse(_artId), "naviid=" + naviid));
                // The neighbour lookup is limited to this column. The fallback texts 最前一篇了 and
                // 最后一篇了 mean "already the first / last article".
                if (_datPrev.Rows.Count > 0)
                {
                    _artPrev += "<a href=\"" + _datPrev.Rows[0]["url"].ToString() + "\">" + _datPrev.Rows[0]["title"].ToString() + "</a>";
                }
                else { _artPrev += "最前一篇了"; }
                DataTable _datNext = setUrlRow(Article.GetNext("id", int.Parse(_artId), "naviid=" + naviid));
                if (_datNext.Rows.Count > 0)
                {
                    _artNext += "<a href=\"" + _datNext.Rows[0]["url"].ToString() + "\">" + _datNext.Rows[0]["title"].ToString() + "</a>";
                }
                else { _artNext += "最后一篇了"; }
                // Pictures attached to this article, newest first.
                _articlePicDat = _getArticlePic(0, "naviid=" + naviid + " and articleid=" + _artId, "addtime desc,id asc");
                // Counter update when enabled; _artClick holds the count from before it.
                if (ModuleConfig._articleModuleClick) Article.Amend(int.Parse(_artId), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        #endregion

        #region 产品运行
        /// <summary>
        /// Output fields for product columns, filled by productList or productInfo.
        /// </summary>
        public DataTable _productListDat = new DataTable();
        public string _proID = string.Empty;
        public string _proTitle = string.Empty;
        public string _proT_isbold = string.Empty;
        public string _proT_color = string.Empty;
        public string _proContent = string.Empty;
        public string _proNaviid = string.Empty;
        public string _proClassid = string.Empty;
        public string _proBrandid = string.Empty;
        public string _proPicpath = string.Empty;
        public string _proPrice = string.Empty;
        public string _proKeyword = string.Empty;
        public string _proDescription = string.Empty;
        public string _proClicks = string.Empty;
        public string _proAddtime = string.Empty;
        public string _proUpdatetime = string.Empty;
        public string _proRewrite = string.Empty;
        public string _proValue1 = string.Empty;
        public string _proValue2 = string.Empty;
        public string _proValue3 = string.Empty;
        public string _proValue4 = string.Empty;
        public string _proValue5 = string.Empty;
        public string _proValue6 = string.Empty;
        public string _proValue7 = string.Empty;
        public string _proValue8 = string.Empty;
        public string _proValue9 = string.Empty;
        public string _proValue10 = string.Empty;
        public string _proValue11 = string.Empty;
        public string _proValue12 = string.Empty;
        public string _proValue13 = string.Empty;
        public string _proValue14 = string.Empty;
        public string _proValue15 = string.Empty;
        public string _proValue16 = string.Empty;
        public string _proValue17 = string.Empty;
        public string _proValue18 = string.Empty;
        public string _proValue19 = string.Empty;
        public string _proValue20 = string.Empty;
        public string _proAttribute1 = string.Empty;
        public string _proAttribute2 = string.Empty;
        public string _proAttribute3 = string.Empty;
        public string _proAttribute4 = string.Empty;
        public string _proAttribute5 = string.Empty;
        public string _proAttribute6 = string.Empty;
        public string _proAttribute7 = string.Empty;
        public string _proAttribute8 = string.Empty;
        public string _proClassName = string.Empty;
        public string _proBrandName = string.Empty;
        public string _proReviewNumber = string.Empty;
        public string _proPicNumber = string.Empty;
        public string _proMemberID = string.Empty;
        public string _proUserID = string.Empty;
        public string _proMemberName = string.Empty;
        public string _proUserName = string.Empty;
        public string _proPrev = string.Empty;
        public string _proNext = string.Empty;
        public DataTable _productItemDat = new DataTable();
        public DataTable _productPicDat = new DataTable();

        public string getProPagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/" + classid + "/" + brandid + "/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}-" + classid + "-" + brandid + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._productModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// Builds the product filter from the column and optional class and brand ids, then loads
        /// one page with url columns added.
        /// </summary>
        private void productList()
        {
            string where = " naviid=" + naviid + " ";
            // A class matches either the product's own class or its parent, so choosing a parent
            // class also lists products of its direct sub-classes. For classid 3 this adds "and
            // (classid=3 or classparent=3)".
            if (classid != "0")
            {
                where += " and (classid=" + classid + " or classparent=" + classid + ") ";
            }
            // The brand filter works the same way and is combined with the class filter by AND.
            if (brandid != "0")
            {
                where += " and (brandid=" + brandid + " or brandparent=" + brandid + ") ";
            }
            _productListDat = setUrlRow(_ViewQuery.GetList("view_Product", getPagesize(naviid) == 0 ? ModuleConfig._productModulePageSize : getPagesize(naviid), _PageIndex, where, ModuleConfig._productModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Product detail, as in picInfo, adding class and brand names, the item list and the
        /// picture list.
        /// </summary>
        private void productInfo()
        {
            //读取主页面的详细内容
            DataTable _dat = _getProduct(1, "naviid=" + naviid + " and id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                // A non-empty jumplink redirects and ends the request before any field is set.
                if (_dat.Rows[0]["jumplink"].ToString().Trim() != "") Response.Redirect(_dat.Rows[0]["jumplink"].ToString());
                _proID = _dat.Rows[0]["id"].ToString();
                _proTitle = _dat.Rows[0]["title"].ToString();
                _proT_isbold = _dat.Rows[0]["t_isbold"].ToString();
                _proT_color = _dat.Rows[0]["t_color"].ToString();
                _proContent = _dat.Rows[0]["content"].ToString();
                _proNaviid = _dat.Rows[0]["naviid"].ToString();
                _proClassid = _dat.Rows[0]["classid"].ToString();
                _proBrandid = _dat.Rows[0]["brandid"].ToString();
                _proPicpath = _dat.Rows[0]["picpath"].ToString();
                _proKeyword = _dat.Rows[0]["keyword"].ToString();
                _proDescription = _dat.Rows[0]["description"].ToString();
                _proClicks = _dat.Rows[0]["clicks"].ToString();
                _proAddtime = _dat.Rows[0]["addtime"].ToString();
                _proPrice = _dat.Rows[0]["price"].ToString();
                _proUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _proRewrite = _dat.Rows[0]["rewrite"].ToString();
                _proValue1 = _dat.Rows[0]["value1"].ToString();
                _proValue2 = _dat.Rows[0]["value2"].ToString();
                _proValue3 = _dat.Rows[0]["value3"].ToString();
                _proValue4 = _dat.Rows[0]["value4"].ToString();
                _proValue5 = _dat.Rows[0]["value5"].ToString();
                _proValue6 = _dat.Rows[0]["value6"].ToString();
                _proValue7 = _dat.Rows[0]["value7"].ToString();
                _proValue8 = _dat.Rows[0]["value8"].ToString();
                _proValue9 = _dat.Rows[0]["value9"].ToString();
                _proValue10 = _dat.Rows[0]["value10"].ToString();
                _proValue11 = _dat.Rows[0]["value11"].ToString();
                _proValue12 = _dat.Rows[0]["value12"].ToString();
                _proValue13 = _dat.Rows[0]["value13"].ToString();
                _proValue14 = _dat.Rows[0]["value14"].ToString();
                _proValue15 = _dat.Rows[0]["value15"].ToString();
                _proValue16 = _dat.Rows[0]["value16"].ToString();
                _proValue17 = _dat.Rows[0]["value17"].ToString();
                _proValue18 = _dat.Rows[0]["value18"].ToString();
                _proValue19 = _dat.Rows[0]["value19"].ToString();
                _proValue20 = _dat.Rows[0]["value20"].ToString();
                _proAttribute1 = _dat.Rows[0]["attribute1"].ToString();
                _proAttribute2 = _dat.Rows[0]["attribute2"].ToString();
                _proAttribute3 = _dat.Rows[0]["attribute3"].ToString();
                _proAttribute4 = _dat.Rows[0]["attribute4"].ToString();
                _proAttribute5 = _dat.Rows[0]["attribute5"].ToString();
                _proAttribute6 = _dat.Rows[0]["attribute6"].ToString();
                _proAttribute7 = _dat.Rows[0]["attribute7"].ToString();
                _proAttribute8 = _dat.Rows[0]["attribute8"].ToString();
                _proReviewNumber = _dat.Rows[0]["review"].ToString();
                _proPicNumber = _dat.Rows[0]["picnumber"].ToString();
                _proMemberID = _dat.Rows[0]["memberid"].ToString();
                _proUserID = _dat.Rows[0]["userid"].ToString();
                _proMemberName = _dat.Rows[0]["membername"].ToString();
                _proUserName = _dat.Rows[0]["username"].ToString();
                _proClassName = _dat.Rows[0]["classname"].ToString();
                _proBrandName = _dat.Rows[0]["brandname"].ToString();
                //上一篇
                DataTable _datPrev = setUrlRow(Product.GetPrev("id", int.Parse(_proID), "naviid=" + naviid));
                if (_datPrev.Rows.Count > 0)
                {
                    _proPrev += "<a href=\"" + _datPrev.Rows[0]["url"].ToString() + "\">" + _datPrev.Rows[0]["title"].ToString() + "</a>";
                }
                else { _proPrev += "最前一篇了"; }
                DataTable _datNext = setUrlRow(Product.GetNext("id", int.Parse(_proID), "naviid=" + naviid));
                if (_datNext.Rows.Count > 0)
                {
                    _proNext += "<a href=\"" + _datNext.Rows[0]["url"].ToString() + "\">" + _datNext.Rows[0]["title"].ToString() + "</a>";
                }
                else { _proNext += "最后一篇了"; }
                // Here the click count is written before the items and pictures are loaded.
                // _proClicks keeps the count from before the update.
                if (ModuleConfig._productModuleClick) Product.Amend(int.Parse(_proID), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
                // Product items sorted by orderid, higher values first.
                _productItemDat = _getProductItem(0, "productid=" + _proID, "orderid desc,id asc");
                _productPicDat = _getProductPic(0, "naviid=" + naviid + " and productid=" + _proID, "addtime desc,id asc");
            }
        }
        #endregion

        #region 下载运行
        /// <summary>
        /// Output fields for download columns, filled by DownLoadList or downloadInfo.
        /// </summary>
        public DataTable _downloadListDat = new DataTable();
        public string _downloadID = string.Empty;
        public string _downloadNaviid = string.Empty;
        public string _downloadClassid = string.Empty;
        public string _downloadTitle = string.Empty;
        public string _downloadT_isbold = string.Empty;
        public string _downloadT_color = string.Empty;
        public string _downloadContent = string.Empty;
        public string _downloadPicpath = string.Empty;
        public string _downloadClicks = string.Empty;
        public string _downloadClicksdown = string.Empty;
        public string _downloadKeyword = string.Empty;
        public string _downloadDescription = string.Empty;
        public string _downloadRewrite = string.Empty;
        public string _downloadFilename = string.Empty;
        public string _downloadFilesuffix = string.Empty;
        public string _downloadFilesize = string.Empty;
        public string _downloadFilepath = string.Empty;
        public string _downloadJumplink = string.Empty;
        public string _downloadMemberclassid = string.Empty;
        public string _downloadAddtime = string.Empty;
        public string _downloadUpdatetime = string.Empty;
        public string _downloadAttribute1 = string.Empty;
        public string _downloadAttribute2 = string.Empty;
        public string _downloadAttribute3 = string.Empty;
        public string _downloadAttribute4 = string.Empty;
        public string _downloadAttribute5 = string.Empty;
        public string _downloadAttribute6 = string.Empty;
        public string _downloadAttribute7 = string.Empty;
        public string _downloadAttribute8 = string.Empty;
        public string _downloadValue1 = string.Empty;
        public string _downloadValue2 = string.Empty;
        public string _downloadValue3 = string.Empty;
        public string _downloadValue4 = string.Empty;
        public string _downloadValue5 = string.Empty;
        public string _downloadValue6 = string.Empty;
        public string _downloadValue7 = string.Empty;
        public string _downloadValue8 = string.Empty;
        public string _downloadValue9 = string.Empty;
        public string _downloadValue10 = string.Empty;
        public string _downloadValue11 = string.Empty;
        public string _downloadValue12 = string.Empty;
        public string _downloadValue13 = string.Empty;
        public string _downloadValue14 = string.Empty;
        public string _downloadValue15 = string.Empty;
        public string _downloadValue16 = string.Empty;
        public string _downloadValue17 = string.Empty;
        public string _downloadValue18 = string.Empty;
        public string _downloadValue19 = string.Empty;
        public string _downloadValue20 = string.Empty;
        public string _downClassName = string.Empty;
        public string _downReviewNumber = string.Empty;
        public string _downPicNumber = string.Empty;
        public string _downMemberID = string.Empty;
        public string _downUserID = string.Empty;
        public string _downMemberName = string.Empty;
        public string _downUserName = string.Empty;
        public string _downMemberClassName = string.Empty;
        public string _downPrev = string.Empty;
        public string _downNext = string.Empty;
        public DataTable _downloadPicDat = new DataTable();

        public string getDownLoadPagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/" + classid + "/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}-" + classid + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._downloadModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// Download list for the column, optionally limited to one class.
        /// </summary>
        private void DownLoadList()
        {
            string where = " naviid=" + naviid + " ";
            // Unlike products, this is an exact class match, so parent classes do not include
            // their children.
            if (classid != "0") where += " and classid=" + classid + " ";
            _downloadListDat = setUrlRow(_ViewQuery.GetList("view_Download", getPagesize(naviid) == 0 ? ModuleConfig._downloadModulePageSize : getPagesize(naviid), _PageIndex, where, ModuleConfig._downloadModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Download detail page, as in picInfo. It only shows the record; the file itself is sent
        /// by _downloadFile.
        /// </summary>
        private void downloadInfo()
        {
            //读取主页面的详细内容
            DataTable _dat = _getDownload(1, "naviid=" + naviid + " and id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                // A non-empty jumplink redirects and ends the request before any field is set.
                if (_dat.Rows[0]["jumplink"].ToString().Trim() != "") Response.Redirect(_dat.Rows[0]["jumplink"].ToString());
                _downloadID = _dat.Rows[0]["id"].ToString();
                _downloadNaviid = _dat.Rows[0]["naviid"].ToString();
                _downloadClassid = _dat.Rows[0]["classid"].ToString();
                _downloadTitle = _dat.Rows[0]["title"].ToString();
                _downloadT_isbold = _dat.Rows[0]["t_isbold"].ToString();
                _downloadT_color = _dat.Rows[0]["t_color"].ToString();
                _downloadContent = _dat.Rows[0]["content"].ToString();
                _downloadPicpath = _dat.Rows[0]["picpath"].ToString();
                _downloadClicks = _dat.Rows[0]["clicks"].ToString();
                _downloadClicksdown = _dat.Rows[0]["clicksdown"].ToString();
                _downloadKeyword = _dat.Rows[0]["keyword"].ToString();
                _downloadDescription = _dat.Rows[0]["description"].ToString();
                _downloadRewrite = _dat.Rows[0]["rewrite"].ToString();
                _downloadFilename = _dat.Rows[0]["filename"].ToString();
                _downloadFilesuffix = _dat.Rows[0]["filesuffix"].ToString();
                _downloadFilesize = _dat.Rows[0]["filesize"].ToString();
                _downloadFilepath = _dat.Rows[0]["filepath"].ToString();
                _downloadJumplink = _dat.Rows[0]["jumplink"].ToString();
                _downloadMemberclassid = _dat.Rows[0]["memberclassid"].ToString();
                _downloadAddtime = _dat.Rows[0]["addtime"].ToString();
                _downloadUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _downloadAttribute1 = _dat.Rows[0]["attribute1"].ToString();
                _downloadAttribute2 = _dat.Rows[0]["attribute2"].ToString();
                _downloadAttribute3 = _dat.Rows[0]["attribute3"].ToString();
                _downloadAttribute4 = _dat.Rows[0]["attribute4"].ToString();
                _downloadAttribute5 = _dat.Rows[0]["attribute5"].ToString();
                _downloadAttribute6 = _dat.Rows[0]["attribute6"].ToString();
                _downloadAttribute7 = _dat.Rows[0]["attribute7"].ToString();
                _downloadAttribute8 = _dat.Rows[0]["attribute8"].ToString();
                _downloadValue1 = _dat.Rows[0]["value1"].ToString();
                _downloadValue2 = _dat.Rows[0]["value2"].ToString();
                _downloadValue3 = _dat.Rows[0]["value3"].ToString();
                _downloadValue4 = _dat.Rows[0]["value4"].ToString();
                _downloadValue5 = _dat.Rows[0]["value5"].ToString();
                _downloadValue6 = _dat.Rows[0]["value6"].ToString();
                _downloadValue7 = _dat.Rows[0]["value7"].ToString();
                _downloadValue8 = _dat.Rows[0]["value8"].ToString();
                _downloadValue9 = _dat.Rows[0]["value9"].ToString();
                _downloadValue10 = _dat.Rows[0]["value10"].ToString();
                _downloadValue11 = _dat.Rows[0]["value11"].ToString();
                _downloadValue12 = _dat.Rows[0]["value12"].ToString();
                _downloadValue13 = _dat.Rows[0]["value13"].ToString();
                _downloadValue14 = _dat.Rows[0]["value14"].ToString();
                _downloadValue15 = _dat.Rows[0]["value15"].ToString();
                _downloadValue16 = _dat.Rows[0]["value16"].ToString();
                _downloadValue17 = _dat.Rows[0]["value17"].ToString();
                _downloadValue18 = _dat.Rows[0]["value18"].ToString();
                _downloadValue19 = _dat.Rows[0]["value19"].ToString();
                _downloadValue20 = _dat.Rows[0]["value20"].ToString();
                _downClassName = _dat.Rows[0]["classname"].ToString();
                _downReviewNumber = _dat.Rows[0]["review"].ToString();
                _downPicNumber = _dat.Rows[0]["picnumber"].ToString();
                _downMemberID = _dat.Rows[0]["memberid"].ToString();
                _downUserID = _dat.Rows[0]["userid"].ToString();
                _downMemberName = _dat.Rows[0]["membername"].ToString();
                _downUserName = _dat.Rows[0]["username"].ToString();
                _downMemberClassName = _dat.Rows[0]["memberclassname"].ToString();
                //上一篇
                DataTable _datPrev = setUrlRow(Download.GetPrev("id", int.Parse(_downloadID), "naviid=" + naviid));
                if (_datPrev.Rows.Count > 0)
                {
                    _downPrev += "<a href=\"" + _datPrev.Rows[0]["url"].ToString() + "\">" + _datPrev.Rows[0]["title"].ToString() + "</a>";
                }
                else { _downPrev += "最前一条了"; }
                DataTable _datNext = setUrlRow(Download.GetNext("id", int.Parse(_downloadID), "naviid=" + naviid));
                if (_datNext.Rows.Count > 0)
                {
                    _downNext += "<a href=\"" + _datNext.Rows[0]["url"].ToString() + "\">" + _datNext.Rows[0]["title"].ToString() + "</a>";
                }
                else { _downNext += "最后一条了"; }
                // Pictures for this download, newest first.
                _downloadPicDat = _getDownloadPic(0, "naviid=" + naviid + " and downloadid=" + _downloadID, "addtime desc");
                if (ModuleConfig._downloadModuleClick) Download.Amend(int.Parse(_downloadID), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        /// <summary>
        /// Streams the file of the download record named by downid within the current column. The
        /// steps run in order: raise the download counter, check the member class, then send the
        /// bytes.
        /// </summary>
        private void _downloadFile()
        {
            //读取主页面的详细内容，并记录下载次数
            DataTable _dat = _getDownload(1, "naviid=" + naviid + " and id=" + downid, "id asc");
            // An unknown id returns without output, and the page renders normally.
            if (_dat.Rows.Count == 0) return;
            // The download counter is raised before the permission and file checks. Refused
            // attempts and records without a file therefore count as downloads too.
            if (ModuleConfig._downloadModuleDownLoadClick) Download.Amend(int.Parse(downid), "clicksdown", (object)(int.Parse(_dat.Rows[0]["clicksdown"].ToString()) + 1));
            //下载开始
            if (_dat.Rows[0]["memberclassid"].ToString() != "0")
            {
                // memberclassid "0" lets anyone download. Any other value must equal
                // MemberControl.nowMemberClassID exactly as a string, and members of every other
                // class get an alert and a script that closes the window.
                if (MemberControl.nowMemberClassID != _dat.Rows[0]["memberclassid"].ToString())
                {
                    Response.Write("<script language='javascript' defer>alert('您无权下载');window.close();</script>");
                    return;
                }
            }
            // Both filepath and filename are needed. If either is empty, nothing is streamed and
            // the column page renders as usual.
            if (_dat.Rows[0]["filepath"].ToString() != "" && _dat.Rows[0]["filename"].ToString() != "")
            {
                // The stored filepath is relative to UpLoad/DownLoad under the site root.
                string path = Utils.getRootPath() + "UpLoad/DownLoad/" + _dat.Rows[0]["filepath"].ToString();
                System.IO.FileInfo fi = new System.IO.FileInfo(path);
                // The buffered output and headers are cleared so that only the file bytes and the
                // headers below reach the client.
                Response.Clear();
                Response.ClearContent();
                Response.ClearHeaders();
                // The stored file name, URL-encoded, becomes the suggested save name, while the
                // file on disk is located by filepath.
                Response.AddHeader("Content-Disposition", "attachment;filename=" + Utils.UrlEncode(_dat.Rows[0]["filename"].ToString()));
                // If no file exists at path, reading fi.Length throws FileNotFoundException before
                // anything is sent.
                Response.AddHeader("Content-Length", fi.Length.ToString());
                Response.AddHeader("Content-Transfer-Encoding", "binary");
                Response.ContentType = "application/octet-stream";
                Response.ContentEncoding = System.Text.Encoding.GetEncoding("gb2312");
                Response.WriteFile(fi.FullName);
                Response.Flush();
                // Response.End stops the request after the file, so no page markup follows, and
                // OnLoad's visit record and timer do not run for downloads.
                Response.End();
            }
        }
        #endregion

        #region 视频运行
        /// <summary>
        /// Starts as null rather than an empty table, unlike the other lists, and stays null unless
        /// videoList ran.
        /// </summary>
        public DataTable _videoListDat = null;
        public string _videoID = string.Empty;
        public string _videoNaviid = string.Empty;
        public string _videoTitle = string.Empty;
        public string _videoT_isbold = string.Empty;
        public string _videoT_color = string.Empty;
        public string _videoVideopath = string.Empty;
        public string _videoAutoplay = string.Empty;
        public string _videoContent = string.Empty;
        public string _videoPicpath = string.Empty;
        public string _videoKeyword = string.Empty;
        public string _videoDescription = string.Empty;
        public string _videoRewrite = string.Empty;
        public string _videoAddtime = string.Empty;
        public string _videoUpdatetime = string.Empty;
        public string _videoJumplink = string.Empty;
        public string _videoClicks = string.Empty;
        public string _videoAttribute1 = string.Empty;
        public string _videoAttribute2 = string.Empty;
        public string _videoAttribute3 = string.Empty;
        public string _videoAttribute4 = string.Empty;
        public string _videoAttribute5 = string.Empty;
        public string _videoAttribute6 = string.Empty;
        public string _videoAttribute7 = string.Empty;
        public string _videoAttribute8 = string.Empty;
        public string _videoReviewNumber = string.Empty;
        public string _videoMemberID = string.Empty;
        public string _videoUserID = string.Empty;
        public string _videoMemberName = string.Empty;
        public string _videoUserName = string.Empty;
        public string _videoPrev = string.Empty;
        public string _videoNext = string.Empty;

        /// <summary>
        /// Same link shapes and page-size fallback as the picture pager, using the video module
        /// default.
        /// </summary>
        public string getVideoPagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}" + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._videoModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// One page of the column's videos in the configured order, with url columns added.
        /// </summary>
        private void videoList()
        {
            string where = "naviid=" + naviid;
            _videoListDat = setUrlRow(_ViewQuery.GetList("view_Video", getPagesize(naviid) == 0 ? ModuleConfig._videoModulePageSize : getPagesize(naviid), _PageIndex, where, ModuleConfig._videoModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Video detail, as in picInfo; the markup uses the video path and autoplay fields.
        /// </summary>
        private void videoInfo()
        {
            //读取主页面的详细内容
            DataTable _dat = _getVideo(1, "naviid=" + naviid + " and id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                // A redirect here ends the request before any field is set.
                if (_dat.Rows[0]["jumplink"].ToString().Trim() != "") Response.Redirect(_dat.Rows[0]["jumplink"].ToString());
                _videoID = _dat.Rows[0]["id"].ToString();
                _videoNaviid = _dat.Rows[0]["naviid"].ToString();
                _videoTitle = _dat.Rows[0]["title"].ToString();
                _videoT_isbold = _dat.Rows[0]["t_isbold"].ToString();
                _videoT_color = _dat.Rows[0]["t_color"].ToString();
                _videoVideopath = _dat.Rows[0]["videopath"].ToString();
                _videoAutoplay = _dat.Rows[0]["autoplay"].ToString();
                _videoContent = _dat.Rows[0]["content"].ToString();
                _videoPicpath = _dat.Rows[0]["picpath"].ToString();
                _videoKeyword = _dat.Rows[0]["keyword"].ToString();
                _videoDescription = _dat.Rows[0]["description"].ToString();
                _videoAddtime = _dat.Rows[0]["addtime"].ToString();
                _videoUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _videoJumplink = _dat.Rows[0]["jumplink"].ToString();
                _videoClicks = _dat.Rows[0]["clicks"].ToString();
                _videoAttribute1 = _dat.Rows[0]["attribute1"].ToString();
                _videoAttribute2 = _dat.Rows[0]["attribute2"].ToString();
                _videoAttribute3 = _dat.Rows[0]["attribute3"].ToString();
                _videoAttribute4 = _dat.Rows[0]["attribute4"].ToString();
                _videoAttribute5 = _dat.Rows[0]["attribute5"].ToString();
                _videoAttribute6 = _dat.Rows[0]["attribute6"].ToString();
                _videoAttribute7 = _dat.Rows[0]["attribute7"].ToString();
                _videoAttribute8 = _dat.Rows[0]["attribute8"].ToString();
                _videoReviewNumber = _dat.Rows[0]["review"].ToString();
                _videoMemberID = _dat.Rows[0]["memberid"].ToString();
                _videoUserID = _dat.Rows[0]["userid"].ToString();
                _videoMemberName = _dat.Rows[0]["membername"].ToString();
                _videoUserName = _dat.Rows[0]["username"].ToString();
                //上一篇
                DataTable _datPrev = setUrlRow(Video.GetPrev("id", int.Parse(_videoID), "naviid=" + naviid));
                if (_datPrev.Rows.Count > 0)
                {
                    _videoPrev += "<a href=\"" + _datPrev.Rows[0]["url"].ToString() + "\">" + _datPrev.Rows[0]["title"].ToString() + "</a>";
                }
                else { _videoPrev += "最前一篇了"; }
                DataTable _datNext = setUrlRow(Video.GetNext("id", int.Parse(_videoID), "naviid=" + naviid));
                if (_datNext.Rows.Count > 0)
                {
                    _videoNext += "<a href=\"" + _datNext.Rows[0]["url"].ToString() + "\">" + _datNext.Rows[0]["title"].ToString() + "</a>";
                }
                else { _videoNext += "最后一篇了"; }
                // Counter update when enabled, made after the neighbour links are built.
                if (ModuleConfig._videoModuleClick) Video.Amend(int.Parse(_videoID), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        #endregion

        #region 招聘运行
        /// <summary>
        /// Output fields shared by jobInfo and _jobEngage, so both the detail view and the
        /// application form read the same names.
        /// </summary>
        public DataTable _jobListDat = new DataTable();
        public string _jobID = string.Empty;
        public string _jobNaviid = string.Empty;
        public string _jobPlace = string.Empty;
        public string _jobPostname = string.Empty;
        public string _jobDepartment = string.Empty;
        public string _jobPostnumber = string.Empty;
        public string _jobPostask = string.Empty;
        public string _jobPostexplain = string.Empty;
        public string _jobStarttime = string.Empty;
        public string _jobLasttime = string.Empty;
        public string _jobAddtime = string.Empty;
        public string _jobUpdatetime = string.Empty;
        public string _jobPay = string.Empty;
        public string _jobRewrite = string.Empty;
        public string _jobClick = string.Empty;
        public string _jobEngageNumber = string.Empty;
        /// <summary>
        /// These stay empty when only _jobEngage ran, because it builds no neighbour links.
        /// </summary>
        public string _jobPrev = string.Empty;
        public string _jobNext = string.Empty;

        /// <summary>
        /// Same link shapes and page-size fallback as the picture pager, using the job module
        /// default.
        /// </summary>
        public string getJobPagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}" + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._jobModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// One page of the column's job postings in the configured order, with url columns added.
        /// </summary>
        private void jobList()
        {
            string where = "naviid=" + naviid;
            _jobListDat = setUrlRow(_ViewQuery.GetList("view_Job", getPagesize(naviid) == 0 ? ModuleConfig._jobModulePageSize : getPagesize(naviid), _PageIndex, where, ModuleConfig._jobModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Loads the job posting named by jobid so the application form can show it. Unlike
        /// jobInfo, it does not follow jumplink, count clicks or fill _jobClick.
        /// </summary>
        private void _jobEngage()
        {
            DataTable _dat = _getJob(1, "naviid=" + naviid + " and id=" + jobid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                _jobID = _dat.Rows[0]["id"].ToString();
                _jobNaviid = _dat.Rows[0]["naviid"].ToString();
                _jobPlace = _dat.Rows[0]["place"].ToString();
                _jobPostname = _dat.Rows[0]["postname"].ToString();
                _jobDepartment = _dat.Rows[0]["department"].ToString();
                _jobPostnumber = _dat.Rows[0]["postnumber"].ToString();
                _jobPostask = _dat.Rows[0]["postask"].ToString();
                _jobPostexplain = _dat.Rows[0]["postexplain"].ToString();
                _jobStarttime = _dat.Rows[0]["starttime"].ToString();
                _jobLasttime = _dat.Rows[0]["lasttime"].ToString();
                _jobAddtime = _dat.Rows[0]["addtime"].ToString();
                _jobUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _jobPay = _dat.Rows[0]["pay"].ToString();
                _jobRewrite = _dat.Rows[0]["rewrite"].ToString();
                _jobEngageNumber = _dat.Rows[0]["engagenumber"].ToString();
            }
        }
        /// <summary>
        /// Saves a job application posted to jobengage.aspx inside a column, with an optional
        /// photo. Every outcome answers with an alert and a step back in browser history.
        /// </summary>
        private void setJobEngage()
        {
            // As in setRegister, this body runs only when ASP.NET does not treat the request as a
            // postback of this page.
            if (!IsPostBack)
            {
                // Returns at once when ModuleConfig has switched applications off.
                if (ModuleConfig._jobModuleIsEngage == false) { Response.Write("<script language='javascript' defer>alert('本站已关闭简历投放，请联系管理员');javascript:history.go(-1);</script>"); return; }
                // jobid must be present, because it ties the application to a posting. Without it,
                // the request falls through to the final alert.
                if (jobid != "")
                {
                    Model.Job_Engage jeModel = new Model.Job_Engage();
                    jeModel.address = Utils.getFormString("address_text");
                    jeModel.addtime = DateTime.Now;
                    jeModel.age = Utils.getFormInt("age_select");
                    jeModel.browser = Probe.GetBrowser();
                    jeModel.education = Utils.getFormString("education_text");
                    jeModel.email = Utils.getFormString("email_text");
                    jeModel.explain = Utils.getFormString("explain_text");
                    jeModel.ip = Probe.GetIP();
                    jeModel.jobexperience = Utils.getFormString("jobexperience_text");
                    jeModel.jobid = int.Parse(jobid);
                    jeModel.onlinetools = Utils.getFormString("online_text");
                    jeModel.os = Probe.GetSystemCheck();
                    jeModel.naviid = int.Parse(naviid);
                    // The application is linked to the member when logged in, otherwise stored
                    // with memberid 0.
                    if (_isMemberLogin)
                    {
                        jeModel.memberid = int.Parse(_memberID);
                    }
                    else
                    {
                        jeModel.memberid = 0;
                    }
                    // The photo comes from the file field photo_file. An empty FileName means no
                    // photo was chosen, and photo is stored as "".
                    System.Web.HttpPostedFile photoFile = Request.Files["photo_file"];
                    if (photoFile.FileName != "")
                    {
                        string randName = StringPlus.GetRandFileName();
                        string fileStuffix = photoFile.FileName.Substring(photoFile.FileName.LastIndexOf("."));
                        // The extension is compared in lower case, so ".JPG" passes. Only .jpg,
                        // .gif, .png and .bmp are accepted, and any other extension stops the
                        // submission with an alert.
                        if (!(fileStuffix.ToLower() == ".jpg" || fileStuffix.ToLower() == ".gif" || fileStuffix.ToLower() == ".png" || fileStuffix.ToLower() == ".bmp"))
                        {
                            Response.Write("<script language='javascript' defer>alert('上传照片格式有误，照片格式仅支持jpg,gif,png,bmp');javascript:history.go(-1);</script>");
                            return;
                        }
                        // The limit is 1048576 * 2 = 2,097,152 bytes. A 2,100,000-byte photo is
                        // refused, while one of exactly 2,097,152 bytes is accepted.
                        if (photoFile.ContentLength > 1048576 * 2)
                        {
                            Response.Write("<script language='javascript' defer>alert('上传照片文件大小超出限制，大小限制2M以下');javascript:history.go(-1);</script>");
                            return;
                        }
                        // The photo is saved under a random name that keeps the original
                        // extension. Only that file name, not the full path, goes into the photo
                        // column.
                        photoFile.SaveAs(Utils.getRootPath() + "Upload\\Job_Pic\\" + randName + fileStuffix);
                        jeModel.photo = randName + fileStuffix;
                    }
                    else
                    {
                        jeModel.photo = "";
                    }
                    // Province, city and district are joined with commas, for example "a,b,c".
                    // Missing parts leave empty slots, down to ",," when none was chosen.
                    jeModel.place = Utils.getFormString("place_Provinces") + "," + Utils.getFormString("place_Cities") + "," + Utils.getFormString("place_Districts");
                    jeModel.professional = Utils.getFormString("professional_text");
                    jeModel.realname = Utils.getFormString("realname_text");
                    jeModel.seat = Utils.getFormString("seat_Provinces") + "," + Utils.getFormString("seat_Cities") + "," + Utils.getFormString("seat_Districts");
                    jeModel.sex = Utils.getFormString("sex_radio") == "1" ? true : false;
                    jeModel.tel = Utils.getFormString("tel_text");
                    // Success and failure both answer with an alert and a step back in history;
                    // only the message differs.
                    ReturnInfo returnInfo = Job_Engage.Add(jeModel);
                    if (returnInfo.IsSuccessed)
                    {
                        Response.Write("<script language='javascript' defer>alert('简历提交成功，请等待管理员通知');javascript:history.go(-1);</script>");
                    }
                    else { Response.Write("<script language='javascript' defer>alert('简历提交失败');javascript:history.go(-1);</script>"); }
                    // Stops here after any handled submission, so the alert below never follows
                    // it.
                    return;
                }
                // Reached only when jobid is empty (the text means "do not submit illegally").
                Response.Write("<script language='javascript' defer>alert('请勿非法提交');javascript:history.go(-1);</script>");
            }
        }
        /// <summary>
        /// Job detail, as in picInfo; the neighbour links use the post name because job rows have
        /// no title.
        /// </summary>
        private void jobInfo()
        {
            //读取主页面的详细内容
            DataTable _dat = _getJob(1, "naviid=" + naviid + " and id=" + toid, "id asc");
            if (_dat.Rows.Count > 0)
            {
                // A redirect here ends the request before any field is set.
                if (_dat.Rows[0]["jumplink"].ToString().Trim() != "") Response.Redirect(_dat.Rows[0]["jumplink"].ToString());
                _jobID = _dat.Rows[0]["id"].ToString();
                _jobNaviid = _dat.Rows[0]["naviid"].ToString();
                _jobPlace = _dat.Rows[0]["place"].ToString();
                _jobPostname = _dat.Rows[0]["postname"].ToString();
                _jobDepartment = _dat.Rows[0]["department"].ToString();
                _jobPostnumber = _dat.Rows[0]["postnumber"].ToString();
                _jobPostask = _dat.Rows[0]["postask"].ToString();
                _jobPostexplain = _dat.Rows[0]["postexplain"].ToString();
                _jobStarttime = _dat.Rows[0]["starttime"].ToString();
                _jobLasttime = _dat.Rows[0]["lasttime"].ToString();
                _jobAddtime = _dat.Rows[0]["addtime"].ToString();
                _jobUpdatetime = _dat.Rows[0]["updatetime"].ToString();
                _jobPay = _dat.Rows[0]["pay"].ToString();
                _jobRewrite = _dat.Rows[0]["rewrite"].ToString();
                _jobEngageNumber = _dat.Rows[0]["engagenumber"].ToString();
                _jobClick = _dat.Rows[0]["clicks"].ToString();
                //上一篇
                DataTable _datPrev = setUrlRow(Job.GetPrev("id", int.Parse(_jobID), "naviid=" + naviid));
                if (_datPrev.Rows.Count > 0)
                {
                    // Job links show postname where the other modules show title. The fallback
                    // texts 最前一个了 and 最后一个了 mean "already the first / last".
                    _jobPrev += "<a href=\"" + _datPrev.Rows[0]["url"].ToString() + "\">" + _datPrev.Rows[0]["postname"].ToString() + "</a>";
                }
                else { _jobPrev += "最前一个了"; }
                DataTable _datNext = setUrlRow(Job.GetNext("id", int.Parse(_jobID), "naviid=" + naviid));
                if (_datNext.Rows.Count > 0)
                {
                    _jobNext += "<a href=\"" + _datNext.Rows[0]["url"].ToString() + "\">" + _datNext.Rows[0]["postname"].ToString() + "</a>";
                }
                else { _jobNext += "最后一个了"; }
                // Counter update when enabled; _jobClick keeps the count from before it.
                if (ModuleConfig._jobModuleIsClick) Job.Amend(int.Parse(_jobID), "clicks", (object)(int.Parse(_dat.Rows[0]["clicks"].ToString()) + 1));
            }
        }
        #endregion

        #region 留言运行
        /// <summary>
        /// Message rows for the column's guestbook list.
        /// </summary>
        public DataTable _messageListDat = new DataTable();

        /// <summary>
        /// Same link shapes and page-size fallback as the picture pager, using the message module
        /// default.
        /// </summary>
        public string getMessagePagesInfo
        {
            get
            {
                string pageUrl = "";
                if (_siteSuffix == "")
                {
                    pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "/{@page}/";
                }
                else { pageUrl = "/" + NaviControl.getNaviInfo(naviid.ToString(), "rewrite") + "-{@page}" + _siteSuffix; }
                return WebUiPage.BiuldPageHtml(_PageCount, getPagesize(naviid) == 0 ? ModuleConfig._messageModulePageSize : getPagesize(naviid), _PageIndex, 9, pageUrl, true);
            }
        }
        /// <summary>
        /// Loads one page of the column's messages in the configured order.
        /// </summary>
        private void messageList()
        {
            string where = "naviid=" + naviid;
            // No setUrlRow here, so message rows get no url column.
            _messageListDat = (_ViewQuery.GetList("view_Message", getPagesize(naviid) == 0 ? ModuleConfig._messageModulePageSize : getPagesize(naviid), _PageIndex, where, ModuleConfig._messageModuleOrder, "*", ref _PageCount));
        }
        /// <summary>
        /// Stores a guestbook message posted to messagelist.aspx inside a column, then answers with
        /// an alert and a step back in browser history.
        /// </summary>
        private void setMessage()
        {
            // As with the other form handlers, this runs only when ASP.NET does not treat the
            // request as a postback of this page.
            if (!IsPostBack)
            {
                // Returns at once when ModuleConfig has switched new messages off.
                if (ModuleConfig._messageModuleIsMessage == false) { Response.Write("<script language='javascript' defer>alert('本站已关闭留言提交，请联系管理员');javascript:history.go(-1);</script>"); return; }
                // 开始提交留言
                Model.Message messageModel = new Model.Message();
                messageModel.addtime = DateTime.Now;
                messageModel.browser = Probe.GetBrowser();
                messageModel.contact = Utils.getFormString("contact_text");
                messageModel.content = Utils.getFormString("content_text");
                messageModel.ip = Probe.GetIP();
                // New messages start unaudited and not hidden, and userid is always 0.
                messageModel.isaudit = false;
                messageModel.ishide = false;
                // A _memberID of "0" stands for a guest. Any other value is parsed as the poster's
                // member id.
                if (_memberID == "0")
                {
                    messageModel.memberid = 0;
                }
                else
                {
                    messageModel.memberid = int.Parse(_memberID);
                }
                // naviid holds only digits here because this handler is reached only through the
                // column branch of OnLoad.
                messageModel.naviid = int.Parse(naviid);
                messageModel.nickname = Utils.getFormString("nickname_text");
                messageModel.os = Probe.GetSystemCheck();
                messageModel.userid = 0;
                // The outcome is reported through ReturnInfo.IsSuccessed; the stored message is
                // not read back.
                ReturnInfo returnInfo = Message.Add(messageModel);
                if (returnInfo.IsSuccessed)
                {
                    Response.Write("<script language='javascript' defer>alert('留言成功，谢谢您支持本站');javascript:history.go(-1);</script>");
                }
                else { Response.Write("<script language='javascript' defer>alert('留言提交失败');javascript:history.go(-1);</script>"); }
            }
        }
        #endregion
    }
}
