/*
 * Turns the first row of the cached site configuration table into a string dictionary and offers
 * one static property per column. Every property read calls getSiteInfo, which reloads the cache
 * and rebuilds all twelve entries. Values stay as text, and only siteConfigIsVisit parses its
 * entry, into a Boolean. An empty table gives empty strings for every key, so the getters still
 * find their keys.
 */
using System;
using System.Collections.Generic;
using System.Data;
using EvneTro.Cache;

namespace EvneTro.CoreCalls
{
    public class GetSiteConfig
    {
        public static string siteConfigID
        {
            get { return getSiteInfo()["id"].ToString(); }
        }
        public static string siteConfigNotice
        {
            get { return getSiteInfo()["notice"].ToString(); }
        }
        public static string siteConfigLogo
        {
            get { return getSiteInfo()["logo"].ToString(); }
        }
        public static string siteConfigName
        {
            get { return getSiteInfo()["name"].ToString(); }
        }
        public static string siteConfigKeyword
        {
            get { return getSiteInfo()["keyword"].ToString(); }
        }
        public static string siteConfigDescription
        {
            get { return getSiteInfo()["description"].ToString(); }
        }
        public static string siteConfigCopyright
        {
            get { return getSiteInfo()["copyright"].ToString(); }
        }
        public static string siteConfigIcp
        {
            get { return getSiteInfo()["icp"].ToString(); }
        }
        public static string siteConfigStatiscode
        {
            get { return getSiteInfo()["statiscode"].ToString(); }
        }
        public static string siteConfigTemplate
        {
            get { return getSiteInfo()["template"].ToString(); }
        }
        public static string siteConfigSuffix
        {
            get { return getSiteInfo()["suffix"].ToString(); }
        }
        public static Boolean siteConfigIsVisit
        {
            // An empty or missing value counts as false without calling Convert.ToBoolean, because
            // that call throws FormatException on "". Any other text must read "True" or "False",
            // ignoring case, or Convert.ToBoolean throws. For example "True" gives true, and ""
            // from an empty table gives false.
            get { string isVisit = getSiteInfo()["isvisit"]; return !string.IsNullOrEmpty(isVisit) && Convert.ToBoolean(isVisit); }
        }
        public static Dictionary<string, string> getSiteInfo()
        {
            // Only the first row of the cached table is read, and a new dictionary is built on
            // each call.
            DataTable tmp = SiteConfig.loadSiteConfigCache();
            Dictionary<string, string> aa = new Dictionary<string, string>();
            if (tmp.Rows.Count > 0)
            {
                aa.Add("id", tmp.Rows[0]["id"].ToString());
                aa.Add("logo", tmp.Rows[0]["logo"].ToString());
                aa.Add("name", tmp.Rows[0]["name"].ToString());
                aa.Add("notice", tmp.Rows[0]["notice"].ToString());
                aa.Add("keyword", tmp.Rows[0]["keyword"].ToString());
                aa.Add("description", tmp.Rows[0]["description"].ToString());
                aa.Add("copyright", tmp.Rows[0]["copyright"].ToString());
                aa.Add("icp", tmp.Rows[0]["icp"].ToString());
                aa.Add("statiscode", tmp.Rows[0]["statiscode"].ToString());
                aa.Add("template", tmp.Rows[0]["template"].ToString());
                aa.Add("suffix", tmp.Rows[0]["suffix"].ToString());
                // isvisit is kept as the column's text form here and is only parsed by
                // siteConfigIsVisit.
                aa.Add("isvisit", tmp.Rows[0]["isvisit"].ToString());
            }
            else
            {
                // In this branch isvisit is "", which siteConfigIsVisit turns into false, and
                // siteConfigTemplate yields "", so template paths end at the Template folder
                // itself.
                aa.Add("id", "");
                aa.Add("logo", "");
                aa.Add("name", "");
                aa.Add("notice", "");
                aa.Add("keyword", "");
                aa.Add("description", "");
                aa.Add("copyright", "");
                aa.Add("icp", "");
                aa.Add("statiscode", "");
                aa.Add("template", "");
                aa.Add("suffix", "");
                aa.Add("isvisit", "");
            }
            return aa;
        }
    }
}
