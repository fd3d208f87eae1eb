<%@ WebService Language="C#" Class="Service.Web.Custom" %>
// Stand-in for the maker's custom-service request service: records each request in App_Data/Custom.txt.
using System;
using System.Web.Services;

namespace Service.Web
{
    public class Custom : WebService
    {
        [WebMethod]
        public bool setCustom(string service, string host, string content, string contact, string ip, string os, string browser, DateTime time)
        {
            VendorData.Record("Custom", service, host, content, contact, ip, os, browser, time.ToString("yyyy-MM-dd HH:mm:ss"));
            return true;
        }
    }
}
