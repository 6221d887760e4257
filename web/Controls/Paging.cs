/*
 * Renders a page-number bar as an HTML table for list pages. Callers set TotalEntries, PageSize
 * and CurrentPage plus optional texts and styling, and RenderControl writes the markup built by
 * GetPagerHtml. That method works out a window of page links around the current page and gets each
 * link's target from GetPageHref. GetPageHref encodes the result of GetPageUrl, which either
 * returns a call to a named client-side function or rewrites the page parameter in the current
 * request URL. In URL mode the links therefore depend on HttpContext.Current. Property setters
 * ignore out-of-range values and keep the previous value.
 */
using System;
using System.Text;
using System.Web;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Text.RegularExpressions;

namespace Controls
{
    /// <summary>
    /// 分页控件。
    /// </summary>
    public class Paging : Control
    {
        #region 属性
        /// <summary>
        /// 分页链接的显示个数
        /// </summary>
        public int PageLinkCount
        {
            get { return _pageLinkCount; }
            set
            {
                // Values below 5 are ignored, so the link window is at least 5 wide; the default
                // is 10.
                if (value >= 5)
                {
                    _pageLinkCount = value;    
                }
            }
        }
        /// <summary>
        /// 每页显示的数量
        /// </summary>
        public int PageSize
        {
            get { return _pageSize; }
            set
            {
                // Values below 1 are ignored, so TotalPages never divides by zero.
                if (value >= 1)
                {
                    _pageSize = value;    
                }
            }
        }
        /// <summary>
        /// 总记录数
        /// </summary>
        public int TotalEntries
        {
            get { return _totalEntries; }
            set
            {
                // Zero or negative values are ignored, so once set to a positive count this
                // property cannot bring it back to 0.
                if (value > 0)
                {
                    _totalEntries = value;    
                }
            }
        }
        /// <summary>
        /// 当前页
        /// </summary>
        public int CurrentPage
        {
            get { return _currentPage; }
            set
            {
                // Values below 1 are ignored. Values above the last page are clamped later, inside
                // GetPagerHtml.
                if (value > 0)
                {
                    _currentPage = value;    
                }
            }
        }
        /// <summary>
        /// 第一个分页链接
        /// </summary>
        public int FirstPageLink
        {
            get { return _firstPageLink; }
        }
        /// <summary>
        /// 总页数
        /// </summary>
        public int TotalPages
        {
            // Rounds up in decimal: 25 entries at 10 per page give 3 pages, and 0 entries give 0.
            get { return (int)Math.Ceiling((decimal)_totalEntries / (decimal)_pageSize); }
        }
        /// <summary>
        /// URL中存储页码的参数名
        /// </summary>
        public string PageParamNameInUrl
        {
            get { return _pageParamNameInUrl; }
            set
            {
                // Null or empty is ignored, keeping the default "page".
                if (!string.IsNullOrEmpty(value))
                {
                    _pageParamNameInUrl = value;
                }
            }
        }
        /// <summary>
        /// 分页容器的客户端ID
        /// </summary>
        public string PagingContainerClientID
        {
            get { return _pagingContainerClientID; }
            set
            {
                // Only trimmed; null or empty is accepted and makes the container div render
                // without an id.
                string temp = value;
                if (temp != null)
                {
                    temp = temp.Trim();
                }
                _pagingContainerClientID = temp;
            }
        }
        /// <summary>
        /// 第一页的标题
        /// </summary>
        public string TitleFirstPage
        {
            get { return _titleFirstPage; }
            set { _titleFirstPage = value; }
        }
        /// <summary>
        /// 最后一页的标题
        /// </summary>
        public string TitleLastPage
        {
            get { return _titleLastPage; }
            set { _titleLastPage = value; }
        }
        /// <summary>
        /// 上一页的标题
        /// </summary>
        public string TitlePreviousPage
        {
            get { return _titlePreviousPage; }
            set { _titlePreviousPage = value; }
        }
        /// <summary>
        /// 下一页的标题
        /// </summary>
        public string TitleNextPage
        {
            get { return _titleNextPage; }
            set { _titleNextPage = value; }
        }
        /// <summary>
        /// 总记录数的提示文字的格式化字符串
        /// </summary>
        public string TotalEntriesFormatString
        {
            get { return _totalEntriesFormatString; }
            set { _totalEntriesFormatString = value; }
        }
        /// <summary>
        /// 是否在没有记录时不显示分页控件
        /// </summary>
        public bool RenderNothingWhenNoEntry
        {
            get { return _renderNothingWhenNoEntry; }
            set { _renderNothingWhenNoEntry = value; }
        }
        /// <summary>
        /// CSS Class 后缀
        /// </summary>
        public string CssClassSuffix
        {
            get { return _cssClassSuffix; }
            set
            {
                // Blank values become null. string.Format prints null as nothing, so class names
                // fall back to the bare ecoPaging names.
                string temp = value;
                if (temp != null)
                {
                    temp = temp.Trim();
                }
                if (string.IsNullOrEmpty(temp))
                {
                    _cssClassSuffix = null;
                    return;
                }
                _cssClassSuffix = temp;
            }
        }
        /// <summary>
        /// 用作分页链接的js函数名
        /// 函数形式：
        ///	function demoFun(page)
	    /// {
	    /// }
        /// </summary>
        public string ClientFunNameForPageLinks
        {
            get { return _clientFunNameForPageLinks; }
            set
            {
                // Blank values become null, which switches links back to URL rewriting.
                string temp = value;
                if (temp != null)
                {
                    temp = temp.Trim();
                }
                if (string.IsNullOrEmpty(temp))
                {
                    _clientFunNameForPageLinks = null;
                    return;
                }
                _clientFunNameForPageLinks = temp;
            }
        }
        #endregion

