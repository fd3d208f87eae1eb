<%@ WebService Language="C#" Class="Service.Web.Template" %>
// Stand-in for the maker's template store: the templates in App_Data/Template.xml that match the filter,
// each with the link where TemplateFile.ashx serves it as a zip.
using System;
using System.Data;
using System.Web.Services;

namespace Service.Web
{
    public class Template : WebService
    {
        [WebMethod]
        public DataTable getTemplateList(string where)
        {
            DataTable all = VendorData.Rows("Template", null, null), dt = all.Clone();
            dt.Columns.Add("downloadurl");
            string site = Context.Request.Url.GetLeftPart(UriPartial.Authority);
            foreach (DataRow dr in all.Select(where))
            {
                dt.ImportRow(dr);
                dt.Rows[dt.Rows.Count - 1]["downloadurl"] = site + "/TemplateFile.ashx?name=" + Uri.EscapeDataString(dr["filename"].ToString());
            }
            return dt;
        }
    }
}
