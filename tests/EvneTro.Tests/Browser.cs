using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Text;
using System.Text.RegularExpressions;

namespace EvneTro.Tests
{
    /// <summary>
    /// A browser's part in the job tests: cookies, the Referer of the page it came from, form posts
    /// (urlencoded and multipart) and redirects followed, against the site that test.sh started.
    /// </summary>
    public class Browser
    {
        public static readonly string Root = (Environment.GetEnvironmentVariable("SITE_URL") ?? "http://127.0.0.1:8080").TrimEnd('/');
        public readonly CookieContainer Cookies = new CookieContainer();
        readonly HttpClient client;
        public string Url = Root + "/";
        public string Html = "";

        public Browser()
        {
            client = new HttpClient(new HttpClientHandler { CookieContainer = Cookies, AllowAutoRedirect = true }) { Timeout = TimeSpan.FromMinutes(3) };
        }

        public string Get(string path) { return Send(new HttpRequestMessage(HttpMethod.Get, Abs(path))); }

        public string Post(string path, params string[] fields)
        {
            var pairs = new List<KeyValuePair<string, string>>();
            for (int i = 0; i + 1 < fields.Length; i += 2) pairs.Add(new KeyValuePair<string, string>(fields[i], fields[i + 1]));
            return Send(new HttpRequestMessage(HttpMethod.Post, Abs(path)) { Content = new FormUrlEncodedContent(pairs) });
        }

        /// <summary>A multipart post: fields as name/value pairs, files as (field, file name, bytes).</summary>
        public string PostFiles(string path, string[] fields, params Tuple<string, string, byte[]>[] files)
        {
            var content = new MultipartFormDataContent();
            for (int i = 0; i + 1 < fields.Length; i += 2) content.Add(new StringContent(fields[i + 1], Encoding.UTF8), fields[i]);
            foreach (var f in files) content.Add(new ByteArrayContent(f.Item3), f.Item1, f.Item2);
            return Send(new HttpRequestMessage(HttpMethod.Post, Abs(path)) { Content = content });
        }

        string Send(HttpRequestMessage request)
        {
            request.Headers.Referrer = new Uri(Url);
            using (HttpResponseMessage response = client.SendAsync(request).Result)
            {
                Url = response.RequestMessage.RequestUri.ToString();
                Html = response.Content.ReadAsStringAsync().Result;
                Status = (int)response.StatusCode;
                return Html;
            }
        }

        public int Status;

        public string Abs(string path) { return path.StartsWith("http") ? path : Root + (path.StartsWith("/") ? "" : "/") + path; }

        public string Cookie(string name)
        {
            Cookie c = Cookies.GetCookies(new Uri(Root + "/")).Cast<Cookie>().FirstOrDefault(x => x.Name == name);
            return c == null ? null : c.Value;
        }

        /// <summary>Signs in to the back office as a user does: the login page, its captcha image, the form.</summary>
        public string Login(string user, string password)
        {
            Get("/Manage/Login.aspx");
            Get("/Manage/Ajax/VerifyCode.ashx");
            Url = Root + "/Manage/Login.aspx";
            return Post("/Manage/Login.aspx", "username", user, "password", password, "verifycode", Cookie("RenroraCorpVerify"));
        }

        /// <summary>A browser signed in to the back office as the installed admin.</summary>
        public static Browser Admin()
        {
            var b = new Browser();
            b.Login(SiteFixture.Admin, SiteFixture.AdminPassword);
            return b;
        }

        /// <summary>Posts to a back-office handler as the page's own script does, with the page as Referer.</summary>
        public string Ajax(string page, string handler, params string[] fields)
        {
            Get(page);
            return Post("/Manage/Ajax/" + handler + ".ashx", fields);
        }

        /// <summary>What a Msg.aspx page says: its title.</summary>
        public string MsgTitle { get { Match m = Regex.Match(Html, "<h2[^>]*>(.*?)</h2>", RegexOptions.Singleline); return m.Success ? WebUtility.HtmlDecode(Regex.Replace(m.Groups[1].Value, "<[^>]+>", "")) : null; } }
    }
}
