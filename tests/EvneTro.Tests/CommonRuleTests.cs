using System;
using System.IO;
using System.Web;
using EvneTro.Common;
using Xunit;

namespace EvneTro.Tests
{
    /// <summary>
    /// The rules in EvneTro.Common that the sign-in and the forms rest on. Tests that need a
    /// request run in an AppDomain of their own: once System.Web starts in a domain, Mono reads that domain's
    /// appSettings from a web configuration, and the database tests need the test assembly's own.
    /// </summary>
    public class CommonRuleTests
    {
        static void InOwnDomain(CrossAppDomainDelegate test)
        {
            AppDomain domain = AppDomain.CreateDomain("request", null, AppDomain.CurrentDomain.SetupInformation);
            try { domain.DoCallBack(test); }
            finally { AppDomain.Unload(domain); }
        }

        static void Request(string url)
        {
            HttpContext.Current = new HttpContext(new HttpRequest("", url, new Uri(url).Query.TrimStart('?')), new HttpResponse(new StringWriter()));
        }

        [Fact]
        public void A_cookie_value_comes_back_from_its_encryption_and_a_tampered_one_reads_empty()
        {
            foreach (string value in new[] { "admin", "超级管理员", "" })
            {
                string cipher = DESEncrypt.Encrypt(value);
                Assert.Equal(cipher, System.Net.WebUtility.UrlEncode(cipher));
                Assert.Equal(value, DESEncrypt.Decrypt(cipher));
            }
            Assert.Equal("", DESEncrypt.Decrypt("not-a-cipher"));
            Assert.Equal("", DESEncrypt.Decrypt(null));
        }

        [Fact]
        public void Missing_or_bad_form_and_query_values_read_as_empty_and_zero()
        {
            InOwnDomain(MissingValues);
        }

        static void MissingValues()
        {
            Request("http://localhost/Manage/Content_ArticleList.aspx?page=abc&naviid=7");
            Assert.Equal(0, Utils.getQueryInt("page"));
            Assert.Equal(7, Utils.getQueryInt("naviid"));
            Assert.Equal("", Utils.getQueryString("key"));
            Assert.Equal("", Utils.getFormString("title_text"));
            Assert.Equal(0, Utils.getFormInt("orderid"));
            Assert.False(Utils.isPrevUrl);
        }
    }
}
