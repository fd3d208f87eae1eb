/*
 * Reads per-module settings from XML files under ~/XmlConfig, one file per module, and exposes
 * them as typed static properties. Each get method maps the virtual path through
 * HttpContext.Current, opens the file with XMLWriter and returns the text of the node path it is
 * given. So every call needs a live request, and every property access rereads the file; nothing
 * is cached here. The properties turn that text into values: flags are off only for the exact text
 * "0", counts go through int.Parse, and order rules join node values. The dictionary properties
 * read the fixed nodes item1 to item20.
 */
using System;
using System.Collections.Generic;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 获取各模块自带的扩展功能
    /// </summary>
    public class ModuleConfig
    {
        #region 获取单个页面表扩展参数
        /// <summary>
        /// 获取单个页面表扩展参数
        /// </summary>
        public static bool getPageModule(string strNode)
        {
            // Any value other than "0" counts as on, so an empty value also reads as true.
            bool result = false;
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModulePage.config"));
            if (xml.GetXmlNodeValue(strNode) != "0")
            {
                result = true;
            }
            return result;
        }
        #endregion
        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        /// <param name="strNode">configuration/item2</param>
        public static string getArticleModule(string strNode)
        {
            // Returns the raw node text of the article settings file. The article properties below
            // parse or compare it themselves.
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleArticle.config"));
            return xml.GetXmlNodeValue(strNode);
        }
        #endregion
        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        public static string getVideoModule(string strNode)
        {
            // Same lookup against the video settings file; the value comes back unparsed.
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleVideo.config"));
            return xml.GetXmlNodeValue(strNode);
        }
        #endregion
        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        /// <param name="strNode">configuration/item2</param>
        public static string getPicModule(string strNode)
        {
            // Single-node lookup in the pic settings file, the same file getPicModuleItem reads in
            // bulk.
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModulePic.config"));
            return xml.GetXmlNodeValue(strNode);
        }
        #endregion

        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        public static Dictionary<string, string> getProductModule
        {
            get
            {
                Dictionary<string, string> pro = new Dictionary<string, string>();
                EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleProduct.config"));
                // Makes twenty lookups, item1 through item20, and stores each trimmed value under
                // the key itemN. The file is opened once for the whole loop, but reopened on every
                // property access.
                for (int i = 1; i < 21; i++)
                {
                    pro.Add("item" + i, xml.GetXmlNodeValue("configuration/item" + i).ToString().Trim());
                }
                return pro;
            }
        }
        #endregion


        /// <summary>
        /// Reads the same product file as getProductModule, one node at a time; the product
        /// properties below go through this.
        /// </summary>
        public static string getProModule(string strNode)
        {
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleProduct.config"));
            return xml.GetXmlNodeValue(strNode);
        }

        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        public static Dictionary<string, string> getPicModuleItem
        {
            get
            {
                Dictionary<string, string> pic = new Dictionary<string, string>();
                EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModulePic.config"));
                // Same item1..item20 scheme over the pic settings file. Add never meets a
                // duplicate key, because each key carries a distinct number.
                for (int i = 1; i < 21; i++)
                {
                    pic.Add("item" + i, xml.GetXmlNodeValue("configuration/item" + i).ToString().Trim());
                }
                return pic;
            }
        }
        #endregion

        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        public static Dictionary<string, string> getDownLoadModule
        {
            get
            {
                Dictionary<string, string> down = new Dictionary<string, string>();
                EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleDownLoad.config"));
                // Download settings, gathered into the same twenty itemN keys.
                for (int i = 1; i < 21; i++)
                {
                    down.Add("item" + i, xml.GetXmlNodeValue("configuration/item" + i).ToString().Trim());
                }
                return down;
            }
        }
        #endregion


        /// <summary>
        /// Single-node lookup in the download settings file that getDownLoadModule reads in bulk;
        /// the download properties use this.
        /// </summary>
        public static string getDownModule(string strNode)
        {
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleDownLoad.config"));
            return xml.GetXmlNodeValue(strNode);
        }

        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        /// <param name="strNode">configuration/item2</param>
        public static string getOnlineModule(string strNode)
        {
            // Online-tools settings; the contact box builder reads isuse, position and distance
            // through this.
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleOnlineTools.config"));
            return xml.GetXmlNodeValue(strNode);
        }
        #endregion


        /// <summary>
        /// Member settings file, shared with getMemberModuleItem and the member properties.
        /// </summary>
        public static string getMemberModule(string strNode)
        {
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleMember.config"));
            return xml.GetXmlNodeValue(strNode);
        }


        /// <summary>
        /// Search settings file. The search flags below go through this, and so do the checks the
        /// search recorder makes before writing statistics or tags.
        /// </summary>
        public static string getSearchModule(string strNode)
        {
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleSearch.config"));
            return xml.GetXmlNodeValue(strNode);
        }

        #region 获取大分类ClassId并为config
        /// <summary>
        /// 获取大分类ClassId并为config
        /// </summary>
        public static Dictionary<string, string> getMemberModuleItem
        {
            get
            {
                Dictionary<string, string> online = new Dictionary<string, string>();
                EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleMember.config"));
                // Twenty trimmed member items keyed item1..item20, built the same way as the other
                // item dictionaries.
                for (int i = 1; i < 21; i++)
                {
                    online.Add("item" + i, xml.GetXmlNodeValue("configuration/item" + i).ToString().Trim());
                }
                return online;
            }
        }
        #endregion

        /// <summary>
        /// Message settings file, read by the message properties.
        /// </summary>
        public static string getMessageModule(string strNode)
        {
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleMessage.config"));
            return xml.GetXmlNodeValue(strNode);
        }
        /// <summary>
        /// Job settings file, read by the job properties.
        /// </summary>
        public static string getJobModule(string strNode)
        {
            EvneTro.Common.XMLWriter xml = new EvneTro.Common.XMLWriter(System.Web.HttpContext.Current.Server.MapPath("~/XmlConfig/ModuleJob.config"));
            return xml.GetXmlNodeValue(strNode);
        }

        #region  获取单个页面表扩展参数

        /// <summary>
        /// 页面标签调用动态扩展开关
        /// </summary>
        public static bool _pageModuleIsClicks
        {
            // Comes from the page settings file through getPageModule, so the same rule applies:
            // only "0" turns it off.
            get { return getPageModule("configuration/isclick"); }
        }
        #endregion
        #region 图片模块
        /// <summary>
        /// 图片列表大小
        /// </summary>
        public static int _picModulePageSize
        {
            // int.Parse throws if listcount is empty or not a whole number. The value is not
            // range-checked, so 0 or a negative page size passes through.
            get { return int.Parse(getPicModule("configuration/listcount")); }
        }
        /// <summary>
        /// 图片评论数量
        /// </summary>
        public static int _picModuleReviewConut
        {
            get { return int.Parse(getPicModule("configuration/reviewcount")); }
        }
        /// <summary>
        /// 图片是否开启评论功能
        /// </summary>
        public static bool _picModuleIsReview
        {
            // This flag rule is used throughout: exactly "0" means off, and anything else,
            // including an empty value or the word false, means on.
            get { return (getPicModule("configuration/isreview") == "0" ? false : true); }
        }
        /// <summary>
        /// 图片是否开启记录点击功能
        /// </summary>
        public static bool _picModuleClick
        {
            get { return (getPicModule("configuration/isclick") == "0" ? false : true); }
        }
        /// <summary>
        /// 图片列表排序规则
        /// </summary>
        public static string _picModuleOrder
        {
            // The order rule is the attribute-order text followed directly by the list-order text,
            // with nothing inserted; "x," and "y" give "x,y". Any separator has to be in the
            // stored values.
            get { return getPicModule("configuration/listattributeorder") + getPicModule("configuration/listorder"); }
        }

        #endregion


        #region 文章模块
        /// <summary>
        /// 文章列表大小
        /// </summary>
        public static int _articleModulePageSize
        {
            // Same parse rule as the pic list size, applied to the article file.
            get { return int.Parse(getArticleModule("configuration/listcount")); }
        }
        /// <summary>
        /// 文章评论数量
        /// </summary>
        public static int _articleModuleReviewConut
        {
            get { return int.Parse(getArticleModule("configuration/reviewcount")); }
        }
        /// <summary>
        /// 文章是否开启评论功能
        /// </summary>
        public static bool _articleModuleIsReview
        {
            // Article review flag; only "0" disables it.
            get { return (getArticleModule("configuration/isreview") == "0" ? false : true); }
        }
        /// <summary>
        /// 文章是否开启记录点击功能
        /// </summary>
        public static bool _articleModuleClick
        {
            get { return (getArticleModule("configuration/isclick") == "0" ? false : true); }
        }
        /// <summary>
        /// 文章列表排序规则
        /// </summary>
        public static string _articleModuleOrder
        {
            // Joined the same way as the pic order rule.
            get { return getArticleModule("configuration/listattributeorder") + getArticleModule("configuration/listorder"); }
        }
        #endregion

        #region 产品模块
        /// <summary>
        /// 列表大小
        /// </summary>
        public static int _productModulePageSize
        {
            // Product values go through getProModule, not the getProductModule dictionary, so each
            // property opens the file just once per read.
            get { return int.Parse(getProModule("configuration/listcount")); }
        }
        /// <summary>
        /// 评论数量
        /// </summary>
        public static int _productModuleReviewConut
        {
            get { return int.Parse(getProModule("configuration/reviewcount")); }
        }
        /// <summary>
        /// 是否开启订单功能
        /// </summary>
        public static bool _productModuleIsOrder
        {
            // isorder appears only in the product settings; same rule that only "0" is off.
            get { return (getProModule("configuration/isorder") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启评论功能
        /// </summary>
        public static bool _productModuleIsReview
        {
            get { return (getProModule("configuration/isreview") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启记录点击数功能
        /// </summary>
        public static bool _productModuleClick
        {
            get { return (getProModule("configuration/isclick") == "0" ? false : true); }
        }
        /// <summary>
        /// 列表排序规则
        /// </summary>
        public static string _productModuleOrder
        {
            get { return getProModule("configuration/listattributeorder") + getProModule("configuration/listorder"); }
        }
        #endregion


        #region 下载模块
        /// <summary>
        /// 列表大小
        /// </summary>
        public static int _downloadModulePageSize
        {
            // Download list size; a parse failure reaches the caller as an exception.
            get { return int.Parse(getDownModule("configuration/listcount")); }
        }
        /// <summary>
        /// 评论数量
        /// </summary>
        public static int _downloadModuleReviewConut
        {
            get { return int.Parse(getDownModule("configuration/reviewcount")); }
        }

        /// <summary>
        /// 是否开启评论功能
        /// </summary>
        public static bool _downloadModuleIsReview
        {
            get { return (getDownModule("configuration/isreview") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启记录点击数功能
        /// </summary>
        public static bool _downloadModuleClick
        {
            get { return (getDownModule("configuration/isclick") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启记录下载数功能
        /// </summary>
        public static bool _downloadModuleDownLoadClick
        {
            // isclickdown is read separately from isclick, so download counting and click counting
            // can be switched independently.
            get { return (getDownModule("configuration/isclickdown") == "0" ? false : true); }
        }
        /// <summary>
        /// 列表排序规则
        /// </summary>
        public static string _downloadModuleOrder
        {
            // Joined like the other order rules: attribute order first, then list order.
            get { return getDownModule("configuration/listattributeorder") + getDownModule("configuration/listorder"); }
        }
        #endregion

        #region 视频模块
        /// <summary>
        /// 视频列表大小
        /// </summary>
        public static int _videoModulePageSize
        {
            // Video list size, parsed the same way as the other list sizes.
            get { return int.Parse(getVideoModule("configuration/listcount")); }
        }
        /// <summary>
        /// 视频评论数量
        /// </summary>
        public static int _videoModuleReviewConut
        {
            get { return int.Parse(getVideoModule("configuration/reviewcount")); }
        }
        /// <summary>
        /// 视频是否开启评论功能
        /// </summary>
        public static bool _videoModuleIsReview
        {
            get { return (getVideoModule("configuration/isreview") == "0" ? false : true); }
        }
        /// <summary>
        /// 视频是否开启记录点击功能
        /// </summary>
        public static bool _videoModuleClick
        {
            get { return (getVideoModule("configuration/isclick") == "0" ? false : true); }
        }
        /// <summary>
        /// 视频列表排序规则
        /// </summary>
        public static string _videoModuleOrder
        {
            // Video order joins the two order nodes in the same way.
            get { return getVideoModule("configuration/listattributeorder") + getVideoModule("configuration/listorder"); }
        }
        #endregion

        #region 招聘模块
        /// <summary>
        /// 是否开启简历功能
        /// </summary>
        public static bool _jobModuleIsEngage
        {
            // Job flags follow the same rule; this one reads isengage.
            get { return (getJobModule("configuration/isengage") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启记录点击功能
        /// </summary>
        public static bool _jobModuleIsClick
        {
            get { return (getJobModule("configuration/isclick") == "0" ? false : true); }
        }
        /// <summary>
        /// 列表大小
        /// </summary>
        public static int _jobModulePageSize
        {
            // Job list size as an int; there is no fallback when the node is empty.
            get { return int.Parse(getJobModule("configuration/listcount")); }
        }
        /// <summary>
        /// 列表排序规则
        /// </summary>
        public static string _jobModuleOrder
        {
            // Unlike the pic, article, product, download and video order rules, the job order is
            // listorder alone, with no attribute-order prefix.
            get { return getJobModule("configuration/listorder"); }
        }
        #endregion

        #region 留言模块
        /// <summary>
        /// 是否开启留言功能
        /// </summary>
        public static bool _messageModuleIsMessage
        {
            // Message flag ismessage; only "0" turns it off.
            get { return (getMessageModule("configuration/ismessage") == "0" ? false : true); }
        }
        /// <summary>
        /// 列表大小
        /// </summary>
        public static int _messageModulePageSize
        {
            get { return int.Parse(getMessageModule("configuration/listcount")); }
        }
        /// <summary>
        /// 列表排序规则
        /// </summary>
        public static string _messageModuleOrder
        {
            // Message order is listorder alone.
            get { return getMessageModule("configuration/listorder"); }
        }
        #endregion
        #region 会员模块
        /// <summary>
        /// 是否开启会员注册功能
        /// </summary>
        public static bool _memberModuleIsReg
        {
            // The extra parentheses change nothing; only "0" disables registration.
            get { return ((getMemberModule("configuration/isreg") == "0") ? false : true); }
        }
        /// <summary>
        /// 是否开启会员审核
        /// </summary>
        public static bool _memberModuleIsAudit
        {
            get { return (getMemberModule("configuration/isaudit") == "0" ? false : true); }
        }
        /// <summary>
        /// 默认的会员组ID
        /// </summary>
        public static int _memberModuleClassId
        {
            // Default member class id as an int; the parse fails on empty text.
            get { return int.Parse(getMemberModule("configuration/memberclass")); }
        }
        /// <summary>
        /// 注册奖励
        /// </summary>
        public static int _memberModuleGold
        {
            // Registration reward, parsed as an int.
            get { return int.Parse(getMemberModule("configuration/gold")); }
        }
        /// <summary>
        /// 注册成功后返回的跳转URL
        /// </summary>
        public static string _memberModuleRegJumpUrl
        {
            // Returned as stored, with no check that it forms a usable URL.
            get { return getMemberModule("configuration/regjumpurl"); }
        }
        /// <summary>
        /// 会员登录成功后返回的跳转URL
        /// </summary>
        public static string _memberModuleLoginJumpUrl
        {
            get { return getMemberModule("configuration/loginjumpurl"); }
        }
        /// <summary>
        /// 登录成功后的奖励 
        /// </summary>
        public static string _memberModuleLoginGold
        {
            // Unlike the int registration reward, the login reward comes back as raw text, so
            // callers must parse it.
            get { return getMemberModule("configuration/logingold"); }
        }
        #endregion

        #region 搜索模块
        /// <summary>
        /// 是否开启网站搜索
        /// </summary>
        public static bool _searchModuleIsSearch
        {
            // Search flags all use the only-"0"-is-off rule. In the search recorder, isvisit gates
            // statistics recording and istag gates automatic tags.
            get { return (getSearchModule("configuration/issearch") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启搜索统计
        /// </summary>
        public static bool _searchModuleIsVisit
        {
            get { return (getSearchModule("configuration/isvisit") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启搜索框关键词提示
        /// </summary>
        public static bool _searchModuleIsKeySupply
        {
            get { return (getSearchModule("configuration/iskeysupply") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启相关搜索
        /// </summary>
        public static bool _searchModuleIsRelated
        {
            get { return (getSearchModule("configuration/isrelated") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启词汇自动统计和添加
        /// </summary>
        public static bool _searchModuleIsTag
        {
            get { return (getSearchModule("configuration/istag") == "0" ? false : true); }
        }
        /// <summary>
        /// 是否开启搜不到结果提交反馈
        /// </summary>
        public static bool _searchModuleIsFeedback
        {
            get { return (getSearchModule("configuration/isfeedback") == "0" ? false : true); }
        }
        /// <summary>
        /// 搜索页面大小
        /// </summary>
        public static int _searchModulePageSize
        {
            // Search page size, parsed as an int.
            get { return int.Parse(getSearchModule("configuration/listcount")); }
        }
        /// <summary>
        /// 搜索结果排序规则
        /// </summary>
        public static string _searchModuleOrder
        {
            // Search order is listorder alone.
            get { return getSearchModule("configuration/listorder"); }
        }
        #endregion
    }
}
