/*
 * Serves a page listing content approvals and change approvals, plus the JSON actions its script
 * calls to approve tasks, publish or schedule their content, and browse a tree of pages. Index and
 * GetAllTaskIds both turn the query-string filters into view data with CreateViewData and hand it
 * to GetTasksAsync. GetTasksAsync queries approvals by status and language, loads each content
 * item in the approval's language, and drops those that fail the type, site or search filters.
 * Both approve actions go through ApproveAsync, which force-approves an approval still in review
 * and then publishes or schedules its content only when asked and allowed. The signed-in User
 * decides which notifications count as unread, what may be published and whose name an approval
 * records.
 */
using System.Globalization;
using EPiServer.Approvals;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Editor;
using EPiServer.Notification;
using EPiServer.Security;
using EPiServer.Web;
using Microsoft.AspNetCore.Mvc;
using Microsoft.Extensions.Configuration;

namespace AdvancedTaskManager.Features.AdvancedTask
{
    /// <summary>The task list page and the actions its script calls, under /AdvancedTaskManager/AdvancedTask.</summary>
    [Area("AdvancedTaskManager")]
    public class AdvancedTaskController : Controller
    {
        /// <summary>
        /// Content property read as an approval deadline; content without it, or with a value that
        /// is not a DateTime, gets no deadline and no warning colour.
        /// </summary>
        private const string DeadlinePropertyName = "ContentApprovalDeadline";

        private readonly IApprovalRepository _approvalRepository;
        private readonly IApprovalEngine _approvalEngine;
        private readonly IContentRepository _contentRepository;
        private readonly IContentTypeRepository _contentTypeRepository;
        private readonly IContentSoftLinkRepository _softLinkRepository;
        private readonly IContentSecurityRepository _securityRepository;
        private readonly ILanguageBranchRepository _languageBranchRepository;
        private readonly ISiteDefinitionRepository _siteDefinitionRepository;
        private readonly IUserNotificationRepository _notificationRepository;
        private readonly IConfiguration _configuration;

        public AdvancedTaskController(IApprovalRepository approvalRepository, IApprovalEngine approvalEngine,
            IContentRepository contentRepository, IContentTypeRepository contentTypeRepository,
            IContentSoftLinkRepository softLinkRepository, IContentSecurityRepository securityRepository,
            ILanguageBranchRepository languageBranchRepository, ISiteDefinitionRepository siteDefinitionRepository,
            IUserNotificationRepository notificationRepository, IConfiguration configuration)
        {
            _approvalRepository = approvalRepository;
            _approvalEngine = approvalEngine;
            _contentRepository = contentRepository;
            _contentTypeRepository = contentTypeRepository;
            _softLinkRepository = softLinkRepository;
            _securityRepository = securityRepository;
            _languageBranchRepository = languageBranchRepository;
            _siteDefinitionRepository = siteDefinitionRepository;
            _notificationRepository = notificationRepository;
            _configuration = configuration;
        }

        public async Task<IActionResult> Index(string language, string status, string contentType, string siteId, string contentFilter, int page = 1)
        {
            var model = CreateViewData(language, status, contentType, siteId, contentFilter);
            var tasks = await GetTasksAsync(model);
            // PageSize and TotalItemsCount must both be set before PageCount is read on the next
            // line; with 120 tasks and the default size of 50, PageCount is 3.
            model.PageSize = _configuration.GetValue("AdvancedTaskManager:PageSize", 50);
            model.TotalItemsCount = tasks.Count;
            // Clamping turns page 0 into page 1 and page 9 of 3 into page 3; an empty list still
            // has one page, because PageCount is never below 1.
            model.CurrentPage = Math.Clamp(page, 1, model.PageCount);
            // For page 2 with size 50, Skip(50).Take(50) gives tasks 51 to 100 in the newest-first
            // order GetTasksAsync returns.
            model.ContentTaskList = tasks.Skip((model.CurrentPage - 1) * model.PageSize).Take(model.PageSize).ToList();
            // Path and query are kept so the view can rebuild filter and pager links that carry
            // the other query values along.
            model.Path = Request.PathBase + Request.Path;
            model.Query = Request.Query.ToDictionary(q => q.Key, q => q.Value.ToString());
            model.AddContentApprovalDeadlineProperty = _configuration.GetValue("AdvancedTaskManager:AddContentApprovalDeadlineProperty", false);
            // Publish access here is judged on the root page for the page as a whole; each row's
            // own right is set in FillContent.
            model.HasPublishAccess = CanPublish(ContentReference.RootPage);
            return View(model);
        }

