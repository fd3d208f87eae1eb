/*
 * Records search activity after a query runs: setSearchVisit counts each keyword, and setSearchTag
 * turns keywords that found results into tags. Each stops early when its search setting is off.
 * Both quote the keyword for a SQL filter by doubling single quotes, and both refresh the related
 * cache after writing.
 */
using System;
using EvneTro.Common;
using EvneTro.Cache;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 调用搜索记录
    /// </summary>
    public class Search
    {
        /// <summary>
        /// 记录搜索统计数据
        /// </summary>
        public static void setSearchVisit(string keyword, int result)
        {
            // When search statistics are off, nothing is read or written, and the cache is left
            // alone.
            if (!ModuleConfig._searchModuleIsVisit)
                return;

            // Doubling single quotes keeps the keyword inside the string literal, and a null
            // keyword is matched as empty. Sorting by number desc then id desc makes the first row
            // the most-counted match.
            System.Data.DataTable dt = EvneTro.Data.Visit_Search.GetList(1, "keyword = '" + (keyword ?? "").Replace("'", "''") + "'", "number desc,id desc");
            if (dt.Rows.Count > 0)//如果记录存在就累加
            {
                string[] Prop = { "result", "number", "updatetime" };
                // For an existing keyword, the count is bumped from the stored number (4 becomes
                // 5), and result and updatetime are overwritten with this search's values.
                object[] Parms = { result, int.Parse(dt.Rows[0]["number"].ToString()) + 1, DateTime.Now };
                EvneTro.Data.Visit_Search.Amend(int.Parse(dt.Rows[0]["id"].ToString()), Prop, Parms);
            }
            else
            {
                // A new keyword starts at count 1 and is stored along with its pinyin.
                EvneTro.Model.Visit_Search search = new EvneTro.Model.Visit_Search();
                search.addtime = DateTime.Now;
                search.keyword = keyword;
                search.number = 1;
                search.result = result;
                search.updatetime = DateTime.Now;
                search.pinyin = EvneTro.Common.PinyinHelper.GetPinyin(keyword, false);
                EvneTro.Data.Visit_Search.Add(search);
            }
            //更新缓存
            EvneTro.Cache.VisitSearch.setUpdateVisitSearchCache();
        }

        /// <summary>
        /// 自动添加搜索TAG
        /// </summary>
        public static void setSearchTag(string keyword, int result)
        {
            //是否开启搜索TAG
            if (!ModuleConfig._searchModuleIsTag)
                return;
            else
            {
                //如果有结果并且TAG标签不存在就自动添加TAG
                if (result > 0)
                {
                    // A tag is added only when the search found at least one result and no tag of
                    // the same name exists. The tag cache is refreshed whenever result is
                    // positive, even if nothing was added.
                    if (!EvneTro.Data.Tag.Exists("name='" + (keyword ?? "").Replace("'", "''") + "'"))
                    {
                        EvneTro.Model.Tag tag = new EvneTro.Model.Tag();
                        tag.isbold = false;
                        tag.issearch = true;
                        tag.name = keyword;
                        // The keyword is percent-escaped for the URL path, so a b becomes a%20b.
                        string urlKeyword = Uri.EscapeDataString(keyword ?? "");
                        //伪静态地址设置
                        if (GetSiteConfig.siteConfigSuffix.ToString() != "none")
                        {
                            // A pseudo-static suffix gives a flat URL. With keyword "ab" and
                            // suffix "html", this yields "/search-0-ab-0.html".
                            tag.url = "/search-0-" + urlKeyword + "-0." + GetSiteConfig.siteConfigSuffix.ToString();
                        }
                        else
                        {
                            // With suffix "none" the URL uses slashes, so keyword ab gives
                            // /search/0/ab/0/.
                            tag.url = "/search/0/" + urlKeyword + "/0/";
                        }
                        EvneTro.Data.Tag.Add(tag);
                    }
                    //更新TAG缓存
                    EvneTro.Cache.Tag.setUpdateTagCache();
                }
            }
        }
    }
}
