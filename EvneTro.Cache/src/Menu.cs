/*
 * Builds a lookup from lowercased menu URL to column id by walking Menus.xml under the management
 * path, and caches it under "Dat-Menu". Below the Menus root the XML has three levels: group
 * nodes, big-column nodes that carry url and bid, and small-column nodes that carry url and cid.
 */
using System;
using System.Web;
using System.Xml;
using System.Web.Caching;
using System.Collections.Generic;
using EvneTro.Common;

namespace EvneTro.Cache
{
	/// <summary>
	/// 栏目URL
	/// </summary>
	public class Menu
	{
		/// <summary>
		/// 读取栏目URL
		/// </summary>
		/// <returns></returns>
		public static Dictionary<string, string> loadMenuCache()
		{
			if (HttpContext.Current.Cache["Dat-Menu"] == null) setUpdateMenuCache();
			return HttpContext.Current.Cache["Dat-Menu"] as Dictionary<string, string>;
		}
		/// <summary>
		/// 读取更新栏目URL
		/// </summary>
		public static void setUpdateMenuCache()
		{
			Dictionary<string, string> cachemod = new Dictionary<string, string>();
			XmlDocument xmlDoc = new XmlDocument();
			// A null resolver stops the loader from fetching external resources that the document
			// references.
			xmlDoc.XmlResolver = null;
            xmlDoc.Load(Utils.getRootPath() + ConfigHelper.GetConfigString("ManagePath") + "\\Config\\Menus.xml");
			XmlNode root = xmlDoc.SelectSingleNode("/Menus");
			foreach (XmlNode firstNode in root.ChildNodes)
			{
				// Keys are lowercased, so a URL that appears twice in any letter case makes Add
				// throw ArgumentException, and the map is not cached.
				foreach (XmlNode secondNode in firstNode.ChildNodes)
				{
					//添加大栏目
					cachemod.Add(secondNode.Attributes["url"].InnerXml.ToString().ToLower(), secondNode.Attributes["bid"].InnerXml.ToString());
					foreach (XmlNode thirdNode in secondNode.ChildNodes)
					{
						//添加小栏目
						cachemod.Add(thirdNode.Attributes["url"].InnerXml.ToString().ToLower(), thirdNode.Attributes["cid"].InnerXml.ToString());
					}
				}
			}
			HttpContext.Current.Cache.Insert("Dat-Menu", cachemod);
		}
		/// <summary>
		/// 删除栏目URL
		/// </summary>
		public static void delMenuCache()
		{
			HttpContext.Current.Cache.Remove("Dat-Menu");
		}
	}
}