        /// <summary>The ids of every task the list shows for these filters, across all pages.</summary>
        [HttpGet]
        public async Task<IActionResult> GetAllTaskIds(string language, string status, string contentType, string siteId, string contentFilter)
        {
            // Uses the same filters as Index but without paging, so a select-all on the page can
            // reach tasks on other pages.
            var tasks = await GetTasksAsync(CreateViewData(language, status, contentType, siteId, contentFilter));
            return Json(tasks.Select(t => t.ApprovalId));
        }

        [HttpPost]
        public async Task<IActionResult> ApproveContentTasks([FromBody] ApproveContentTasksRequest request)
        {
            int approved = 0, published = 0, scheduled = 0;
            // A null TaskValues gives no ids, and empty pieces and spaces are dropped, so "3,
            // 5,,7" gives 3, 5 and 7. A piece that is not a number makes int.Parse throw a
            // FormatException when the loop reaches it, after the ids before it have been handled.
            var ids = (request.TaskValues ?? "").Split(',', StringSplitOptions.RemoveEmptyEntries | StringSplitOptions.TrimEntries);
            // Distinct makes an id that is sent twice be handled and counted once.
            foreach (var id in ids.Select(int.Parse).Distinct())
            {
                var approval = await _approvalRepository.GetAsync(id);
                // Unknown ids are skipped and not counted.
                if (approval == null)
                {
                    continue;
                }
                var result = await ApproveAsync(approval, request.ApprovalComment, request.PublishContent, request.ScheduledPublishDate);
                // An approval that was already approved adds nothing to approved, yet its content
                // can still count as published or scheduled.
                approved += result.Approved ? 1 : 0;
                // A publish counts as published without a date and as scheduled with one, so each
                // published item lands in exactly one of the two counts.
                published += result.Published && request.ScheduledPublishDate == null ? 1 : 0;
                scheduled += result.Published && request.ScheduledPublishDate != null ? 1 : 0;
            }
            return Json(new { approved, published, scheduled });
        }

        /// <summary>The tree's roots: each site's start page.</summary>
        [HttpGet]
        public IActionResult GetRootPages() =>
            Json(_siteDefinitionRepository.List().Select(site => new TreeNode(site.StartPage.ID, site.Name, ChildPages(site.StartPage, null).Any())));

        /// <summary>
        /// Returns one level of the tree; HasChildren checks for page children in the same
        /// language, so the tree can show an expander without loading the next level.
        /// </summary>
        [HttpGet]
        public IActionResult GetPageChildren(int parentId, string language)
        {
            // An empty language lists children in every language; a culture name that does not
            // exist makes GetCultureInfo throw a CultureNotFoundException.
            var culture = string.IsNullOrEmpty(language) ? null : CultureInfo.GetCultureInfo(language);
            return Json(ChildPages(new ContentReference(parentId), culture)
                .Select(page => new TreeNode(page.ContentLink.ID, page.Name, ChildPages(page.ContentLink, culture).Any())));
        }