        #region 方法
        /// <summary>
        /// 呈现控件
        /// </summary>
        /// <param name="writer"></param>
        public override void RenderControl(HtmlTextWriter writer)
        {
            // A hidden control, or one with no markup to show, writes nothing at all.
            if (!Visible)
            {
                return;
            }
            string html = GetPagerHtml();
            if (string.IsNullOrEmpty(html))
            {
                return;
            }
            writer.Write(html);
        }
        /// <summary>
        /// 得到分页器的显示代码
        /// </summary>
        /// <returns></returns>
        public string GetPagerHtml()
        {
            // Builds a container div holding a one-row table: optional page links, then a cell
            // with the total.
            System.Text.StringBuilder sb = new StringBuilder();

            //如果没有数据，不显示分页
            if (_totalEntries <= 0 &&
                _renderNothingWhenNoEntry)
            {
                // Returns the empty string only when there are no entries and the flag is set;
                // otherwise the container and total cell are still rendered.
                return sb.ToString();
            }

            string stuff = null;

            if (string.IsNullOrEmpty(_pagingContainerClientID))
            {
                sb.Append(string.Format("<div class=\"ecoPagingContainer{0}\">", _cssClassSuffix));
            }
            else
            {
                sb.Append(string.Format("<div id=\"{0}\" class=\"ecoPagingContainer{1}\">", _pagingContainerClientID, _cssClassSuffix));
            }

            //分页控件的主体表格
            sb.Append(string.Format("<table class=\"ecoPaging{0}\">", _cssClassSuffix));
            sb.Append("<tr>");

            int totalPages = TotalPages;

            //有数据、并有超过1个页面时才显示分页链接
            if (_totalEntries > 0 &&
                totalPages > 1)
            {
                // The clamp writes back to the field, so CurrentPage reads the last page
                // afterwards.
                if (_currentPage > totalPages)
                {
                    _currentPage = totalPages;
                }

                //中部页码的起始页
                int middlePageFirst = 1;

                //中部分页链接的显示个数的一半
                int middlePageLinkCounts = _pageLinkCount / 2;

                //总页数比要显示的分页链接还多且当前页码比半数大1时，显示起始页码
                if ((totalPages > _pageLinkCount) &&
                    _currentPage > middlePageLinkCounts)
                {
                    // Puts the current page just after the middle of the window, e.g. 20 pages, 10
                    // links and page 8: half is 5, so the window starts at 4 and covers 4 to 13.
                    middlePageFirst = _currentPage - (middlePageLinkCounts - 1);
                }

                //计算末尾的页码是否小于了总页数，
                //如果小于总页数，就修改了起始页码，
                //使分页链接用完所有的分页链接个数
                if (middlePageFirst + _pageLinkCount - 1 >
                    totalPages)
                {
                    // Near the end the window shifts left so all link slots are filled, e.g. page
                    // 19 of 20 starts at 15, which would run to 24, so it starts at 11 instead. It
                    // is skipped when there are fewer pages than slots.
                    int temp = totalPages - _pageLinkCount + 1;
                    if (temp > 0)
                    {
                        middlePageFirst = temp;
                    }
                }

                //最前面的页
                if (middlePageFirst > 1)
                {
                    // A jump to page 1 appears only when the window does not already start at page
                    // 1.
                    sb.Append(string.Format("<td><a href=\"{0}\" title=\"{1}\">1...</a></td>",
                        GetPageHref(1), _titleFirstPage));
                }

                //前页
                if (_currentPage > 1)
                {
                    // Previous and next links are left out on the first and last pages.
                    sb.Append(string.Format("<td><a href=\"{0}\" title=\"{1}\">&lt;&lt;</a></td>",
                        GetPageHref(_currentPage - 1),
                        _titlePreviousPage));
                }

                //中部的页码
                for (int i = middlePageFirst;
                    i < middlePageFirst + _pageLinkCount && i <= totalPages;
                    i++)
                {
                    // The loop also stops at totalPages, so short lists get fewer links than the
                    // window allows.
                    stuff = i.ToString();
                    //1位页码的两边留空，看着舒服点
                    if (i < 10)
                    {
                        stuff = "&nbsp;" + stuff + "&nbsp;";
                    }
                    if (_currentPage == i)
                    {
                        sb.Append(string.Format("<td class=\"currentPageTD{0}\">{1}</td>", _cssClassSuffix, stuff));
                    }
                    else
                    {
                        sb.Append(string.Format("<td><a href=\"{0}\">{1}</a></td>", GetPageHref(i), stuff));
                    }
                }

                //后页
                if (_currentPage < totalPages)
                {
                    sb.Append(string.Format("<td><a href=\"{0}\" title=\"{1}\">&gt;&gt;</a></td>",
                        GetPageHref(_currentPage + 1),
                        _titleNextPage));
                }
                //最后一页
                if (middlePageFirst + _pageLinkCount - 1 < totalPages)
                {
                    // A jump to the last page appears only when the window ends before it; in the
                    // page 8 example the window ends at 13, so "...20" is shown.
                    sb.Append(string.Format("<td><a href=\"{0}\" title=\"{1}\">...{2}</a></td>",
                        GetPageHref(totalPages),
                        _titleLastPage,
                        totalPages));
                }

            }

            //总记录数
            if (string.IsNullOrEmpty(_totalEntriesFormatString))
            {
                // An empty format string leaves a blank cell in place of the total.
                sb.Append("<td>&nbsp;</td>");
            }
            else
            {
                stuff = null;
                // The format string receives the total as {0}. A format that fails, such as one
                // using {1}, is caught and shows a fixed message instead of breaking the render.
                try
                {
                    stuff = string.Format(_totalEntriesFormatString, _totalEntries);
                }
                catch
                {
                    stuff = "Text format error.";
                }

                sb.Append(string.Format("<td class=\"textTD{0}\">{1}</td>", _cssClassSuffix, stuff));
            }

            sb.Append("</tr>");
            sb.Append("</table>");
            sb.Append("</div>");

            return sb.ToString();
        }
        /// <summary>
        /// 得到一个页码的URL链接
        /// </summary>
        /// <param name="pageIndex">页码索引</param>
        /// <returns></returns>
        public virtual string GetPageUrl(int pageIndex)
        {
            //使用Ajax翻页
            if (!string.IsNullOrEmpty(_clientFunNameForPageLinks))
            {
                // Client mode produces, for example, "javascript:loadPage(3);" and never reads the
                // request URL.
                return string.Format("javascript:{0}({1});", _clientFunNameForPageLinks, pageIndex);
            }

            //从源地址中截取出页参数
            string currUrl = HttpContext.Current.Request.RawUrl;
            try
            {
                // Matches the parameter name as a whole word followed by "=" and digits, in any
                // case. For "/list.aspx?id=5&page=3", page 4 becomes "/list.aspx?id=5&page=4".
                Regex r = new Regex(string.Format(@"\b{0}\b=(\d+)", _pageParamNameInUrl), RegexOptions.Compiled | RegexOptions.IgnoreCase);
                if (r.Match(currUrl).Success)
                {
                    //如果是第1页，就删除页参数，避免分页链接过长
                    if (pageIndex == 1)
                    {
                        // For page 1 the parameter is removed to keep links short, and a trailing
                        // "?" or "&" left behind is trimmed: "/list.aspx?page=3" becomes
                        // "/list.aspx".
                        currUrl = r.Replace(currUrl, string.Empty);
                        if (currUrl.EndsWith("?"))
                        {
                            currUrl = currUrl.TrimEnd('?');
                        }
                        else if (currUrl.EndsWith("&"))
                        {
                            currUrl = currUrl.TrimEnd('&');
                        }
                    }
                    else
                    {
                        currUrl = r.Replace(currUrl, string.Format("{0}={1}", _pageParamNameInUrl, pageIndex));
                    }
                }
                else if (pageIndex > 1)
                {
                    // Without an existing parameter, pages above 1 append one with "?" or "&", and
                    // page 1 leaves the URL unchanged.
                    if (currUrl.Contains("?"))
                    {
                        currUrl += string.Format("&{0}={1}", _pageParamNameInUrl, pageIndex);
                    }
                    else
                    {
                        currUrl += string.Format("?{0}={1}", _pageParamNameInUrl, pageIndex);
                    }
                }
            }
            catch
            {
                // Any exception while building or applying the pattern turns the link into an
                // alert.
                return "javascript:alert('Url parse error!');";
            }
            // Collapses the double ampersand left when a middle parameter is removed:
            // "?a=1&page=3&b=2" gives "?a=1&&b=2" and then "?a=1&b=2".
            return currUrl.Replace("&&", "&");
        }
        /// <summary>
        /// 得到一个页码的链接，编码后用于href属性
        /// </summary>
        /// <param name="pageIndex">页码索引</param>
        /// <returns></returns>
        private string GetPageHref(int pageIndex)
        {
            // The result goes into a quoted href attribute that is built with string.Format, so it
            // is attribute-encoded here.
            return HttpUtility.HtmlAttributeEncode(GetPageUrl(pageIndex));
        }
        #endregion

        #region 成员
        protected int _pageLinkCount = 10;
        protected int _pageSize = 10;
        protected int _totalEntries;
        protected int _currentPage = 1;
        /// <summary>
        /// No code in this class changes this field from 1.
        /// </summary>
        protected int _firstPageLink = 1;
        protected string _pageParamNameInUrl = "page";
        protected string _pagingContainerClientID = "ecoPagingContainer1";
        /// <summary>
        /// The titles are written as given into title attributes, so their &amp;nbsp; entities are
        /// read as HTML.
        /// </summary>
        protected string _titleFirstPage = "First&nbsp;Page";
        protected string _titleLastPage = "Last&nbsp;Page";
        protected string _titlePreviousPage = "Previous&nbsp;Page";
        protected string _titleNextPage = "Next&nbsp;Page";
        protected string _totalEntriesFormatString = "{0}&nbsp;Entries";
        protected bool _renderNothingWhenNoEntry = true;
        protected string _cssClassSuffix;
        /// <summary>
        /// 用作分页链接的JS函数名
        /// </summary>
        protected string _clientFunNameForPageLinks;
        #endregion
    }
}
