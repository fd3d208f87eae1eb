/*
 * Builds the URL-rewrite map from two XML files, NaviRewrite.config first and then
 * UrlRewrite.config, and caches it under "Dat-UrlRewrite". Every element with both a reg and a
 * page attribute maps that reg string to a page path under the current template's folder. The
 * folder name comes from the first row of the cached site configuration.
 */
using System.Web;
using System.Collections.Generic;
using System.Xml;

namespace EvneTro.Cache
{
	/// <summary>
	/// UrlRewrite
	/// </summary>
	public class UrlRewrite
	{
		/// <summary>
		/// 读取UrlRewrite
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, string> loadUrlRewriteCache()
		{
			if (HttpContext.Current.Cache["Dat-UrlRewrite"] == null) setUpdateUrlRewriteCache();
			return HttpContext.Current.Cache["Dat-UrlRewrite"] as Dictionary<string, string>;
		}
		/// <summary>
		/// 读取更新UrlRewrite
		/// </summary>
		public static void setUpdateUrlRewriteCache()
		{
			#region 静态缓存
			Dictionary<string, string> cachemod = new Dictionary<string, string>();
			string _reg = string.Empty;
			string _file = string.Empty;
			XmlTextReader  reader;
			reader = new XmlTextReader(EvneTro.Common.Utils.getRootPath() + "/XmlConfig/NaviRewrite.config");
			reader.XmlResolver = null;
			_reg = string.Empty;
			// Read visits every node, and GetAttribute returns null on nodes without the
			// attribute, so only elements that carry both attributes add an entry.
			while (reader.Read())
			{
				_reg = reader.GetAttribute("reg");
				_file = reader.GetAttribute("page");

				if (!string.IsNullOrEmpty(_reg) && !string.IsNullOrEmpty(_file))
				{
					// For example, template "blue" and page "list.aspx" give
					// "/Template/blue/list.aspx". A reg seen twice, in either file, makes Add
					// throw, and an empty site configuration table makes Rows[0] throw.
					cachemod.Add(_reg, "/Template/" + EvneTro.Cache.SiteConfig.loadSiteConfigCache().Rows[0]["template"].ToString() + "/" + _file);
				}

				
				_file = string.Empty;
			}
			reader.Close();

			XmlTextReader readerurl;
			readerurl = new XmlTextReader(EvneTro.Common.Utils.getRootPath() + "/XmlConfig/UrlRewrite.config");
			readerurl.XmlResolver = null;
			_file = string.Empty;
			while (readerurl.Read())
			{
				_reg = readerurl.GetAttribute("reg");
				_file = readerurl.GetAttribute("page");

				if (!string.IsNullOrEmpty(_reg) && !string.IsNullOrEmpty(_file))
				{

					cachemod.Add(_reg, "/Template/" + EvneTro.Cache.SiteConfig.loadSiteConfigCache().Rows[0]["template"].ToString() + "/" + _file);

				}

				_file = string.Empty;
			}
			
			readerurl.Close();

			#endregion

			HttpContext.Current.Cache.Insert("Dat-UrlRewrite", cachemod);
		}
		/// <summary>
		/// 删除UrlRewrite
		/// </summary>
		public static void delUrlRewriteCache()
		{
			HttpContext.Current.Cache.Remove("Dat-UrlRewrite");
		}
	}
}
