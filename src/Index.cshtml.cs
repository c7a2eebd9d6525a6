/*
 * Renders the approval-task list page from an AdvancedTaskIndexViewData model and embeds the
 * script that drives it in the browser. Server-side, the model supplies the filter menus
 * (language, status, content type, site, search text), the table rows and the pager. Every filter
 * link is a full GET navigation built by the model, so each filter change reloads the page with
 * new query values. Client-side, the selected approval ids live in the selectedContent array, are
 * mirrored into the hidden taskValues input, and are posted as JSON to actions under one shared
 * base path. A separate modal walks a lazily loaded page tree and posts one page id plus languages
 * to approve that page's pending blocks and media.
 */
#pragma warning disable 1591
[assembly: global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemAttribute(typeof(AspNetCoreGeneratedDocument.AdvancedTaskManager_Views_Areas_AdvancedTaskManager_Views_AdvancedTask_Index), @"mvc.1.0.view", @"/Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml")]

namespace AspNetCoreGeneratedDocument
{
    using global::Microsoft.AspNetCore.Mvc.Rendering;

    /// <summary>
    /// The Identifier metadata ties this class to the view path that the view engine looks up.
    /// CreateNewOnMetadataUpdate tells the runtime to build a new type instead of patching this one
    /// when a hot-reload edit arrives.
    /// </summary>
    [global::Microsoft.AspNetCore.Razor.Hosting.RazorCompiledItemMetadataAttribute("Identifier", "/AdvancedTaskManager.Views/Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml")]
    [global::System.Runtime.CompilerServices.CreateNewOnMetadataUpdateAttribute]
    internal sealed class AdvancedTaskManager_Views_Areas_AdvancedTaskManager_Views_AdvancedTask_Index
        : global::Microsoft.AspNetCore.Mvc.Razor.RazorPage<global::AdvancedTaskManager.Features.AdvancedTask.AdvancedTaskIndexViewData>
    {
        #line hidden
        // Method for executing view content
        public override async global::System.Threading.Tasks.Task ExecuteAsync()
        {
            // ViewBag is shared with the layout and partials of this request, and the body runs
            // before the layout, so these values are set here before any output is written.
            ViewBag.Title = "Advanced Task Manager";
            ViewBag.Info = "Administration of Awaiting Review Tasks of Content Approval and Change Approval.";
            // Base path for every fetch in the embedded script. Each call appends one action
            // segment to it: getalltaskids, approvecontenttasks, getrootpages, getpagechildren and
            // approvepagedependencies. It is written into single-quoted JavaScript strings through
            // Write, which HTML-encodes it.
            var url = global::AdvancedTaskManager.Infrastructure.Helpers.Extensions.AdvancedTaskControllerActionPathsToResource;

WriteLiteral("<div class=\"content-approval\">\n    <div class=\"col-sm-12\">\n\n        <div class=\"card\">\n            <div class=\"card-body\">\n");
WriteLiteral("                <nav class=\"navbar flex-wrap gap-2\">\n                    <div class=\"col-sm-12 col-md-4 me-0 px-3\">\n                        ");
#nullable restore
#line 22 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                   // Html.Raw keeps the strong tags as markup. The only interpolated value is the
                   // integer total, so the raw output holds nothing that comes from user text.
                   Write(Html.Raw($"Currently, there are <strong>{Model.TotalItemsCount}</strong> content approval tasks awaiting review"));

#line default
#line hidden
#nullable disable
WriteLiteral("\n                    </div>\n\n                    <div class=\"d-flex flex-wrap gap-2 align-items-center\">\n\n                        <!-- Language -->\n                        <div class=\"dropdown\">\n                            <button class=\"btn btn-sm dropdown-toggle\" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">\n                                <span style=\"font-size: 11px;\">Language</span><br>");
#nullable restore
#line 31 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                              // The button caption shows the active language so
                                                                              // the editor sees the current filter without opening
                                                                              // the menu.
                                                                              Write(Model.SelectedLanguageText);

#line default
#line hidden
#nullable disable
WriteLiteral("\n                            </button>\n                            <div class=\"dropdown-menu\">\n");
#nullable restore
#line 34 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                 // One menu entry per language branch. Selected marks the branch
                                 // that matches the current filter, and that entry gets the active
                                 // class.
                                 foreach (var language in Model.LanguageBranchList)
                                {

#line default
#line hidden
#nullable disable
WriteLiteral("                                    <a");
BeginWriteAttribute("class", " class=\"", 1436, "\"", 1494, 2);
WriteAttributeValue("", 1444, "dropdown-item", 1444, 13, true);
#nullable restore
#line 36 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
// The class attribute is assembled from a fixed part and a conditional part. When the condition is
// false, an empty string is added and the result is just dropdown-item.
WriteAttributeValue(" ", 1457, language.Selected ? "active" : "", 1458, 36, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 1495, "\"", 1550, 1);
#nullable restore
#line 36 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
// LanguageUrl builds the full link for this language, so switching language is a plain navigation
// and no script is involved.
WriteAttributeValue("", 1502, Model.LanguageUrl(language.Language.LanguageID), 1502, 48, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">");
#nullable restore
#line 36 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                                                                     Write(language.Language.Name);

#line default
#line hidden
#nullable disable
WriteLiteral("</a>\n");
#nullable restore
#line 37 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                }

#line default
#line hidden
#nullable disable
// The status menu has no "all" entry; inreview is the default state. The toggle is highlighted
// only when another status is chosen. Example: with status=approved the condition is true and
// btn-primary is added; with inreview or no explicit status, assuming the model reports inreview,
// the toggle stays plain.
WriteLiteral("                            </div>\n                        </div>\n\n                        <!-- Status -->\n                        <div class=\"dropdown\">\n                            <button");
BeginWriteAttribute("class", " class=\"", 1816, "\"", 1909, 4);
WriteAttributeValue("", 1824, "btn", 1824, 3, true);
WriteAttributeValue(" ", 1827, "btn-sm", 1828, 7, true);
WriteAttributeValue(" ", 1834, "dropdown-toggle", 1835, 16, true);
#nullable restore
#line 44 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 1850, Model.SelectedStatus != "inreview" ? "btn-primary" : "", 1851, 58, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">\n                                <span style=\"font-size: 11px;\">Status</span><br>");
#nullable restore
#line 45 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                          Write(Model.StatusDisplayText);

#line default
#line hidden
#nullable disable
// Each status entry links through FilterUrl, which takes one query key and value. Only the status
// key changes here; the other filters come from the model.
WriteLiteral("\n                            </button>\n                            <div class=\"dropdown-menu\">\n                                <a");
BeginWriteAttribute("class", " class=\"", 2207, "\"", 2282, 2);
WriteAttributeValue("", 2215, "dropdown-item", 2215, 13, true);
#nullable restore
#line 48 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 2228, Model.SelectedStatus == "inreview" ? "active" : "", 2229, 53, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 2283, "\"", 2328, 1);
#nullable restore
#line 48 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 2290, Model.FilterUrl("status", "inreview"), 2290, 38, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">In Review</a>\n                                <a");
BeginWriteAttribute("class", " class=\"", 2378, "\"", 2453, 2);
WriteAttributeValue("", 2386, "dropdown-item", 2386, 13, true);
#nullable restore
#line 49 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 2399, Model.SelectedStatus == "approved" ? "active" : "", 2400, 53, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 2454, "\"", 2499, 1);
#nullable restore
#line 49 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 2461, Model.FilterUrl("status", "approved"), 2461, 38, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// The content-type toggle is highlighted whenever a type is chosen. Empty or null
// SelectedContentType means every type is listed.
WriteLiteral(">Ready to Publish</a>\n                            </div>\n                        </div>\n\n                        <!-- Content type -->\n                        <div class=\"dropdown\">\n                            <button");
BeginWriteAttribute("class", " class=\"", 2717, "\"", 2824, 4);
WriteAttributeValue("", 2725, "btn", 2725, 3, true);
WriteAttributeValue(" ", 2728, "btn-sm", 2729, 7, true);
WriteAttributeValue(" ", 2735, "dropdown-toggle", 2736, 16, true);
#nullable restore
#line 56 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 2751, !string.IsNullOrEmpty(Model.SelectedContentType) ? "btn-primary" : "", 2752, 72, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">\n                                <span style=\"font-size: 11px;\">Type</span><br>");
#nullable restore
#line 57 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                      Write(Model.ContentTypeDisplayText);

#line default
#line hidden
#nullable disable
// "All Types" passes an empty value to FilterUrl, which is how a filter is cleared. The same
// convention is used for siteId and contentFilter further down.
WriteLiteral("\n                            </button>\n                            <div class=\"dropdown-menu\">\n                                <a");
BeginWriteAttribute("class", " class=\"", 3125, "\"", 3213, 2);
WriteAttributeValue("", 3133, "dropdown-item", 3133, 13, true);
#nullable restore
#line 60 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 3146, string.IsNullOrEmpty(Model.SelectedContentType) ? "active" : "", 3147, 66, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 3214, "\"", 3256, 1);
#nullable restore
#line 60 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 3221, Model.FilterUrl("contentType", ""), 3221, 35, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// The page, block and asset entries compare SelectedContentType with exact lowercase strings. A
// value in another case would match no entry, and no menu item would show as active.
WriteLiteral(">All Types</a>\n                                <div class=\"dropdown-divider\"></div>\n                                <a");
BeginWriteAttribute("class", " class=\"", 3375, "\"", 3451, 2);
WriteAttributeValue("", 3383, "dropdown-item", 3383, 13, true);
#nullable restore
#line 62 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 3396, Model.SelectedContentType == "page" ? "active" : "", 3397, 54, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 3452, "\"", 3498, 1);
#nullable restore
#line 62 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 3459, Model.FilterUrl("contentType", "page"), 3459, 39, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">\n                                    <span data-feather=\"file-text\" style=\"width:14px;height:14px;\"></span> Page\n                                </a>\n                                <a");
BeginWriteAttribute("class", " class=\"", 3684, "\"", 3761, 2);
WriteAttributeValue("", 3692, "dropdown-item", 3692, 13, true);
#nullable restore
#line 65 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 3705, Model.SelectedContentType == "block" ? "active" : "", 3706, 55, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 3762, "\"", 3809, 1);
#nullable restore
#line 65 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 3769, Model.FilterUrl("contentType", "block"), 3769, 40, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">\n                                    <span data-feather=\"square\" style=\"width:14px;height:14px;\"></span> Block\n                                </a>\n                                <a");
BeginWriteAttribute("class", " class=\"", 3993, "\"", 4070, 2);
WriteAttributeValue("", 4001, "dropdown-item", 4001, 13, true);
#nullable restore
#line 68 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 4014, Model.SelectedContentType == "asset" ? "active" : "", 4015, 55, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 4071, "\"", 4118, 1);
#nullable restore
#line 68 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 4078, Model.FilterUrl("contentType", "asset"), 4078, 40, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// The site menu, the Site column header and the Site cell in each row all test SiteList.Count > 1.
// They must keep the same condition: the table sort picks cells by column index, so a header
// without a matching cell would shift every later column.
WriteLiteral(">\n                                    <span data-feather=\"image\" style=\"width:14px;height:14px;\"></span> Asset / Media\n                                </a>\n                            </div>\n                        </div>\n\n                        <!-- Site (multi-site only) -->\n");
#nullable restore
#line 75 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                         if (Model.SiteList.Count > 1)
                           {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <div class=\"dropdown\">\n                                <button");
BeginWriteAttribute("class", " class=\"", 4569, "\"", 4671, 4);
WriteAttributeValue("", 4577, "btn", 4577, 3, true);
WriteAttributeValue(" ", 4580, "btn-sm", 4581, 7, true);
WriteAttributeValue(" ", 4587, "dropdown-toggle", 4588, 16, true);
#nullable restore
#line 78 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 4603, !string.IsNullOrEmpty(Model.SelectedSiteId) ? "btn-primary" : "", 4604, 67, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" type=\"button\" data-bs-toggle=\"dropdown\" aria-expanded=\"false\">\n                                    <span style=\"font-size: 11px;\">Site</span><br>");
#nullable restore
#line 79 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                Write(Model.SiteDisplayText);

#line default
#line hidden
#nullable disable
// With no site chosen the "All Sites" entry is active, and the toggle is not highlighted.
WriteLiteral("\n                                </button>\n                                <div class=\"dropdown-menu\">\n                                    <a");
BeginWriteAttribute("class", " class=\"", 4994, "\"", 5077, 2);
WriteAttributeValue("", 5002, "dropdown-item", 5002, 13, true);
#nullable restore
#line 82 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 5015, string.IsNullOrEmpty(Model.SelectedSiteId) ? "active" : "", 5016, 61, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 5078, "\"", 5115, 1);
#nullable restore
#line 82 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 5085, Model.FilterUrl("siteId", ""), 5085, 30, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">All Sites</a>\n                                    <div class=\"dropdown-divider\"></div>\n");
#nullable restore
#line 84 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                     // Each site links by its SiteId. The site name is
                                     // HTML-encoded before output because it is free text.
                                     foreach (var site in Model.SiteList)
                                   {

#line default
#line hidden
#nullable disable
WriteLiteral("                                        <a");
BeginWriteAttribute("class", " class=\"", 5358, "\"", 5412, 2);
WriteAttributeValue("", 5366, "dropdown-item", 5366, 13, true);
#nullable restore
#line 85 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 5379, site.Selected ? "active" : "", 5380, 32, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("href", " href=\"", 5413, "\"", 5459, 1);
#nullable restore
#line 85 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 5420, Model.FilterUrl("siteId", site.SiteId), 5420, 39, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">");
#nullable restore
#line 85 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                                          Write(site.SiteName);

#line default
#line hidden
#nullable disable
WriteLiteral("</a>\n");
#nullable restore
#line 86 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                   }

#line default
#line hidden
#nullable disable
WriteLiteral("                                </div>\n                            </div>\n");
#nullable restore
#line 89 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                           }

#line default
#line hidden
#nullable disable
// An empty action makes the GET form submit to the current page path. A GET form rebuilds the
// whole query string from its fields, so any filter not carried as a field below is dropped on
// search.
WriteLiteral("\n                        <!-- Content search -->\n                        <form class=\"d-flex\" method=\"get\"");
BeginWriteAttribute("action", " action=\"", 5737, "\"", 5746, 0);
EndWriteAttribute();
WriteLiteral(">\n");
#nullable restore
#line 92 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                               // Re-emits the four menu filters as hidden inputs so that a text
                               // search keeps them. Only these keys survive. Any other query
                               // parameter present before submitting is not carried over.
                               foreach (var key in new[] { "language", "status", "contentType", "siteId" })
                            {
                                // Indexing the query gives StringValues. ToString yields an empty
                                // string when the key is absent, so missing filters emit no hidden
                                // input. It yields a comma-joined string when a key appears more
                                // than once.
                                var val = Context.Request.Query[key].ToString();
                                if (!string.IsNullOrEmpty(val))
                                {

#line default
#line hidden
#nullable disable
WriteLiteral("                                    <input type=\"hidden\"");
BeginWriteAttribute("name", " name=\"", 6120, "\"", 6131, 1);
#nullable restore
#line 96 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 6127, key, 6127, 4, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("value", " value=\"", 6132, "\"", 6157, 1);
#nullable restore
#line 96 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 6140, val, 6140, 17, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" />\n");
#nullable restore
#line 97 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                }
                            }

#line default
#line hidden
#nullable disable
// The text box posts as contentFilter and is pre-filled from the model. The browser caps input at
// 200 characters; the server is not bound by that cap.
WriteLiteral("                            <input class=\"form-control form-control-sm me-1\" type=\"text\" name=\"contentFilter\"\n                                   placeholder=\"Content ID or name\"");
BeginWriteAttribute("value", "\n                                   value=\"", 6403, "\"", 6483, 1);
#nullable restore
#line 101 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 6446, Model.ContentFilterText, 6446, 37, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
// The search button turns primary while a search is applied, matching the highlighted dropdowns.
WriteLiteral("\n                                   style=\"width: 170px;\"\n                                   maxlength=\"200\" />\n                            <button");
BeginWriteAttribute("class", " class=\"", 6631, "\"", 6741, 3);
WriteAttributeValue("", 6639, "btn", 6639, 3, true);
WriteAttributeValue(" ", 6642, "btn-sm", 6643, 7, true);
#nullable restore
#line 104 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue(" ", 6649, !string.IsNullOrEmpty(Model.ContentFilterText) ? "btn-primary" : "btn-outline-secondary", 6650, 91, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" type=\"submit\">\n                                <span data-feather=\"search\" style=\"width:14px;height:14px;\"></span>\n                            </button>\n");
#nullable restore
#line 107 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                             // The clear button appears only while search text is active. It links
                             // to the same filters with contentFilter emptied.
                             if (!string.IsNullOrEmpty(Model.ContentFilterText))
                            {

#line default
#line hidden
#nullable disable
WriteLiteral("                                <a class=\"btn btn-sm btn-outline-secondary ms-1\"");
BeginWriteAttribute("href", " href=\"", 7087, "\"", 7131, 1);
#nullable restore
#line 109 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 7094, Model.FilterUrl("contentFilter", ""), 7094, 37, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" title=\"Clear search\">\n                                    <span data-feather=\"x\" style=\"width:14px;height:14px;\"></span>\n                                </a>\n");
#nullable restore
#line 112 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                            }

#line default
#line hidden
#nullable disable
// Opens the dependency modal through Bootstrap data attributes. The modal's shown event later
// triggers the one-time tree load.
WriteLiteral("                        </form>\n\n                        <div class=\"vr\"></div>\n                        <button type=\"button\" class=\"btn btn-sm btn-outline-secondary\"\n                                data-bs-toggle=\"modal\" data-bs-target=\"#dep-modal\">\n                            <span data-feather=\"layers\" style=\"width:14px;height:14px;\"></span>\n                            Approve Page Dependencies\n                        </button>\n\n                    </div>\n                </nav>\n\n                <!-- Active filter badges -->\n");
#nullable restore
#line 126 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                 // The badge row appears only when the model reports active filters. Each badge is
                 // a link that removes just its own filter.
                 if (Model.HasActiveFilters)
                   {

#line default
#line hidden
#nullable disable
WriteLiteral("                    <div class=\"px-3 pb-2 d-flex flex-wrap gap-2\">\n                        <small class=\"text-muted align-self-center\">Active filters:</small>\n");
#nullable restore
#line 129 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                         // Status counts as active only when it is not inreview. Its badge resets
                         // status to inreview rather than to empty, because inreview is the
                         // default, not "all".
                         if (Model.SelectedStatus != "inreview")
                        {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <a");
BeginWriteAttribute("href", " href=\"", 8197, "\"", 8242, 1);
#nullable restore
#line 130 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 8204, Model.FilterUrl("status", "inreview"), 8204, 38, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" class=\"badge bg-primary text-decoration-none\">\n                                Status: ");
#nullable restore
#line 131 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                    Write(Model.StatusDisplayText);

#line default
#line hidden
#nullable disable
WriteLiteral(" &times;\n                            </a>\n");
#nullable restore
#line 133 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 134 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                         if (!string.IsNullOrEmpty(Model.SelectedContentType))
                        {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <a");
BeginWriteAttribute("href", " href=\"", 8558, "\"", 8600, 1);
#nullable restore
#line 135 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 8565, Model.FilterUrl("contentType", ""), 8565, 35, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" class=\"badge bg-primary text-decoration-none\">\n                                Type: ");
#nullable restore
#line 136 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                 Write(Model.ContentTypeDisplayText);

#line default
#line hidden
#nullable disable
WriteLiteral(" &times;\n                            </a>\n");
#nullable restore
#line 138 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 139 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                         if (!string.IsNullOrEmpty(Model.SelectedSiteId))
                        {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <a");
BeginWriteAttribute("href", " href=\"", 8914, "\"", 8951, 1);
#nullable restore
#line 140 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 8921, Model.FilterUrl("siteId", ""), 8921, 30, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" class=\"badge bg-primary text-decoration-none\">\n                                Site: ");
#nullable restore
#line 141 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                 Write(Model.SiteDisplayText);

#line default
#line hidden
#nullable disable
WriteLiteral(" &times;\n                            </a>\n");
#nullable restore
#line 143 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        }

#line default
#line hidden
#nullable disable
#nullable restore
#line 144 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                         if (!string.IsNullOrEmpty(Model.ContentFilterText))
                        {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <a");
BeginWriteAttribute("href", " href=\"", 9274, "\"", 9318, 1);
#nullable restore
#line 145 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 9281, Model.FilterUrl("contentFilter", ""), 9281, 37, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" class=\"badge bg-primary text-decoration-none\">\n                                Search: ");
#nullable restore
#line 146 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                   Write(Model.ContentFilterText);

#line default
#line hidden
#nullable disable
WriteLiteral(" &times;\n                            </a>\n");
#nullable restore
#line 148 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        }

#line default
#line hidden
#nullable disable
// The script handler cancels the default navigation and loads the bare path, which drops every
// query value. The href, a reset to inreview, is used only when the handler does not run.
WriteLiteral("                        <a");
BeginWriteAttribute("href", " href=\"", 9538, "\"", 9583, 1);
#nullable restore
#line 150 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 9545, Model.FilterUrl("status", "inreview"), 9545, 38, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" class=\"text-muted small align-self-center text-decoration-none ms-1\" onclick=\"clearAllFilters(event)\">Clear all</a>\n                    </div>\n");
#nullable restore
#line 152 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                }

#line default
#line hidden
#nullable disable
// The banner starts hidden. updateSelectAllBanner shows it once every row on this page is checked
// and more items exist than fit on one page. The link inside replaces the selection with every
// matching id fetched from the server.
WriteLiteral("            </div>\n        </div>\n\n        <!-- Select-all-across-pages banner -->\n        <div id=\"selectAllBanner\" class=\"atm-select-all-banner\" style=\"display:none;\">\n            All <strong id=\"pageSelectedCount\">0</strong> items on this page are selected.\n            <a href=\"#\" id=\"selectAllLink\" onclick=\"selectAllAcrossPages(event)\">\n                Select all <strong>");
#nullable restore
#line 160 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                              Write(Model.TotalItemsCount);

#line default
#line hidden
#nullable disable
WriteLiteral("</strong> items matching current filters.\n            </a>\n            <span id=\"allSelectedNote\" style=\"display:none;\">\n                All <strong>");
#nullable restore
#line 163 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        Write(Model.TotalItemsCount);

#line default
#line hidden
#nullable disable
// The header checkbox has id chk. The script uses that id to tell it apart from row checkboxes,
// which carry class checkbox. Columns marked sortable get click-to-sort handlers when the DOM is
// ready.
WriteLiteral("</strong> items are selected.\n                <a href=\"#\" onclick=\"clearAllSelection(event)\">Clear selection</a>\n            </span>\n        </div>\n\n        <div class=\"table-responsive mt-3\">\n            <table class=\"table table-hover\" id=\"sortable-table\">\n                <thead>\n                    <tr>\n                        <th scope=\"col\"><input type=\"checkbox\" onchange=\"checkAll(this)\" name=\"chk[]\" id=\"chk\" /></th>\n                        <th scope=\"col\" class=\"sortable\">Name</th>\n                        <th scope=\"col\" class=\"sortable\">Content type</th>\n                        <th scope=\"col\" class=\"sortable\">Type</th>\n");
#nullable restore
#line 174 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                           if (Model.SiteList.Count > 1)
                           {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <th scope=\"col\" class=\"sortable\">Site</th>\n");
#nullable restore
#line 176 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                           }

#line default
#line hidden
#nullable disable
WriteLiteral("                        <th scope=\"col\" class=\"sortable\">Submitted (UTC)</th>\n                        <th scope=\"col\" class=\"sortable\">Started by</th>\n");
#nullable restore
#line 179 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                           // The Deadline header and the Deadline cell in each row share this
                           // flag, so the column indexes line up for sorting.
                           if (Model.AddContentApprovalDeadlineProperty)
                           {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <th scope=\"col\" class=\"sortable\">Deadline</th>\n");
#nullable restore
#line 181 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                           }

#line default
#line hidden
#nullable disable
WriteLiteral("                        <th scope=\"col\">&nbsp;</th>\n                    </tr>\n                </thead>\n                <tbody>\n");
#nullable restore
#line 185 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                     // The guard uses the total across all pages, not the size of this page's
                     // list. The rows come only from ContentTaskList, so an empty list renders an
                     // empty body either way.
                     if (Model.TotalItemsCount > 0)
                       {
                         foreach (var contentTask in Model.ContentTaskList)
                           {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <tr");
BeginWriteAttribute("class", " class=\"", 11813, "\"", 11883, 1);
#nullable restore
#line 188 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
// Rows whose notification is still unread get a CSS class; other rows get an empty class
// attribute.
WriteAttributeValue("", 11821, contentTask.NotificationUnread ? "notification-unread" : "", 11821, 62, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">\n                                <td>");
#nullable restore
#line 189 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                               // The checkbox name is the approval id as text. selectionChanged
                               // stores that name in selectedContent, and the script later builds
                               // the "id-" and "span-" element ids from it. Html.CheckBox also
                               // emits a hidden input with the same name, and only the visible box
                               // carries class checkbox.
                               Write(Html.CheckBox(contentTask.ApprovalId.ToString(), false, new { onchange = "selectionChanged(this)", @class = "checkbox" }));

#line default
#line hidden
#nullable disable
WriteLiteral("</td>\n                                <td>\n");
#nullable restore
#line 191 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                    // Three layouts: with no content reference, only the icon and
                                    // the encoded name appear, with no link. When the user cannot
                                    // publish, the link gets an "id-" id, a data-value label and
                                    // an empty error span, so the publish warning can list and
                                    // star the row. When the user can publish, a plain link is
                                    // written.
                                    if (!EPiServer.Core.ContentReference.IsNullOrEmpty(contentTask.ContentReference))
                                        {
                                            if (!contentTask.CanUserPublish)
                                            {
                                                if (!string.IsNullOrEmpty(contentTask.ContentIcon))
                                                {

#line default
#line hidden
#nullable disable
WriteLiteral("                                                <span data-feather=\"");
#nullable restore
#line 195 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                             Write(contentTask.ContentIcon);

#line default
#line hidden
#nullable disable
WriteLiteral("\"></span>\n");
#nullable restore
#line 196 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                }

#line default
#line hidden
#nullable disable
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 12680, "\"", 12703, 1);
#nullable restore
#line 197 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 12687, contentTask.URL, 12687, 16, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("id", " id=\"", 12704, "\"", 12735, 2);
WriteAttributeValue("", 12709, "id-", 12709, 3, true);
#nullable restore
#line 197 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 12712, contentTask.ApprovalId, 12712, 23, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" data-value=\"ID: ");
#nullable restore
#line 197 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                      // data-value has the form "ID: 42 - Start page".
                                                                                                      // ShowPublishErrorMessage copies this text into the
                                                                                                      // warning list for each checked row the user cannot
                                                                                                      // publish.
                                                                                                      Write(contentTask.ContentReference.ID);

#line default
#line hidden
#nullable disable
WriteLiteral(" - ");
#nullable restore
#line 197 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                                                                Write(Html.Encode(contentTask.ContentName));

#line default
#line hidden
#nullable disable
WriteLiteral("\" target=\"_blank\">\n                                                ");
#nullable restore
#line 198 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                           Write(contentTask.ContentName);

#line default
#line hidden
#nullable disable
// The span stays empty until publishing is turned on. The script then writes an asterisk into it,
// and unchecking the row or the publish box clears it again.
WriteLiteral("\n                                                <span class=\"error-span\"");
BeginWriteAttribute("id", " id=\"", 13002, "\"", 13035, 2);
WriteAttributeValue("", 13007, "span-", 13007, 5, true);
#nullable restore
#line 199 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 13012, contentTask.ApprovalId, 13012, 23, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral("></span>\n                                            </a>\n");
#nullable restore
#line 201 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                            }
                                            else
                                            {
                                                // The user can publish this item, so the link gets
                                                // no "id-" id or data-value. ShowPublishErrorMessage
                                                // therefore never lists the row.
                                                if (!string.IsNullOrEmpty(contentTask.ContentIcon))
                                                {

#line default
#line hidden
#nullable disable
WriteLiteral("                                                <span data-feather=\"");
#nullable restore
#line 205 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                             Write(contentTask.ContentIcon);

#line default
#line hidden
#nullable disable
WriteLiteral("\"></span>\n");
#nullable restore
#line 206 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                }

#line default
#line hidden
#nullable disable
WriteLiteral("                                            <a");
BeginWriteAttribute("href", " href=\"", 13559, "\"", 13582, 1);
#nullable restore
#line 207 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 13566, contentTask.URL, 13566, 16, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" target=\"_blank\">");
#nullable restore
#line 207 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                Write(contentTask.ContentName);

#line default
#line hidden
#nullable disable
WriteLiteral("</a>\n");
#nullable restore
#line 208 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                            }
                                        }
                                        else
                                        {
                                            // No content reference, so there is nothing to open:
                                            // only the icon, when present, and the encoded name
                                            // are written.
                                            if (!string.IsNullOrEmpty(contentTask.ContentIcon))
                                            {

#line default
#line hidden
#nullable disable
WriteLiteral("                                            <span data-feather=\"");
#nullable restore
#line 213 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                         Write(contentTask.ContentIcon);

#line default
#line hidden
#nullable disable
WriteLiteral("\"></span>\n");
#nullable restore
#line 214 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                            }

#line default
#line hidden
#nullable disable
#nullable restore
#line 215 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                   Write(contentTask.ContentName);

#line default
#line hidden
#nullable disable
#nullable restore
#line 216 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                        }

#line default
#line hidden
#nullable disable
WriteLiteral("                                </td>\n                                <td>");
#nullable restore
#line 218 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                               Write(contentTask.ContentType);

#line default
#line hidden
#nullable disable
WriteLiteral("</td>\n                                <td>");
#nullable restore
#line 219 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                               Write(contentTask.Type);

#line default
#line hidden
#nullable disable
WriteLiteral("</td>\n");
#nullable restore
#line 220 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                 if (Model.SiteList.Count > 1)
                                {

#line default
#line hidden
#nullable disable
WriteLiteral("                                    <td>");
#nullable restore
#line 221 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                   Write(contentTask.SiteName);

#line default
#line hidden
#nullable disable
WriteLiteral("</td>\n");
#nullable restore
#line 222 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                }

#line default
#line hidden
#nullable disable
// The tooltip shows DateTimeFormatUserFriendly and the cell shows DateTimeFormat. A null DateTime
// makes the null-conditional yield null, which writes nothing in both places.
WriteLiteral("                                <td data-original-title=\"");
#nullable restore
#line 223 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                    Write(contentTask.DateTime?.ToString(Model.DateTimeFormatUserFriendly));

#line default
#line hidden
#nullable disable
// The sort reads each cell's trimmed text, because no data-sort-value is set here. Dates therefore
// sort as strings, in the order that DateTimeFormat produces.
WriteLiteral("\"\n                                    data-container=\"body\" data-toggle=\"tooltip\" data-placement=\"bottom\"");
BeginWriteAttribute("title", "\n                                    title=\"", 14818, "\"", 14927, 1);
#nullable restore
#line 224 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 14862, contentTask.DateTime?.ToString(Model.DateTimeFormatUserFriendly), 14862, 65, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">\n                                    ");
#nullable restore
#line 225 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                               Write(contentTask.DateTime?.ToString(Model.DateTimeFormat));

#line default
#line hidden
#nullable disable
WriteLiteral("\n                                </td>\n                                <td>");
#nullable restore
#line 227 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                               Write(contentTask.StartedBy);

#line default
#line hidden
#nullable disable
WriteLiteral("</td>\n");
#nullable restore
#line 228 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                 if (Model.AddContentApprovalDeadlineProperty)
                                {

#line default
#line hidden
#nullable disable
WriteLiteral("                                    <td");
BeginWriteAttribute("class", " class=\"", 15287, "\"", 15320, 1);
#nullable restore
#line 229 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
// WarningColor is written straight into the class attribute, so the value decides how the deadline
// cell is styled.
WriteAttributeValue("", 15295, contentTask.WarningColor, 15295, 25, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral("\n                                        data-original-title=\"");
#nullable restore
#line 230 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                            Write(contentTask.Deadline?.ToString(@Model.DateTimeFormatUserFriendly));

#line default
#line hidden
#nullable disable
WriteLiteral("\"\n                                        data-container=\"body\" data-toggle=\"tooltip\" data-placement=\"bottom\"");
BeginWriteAttribute("title", "\n                                        title=\"", 15557, "\"", 15670, 1);
#nullable restore
#line 231 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 15605, contentTask.Deadline?.ToString(@Model.DateTimeFormatUserFriendly), 15605, 65, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">\n                                        ");
#nullable restore
#line 232 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                   // A missing deadline shows " - " in the cell, while the tooltip
                                   // stays empty because the null-conditional yields null.
                                   Write(contentTask.Deadline == null ? " - " : contentTask.Deadline.Value.ToString(Model.DateTimeFormat));

#line default
#line hidden
#nullable disable
WriteLiteral("\n                                    </td>\n");
#nullable restore
#line 234 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                }

#line default
#line hidden
#nullable disable
WriteLiteral("                                <td>\n");
#nullable restore
#line 236 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                    // The action menu appears only for rows with a content
                                    // reference. Its edit button carries the same URL as the name
                                    // link.
                                    if (!EPiServer.Core.ContentReference.IsNullOrEmpty(contentTask.ContentReference))
                                    {

#line default
#line hidden
#nullable disable
WriteLiteral("                                        <a href=\"#\" class=\"atm-more\"><span data-feather=\"more-horizontal\"></span></a>\n                                        <div class=\"atm-tooltip\">\n                                            <button class=\"atm-editButton\" data-url=\"");
#nullable restore
#line 240 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                               Write(contentTask.URL);

#line default
#line hidden
#nullable disable
WriteLiteral("\">Edit</button>\n                                        </div>\n");
#nullable restore
#line 242 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                    }

#line default
#line hidden
#nullable disable
WriteLiteral("                                </td>\n                            </tr>\n");
#nullable restore
#line 245 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        }
                      }

#line default
#line hidden
#nullable disable
WriteLiteral("                </tbody>\n            </table>\n            ");
#nullable restore
#line 248 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
       // The pager partial gets the whole model, so it can build page links from the same filter
       // state.
       Write(await Html.PartialAsync("Pager", Model));

#line default
#line hidden
#nullable disable
// The approval panel starts hidden and appears only while selectedContent is non-empty. The
// comment is required, and the submit handler rejects whitespace-only text. taskValues is seeded
// from the model, then overwritten with the comma-joined selection on every change.
WriteLiteral("\n        </div>\n    </div>\n\n    <br>\n\n    <div id=\"approve\" style=\"display: none;\">\n        <div class=\"col-sm-12 col-lg-10 col-xl-6\">\n            <fieldset class=\"border rounded-3 p-3\">\n                <legend class=\"float-none w-auto px-3\">Approve Entire Approval Sequence</legend>\n                <textarea autocomplete=\"off\" rows=\"3\" id=\"approvalComment\" name=\"approvalComment\" class=\"form-control\"\n                          placeholder=\"Please specify why you are forcing approval of the content\"\n                          spellcheck=\"false\">Approved Through Advanced Task Manager</textarea>\n                <input id=\"taskValues\" type=\"hidden\" name=\"taskValues\"");
BeginWriteAttribute("value", " value=\"", 17339, "\"", 17364, 1);
#nullable restore
#line 258 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 17347, Model.TaskValues, 17347, 17, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" />\n\n");
#nullable restore
#line 260 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                 // The publish checkbox, the schedule controls and the error panel render only
                 // with publish access. The script looks each of them up with a null check, so the
                 // approve flow still works without them and then sends publishContent as false.
                 if (Model.HasPublishAccess)
                {

#line default
#line hidden
#nullable disable
// The value attribute mirrors the checked state as the text "true" or "false"; checkboxChecked
// keeps it in step. setButtonText and ShowPublishErrorMessage read this value, while the confirm
// handler reads checked.
WriteLiteral("                    <br />\n                    <input id=\"publishContent\" type=\"checkbox\" name=\"publishContent\" value=\"false\" onchange=\"checkboxChecked(this)\">\n");
WriteLiteral("Publish selected content after approval");
WriteLiteral("\n");
// A datetime-local input yields local time without a zone, such as "2030-01-15T09:30". The
// confirmation dialog formats it through new Date. The POST sends the raw string unchanged.
WriteLiteral("                    <div id=\"schedulePublishSection\" style=\"display:none;\" class=\"mt-2 ms-4\">\n                        <input id=\"enableSchedule\" type=\"checkbox\" onchange=\"toggleScheduleDate(this)\">\n                        <label for=\"enableSchedule\">Schedule publishing for a specific date and time</label>\n                        <div id=\"scheduleDateContainer\" style=\"display:none;\" class=\"mt-2\">\n                            <input type=\"datetime-local\" id=\"scheduledPublishDate\" class=\"form-control d-inline-block\" style=\"width:auto;\">\n                            <small class=\"text-muted ms-2\">Content will be published at this time</small>\n                        </div>\n                    </div>\n");
WriteLiteral("                    <br /><br />\n");
// The error panel holds one line per checked row the user cannot publish. The collapsible button
// toggles the content div next to it.
WriteLiteral("                    <div id=\"errorMessage\" class=\"errorMessage\" style=\"display: none\">\n                        <button type=\"button\" class=\"collapsible\">* You don\'t have permission to publish following content.</button>\n                        <div class=\"content\">\n                            <label id=\"lblMessage\"></label>\n                        </div>\n                    </div>\n");
#nullable restore
#line 276 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                }
                else
                {

#line default
#line hidden
#nullable disable
WriteLiteral("                    <br />\n");
#nullable restore
#line 279 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                }

#line default
#line hidden
#nullable disable
WriteLiteral("\n                <button type=\"submit\" class=\"btn btn-primary mt-2\" id=\"button\">Submit</button>\n            </fieldset>\n        </div>\n    </div>\n\n</div>\n\n<!-- Approve Page Dependencies modal -->\n<div id=\"dep-modal\" class=\"modal fade\" tabindex=\"-1\" aria-labelledby=\"depModalLabel\" aria-hidden=\"true\">\n    <div class=\"modal-dialog modal-lg\">\n        <div class=\"modal-content\">\n            <div class=\"modal-header\">\n                <h5 class=\"modal-title\" id=\"depModalLabel\">\n                    <span data-feather=\"layers\" style=\"width:16px;height:16px;margin-right:6px;\"></span>\n                    Approve Blocks &amp; Media on a Page\n                </h5>\n                <button type=\"button\" class=\"btn-close\" data-bs-dismiss=\"modal\" aria-label=\"Close\"></button>\n            </div>\n            <div class=\"modal-body\">\n                <p class=\"text-muted small mb-3\">\n                    Select a page to approve all pending blocks and media files it references, for the chosen languages.\n   ");
// Both the typed id and a tree click end up in the hidden depContentSelect.
// approvePageDependencies reads only that field, and each input clears the other's marker so that
// one choice stays visible.
WriteLiteral("             </p>\n                <div class=\"mb-3\">\n                    <label class=\"form-label mb-1 small\">Select page</label>\n                    <div class=\"d-flex align-items-center gap-2 mb-2\">\n                        <input type=\"number\" id=\"depContentIdInput\" class=\"form-control form-control-sm\"\n                               placeholder=\"Content ID\" min=\"1\" style=\"max-width:140px;\">\n                        <small class=\"text-muted\">or navigate the tree below</small>\n                    </div>\n                    <div id=\"depSelectedPageLabel\" class=\"text-muted small mb-1\" style=\"min-height:1.2em;\"></div>\n                    <div id=\"depTreeWrapper\" class=\"atm-page-tree\">\n                        <div class=\"atm-tree-loading\">Loading pages&hellip;</div>\n                    </div>\n                    <input type=\"hidden\" id=\"depContentSelect\"");
BeginWriteAttribute("value", " value=\"", 20751, "\"", 20759, 0);
EndWriteAttribute();
WriteLiteral(">\n                </div>\n                <div class=\"mb-3\">\n                    <label class=\"form-label mb-1 small\">Languages</label>\n                    <div class=\"d-flex flex-wrap gap-3\">\n");
#nullable restore
#line 340 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                         // One checkbox per language branch, with class dep-lang. The branch
                         // matching the current filter starts checked. approvePageDependencies
                         // sends the values of all checked boxes.
                         foreach (var lang in Model.LanguageBranchList)
                        {

#line default
#line hidden
#nullable disable
WriteLiteral("                            <div class=\"form-check\">\n                                <input class=\"form-check-input dep-lang\" type=\"checkbox\"");
BeginWriteAttribute("id", " id=\"", 21191, "\"", 21229, 2);
WriteAttributeValue("", 21196, "depLang_", 21196, 8, true);
#nullable restore
#line 342 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 21204, lang.Language.LanguageID, 21204, 25, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
BeginWriteAttribute("value", "\n                                       value=\"", 21230, "\"", 21315, 1);
#nullable restore
#line 343 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 21277, lang.Language.LanguageID, 21277, 38, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(" ");
#nullable restore
#line 343 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                                                  Write(lang.Selected ? "checked" : "");

#line default
#line hidden
#nullable disable
WriteLiteral(">\n                                <label class=\"form-check-label\"");
BeginWriteAttribute("for", " for=\"", 21415, "\"", 21467, 2);
WriteAttributeValue("", 21421, "depLang_", 21421, 8, true);
#nullable restore
#line 344 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
WriteAttributeValue("", 21429, lang.Language.LanguageID, 21429, 38, false);

#line default
#line hidden
#nullable disable
EndWriteAttribute();
WriteLiteral(">");
#nullable restore
#line 344 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                                                                                                Write(lang.Language.Name);

#line default
#line hidden
#nullable disable
WriteLiteral("</label>\n                            </div>\n");
#nullable restore
#line 346 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                        }

#line default
#line hidden
#nullable disable
WriteLiteral("                    </div>\n                </div>\n                <div class=\"mb-3\">\n                    <label for=\"depApprovalComment\" class=\"form-label mb-1 small\">Approval comment</label>\n                    <textarea id=\"depApprovalComment\" class=\"form-control form-control-sm\" rows=\"2\"\n                              placeholder=\"Approval comment\">Approved Through Advanced Task Manager</textarea>\n                </div>\n");
#nullable restore
#line 353 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                 // The dependency publish option is offered only with publish access. Without it
                 // the script sends publishContent as false.
                 if (Model.HasPublishAccess)
                {

#line default
#line hidden
#nullable disable
WriteLiteral("                    <div class=\"form-check\">\n                        <input class=\"form-check-input\" type=\"checkbox\" id=\"depPublishContent\">\n                        <label class=\"form-check-label small\" for=\"depPublishContent\">\n                            Publish approved content after approval\n                        </label>\n                    </div>\n");
#nullable restore
#line 359 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                }

#line default
#line hidden
#nullable disable
// alert-modal is the confirmation dialog. Its Proceed button (id confirm) sends the approval
// request, and the buttons with class close-modal only hide it.
WriteLiteral("            </div>\n            <div class=\"modal-footer justify-content-start\">\n                <button type=\"button\" id=\"depApproveBtn\" class=\"btn btn-primary btn-sm\" onclick=\"approvePageDependencies()\">\n                    <span data-feather=\"check-circle\" style=\"width:14px;height:14px;\"></span>\n                    Approve Dependencies\n                </button>\n                <button type=\"button\" class=\"btn btn-light btn-sm\" data-bs-dismiss=\"modal\">Cancel</button>\n                <span id=\"depResult\" class=\"ms-3 small\"></span>\n            </div>\n        </div>\n    </div>\n</div>\n\n<div id=\"alert-modal\" class=\"modal fade\">\n    <div class=\"modal-dialog\">\n        <div class=\"modal-content\">\n            <div class=\"modal-header\">\n                <h4 id=\"alert-modal-title\" class=\"modal-title\"></h4>\n                <button type=\"button\" class=\"close close-modal btn btn-light\" data-dismiss=\"modal\" aria-label=\"Close\"><span aria-hidden=\"true\">&times;</span></button>\n            </div>\n            <div id=\"alert-moda");
// selectedContent holds approval ids as strings, in the order they were picked. isAllPagesSelected
// records that the list came from getalltaskids and not from ticking boxes.
WriteLiteral(@"l-body"" class=""modal-body""></div>
            <div class=""modal-footer"">
                <button id=""confirm"" type=""button"" class=""btn btn-secondary"" data-dismiss=""modal"">Proceed</button>
                <button id=""close"" class=""close-modal btn btn-light"" type=""button"" data-dismiss=""modal"">Close</button>
            </div>
        </div>
    </div>
</div>

<script type=""text/javascript"">
    var selectedContent = [];
    var isAllPagesSelected = false;
    var totalItemCount = ");
#nullable restore
#line 375 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
                    // Both numbers are written as bare JavaScript literals. The banner uses them:
                    // with 120 items and a page size of 50, checking all 50 rows shows the
                    // select-all link, while 30 items on a 50-size page never do.
                    Write(Model.TotalItemsCount);

#line default
#line hidden
#nullable disable
WriteLiteral(";\n    var pageSize = ");
#nullable restore
#line 376 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
              Write(Model.PageSize);

#line default
#line hidden
#nullable disable
// selectionChanged adds a checked row's name once, or removes every copy of an unchecked row's
// name. It clears the header checkbox when nothing is left and clears the row's star. Any uncheck
// ends the all-pages state. Every call then refreshes the button label, the hidden field, the
// publish warning and the banner, in that order.
WriteLiteral(@";

    // ---- Selection ----

    function selectionChanged(element) {
        if (element.checked && element.id !== 'chk') {
            if (!selectedContent.includes(element.name)) {
                selectedContent.push(element.name);
            }
        } else {
            var index = selectedContent.indexOf(element.name);
            if (index > -1 && element.id !== 'chk') {
                removeA(selectedContent, element.name);

                var checkbox = document.getElementById('chk');
                if (selectedContent.length === 0 && checkbox && checkbox.checked) {
                    checkbox.checked = false;
                }
            }

            var spanEl = document.getElementById('span-' + element.name);
            if (spanEl) spanEl.textContent = """";

            if (isAllPagesSelected) {
                isAllPagesSelected = false;
                updateSelectAllBanner();
            }
        }
        setButtonText();
        setCheckboxSelectedValues();
        ShowPublishErrorM");
// checkAll runs selectionChanged per box rather than setting the array directly, so duplicates are
// skipped and the side effects stay the same. Unchecking clears isAllPagesSelected first, so the
// banner reverts to the select-all link.
WriteLiteral(@"essage();
        updateSelectAllBanner();
    }

    function setCheckboxSelectedValues() {
        document.getElementById('taskValues').value = selectedContent.join(',');
    }

    function checkAll(ele) {
        var checkboxes = document.getElementsByClassName('checkbox');
        if (ele.checked) {
            for (var i = 0; i < checkboxes.length; i++) {
                if (checkboxes[i].type === 'checkbox') {
                    checkboxes[i].checked = true;
                    selectionChanged(checkboxes[i]);
                }
            }
        } else {
            isAllPagesSelected = false;
            for (var j = 0; j < checkboxes.length; j++) {
                if (checkboxes[j].type === 'checkbox') {
                    checkboxes[j].checked = false;
                    selectionChanged(checkboxes[j]);
                }
            }
        }
        updateSelectAllBanner();
    }

    function updateSelectAllBanner() {
        var banner = document.getElementById('selectAllBanner');
        if (!banner) return;
");
// The banner counts the checked row boxes on this page. It shows only if all of them are checked
// and totalItemCount exceeds pageSize; when exactly all items fit on one page there is nothing
// more to select. It then shows either the select-all link or the all-selected note, depending on
// isAllPagesSelected.
WriteLiteral(@"
        var checkboxes = document.getElementsByClassName('checkbox');
        var checkedCount = 0;
        for (var i = 0; i < checkboxes.length; i++) {
            if (checkboxes[i].checked) checkedCount++;
        }

        document.getElementById('pageSelectedCount').textContent = checkedCount;

        var allOnPageChecked = checkedCount > 0 && checkedCount === checkboxes.length;
        if (allOnPageChecked && totalItemCount > pageSize) {
            banner.style.display = 'block';
            var allNote = document.getElementById('allSelectedNote');
            var allLink = document.getElementById('selectAllLink');
            if (isAllPagesSelected) {
                allNote.style.display = 'inline';
                allLink.style.display = 'none';
            } else {
                allNote.style.display = 'none';
                allLink.style.display = 'inline';
            }
        } else {
            banner.style.display = 'none';
        }
    }

    function selectAllAcrossPages(e) {
        e.preventDefault();
        var allLink = document.getElementById('");
// The current query string is passed on to getalltaskids, so the server applies the same filters
// as the table. Example: "?status=approved&siteId=3" returns only the ids matching those filters.
WriteLiteral("selectAllLink\');\n        allLink.textContent = \'Loading...\';\n\n        fetch(\'");
#nullable restore
#line 470 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
           Write(url);

#line default
#line hidden
#nullable disable
// The returned ids are turned into strings so that includes and indexOf match the checkbox names.
// On failure the link text is restored. On success it keeps "Loading...", but the link is hidden
// behind the all-selected note.
WriteLiteral(@"/getalltaskids' + window.location.search)
            .then(function (r) {
                if (!r.ok) throw new Error('Request failed');
                return r.json();
            })
            .then(function (ids) {
                selectedContent = ids.map(function (id) { return id.toString(); });
                setCheckboxSelectedValues();
                setButtonText();
                ShowPublishErrorMessage();
                isAllPagesSelected = true;
                updateSelectAllBanner();
            })
            .catch(function () {
                allLink.textContent = 'Select all ' + totalItemCount + ' items matching current filters.';
            });
    }

    function clearAllSelection(e) {
        e.preventDefault();
        selectedContent = [];
        isAllPagesSelected = false;
        var checkboxes = document.getElementsByClassName('checkbox');
        for (var i = 0; i < checkboxes.length; i++) {
            checkboxes[i].checked = false;
        }
        var hdr = docu");
// removeA takes the array followed by any number of values, and removes every occurrence of each
// value in place. Example: removeA(['3','5','3'], '3') leaves ['5']. The loop stops early once the
// array is empty.
WriteLiteral(@"ment.getElementById('chk');
        if (hdr) hdr.checked = false;
        setCheckboxSelectedValues();
        setButtonText();
        updateSelectAllBanner();
        HideApproveSection();
    }

    function removeA(arr) {
        var what, a = arguments, L = a.length, ax;
        while (L > 1 && arr.length) {
            what = a[--L];
            while ((ax = arr.indexOf(what)) !== -1) {
                arr.splice(ax, 1);
            }
        }
        return arr;
    }

    // ---- Submit / Approval ----

    $('#button').click(function (e) {
        if ($.trim($('#approvalComment').val()) == '') {
            if ($('#approvalComment').next("".validation"").length == 0) {
                $('#approvalComment').after(""<div class='validation'>*Provide additional details in the comments.</div>"");
                $('#approvalComment').css({ 'border': '1px solid red' });
            }
            e.preventDefault();
            $('#approvalComment').focus();
        } else {
            $('#approvalComment').next("".validation"").remove();
            $('#approvalComment').css({");
// The validation note is added only if it is not already next to the textarea, so repeated clicks
// show one message. With a valid comment, the dialog text is chosen by checked state: scheduled
// publish, immediate publish, or approve only.
WriteLiteral(" \'border\': \'\' });\n\n            var message = \"Are you certain you wish to endorse the entire approval sequence? Doing so will confirm all remaining steps, and this action is irreversible\";\n            var pubChecked = document.getElementById(\"publishContent\") && document.getElementById(\"publishContent\").checked;\n            var schedChecked = document.getElementById(\"enableSchedule\") && document.getElementById(\"enableSchedule\").checked;\n            var schedDate = schedChecked && document.getElementById(\"scheduledPublishDate\") ? document.getElementById(\"scheduledPublishDate\").value : null;\n\n            if (pubChecked && schedDate) {\n                message = \"Are you certain you wish to approve and schedule publishing for \" + new Date(schedDate).toLocaleString() + \"? This action is irreversible\";\n            } else if (pubChecked) {\n                message = \"Are you certain you wish to endorse the entire approval sequence and publish content? This will confirm all remaining steps and publish the selected content. Please note that this action is irreversible\";\n        ");
// alertModal inserts title and body with html(), so the message strings are treated as markup.
WriteLiteral(@"    }

            alertModal(""Advanced Task Manager"", message);
        }
    });

    function alertModal(title, body) {
        $('#alert-modal-title').html(title);
        $('#alert-modal-body').html(body);
        $('#alert-modal').modal('show');
    }

    $('.close-modal').click(function (e) {
        e.preventDefault();
        $('#alert-modal').modal('hide');
    });

    $('#confirm').click(function (e) {
        e.preventDefault();

        var taskValues = document.getElementById(""taskValues"").value;
        var publishContent = document.getElementById(""publishContent"") ? document.getElementById(""publishContent"").checked : false;
        var comment = document.getElementById(""approvalComment"").value;

        var scheduledPublishDate = null;
        var enableSched = document.getElementById(""enableSchedule"");
        if (enableSched && enableSched.checked) {
            var dateInput = document.getElementById(""scheduledPublishDate"");
            if (dateInput && d");
// The confirm handler reads the publish box by its checked state. A schedule date is sent only
// when scheduling is enabled and the field is not empty; otherwise scheduledPublishDate is null,
// which means publish immediately when publishContent is true.
WriteLiteral(@"ateInput.value) {
                scheduledPublishDate = dateInput.value;
            }
        }

        fetch('");
#nullable restore
#line 554 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
           Write(url);

#line default
#line hidden
#nullable disable
// A successful response reloads the page so that approved items leave the list. A failed request
// is only logged to the console, and the page and selection stay as they were.
WriteLiteral(@"/approvecontenttasks', {
            method: 'POST',
            headers: { 'Content-Type': 'application/json' },
            body: JSON.stringify({
                taskValues: taskValues,
                approvalComment: comment,
                publishContent: publishContent,
                scheduledPublishDate: scheduledPublishDate
            })
        })
        .then(function (response) {
            if (response.ok) return response.json();
            throw new Error('Failed to submit');
        })
        .then(function (data) {
            console.log(data);
            location.reload();
        })
        .catch(function (error) {
            console.error('Error:', error);
        });

        return true;
    });

    // ---- Button text & section visibility ----

    function setButtonText() {
        if (selectedContent && selectedContent.length > 0) {
            ShowApproveSection();
            var pubChecked = document.getElementById(""publishContent"") && doc");
// The label counts the whole selection, including ids picked across pages. Example: 3 ids with
// publish on and no schedule gives "Approve & Publish 3 Selected Content". With no selection the
// panel hides and the label resets to "Submit".
WriteLiteral(@"ument.getElementById(""publishContent"").value === ""true"";
            var schedChecked = document.getElementById(""enableSchedule"") && document.getElementById(""enableSchedule"").checked;
            var label;
            if (pubChecked && schedChecked) {
                label = 'Approve & Schedule ' + selectedContent.length + ' Selected Content';
            } else if (pubChecked) {
                label = 'Approve & Publish ' + selectedContent.length + ' Selected Content';
            } else {
                label = 'Approve ' + selectedContent.length + ' Selected Content';
            }
            document.getElementById('button').textContent = label;
        } else {
            HideApproveSection();
            document.getElementById('button').textContent = 'Submit';
        }
    }

    function checkboxChecked(checkboxElem) {
        var schedSection = document.getElementById('schedulePublishSection');
        if (schedSection) schedSection.style.display = checkboxElem.checked ? 'block' : 'none';
        checkboxElem.value = checkboxElem.checked ? ""true"" : ""false"";

        if (!checkboxElem.checked) {
            var enableSched = docume");
// Unchecking publish also unchecks scheduling, hides the date field and clears every row's
// asterisk. The value attribute is updated first, so the publish warning and the label reflect
// the new state.
WriteLiteral(@"nt.getElementById('enableSchedule');
            if (enableSched) enableSched.checked = false;
            var container = document.getElementById('scheduleDateContainer');
            if (container) container.style.display = 'none';
            HideErrorMessage();
            var elements = document.getElementsByClassName('error-span');
            for (var i = 0; i < elements.length; i++) {
                elements[i].innerHTML = """";
            }
        } else {
            ShowPublishErrorMessage();
        }

        setButtonText();
    }

    function toggleScheduleDate(el) {
        var container = document.getElementById('scheduleDateContainer');
        if (container) container.style.display = el.checked ? 'block' : 'none';
        if (!el.checked && document.getElementById('scheduledPublishDate')) {
            document.getElementById('scheduledPublishDate').value = '';
        }
        setButtonText();
    }

    function ShowPublishErrorMessage() {
        var txt = """";
        if ");
// Only checked row boxes on this page are scanned. A row adds a warning line only if its "id-"
// link carries data-value, which the markup writes only for items the user cannot publish. Ids
// selected on other pages therefore produce no warning.
WriteLiteral(@"(document.getElementById(""publishContent"") && document.getElementById(""publishContent"").value === ""true"") {
            var checkboxes = document.getElementsByClassName('checkbox');
            var show = false;
            for (var i = 0; i < checkboxes.length; i++) {
                if (checkboxes[i].type === 'checkbox' && checkboxes[i].checked) {
                    var name = checkboxes[i].name;
                    if (name) {
                        var errorElement = document.getElementById('id-' + name);
                        if (errorElement) {
                            var value = errorElement.getAttribute('data-value');
                            if (value) {
                                txt = txt + value + ""<br/>"";
                                document.getElementById('span-' + name).textContent = ""*"";
                                show = true;
                            }
                        }
                    }
                }
            }
            if (document.getElementById(");
// The warning panel shows only when at least one line was collected; otherwise the label is
// emptied and the panel hidden. HideApproveSection also empties the label, so a stale list does
// not reappear.
WriteLiteral(@"""lblMessage"")) {
                if (show) {
                    document.getElementById(""lblMessage"").innerHTML = txt + ""<br/>"";
                    ShowErrorMessage();
                } else {
                    document.getElementById(""lblMessage"").innerHTML = """";
                    HideErrorMessage();
                }
            }
        }
    }

    function ShowApproveSection() {
        var x = document.getElementById(""approve"");
        if (x) x.style.display = ""block"";
    }

    function HideApproveSection() {
        var x = document.getElementById(""approve"");
        if (x) x.style.display = ""none"";
        if (document.getElementById(""lblMessage"")) document.getElementById(""lblMessage"").innerHTML = """";
    }

    function ShowErrorMessage() {
        var x = document.getElementById(""errorMessage"");
        if (x) x.style.display = ""block"";
    }

    function HideErrorMessage() {
        var x = document.getElementById(""errorMessage");
// The tree loads the first time the modal is shown. feather.replace then draws the icons in the
// modal. A typed id replaces the tree selection. parseInt of "abc" or "0" gives NaN or 0, which
// fails the val > 0 test and clears the choice.
WriteLiteral("\");\n        if (x) x.style.display = \"none\";\n    }\n\n    // ---- Page Dependencies modal ----\n\n    document.addEventListener(\'DOMContentLoaded\', function () {\n        var depModal = document.getElementById(\'dep-modal\');\n        if (depModal) {\n            depModal.addEventListener(\'shown.bs.modal\', function () {\n                loadDepPageTree();\n                feather.replace();\n            });\n        }\n\n        var depContentIdInput = document.getElementById(\'depContentIdInput\');\n        if (depContentIdInput) {\n            depContentIdInput.addEventListener(\'input\', function () {\n                var val = parseInt(this.value, 10);\n                var prev = document.querySelector(\'#depTreeWrapper .atm-tree-item.atm-selected\');\n                if (prev) prev.classList.remove(\'atm-selected\');\n                var select = document.getElementById(\'depContentSelect\');\n                var selLabel = document.getElementById(\'depSelectedPageLabel\');\n                if (val > 0) {\n                    select.value = val;\n      ");
// depTreeLoaded is set before the request starts, so reopening the modal never fetches the root
// pages a second time during this page view.
WriteLiteral("              if (selLabel) selLabel.innerHTML = \'Selected: <strong>Content ID \' + val + \'</strong>\';\n                } else {\n                    select.value = \'\';\n                    if (selLabel) selLabel.textContent = \'\';\n                }\n            });\n        }\n    });\n\n    // ---- Page hierarchy tree ----\n\n    var depTreeLoaded = false;\n\n    function loadDepPageTree() {\n        if (depTreeLoaded) return;\n        depTreeLoaded = true;\n        var wrapper = document.getElementById(\'depTreeWrapper\');\n        if (!wrapper) return;\n        fetch(\'");
#nullable restore
#line 721 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
           Write(url);

#line default
#line hidden
#nullable disable
// An empty or missing root list shows "No sites found". Each root becomes a node whose children
// load on demand.
WriteLiteral(@"/getrootpages')
            .then(function (r) { if (!r.ok) throw new Error(); return r.json(); })
            .then(function (roots) {
                wrapper.innerHTML = '';
                if (!roots || !roots.length) {
                    wrapper.innerHTML = '<div class=""atm-tree-loading"">No sites found</div>';
                    return;
                }
                roots.forEach(function (root) { wrapper.appendChild(buildTreeNode(root)); });
            })
            .catch(function () {
                wrapper.innerHTML = '<div class=""atm-tree-loading"">Failed to load pages</div>';
            });
    }

    function fetchTreeChildren(parentId, container) {
        if (!container) return;
        var lang = new URLSearchParams(window.location.search).get('language') || '';
        var qs = 'parentId=' + parentId + (lang ? '&language=' + encodeURIComponent(lang) : '');
        fetch('");
#nullable restore
#line 742 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
           Write(url);

#line default
#line hidden
#nullable disable
// buildTreeNode gives a toggle arrow only to items with children; leaves get the leaf class and no
// handler. dataset.loaded makes each child list fetch once, and later toggles only show or hide
// it.
WriteLiteral(@"/getpagechildren?' + qs)
            .then(function (r) { if (!r.ok) throw new Error(); return r.json(); })
            .then(function (items) {
                container.innerHTML = '';
                if (!items.length) {
                    container.innerHTML = '<div class=""atm-tree-loading"">No pages found</div>';
                    return;
                }
                items.forEach(function (item) { container.appendChild(buildTreeNode(item)); });
            })
            .catch(function () {
                container.innerHTML = '<div class=""atm-tree-loading"">Failed to load pages</div>';
            });
    }

    function buildTreeNode(item) {
        var wrapper = document.createElement('div');

        var row = document.createElement('div');
        row.className = 'atm-tree-item';

        var toggle = document.createElement('span');
        toggle.className = 'atm-tree-toggle' + (item.hasChildren ? '' : ' leaf');
        toggle.textContent = '❯';

        var nameSpan = document.createElement('s");
// The name is set through textContent, so page names appear as plain text in the tree.
WriteLiteral(@"pan');
        nameSpan.className = 'atm-tree-label';
        nameSpan.textContent = item.name;

        row.appendChild(toggle);
        row.appendChild(nameSpan);
        wrapper.appendChild(row);

        if (item.hasChildren) {
            var childrenDiv = document.createElement('div');
            childrenDiv.className = 'atm-tree-children';
            wrapper.appendChild(childrenDiv);

            toggle.addEventListener('click', function (e) {
                e.stopPropagation();
                if (childrenDiv.style.display !== 'block') {
                    toggle.classList.add('expanded');
                    childrenDiv.style.display = 'block';
                    if (!childrenDiv.dataset.loaded) {
                        childrenDiv.dataset.loaded = '1';
                        childrenDiv.innerHTML = '<div class=""atm-tree-loading"">Loading…</div>';
                        fetchTreeChildren(item.contentId, childrenDiv);
                    }
                } else {
                    toggle.classList.remove('expanded');
   ");
// A row click ignores clicks on the toggle, moves the highlight, stores the page id and clears the
// typed id. safeText escapes the name before it goes into innerHTML.
WriteLiteral(@"                 childrenDiv.style.display = 'none';
                }
            });
        }

        row.addEventListener('click', function (e) {
            if (e.target === toggle) return;
            var prev = document.querySelector('#depTreeWrapper .atm-tree-item.atm-selected');
            if (prev) prev.classList.remove('atm-selected');
            row.classList.add('atm-selected');
            document.getElementById('depContentSelect').value = item.contentId;
            var idInput = document.getElementById('depContentIdInput');
            if (idInput) idInput.value = '';
            var selLabel = document.getElementById('depSelectedPageLabel');
            if (selLabel) selLabel.innerHTML = 'Selected: <strong>' + safeText(item.name) + '</strong>';
        });

        return wrapper;
    }

    function safeText(str) {
        var d = document.createElement('div');
        d.textContent = str;
        return d.innerHTML;
    }

    function approvePageDependencies() {
      ");
// The request is refused without a positive page id or at least one checked language. An empty
// comment falls back to the default approval text, so this path never sends a blank comment.
WriteLiteral(@"  var select = document.getElementById('depContentSelect');
        var contentId = select ? parseInt(select.value, 10) : 0;
        if (!contentId || contentId <= 0) {
            alert('Please select a page from the tree.');
            return;
        }

        var languages = [];
        document.querySelectorAll('.dep-lang:checked').forEach(function (cb) {
            languages.push(cb.value);
        });

        if (languages.length === 0) {
            alert('Please select at least one language.');
            return;
        }

        var comment = (document.getElementById('depApprovalComment') || {}).value || 'Approved Through Advanced Task Manager';
        var publishContent = document.getElementById('depPublishContent') ? document.getElementById('depPublishContent').checked : false;

        var resultEl = document.getElementById('depResult');
        resultEl.textContent = '';
        resultEl.className = 'ms-3 small';

        var btn = document.getElementById('depApproveBtn');
        var btnOrigHTML = btn ? btn.innerHTML : '';
        if (btn");
// The button is disabled and shows a spinner while the request runs, which blocks double
// submission. Its original markup is saved so the finally step can restore it.
WriteLiteral(@") {
            btn.disabled = true;
            btn.innerHTML = '<span class=""spinner-border spinner-border-sm me-1"" role=""status"" aria-hidden=""true""></span>Processing…';
        }

        fetch('");
#nullable restore
#line 833 "Areas/AdvancedTaskManager/Views/AdvancedTask/Index.cshtml"
           Write(url);

#line default
#line hidden
#nullable disable
// On success the approved count is shown. The page reloads after 1.5 seconds only if something was
// approved, so "0 item(s) approved." stays readable. success false shows the server's message, or
// "No dependencies found.".
WriteLiteral(@"/approvepagedependencies', {
            method: 'POST',
            headers: { 'Content-Type': 'application/json' },
            body: JSON.stringify({
                contentId: contentId,
                languages: languages,
                approvalComment: comment,
                publishContent: publishContent
            })
        })
        .then(function (r) {
            if (!r.ok) throw new Error('Request failed');
            return r.json();
        })
        .then(function (data) {
            if (data.success) {
                resultEl.textContent = data.approved + ' item(s) approved.';
                resultEl.className = 'ms-3 small text-success';
                if (data.approved > 0) {
                    setTimeout(function () { location.reload(); }, 1500);
                }
            } else {
                resultEl.textContent = data.message || 'No dependencies found.';
                resultEl.className = 'ms-3 small text-warning';
            }
        })
        .catch(function () {
     ");
// finally re-enables the button on every outcome. The collapsible loop binds the error-panel
// toggle once, when the script runs, so the panel must already be in the DOM before the script.
WriteLiteral(@"       resultEl.textContent = 'An error occurred. Please try again.';
            resultEl.className = 'ms-3 small text-danger';
        })
        .finally(function () {
            if (btn) {
                btn.disabled = false;
                btn.innerHTML = btnOrigHTML;
            }
        });
    }

    // ---- Clear all filters ----

    function clearAllFilters(e) {
        e.preventDefault();
        window.location.href = window.location.pathname;
    }

    // ---- Collapsible error panel ----

    var coll = document.getElementsByClassName(""collapsible"");
    for (var ci = 0; ci < coll.length; ci++) {
        coll[ci].addEventListener(""click"", function () {
            this.classList.toggle(""active"");
            var content = this.nextElementSibling;
            content.style.display = content.style.display === ""block"" ? ""none"" : ""block"";
        });
    }

    // ---- Table sort ----

    document.addEventListener(""DOMContentLoaded"", function () {
        const table = document.getElementById(");
// sortState counts clicks per column: an even count sorts ascending with localeCompare, an odd
// count descending. Example: the first click on Name sorts A to Z, the second Z to A. Rows are
// detached and re-appended in the new order, which moves the existing elements along with their
// checkboxes and state.
WriteLiteral("\"sortable-table\");\n        const headers = table.querySelectorAll(\"thead th\");\n        const sortState = Array.from(headers).fill(0);\n\n        headers.forEach((header, index) => {\n            if (header.classList.contains(\"sortable\")) {\n                header.addEventListener(\"click\", () => sortTable(index));\n            }\n        });\n\n        function sortTable(columnIndex) {\n            const rows = Array.from(table.querySelectorAll(\"tbody tr\"));\n            rows.sort((a, b) => {\n                const valueA = getCellValue(a, columnIndex);\n                const valueB = getCellValue(b, columnIndex);\n                return sortState[columnIndex] % 2 === 0\n                    ? valueA.localeCompare(valueB)\n                    : valueB.localeCompare(valueA);\n            });\n            sortState[columnIndex]++;\n            rows.forEach(row => table.querySelector(\"tbody\").removeChild(row));\n            rows.forEach(row => table.querySelector(\"tbody\").appendChild(row));\n            headers.forEach(h => h.c");
// Only the clicked header keeps an asc or desc class, naming the order just applied: the count
// has already moved on, so an odd count means ascending. getCellValue prefers a data-sort-value
// attribute over the cell text. Sorting rearranges only the rows on this page.
WriteLiteral("lassList.remove(\"asc\", \"desc\"));\n            headers[columnIndex].classList.add(sortState[columnIndex] % 2 === 1 ? \"asc\" : \"desc\");\n        }\n\n        function getCellValue(row, index) {\n            const cell = row.querySelectorAll(\"td\")[index];\n            return cell.getAttribute(\"data-sort-value\") || cell.textContent.trim();\n        }\n    });\n</script>\n");
        }
        #pragma warning restore 1998
        #nullable restore
        /// <summary>
        /// Properties marked RazorInject are set by the view activator from the service container
        /// before ExecuteAsync runs. The default! only silences nullable warnings until then.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.ViewFeatures.IModelExpressionProvider ModelExpressionProvider { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IUrlHelper Url { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.IViewComponentHelper Component { get; private set; } = default!;
        #nullable disable
        #nullable restore
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IJsonHelper Json { get; private set; } = default!;
        #nullable disable
        #nullable restore
        /// <summary>
        /// The typed HTML helper behind every Html call above: Encode, CheckBox, Raw and
        /// PartialAsync. It works against the AdvancedTaskIndexViewData model.
        /// </summary>
        [global::Microsoft.AspNetCore.Mvc.Razor.Internal.RazorInjectAttribute]
        public global::Microsoft.AspNetCore.Mvc.Rendering.IHtmlHelper<global::AdvancedTaskManager.Features.AdvancedTask.AdvancedTaskIndexViewData> Html { get; private set; } = default!;
        #nullable disable
    }
}
#pragma warning restore 1591
