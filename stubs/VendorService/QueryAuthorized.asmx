<%@ WebService Language="C#" Class="Service.Web.QueryAuthorized" %>
// Stand-in for the maker's licence query: no host is licensed here, so it always answers false.
using System.Web.Services;

namespace Service.Web
{
    public class QueryAuthorized : WebService
    {
        [WebMethod]
        public bool isAuthorized(string host)
        {
            return false;
        }
    }
}
