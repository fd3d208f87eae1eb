<%@ WebHandler Language="C#" Class="Service.Web.TemplateFile" %>
<%@ Assembly Name="System.IO.Compression" %>
// Stand-in for the maker's template downloads: ?name=x.template answers the folder App_Data/Templates/x zipped, as the store's link.
using System.IO;
using System.IO.Compression;
using System.Web;

namespace Service.Web
{
    public class TemplateFile : IHttpHandler
    {
        public void ProcessRequest(HttpContext context)
        {
            string name = Path.GetFileNameWithoutExtension(Path.GetFileName(context.Request.QueryString["name"] ?? ""));
            string dir = context.Server.MapPath("~/App_Data/Templates/" + name);
            if (name == "" || !Directory.Exists(dir)) { context.Response.StatusCode = 404; return; }
            MemoryStream zip = new MemoryStream();
            using (ZipArchive archive = new ZipArchive(zip, ZipArchiveMode.Create, true))
                foreach (string file in Directory.GetFiles(dir, "*", SearchOption.AllDirectories))
                    using (Stream entry = archive.CreateEntry(file.Substring(dir.Length + 1).Replace('\\', '/')).Open())
                    using (Stream src = File.OpenRead(file))
                        src.CopyTo(entry);
            context.Response.ContentType = "application/zip";
            context.Response.BinaryWrite(zip.ToArray());
        }

        public bool IsReusable { get { return true; } }
    }
}