        /// <summary>Approves, in the chosen languages, the pending approvals of the blocks and media a page references.</summary>
        [HttpPost]
        public async Task<IActionResult> ApprovePageDependencies([FromBody] ApprovePageDependenciesRequest request)
        {
            var pageLink = new ContentReference(request.ContentId);
            // The page only has to exist in some language; the languages to approve come from the
            // request.
            if (!_contentRepository.TryGet<IContent>(pageLink, out _))
            {
                return Json(new { success = false, message = $"No page with ID {request.ContentId} was found." });
            }
            // Only links the page itself owns (reversed is false) are followed, and only to blocks
            // and media. BaseOf gives null for missing content, so such links drop out, and the
            // hash set keeps a block referenced twice only once.
            var dependencies = _softLinkRepository.Load(pageLink, false)
                .Select(link => link.ReferencedContentLink)
                .Where(link => BaseOf(link) is ContentTypeBase.Block or ContentTypeBase.Media)
                .ToHashSet();
            if (dependencies.Count == 0)
            {
                return Json(new { success = false, message = "No dependencies found." });
            }

            var pending = new Dictionary<int, Approval>();
            // A null language list approves nothing and still reports success with approved at 0.
            foreach (var language in request.Languages ?? new List<string>())
            {
                var query = new ApprovalQuery { Status = ApprovalStatus.InReview, Language = CultureInfo.GetCultureInfo(language) };
                // Keying by approval ID means an approval returned for more than one chosen
                // language is approved once and counted once.
                foreach (var approval in (await _approvalRepository.ListAsync(query)).OfType<ContentApproval>().Where(a => dependencies.Contains(a.ContentLink)))
                {
                    pending[approval.ID] = approval;
                }
            }
            foreach (var approval in pending.Values)
            {
                // No date is passed, so dependencies are published at once when PublishContent is
                // set and the user may publish them. The count reports every pending approval,
                // including those where publishing was skipped.
                await ApproveAsync(approval, request.ApprovalComment, request.PublishContent, null);
            }
            return Json(new { success = true, approved = pending.Count });
        }

        /// <summary>
        /// Force-approves an approval still in review; then, when asked and allowed, publishes its content version
        /// (or schedules it for scheduledPublishDate). A change approval is only approved.
        /// </summary>
        private async Task<(bool Approved, bool Published)> ApproveAsync(Approval approval, string comment, bool publish, DateTime? scheduledPublishDate)
        {
            // Only an approval still in review is force-approved. One that is already approved
            // skips this step and reports Approved as false, but can still be published below.
            var approved = approval.Status == ApprovalStatus.InReview;
            if (approved)
            {
                // The approver is the signed-in user's name, or null when there is no identity.
                await _approvalEngine.ForceApproveAsync(approval.ID, User.Identity?.Name, comment);
            }
            // Returns before any save when no publish is asked for, when the approval is a change
            // approval, when the user lacks Publish access, or when the content is missing in the
            // approval's language.
            if (!publish || approval is not ContentApproval contentApproval || !CanPublish(contentApproval.ContentLink)
                || !_contentRepository.TryGet<IContent>(contentApproval.ContentLink, CultureOf(contentApproval), out var content))
            {
                return (approved, false);
            }
            // With a date, the date is written to the loaded content's StartPublish and the
            // content is saved with Schedule; without one, it is published now.
            if (scheduledPublishDate != null)
            {
                ((IVersionable)content).StartPublish = scheduledPublishDate;
                _contentRepository.Save(content, SaveAction.Schedule);
            }
            else
            {
                _contentRepository.Save(content, SaveAction.Publish);
            }
            return (approved, true);
        }

        private AdvancedTaskIndexViewData CreateViewData(string language, string status, string contentType, string siteId, string contentFilter)
        {
            var languages = _languageBranchRepository.ListEnabled();
            // With no language given, the first enabled language is used. If no language is
            // enabled, the value is null, and GetTasksAsync then queries approvals in every
            // language.
            var selectedLanguage = string.IsNullOrEmpty(language) ? languages.FirstOrDefault()?.LanguageID : language;
            return new AdvancedTaskIndexViewData
            {
                SelectedLanguage = selectedLanguage,
                LanguageBranchList = languages.Select(l => new LanguageBranchItem { Language = l, Selected = l.LanguageID == selectedLanguage }).ToList(),
                SelectedStatus = status == "approved" ? "approved" : "inreview",
                SelectedContentType = contentType ?? "",
                SelectedSiteId = siteId ?? "",
                SiteList = _siteDefinitionRepository.List()
                    .Select(s => new SiteItem { SiteId = s.Id.ToString(), SiteName = s.Name, Selected = s.Id.ToString() == siteId })
                    .ToList(),
                ContentFilterText = contentFilter ?? "",
            };
        }

