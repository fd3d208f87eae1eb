/*
 * Base page for the management pages. Its OnLoad redirects users who are not logged in, checks the
 * current page's file name against the user's permissions, and then calls one of the virtual
 * Page_OnPost or Page_OnLoad hooks that subclasses override. It also supplies helpers for pages
 * and their templates: URL and config getters, date formatting, and province, city and district
 * lookups from XML files. Further helpers trim text and return DataTable queries for user groups
 * and for the product, brand and download category trees. Request ids are turned into integer text
 * by toSqlInt or toSqlIdList before they are concatenated into SQL filters.
 */
using System;
using System.Collections.Generic;
using System.Web;
using System.IO;
using System.Data;
using System.Data.SqlClient;
using System.Xml;
using System.Text;
using EvneTro.Common;
using EvneTro.Model;
using EvneTro.Data;
using EvneTro.Cache;

namespace EvneTro.ManageCode
{
    /// <summary>
    /// UserLogin and IsUserPower, used in OnLoad, are not declared in this class and come through
    /// this base.
    /// </summary>
    public class _Quote : EvneTro.CoreCalls.UserControl
    {

        #region 页面初始化

        /// <summary>
        /// Permission is keyed by the bare file name of the request path; for example,
        /// /manage/Content_PicList_Control.aspx is checked as "Content_PicList_Control.aspx".
        /// </summary>
        protected override void OnLoad(EventArgs e)
        {
            string _vUrl = Path.GetFileName(Request.Path).ToString();

            if (!UserLogin)
            {
                Jump.into("Login.aspx");
            }
            else
            {

                if (!IsUserPower(_vUrl))
                {
                    Jump.intoMsg(3, "不具操作权限!", "请联系管理员获取权限!");
                }

                // Post and load are exclusive. On a postback Page_OnLoad is not called, so fields
                // a subclass fills there stay at their defaults while Page_OnPost runs.
                if (Utils.isPost)
                    Page_OnPost();
                else Page_OnLoad();
            }
        }
        #region 虚拟方法
        /// <summary>
        /// Both hooks are empty by default, so a subclass overrides only the ones it needs.
        /// </summary>
        protected virtual void Page_OnPost()
        {
        }

        protected virtual void Page_OnLoad()
        {
        }
        #endregion


        #endregion

        #region 常用工具
        /// <summary>
        /// Returns the path part of the current request URL, without scheme, host or query string.
        /// It reads HttpContext.Current, so it works only while a request is being handled.
        /// </summary>
        public static string getFormUrl
        {
            get
            {
                return HttpContext.Current.Request.Url.AbsolutePath.ToString();
            }
        }

        /// <summary>
        /// Returns the host name of the current request, without scheme or port.
        /// </summary>
        public static string getUrlHost
        {
            get
            {
                return HttpContext.Current.Request.Url.Host.ToString();
            }
        }

        /// <summary>
        /// Reads the ManagePath entry through ConfigHelper on each access.
        /// </summary>
        public static string getManagePath
        {
            get
            {
                return ConfigHelper.GetConfigString("ManagePath");
            }
        }

        /// <summary>
        /// 拼接导航URL
        /// </summary>
        /// <param name="rewriteName">relativePath值,用于生成URL伪静态规则</param>
        /// <returns>导航URL</returns>
        public string getNaviUrl(string rewriteName)
        {
            // A siteConfigSuffix of "none" means no suffix. For example, rewriteName "news" with
            // suffix "html" gives "/news.html", and with "none" it gives "/news/".
            string _vSiteSuffix = EvneTro.CoreCalls.GetSiteConfig.siteConfigSuffix.ToString() == "none" ? "" : "." + EvneTro.CoreCalls.GetSiteConfig.siteConfigSuffix.ToString();
            if (_vSiteSuffix != "")
            {
                //带后缀
                return "/" + rewriteName + _vSiteSuffix;
            }
            else
            {
                //无后缀
                return "/" + rewriteName + "/";
            }
        }

        /// <summary>
        /// 获取IP的所在城市
        /// </summary>
        /// <param name="strIP">IP地址字符串</param>
        /// <returns>所在城市</returns>
        public string getIpCity(string strIP)
        {
            Common.IpUtils.IPScaner scaner = new Common.IpUtils.IPScaner();
            return scaner.IPLocation(strIP);
        }

        /// <summary>
        /// 转换日期为“几分钟前”、“几月几日”格式
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public string getTime1(string strTime)
        {
            // Convert.ToDateTime throws FormatException for text that is not a date; the relative
            // wording itself comes from TimeTool.DateStringFromNow.
            return TimeTool.DateStringFromNow(Convert.ToDateTime(strTime)).ToString();
        }

