/*
 * Checks the back office's sign-in, page rights, memo and sign-out over HTTP through Browser,
 * reading where each request ended up (Browser.Url) or the Msg page's title. The rights test
 * builds a user class and a user through the admin pages before signing in as that user, so its
 * steps must run in that order.
 */
using System;
using System.Text.RegularExpressions;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>The back office's sign-in, frame, home page, memos, page rights and sign-out, as a user does in a browser.</summary>
    [Collection("site")]
    public class BackOfficeTests
    {
        /// <summary>
        /// Pages are compared as absolute URLs because Browser.Url holds the final address after
        /// redirects.
        /// </summary>
        static readonly string Manage = Browser.Root + "/Manage/";

        [Fact]
        public void The_admin_signs_in_with_the_captcha_and_sees_Main_and_Home()
        {
            Browser b = Browser.Admin();
            Assert.Equal(Manage + "Main.aspx", b.Url);
            Assert.Contains("<b>" + SiteFixture.Admin + "</b>", b.Html);
            Assert.Contains("src=\"Home.aspx\"", b.Html);
            b.Get("/Manage/Home.aspx");
            Assert.Contains("欢迎您，" + SiteFixture.Admin, b.Html);
            Assert.Contains("<td>Sql Server 2005</td>", b.Html);
        }

        [Fact]
        public void A_wrong_password_is_refused_with_the_pages_message()
        {
            var b = new Browser();
            // A failed sign-in stays on Login.aspx with its error text, and no session is kept, so
            // Main.aspx sends the browser back there.
            b.Login(SiteFixture.Admin, "wrong-password");
            Assert.Equal(Manage + "Login.aspx", b.Url);
            Assert.Contains("用户名或密码错误!", b.Html);
            b.Get("/Manage/Main.aspx");
            Assert.Equal(Manage + "Login.aspx", b.Url);
        }

        [Fact]
        public void A_user_whose_class_lacks_a_pages_right_is_refused_that_page()
        {
            // Ticks give this run's class and user a name unlikely to exist already.
            string name = "ed" + DateTime.Now.Ticks;
            Browser admin = Browser.Admin();
            // The class page's script lists the ticked menu ids, each followed by a comma: 506 is Site_Memorandum.aspx.
            admin.Post("/Manage/UserClass_Manage_Control.aspx?com=add", "userClassName_txt", name, "userClassRole_hide", "506,");
            // The class id is taken from the first classid= in the Msg page after the add.
            string classId = Regex.Match(admin.Html, "classid=(\\d+)").Groups[1].Value;
            admin.Post("/Manage/Site_UserManage_Control.aspx?com=add", "userClass_select", classId, "userName_txt", name, "userPassword_txt", "pw123");
            Assert.StartsWith("添加帐户", admin.MsgTitle);

            var b = new Browser();
            b.Login(name, "pw123");
            Assert.Equal(Manage + "Main.aspx", b.Url);
            b.Get("/Manage/Site_Memorandum.aspx");
            Assert.Equal(Manage + "Site_Memorandum.aspx", b.Url);
            b.Get("/Manage/Site_UserManage.aspx");
            Assert.Equal("不具操作权限!", b.MsgTitle);
            // Refused on a post too, and the page's own handler does not run: the user it would add does not exist.
            b.Post("/Manage/Site_UserManage_Control.aspx?com=add", "userClass_select", classId, "userName_txt", name + "x", "userPassword_txt", "pw123");
            Assert.Equal("不具操作权限!", b.MsgTitle);
            // Login returns the page's HTML, and the sign-in error there shows the user was never
            // added.
            Assert.Contains("用户名或密码错误!", new Browser().Login(name + "x", "pw123"));
        }

        [Fact]
        public void A_memo_is_saved_and_listed_on_Home()
        {
            Browser b = Browser.Admin();
            string home = b.Get("/Manage/Home.aspx"), memo = "备忘" + DateTime.Now.Ticks;
            // Home's script fetches the latest memo with this command.
            Assert.Contains("\"com=getlatelymemorandum\"", home);
            Assert.Equal("1", b.Post("/Manage/Ajax/Memorandum.ashx", "com", "setmemorandum", "setcontent", memo));
            // Setting Url makes Home.aspx the Referer of the next post, as the page's own script
            // would send it.
            b.Url = Manage + "Home.aspx";
            Assert.Equal(memo, b.Post("/Manage/Ajax/Memorandum.ashx", "com", "getlatelymemorandum"));
        }

        [Fact]
        public void Sign_out_returns_to_Login()
        {
            Browser b = Browser.Admin();
            // Logout ends the session and redirects to Login.aspx, so Main.aspx redirects there
            // too.
            b.Get("/Manage/Logout.aspx");
            Assert.Equal(Manage + "Login.aspx", b.Url);
            b.Get("/Manage/Main.aspx");
            Assert.Equal(Manage + "Login.aspx", b.Url);
        }
    }
}
