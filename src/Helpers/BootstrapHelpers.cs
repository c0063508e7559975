/*
 * Renders HTML fragments for Razor views as extension methods: a page-title suffix, a nav link
 * that gets an extra class when the current route matches, and Bootstrap pagination items. Each
 * writes its markup through a StringWriter and returns it as HtmlString, so the view does not
 * escape it again. Pagination takes page numbers from PageInfo and gets every link URL from the
 * caller's delegate.
 */
using ipra.Models.Pagination;
using Microsoft.AspNetCore.Html;
using Microsoft.AspNetCore.Mvc.Rendering;
using System;
using System.Collections.Generic;
using System.IO;
using System.Text.Encodings.Web;

namespace ipra.Helpers
{
    public static class BootstrapHelpers
    {
        public static IHtmlContent TitleSite(this IHtmlHelper htmlHelper, string titlePage)
        {
            using (StringWriter writer = new StringWriter())
            {
                if (titlePage != null)
                {
                    // A null title gives an empty string; otherwise the title is prefixed with " |
                    // " for appending to a site name.
                    writer.Write(" | " + titlePage);
                }
                return new HtmlString(writer.ToString());
            }
        }
        public static IHtmlContent ActionNavLink(this IHtmlHelper htmlHelper, string link,
            string action, string controller, string cssClass = "active")
        {
            string currentAction = htmlHelper.ViewContext.RouteData.Values["action"] as string;
            string currentController = htmlHelper.ViewContext.RouteData.Values["controller"] as string;
            // The comparison is case-sensitive, and the extra class is added only when both the
            // action and the controller match.
            bool isActive = currentController.Equals(controller) && currentAction.Equals(action);
            using (StringWriter writer = new StringWriter())
            {
                htmlHelper.ActionLink(link, action, controller, null, new { @class="nav-link" + (isActive ? " " + cssClass : "") })
                    .WriteTo(writer, HtmlEncoder.Default);
                return new HtmlString(writer.ToString());
            }
        }

        public static HtmlString BootstrapNavPageLinks(this IHtmlHelper html, PageInfo pageInfo,
            Func<int, string> pageUrl)
        {
            List<int> pageList = new List<int>();
            // Builds a nine-page window centred on the current page, PageNumber-4 through
            // PageNumber+4; with page 10 it holds 6 to 14.
            for (int p = pageInfo.PageNumber - 4; p < pageInfo.PageNumber + 5; p++)
            {
                pageList.Add(p);
            }

            HtmlContentBuilder resultHTMLBuilder = new HtmlContentBuilder();
            for (int i = 1; i <= pageInfo.TotalPages; i++)
            {
                TagBuilder liTag = new TagBuilder("li");
                liTag.AddCssClass("page-item");

                TagBuilder aTag = new TagBuilder("a");
                aTag.AddCssClass("page-link");

                liTag.InnerHtml.AppendHtml(aTag);
                aTag.MergeAttribute("href", pageUrl(i));
                aTag.InnerHtml.Append(i.ToString());
                int indIsPage = pageList.IndexOf(i);
                if (indIsPage > -1)
                {
                    if (i == pageInfo.PageNumber)
                        liTag.AddCssClass("active");
                }
                else if (i != 1 && i != pageInfo.TotalPages)
                {
                    // With 20 pages and page 10 current, pages 2 and 19 show "..." and pages 3 to
                    // 5 and 15 to 18 are skipped, giving 1, ..., 6 to 14, ..., 20.
                    if ((i - 1 == 1 && pageInfo.PageNumber > 5) || (i + 1 == pageInfo.TotalPages && pageInfo.PageNumber < (pageInfo.TotalPages - 5)))
                    {
                        aTag.InnerHtml.Clear();
                        aTag.InnerHtml.Append("...");
                    }
                    else continue;
                }
                resultHTMLBuilder.AppendHtml(liTag);
            }
            StringWriter writer = new StringWriter();
            resultHTMLBuilder.WriteTo(writer, HtmlEncoder.Default);
            string htmlString = writer.ToString();
            return new HtmlString(htmlString);
        }
    }
}