        /// <summary>
        /// 转换日期为月日时分格式
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public string getTime2(string strTime)
        {
            return TimeTool.ConvertDate(strTime, "MM-dd HH:mm").ToString();
        }

        /// <summary>
        /// 转换日期格式为yyyy-MM-dd
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public string getTime3(string strTime)
        {
            return TimeTool.ConvertDate(strTime, "yyyy-MM-dd").ToString();
        }

        /// <summary>
        /// 转换日期格式为MM-dd HH:mm:ss
        /// </summary>
        /// <param name="strTime"></param>
        /// <returns></returns>
        public string getTime4(string strTime)
        {
            return TimeTool.ConvertDate(strTime, "MM-dd HH:mm:ss").ToString();
        }

        /// <summary>
        /// 获取省份
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string getProvinces(string id)
        {
            // Loads Provinces.xml from disk on every call. Every child of the /Provinces root is
            // scanned, and each one whose ID attribute equals id appends its ProvinceName. Several
            // matches are therefore concatenated, and no match gives an empty string.
            XmlDocument myxmlDoc = new XmlDocument();
            myxmlDoc.Load(Utils.getRootPath() + "XmlData\\Provinces.xml");
            XmlNode Node = myxmlDoc.SelectSingleNode("/Provinces");
            StringBuilder strv = new StringBuilder();
            foreach (XmlNode xmlnode in Node.ChildNodes)
            {
                // Attributes["ID"] is null for a child without that attribute, so every child is
                // expected to carry both ID and ProvinceName.
                if (xmlnode.Attributes["ID"].InnerXml.ToString() == id)
                {
                    strv.Append(xmlnode.Attributes["ProvinceName"].InnerXml.ToString());
                }
            }
            return strv.ToString();
        }

        /// <summary>
        /// 获取城市
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string getCities(string id)
        {
            // Same full scan as getProvinces, over Cities.xml and CityName. id is compared as
            // text, so "010" does not match "10".
            XmlDocument myxmlDoc = new XmlDocument();
            myxmlDoc.Load(Utils.getRootPath() + "XmlData\\Cities.xml");
            XmlNode Node = myxmlDoc.SelectSingleNode("/Cities");
            StringBuilder strv = new StringBuilder();
            foreach (XmlNode xmlnode in Node.ChildNodes)
            {
                if (xmlnode.Attributes["ID"].InnerXml.ToString() == id)
                {
                    strv.Append(xmlnode.Attributes["CityName"].InnerXml.ToString());
                }
            }
            return strv.ToString();
        }

        /// <summary>
        /// 获取城区
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public string getDistricts(string id)
        {
            // Same pattern again, over Districts.xml and DistrictName.
            XmlDocument myxmlDoc = new XmlDocument();
            myxmlDoc.Load(Utils.getRootPath() + "XmlData\\Districts.xml");
            XmlNode Node = myxmlDoc.SelectSingleNode("/Districts");
            StringBuilder strv = new StringBuilder();
            foreach (XmlNode xmlnode in Node.ChildNodes)
            {
                if (xmlnode.Attributes["ID"].InnerXml.ToString() == id)
                {
                    strv.Append(xmlnode.Attributes["DistrictName"].InnerXml.ToString());
                }
            }
            return strv.ToString();
        }
        /// <summary>
        /// 弹窗截取字符串
        /// </summary>
        /// <param name="str">字符串</param>
        /// <param name="len">截取长度</param>
        /// <returns></returns>
        public static string cutText(string str, int len, string tail)
        {
            return StringPlus.StrCut(str, len, tail);
        }

        /// <summary>
        /// 去除HTML标签
        /// </summary>
        /// <param name="content"></param>
        /// <returns></returns>
        public static string RemoveHtml(string content)
        {
            return StringPlus.RemoveHtml(content);
        }

        /// <summary>
        /// 转换为SQL中使用的整数,非数字时为0
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string toSqlInt(string value)
        {
            int _vInt;
            // Returns integer text or "0". "12" gives "12", " 7 " gives "7" because TryParse
            // allows surrounding spaces, and "12a", "", null or an out-of-range number give "0".
            return int.TryParse(value, out _vInt) ? _vInt.ToString() : "0";
        }