        /// <summary>Every task the filters of the view data select, newest first.</summary>
        private async Task<List<ContentTask>> GetTasksAsync(AdvancedTaskIndexViewData filter)
        {
            // The "approved" status is the Ready to Publish list; CreateViewData maps every other
            // value to "inreview".
            var readyToPublish = filter.SelectedStatus == "approved";
            var approvals = await _approvalRepository.ListAsync(new ApprovalQuery
            {
                Status = readyToPublish ? ApprovalStatus.Approved : ApprovalStatus.InReview,
                Language = string.IsNullOrEmpty(filter.SelectedLanguage) ? null : CultureInfo.GetCultureInfo(filter.SelectedLanguage),
            });
            // Holds the content links of the user's unread notifications; a row is marked unread
            // when its content is in this set.
            var unread = (await _notificationRepository.GetUserNotificationsAsync(new UserNotificationsQuery { User = User.Identity?.Name, Read = false }))
                .Select(n => n.ContentLink).ToHashSet();
            // Sites are listed once per call and reused for every approval below.
            var sites = _siteDefinitionRepository.List().ToList();
            // An empty or unknown type filter gives null, which lets every type through.
            var wantedBase = filter.SelectedContentType switch
            {
                "page" => ContentTypeBase.Page,
                "block" => ContentTypeBase.Block,
                "asset" => ContentTypeBase.Media,
                _ => (ContentTypeBase?)null,
            };

            var tasks = new List<ContentTask>();
            // Sorting here makes the whole list, and so every page of it, newest first.
            foreach (var approval in approvals.OrderByDescending(a => a.Started))
            {
                // Each row starts as a change approval with an empty reference; FillContent
                // overwrites these values for content approvals.
                var task = new ContentTask
                {
                    ApprovalId = approval.ID,
                    DateTime = approval.Started,
                    StartedBy = approval.StartedBy,
                    ContentReference = ContentReference.EmptyReference,
                    Type = "Change Approval",
                    ContentName = (approval as ChangeApproval)?.Description,
                };
                if (approval is ContentApproval contentApproval)
                {
                    // Content that is missing in the approval's language is dropped. In the Ready
                    // to Publish list, content whose branch is already published or scheduled is
                    // dropped too, so only approved versions still waiting to be published remain.
                    if (!_contentRepository.TryGet<IContent>(contentApproval.ContentLink, CultureOf(contentApproval), out var content)
                        || (readyToPublish && ((IVersionable)content).Status is VersionStatus.Published or VersionStatus.DelayedPublish))
                    {
                        continue;
                    }
                    var contentType = _contentTypeRepository.Load(content.ContentTypeID);
                    // The path holds every ancestor plus the content itself, so a site matches
                    // when its start page is the content or any ancestor. The first such site in
                    // list order wins, and content under no start page gets no site.
                    var path = _contentRepository.GetAncestors(content.ContentLink).Select(a => a.ContentLink).Append(content.ContentLink).ToList();
                    var site = sites.FirstOrDefault(s => path.Contains(s.StartPage));
                    // A missing content type leaves Base null, which fails any type filter;
                    // content with no site fails any site filter.
                    if ((wantedBase != null && contentType?.Base != wantedBase)
                        || (filter.SelectedSiteId != "" && site?.Id.ToString() != filter.SelectedSiteId))
                    {
                        continue;
                    }
                    FillContent(task, content, contentType, site, unread);
                }
                else if (readyToPublish || wantedBase != null || filter.SelectedSiteId != "")
                {
                    // A change approval has nothing to publish and no type or site to match.
                    continue;
                }
                // Search runs last, so for content approvals it sees the content's name and ID. A
                // change approval is matched by its description, and its empty reference has ID 0.
                if (MatchesSearch(task, filter.ContentFilterText))
                {
                    tasks.Add(task);
                }
            }
            return tasks;
        }

