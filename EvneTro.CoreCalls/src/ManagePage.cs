/*
 * Builds the admin pager's HTML from a record count, page size, current page and a URL pattern. It
 * works out the page count and a fixed-width window of page numbers around the current page, then
 * fills a built-in template. The template is cut with regexes into three parts: an outer body, a
 * loop fragment repeated once for each page in the window, and two class definitions kept outside
 * the body that style the current page and the others. Every link comes from headUrl with its
 * {@page} placeholder swapped for a page number. Nothing is kept between calls.
 */
using System;

namespace EvneTro.CoreCalls
{
    /// <summary>
    /// 后台通用分页类
    /// </summary>
    public static class ManagePage
    {
        //$class1$  当前页码样式
        //$class2$  不是当前页码样式

        //$prevpageurl$   上一页URL
        //$afterpageurl$  下一页URL
        //$pagecount$     总页数
        //$pageurl$       页URL
        //$pagenum$       页号
        //$gotourl$       跳转URL
        /// <summary>
        /// 构建分页HTML代码（固定显示模式）
        /// </summary>
        /// <param name="recordCount">记录总数</param>
        /// <param name="pageSize">页大小</param>
        /// <param name="pageIndex">当前页码</param>
        /// <param name="linkNumberCount">显示的条数</param>
        /// <param name="headUrl">头链接Url</param>
        /// <param name="isBoth">是否显示双向分页</param>
        /// <returns>获取分页HTML</returns>
        public static string BiuldPageHtml(int recordCount, int pageSize, int pageIndex, int linkNumberCount, string headUrl, bool isBoth)
        {

            // Any of these being zero yields an empty string. Checking pageSize here also keeps
            // the division and remainder below from dividing by zero. Negative values are not
            // caught.
            if (recordCount == 0 || pageSize == 0 || pageIndex == 0)
                return "";


            int pageCount = 0;
            // Ceiling division: 25 records at 10 per page gives 2 with remainder 5, so pageCount
            // becomes 3.
            pageCount = recordCount / pageSize;
            if (recordCount % pageSize > 0)
                pageCount++;

            //找出相应当前页最小 最大页 并且该页有效
            if (pageIndex > pageCount) pageIndex = pageCount;
            // The window width is forced odd and at least 3, so the current page can sit in the
            // middle with equal links on each side: 1 becomes 3, 4 becomes 5, 7 stays 7. pageIndex
            // was clamped to pageCount just above, so the window maths never sees a page past the
            // end.
            if (linkNumberCount < 3) linkNumberCount = 3;
            else if (linkNumberCount % 2 != 1)
                linkNumberCount++;

            // Half the window: with 5 links, 2 pages are shown on each side of the current one.
            int mintmp = linkNumberCount / 2;//左右浮动的页数 
            int minPageIndex = 1; //一定从这以页开始
            int maxPageIndex = 1; //但最多以这个页结束

            #region 最大最小
            //总页数小于可链接页数
            if (pageCount < linkNumberCount)
            {
                // There are fewer pages than links, so every page is shown; 3 pages with a 5-wide
                // window gives 1..3.
                minPageIndex = 1;
                maxPageIndex = pageCount;//物理距离限制 只能以最大页为链接终点
            }
            else if (pageCount >= linkNumberCount)
            {
                // The current page is too close to the start to centre, so the window is pinned to
                // 1..linkNumberCount; page 2 of 20 with 5 links gives 1..5.
                if (pageIndex - mintmp <= 0)
                {
                    minPageIndex = 1;
                    maxPageIndex = linkNumberCount;
                }
                else if (pageIndex - mintmp > 0)
                {
                    if (pageIndex + mintmp <= pageCount)
                    {
                        // Centred case: page 6 of 20 with 5 links gives 4..8.
                        minPageIndex = pageIndex - mintmp;
                        maxPageIndex = pageIndex + mintmp;
                    }
                    else if (pageIndex + mintmp > pageCount)
                    {
                        // Near the end the window is cut at pageCount, then widened leftward by
                        // the shortfall cha. For page 19 of 20 with 5 links, min is 17 and max is
                        // 20. Then cha = 5 - 3 - 1 = 1, so min becomes 16 and the window is
                        // 16..20.
                        minPageIndex = pageIndex - mintmp;
                        maxPageIndex = pageCount;
                        int cha = linkNumberCount - (maxPageIndex - minPageIndex) - 1;
                        if (cha > 0)
                        {
                            for (int i = cha; i > 0; i--)
                            {
                                minPageIndex = minPageIndex - 1;
                            }
                        }
                    }
                }
            }
            #endregion

            string pageUrl = "";//指定项物理地址
            //构建html 基本模板
            string strHtml = "<!--$prevpageurl$   上一页url$pageurl$       页url$pagenum$       页号$afterpageurl$  下一页url$pagecount$     总页数$gotourl$       跳转URL-->" +
"<!--分页总HTML-->" +
"<!--html-->" +
"<a class=\"prev\" href=\"$prevpageurl$\">上一页</a>|<span class=\"forbox\"><!--Loop-->" +
"<a class=$class$ href=\"$pageurl$\" >$pagenum$</a>|" +
"<!--LoopEnd--></span>" +
"<a class=\"next\" href=\"$afterpageurl$\">下一页</a>" +
"<span class=\"pagenumber\">共:($pagecount$)页</span>" +
"<!--htmlEnd-->" +
"<!--分页总HTML End-->" +
"<!--当前页码样式-->$class1$=\"active\";" +
"<!--不是当前页码样式-->$class2$=\"\";";
            string re = "";
            // The html/htmlEnd markers delimit the part that is returned. Text outside them, the
            // leading comment and the class1/class2 definitions, is only read for settings. The -+
            // lets the markers have any number of dashes.
            re = @"\<\!-+html-+\>(.*?)\<\!-+htmlEnd-+\>";

            string bodyHtml = "";//获取体

            // Singleline lets . span line breaks, and the lazy (.*?) stops at the first htmlEnd
            // marker, so group 1 is the body between the markers.
            System.Text.RegularExpressions.Match m = System.Text.RegularExpressions.Regex.Match(strHtml, re, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (m != null)
                bodyHtml = m.Groups[1].Value;

            // Prev and next are clamped to the valid range. On page 1 the previous link points at
            // page 1, and on the last page the next link points at the last page.
            int prevPage = pageIndex - 1;
            if (prevPage < 1) prevPage = 1;
            int afterPage = pageIndex + 1;
            if (afterPage > pageCount) afterPage = pageCount;

            string class1CSS = "";
            string class2CSS = "";

            // The body is removed first, so the class1/class2 patterns can only match the
            // definitions outside it. Group 1 keeps the quotes, so class1CSS is the quoted word
            // active and class2CSS is a pair of empty quotes. Both fit straight into
            // class=$class$.
            string remaintmp = strHtml.Replace(bodyHtml, "");
            m = System.Text.RegularExpressions.Regex.Match(remaintmp, @"\$class1\$\s*=\s*([^;]*?);", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (m != null) class1CSS = m.Groups[1].Value;
            m = System.Text.RegularExpressions.Regex.Match(remaintmp, @"\$class2\$\s*=\s*([^;]*?);", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            if (m != null) class2CSS = m.Groups[1].Value;


            string needCycleHtml = "";
            //获取循环体
            m = System.Text.RegularExpressions.Regex.Match(bodyHtml, @"\<\!-+Loop-+\>(.*?)\<\!-+LoopEnd-+\>", System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            // needCycleHtml is the text between Loop and LoopEnd. It serves both as the per-page
            // template and as the exact text replaced at the end.
            if (m != null) needCycleHtml = m.Groups[1].Value;

            //修改上一页 跳转页 下一页但是 跳转页另外起效
            // The link goes into href attributes, so it is encoded for them; query values can't close the attribute.
            headUrl = System.Web.HttpUtility.HtmlAttributeEncode(headUrl);
            // Encoding happens before {@page} is replaced. The inserted page numbers are digits
            // and need no encoding.
            string pageUrlTmp = headUrl.Replace("{@page}", prevPage.ToString());
            bodyHtml = System.Text.RegularExpressions.Regex.Replace(bodyHtml, @"\$prevpageurl\$", pageUrlTmp, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            pageUrlTmp = headUrl.Replace("{@page}", afterPage.ToString());
            bodyHtml = System.Text.RegularExpressions.Regex.Replace(bodyHtml, @"\$afterpageurl\$", pageUrlTmp, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            bodyHtml = System.Text.RegularExpressions.Regex.Replace(bodyHtml, @"\$pagecount\$", pageCount.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
            // $gotourl$ receives headUrl with the {@page} placeholder still in it.
            bodyHtml = System.Text.RegularExpressions.Regex.Replace(bodyHtml, @"\$gotourl\$", headUrl, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);


            string addCycleCode = "";//最后总添加代码
            // Emits one copy of the loop fragment for each page from minPageIndex to maxPageIndex,
            // in ascending order. Only the page equal to pageIndex gets the class1 style.
            for (int i = minPageIndex; i <= maxPageIndex; i++)
            {
                pageUrl = headUrl.Replace("{@page}", i.ToString());

                string classcode = i == pageIndex ? class1CSS : class2CSS;


                string cycleTmp = needCycleHtml;
                cycleTmp = System.Text.RegularExpressions.Regex.Replace(cycleTmp, @"\$class\$", classcode, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                cycleTmp = System.Text.RegularExpressions.Regex.Replace(cycleTmp, @"\$pageurl\$", pageUrl, System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                cycleTmp = System.Text.RegularExpressions.Regex.Replace(cycleTmp, @"\$pagenum\$", i.ToString(), System.Text.RegularExpressions.RegexOptions.IgnoreCase | System.Text.RegularExpressions.RegexOptions.Singleline);
                addCycleCode = addCycleCode + cycleTmp;
            }


            // A plain string replace swaps the loop template for the built links. The Loop and
            // LoopEnd comment markers stay in the output around them.
            bodyHtml = bodyHtml.Replace(needCycleHtml, addCycleCode);//添加循环体

            return bodyHtml;
        }


    }
}
