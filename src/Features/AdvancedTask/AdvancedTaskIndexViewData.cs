using EPiServer.Core;
using EPiServer.DataAbstraction;
using Microsoft.AspNetCore.WebUtilities;

namespace AdvancedTaskManager.Features.AdvancedTask
{
    /// <summary>The task list page: the selected filters, the menus, one page of rows and the links between them.</summary>
    public class AdvancedTaskIndexViewData
    {
        /// <summary>The page's path and query values, from which every filter and pager link is built.</summary>
        public string Path { get; set; } = "";
        public IDictionary<string, string> Query { get; set; } = new Dictionary<string, string>();

        public int TotalItemsCount { get; set; }
        public int PageSize { get; set; }
        public int CurrentPage { get; set; } = 1;
        public int PageCount => Math.Max(1, (TotalItemsCount + PageSize - 1) / Math.Max(1, PageSize));
        public List<ContentTask> ContentTaskList { get; set; } = new();

        public List<LanguageBranchItem> LanguageBranchList { get; set; } = new();
        public string SelectedLanguage { get; set; }
        public string SelectedLanguageText => LanguageBranchList.FirstOrDefault(l => l.Selected)?.Language.Name ?? SelectedLanguage;

        /// <summary>"inreview" or "approved" (Ready to Publish).</summary>
        public string SelectedStatus { get; set; } = "inreview";
        public string StatusDisplayText => SelectedStatus == "approved" ? "Ready to Publish" : "In Review";

        /// <summary>"", "page", "block" or "asset".</summary>
        public string SelectedContentType { get; set; } = "";
        public string ContentTypeDisplayText => SelectedContentType switch
        {
            "page" => "Page",
            "block" => "Block",
            "asset" => "Asset / Media",
            _ => "All Types",
        };

        public List<SiteItem> SiteList { get; set; } = new();
        public string SelectedSiteId { get; set; } = "";
        public string SiteDisplayText => SiteList.FirstOrDefault(s => s.Selected)?.SiteName ?? "All Sites";

        public string ContentFilterText { get; set; } = "";

        public bool HasActiveFilters => SelectedStatus != "inreview" || !string.IsNullOrEmpty(SelectedContentType)
            || !string.IsNullOrEmpty(SelectedSiteId) || !string.IsNullOrEmpty(ContentFilterText);

        public string DateTimeFormat { get; set; } = "yyyy-MM-dd HH:mm";
        public string DateTimeFormatUserFriendly { get; set; } = "dddd, d MMMM yyyy HH:mm";
        public bool AddContentApprovalDeadlineProperty { get; set; }
        public string TaskValues { get; set; } = "";
        public bool HasPublishAccess { get; set; }

        /// <summary>This page's URL with one query value set; an empty value drops it. Any change but the page's goes back to page 1.</summary>
        public string FilterUrl(string key, string value)
        {
            var query = new Dictionary<string, string>(Query, StringComparer.OrdinalIgnoreCase) { [key] = value };
            if (!string.Equals(key, "page", StringComparison.OrdinalIgnoreCase))
            {
                query.Remove("page");
            }
            return QueryHelpers.AddQueryString(Path, query.Where(q => !string.IsNullOrEmpty(q.Value)));
        }

        public string LanguageUrl(string languageId) => FilterUrl("language", languageId);
    }

    public class LanguageBranchItem
    {
        public LanguageBranch Language { get; set; }
        public bool Selected { get; set; }
    }

    public class SiteItem
    {
        public string SiteId { get; set; }
        public string SiteName { get; set; }
        public bool Selected { get; set; }
    }

    /// <summary>One row of the list: a content approval or a change approval awaiting review or publishing.</summary>
    public class ContentTask
    {
        public int ApprovalId { get; set; }
        public bool NotificationUnread { get; set; }
        /// <summary>Empty for a change approval, which has no content.</summary>
        public ContentReference ContentReference { get; set; }
        public bool CanUserPublish { get; set; }
        /// <summary>A feather icon name.</summary>
        public string ContentIcon { get; set; }
        /// <summary>The content's edit URL.</summary>
        public string URL { get; set; }
        public string ContentName { get; set; }
        public string ContentType { get; set; }
        /// <summary>"Content Approval" or "Change Approval".</summary>
        public string Type { get; set; }
        public string SiteName { get; set; }
        /// <summary>When the approval was submitted, UTC.</summary>
        public DateTime? DateTime { get; set; }
        public string StartedBy { get; set; }
        public DateTime? Deadline { get; set; }
        /// <summary>A Bootstrap text class for the deadline: text-danger past it, text-warning within two days.</summary>
        public string WarningColor { get; set; }
    }
}