        private void FillContent(ContentTask task, IContent content, ContentType contentType, SiteDefinition site, HashSet<ContentReference> unread)
        {
            task.ContentReference = content.ContentLink;
            task.ContentName = content.Name;
            task.URL = PageEditing.GetEditUrl(content.ContentLink);
            task.Type = "Content Approval";
            task.ContentType = contentType?.Name;
            task.ContentIcon = contentType?.Base switch
            {
                ContentTypeBase.Page => "file-text",
                ContentTypeBase.Block => "square",
                ContentTypeBase.Media => "image",
                _ => "",
            };
            task.SiteName = site?.Name;
            // Set per row from the content's own access rights, unlike the page-wide
            // HasPublishAccess.
            task.CanUserPublish = CanPublish(content.ContentLink);
            task.NotificationUnread = unread.Contains(content.ContentLink);
            if (content.Property[DeadlinePropertyName]?.Value is DateTime deadline)
            {
                task.Deadline = deadline;
                // Compared with UtcNow: with now at 10:00 on day 1, a deadline at 09:00 on day 1
                // gives text-danger, 08:00 on day 3 gives text-warning, and 11:00 on day 3 gives
                // no class.
                task.WarningColor = deadline < DateTime.UtcNow ? "text-danger" : deadline < DateTime.UtcNow.AddDays(2) ? "text-warning" : "";
            }
        }

        /// <summary>A number matches the content ID; text matches the name, case-insensitive.</summary>
        private static bool MatchesSearch(ContentTask task, string search)
        {
            if (string.IsNullOrWhiteSpace(search))
            {
                return true;
            }
            search = search.Trim();
            // A search of "42" matches only content ID 42, never a name containing 42; text is
            // trimmed first.
            return int.TryParse(search, out var id)
                ? task.ContentReference.ID == id
                : task.ContentName?.Contains(search, StringComparison.OrdinalIgnoreCase) == true;
        }

        /// <summary>
        /// Loads every child in the language, then keeps those whose type is a page; children whose
        /// type cannot be loaded are dropped.
        /// </summary>
        private IEnumerable<IContent> ChildPages(ContentReference parent, CultureInfo language) =>
            _contentRepository.GetChildren<IContent>(parent, language)
                .Where(child => _contentTypeRepository.Load(child.ContentTypeID)?.Base == ContentTypeBase.Page);

        /// <summary>
        /// Gives null both for missing content and for a type that cannot be loaded.
        /// </summary>
        private ContentTypeBase? BaseOf(ContentReference contentLink) =>
            _contentRepository.TryGet<IContent>(contentLink, out var content) ? _contentTypeRepository.Load(content.ContentTypeID)?.Base : null;

        private bool CanPublish(ContentReference contentLink) =>
            _securityRepository.Get(contentLink).HasAccess(User, AccessLevel.Publish);

        /// <summary>
        /// An empty LanguageBranch means content without languages and maps to the invariant
        /// culture; any other value must be a valid culture name.
        /// </summary>
        private static CultureInfo CultureOf(ContentApproval approval) =>
            approval.LanguageBranch == "" ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(approval.LanguageBranch);

        /// <summary>
        /// Serialized as JSON for the tree; HasChildren tells the script whether to offer an
        /// expander.
        /// </summary>
        private sealed record TreeNode(int ContentId, string Name, bool HasChildren);
    }

    public class ApproveContentTasksRequest
    {
        /// <summary>Approval ids, comma-joined.</summary>
        public string TaskValues { get; set; }
        public string ApprovalComment { get; set; }
        public bool PublishContent { get; set; }
        /// <summary>The browser's datetime-local value; null publishes at once.</summary>
        public DateTime? ScheduledPublishDate { get; set; }
    }

    public class ApprovePageDependenciesRequest
    {
        public int ContentId { get; set; }
        public List<string> Languages { get; set; }
        public string ApprovalComment { get; set; }
        public bool PublishContent { get; set; }
    }
}
