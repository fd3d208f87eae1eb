using System;
using System.Collections.Generic;
using System.Text.RegularExpressions;
using System.Web;

namespace EvneTro.HttpModule
{
    /// <summary>
    /// 伪静态模块：安装完成页(End.aspx)把它加入 Web.config 的 system.web/httpModules。
    /// 按 Cache.UrlRewrite 的规则（XmlConfig/NaviRewrite.config 与 UrlRewrite.config）把请求路径改写到模板页，
    /// 规则按读入顺序匹配整个路径，取第一条，$1..$n 代入目标页。
    /// </summary>
    public class UrlRewrite : IHttpModule
    {
        public void Init(HttpApplication context)
        {
            context.BeginRequest += new EventHandler(OnBeginRequest);
        }

        public void Dispose()
        {
        }

        private void OnBeginRequest(object sender, EventArgs e)
        {
            HttpContext context = ((HttpApplication)sender).Context;
            string path = context.Request.Path;
            // Rules are tried in cache order and the first match wins, so a broader pattern placed
            // earlier hides later ones.
            foreach (KeyValuePair<string, string> rule in EvneTro.Cache.UrlRewrite.loadUrlRewriteCache())
            {
                // The anchors force a whole-path match. Request.Path carries no query string, so
                // patterns cannot see it.
                Regex reg = new Regex("^" + rule.Key + "$", RegexOptions.IgnoreCase);
                if (reg.IsMatch(path))
                {
                    // The replacement substitutes $1..$n from the same match into the target page.
                    context.RewritePath(reg.Replace(path, rule.Value));
                    return;
                }
            }
        }
    }
}
