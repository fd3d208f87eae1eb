<%@ WebService Language="C#" Class="Service.Web.Suggestions" %>
// Stand-in for the maker's suggestion box: records each suggestion in App_Data/Suggestions.txt.
using System;
using System.Web.Services;

namespace Service.Web
{
    public class Suggestions : WebService
    {
        [WebMethod]
        public bool setSuggestions(string content, string contact, string host, DateTime time)
        {
            VendorData.Record("Suggestions", content, contact, host, time.ToString("yyyy-MM-dd HH:mm:ss"));
            return true;
        }
    }
}
