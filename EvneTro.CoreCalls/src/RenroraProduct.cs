/*
 * Returns fixed product description strings, and the Token setting from the application
 * configuration. MemberControl and UserControl use Token as the prefix of their cookie names.
 * IsOfficial compares the referring page's host with the request's host.
 */
using System;
using System.Configuration;
using System.Web;

namespace EvneTro.CoreCalls
{
    public class RenroraProduct
    {
        public static string getPageTitleCopyright()
        {
            return " - Powered by Renrora";
        }

        public static string getProductDataBase()
        {
            return "Sql Server 2005";
        }

        public static string getProductName()
        {
            return "CMS";
        }

        public static string getProductEdition()
        {
            return "Mature 2.0";
        }

        public static string getProduName()
        {
            return "EvneTro 建站系统";
        }

        public static string getOfficialUrl()
        {
            return "http://www.cmsvendor.example/";
        }

        public static string getMark()
        {
            return "Renrora";
        }

        public static string Token
        {
            // AppSettings gives null for a missing key, and calling ToString on that throws, so a
            // Token entry must be configured.
            get { return ConfigurationManager.AppSettings["Token"].ToString(); }
        }

        /// <summary>
        /// 是否为官方版
        /// </summary>
        public static Boolean IsOfficial()
        {
            // UrlReferrer is null when the request has no referrer, so this expects one to be
            // present. The hosts are compared case-insensitively, so "Example.com" equals
            // "example.com".
            return HttpContext.Current.Request.UrlReferrer.Host.Equals(HttpContext.Current.Request.Url.Host, StringComparison.InvariantCultureIgnoreCase);
        }
    }
}
