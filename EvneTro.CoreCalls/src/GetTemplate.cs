/*
 * Builds paths for the active template, whose folder name comes from
 * GetSiteConfig.siteConfigTemplate, and lists what sits on disk under the site's Template folder.
 * Each call reads the site configuration and the file system again, and nothing is cached here.
 */
using System;
using System.IO;
using System.Collections.Generic;
using EvneTro.Common;
using System.Web;

namespace EvneTro.CoreCalls
{
    public class GetTemplate
    {
        /// <summary>	
        /// 获取当前模板根目录	
        /// </summary>
        /// <remarks>CurrentTemplateRoot/{Template}</remarks>
        public static string getTemplateRoot
        {
            get { return "/Template/" + GetSiteConfig.siteConfigTemplate.ToString(); }
        }
        /// <summary>	
        /// 获取当前模板根目录（不含HOME）
        /// </summary>
        /// <remarks>CurrentTemplateRoot/{Template}</remarks>
        public static string getAllTemplateRoot
        {
            // Unlike getTemplateRoot, this form has no leading slash and uses a backslash. It
            // matches the prefix that getTemplateFile appends to Utils.getRootPath().
            get { return "Template\\" + GetSiteConfig.siteConfigTemplate.ToString(); }
        }

        /// <summary>		
        /// 返回所以模板文件夹名称		
        /// </summary>>
        public static List<string> getTemplateList()
        {
            List<string> all = new List<string>();
            string[] temp = Directory.GetDirectories(Utils.getRootPath() + "Template//");
            for (int i = 0; i < temp.Length; i++)
            {
                // Replace strips the root-plus-Template prefix that was passed in, leaving the
                // folder name. For example, a returned path ending in Template//default becomes
                // default.
                all.Add(temp[i].ToString().Replace(Utils.getRootPath() + "Template//", ""));
            }
            return all;
        }
        /// <summary>		
        /// 返回所以模板文件夹下的页面		
        /// </summary>>
        public static List<string> getTemplateFile()
        {
            List<string> all = new List<string>();
            string[] temp = Directory.GetFiles(Utils.getRootPath() + "Template\\" + GetSiteConfig.siteConfigTemplate.ToString());
            for (int i = 0; i < temp.Length; i++)
            {
                // EndsWith is case-sensitive here, so a file ending in ".ASPX" is left out. The
                // names that are kept have the template folder prefix removed.
                if (temp[i].EndsWith(".aspx"))
                {
                    all.Add(temp[i].ToString().Replace(Utils.getRootPath() + "Template\\" + GetSiteConfig.siteConfigTemplate.ToString() + "\\", ""));
                }
            }
            return all;
        }
    }
}