        /// <summary>
        /// 转换为SQL中使用的逗号分隔整数列表
        /// </summary>
        /// <param name="value"></param>
        /// <returns></returns>
        protected static string toSqlIdList(string value)
        {
            List<string> _vIds = new List<string>();
            // Splits on commas, trims each entry and keeps only those int.TryParse accepts,
            // rewritten in plain form; for example, "3, 05,x,," gives "3,5".
            foreach (string _vItem in (value ?? "").Split(','))
            {
                int _vInt;
                if (int.TryParse(_vItem.Trim(), out _vInt))
                {
                    _vIds.Add(_vInt.ToString());
                }
            }
            // A null, empty or all-invalid input gives "0", so an in(...) list built from it is
            // never empty.
            return _vIds.Count > 0 ? string.Join(",", _vIds) : "0";
        }
        #endregion

        #region 基本数据

        /// <summary>
        /// 绑定用户分组
        /// </summary>
        /// <returns></returns>
        public DataTable _userClassDat
        {
            get
            {
                // The view is re-queried on every read of the property; nothing is cached.
                return _ViewQuery.GetList("view_UserClass", 0, "*", "1=1", "id asc");
            }
        }

        /// <summary>
        /// 绑定会员分组
        /// </summary>
        /// <returns></returns>
        public DataTable _memberClassDat
        {
            get
            {
                return _ViewQuery.GetList("view_MemberClass", 0, "*", "1=1", "id asc");
            }
        }
        #endregion

        #region 商品系统数据

        #region 商品分类

        /// <summary>
        /// 绑定商品分类
        /// </summary>
        /// <param name="naviID">导航ID</param>
        /// <returns>本类</returns>
        public DataTable _productClassDat(string naviID)
        {
            // Returns top-level classes only ([parent]=0), ordered by orderid and then id so that
            // equal orderids still sort in a fixed order.
            return _ViewQuery.GetList("view_ProductClass", 0, "*", "naviid=" + toSqlInt(naviID) + " and [parent]=0", "orderid asc,id asc");
        }

        /// <summary>
        /// 绑定商品分类子类
        /// </summary>
        /// <param name="naviID">导航ID</param>
        /// <param name="parentID">父ID</param>
        /// <returns>子类</returns>
        public DataTable _productClassSonDat(string naviID, string parentID)
        {
            // Returns the children of one parent. A non-numeric parentID becomes 0 and so returns
            // the top level instead.
            return _ViewQuery.GetList("view_ProductClass", 0, "*", "naviid=" + toSqlInt(naviID) + " and [parent]=" + toSqlInt(parentID), "orderid asc,id asc");
        }
        #endregion

        #region 商品品牌

        /// <summary>
        /// 绑定商品品牌
        /// </summary>
        /// <param name="naviID">导航ID</param>
        /// <returns>本类</returns>
        public DataTable _productBrandDat(string naviID)
        {
            // Returns the top-level brands of a navigation item, the ones
            // ProductBrand_Manage_Control saves with parent 0.
            return _ViewQuery.GetList("view_ProductBrand", 0, "*", "naviid=" + toSqlInt(naviID) + " and [parent]=0", "orderid asc,id asc");
        }

        /// <summary>
        /// 绑定商品品牌子类
        /// </summary>
        /// <param name="naviID">导航ID</param>
        /// <param name="parentID">父ID</param>
        /// <returns>子类</returns>
        public DataTable _productBrandSonDat(string naviID, string parentID)
        {
            // Returns the sub-brands of one parent, with non-numeric ids falling back to 0 through
            // toSqlInt.
            return _ViewQuery.GetList("view_ProductBrand", 0, "*", "naviid=" + toSqlInt(naviID) + " and [parent]=" + toSqlInt(parentID), "orderid asc,id asc");
        }
        #endregion
        #endregion

        #region 下载系统数据
        #region 下载分类

        /// <summary>
        /// 绑定下载分类
        /// </summary>
        /// <param name="naviID">导航ID</param>
        /// <returns>本类</returns>
        public DataTable _downloadClassDat(string naviID)
        {
            // Same top-level query as _productClassDat, run against view_DownLoadClass.
            return _ViewQuery.GetList("view_DownLoadClass", 0, "*", "naviid=" + toSqlInt(naviID) + " and [parent]=0", "orderid asc,id asc");
        }

        /// <summary>
        /// 绑定下载分类子类
        /// </summary>
        /// <param name="naviID">导航ID</param>
        /// <param name="parentID">父ID</param>
        /// <returns>子类</returns>
        public DataTable _downloadClassSonDat(string naviID, string parentID)
        {
            // Returns the download subclasses of one parent; a non-numeric parentID returns the
            // top level.
            return _ViewQuery.GetList("view_DownLoadClass", 0, "*", "naviid=" + toSqlInt(naviID) + " and [parent]=" + toSqlInt(parentID), "orderid asc,id asc");
        }
        #endregion

        #endregion
    }
}
