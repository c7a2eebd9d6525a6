// Stand-in for the EPiServer CMS itself: one in-memory store, filled from a JSON data file, that answers every
// repository of the CMS API stand-in. Approving, publishing and scheduling change it for as long as the process runs.
using System.Globalization;
using System.Security.Principal;
using System.Text.Json;
using System.Text.Json.Serialization;
using EPiServer.Approvals;
using EPiServer.Core;
using EPiServer.DataAbstraction;
using EPiServer.Notification;
using EPiServer.Security;
using EPiServer.Web;

namespace EPiServer
{
    public sealed class InMemoryCms : IContentRepository, IApprovalRepository, IApprovalEngine, ILanguageBranchRepository,
        ISiteDefinitionRepository, IContentTypeRepository, IContentSoftLinkRepository, IContentSecurityRepository,
        IUserNotificationRepository
    {
        private static readonly JsonSerializerOptions JsonOptions = new(JsonSerializerDefaults.Web)
        {
            Converters = { new JsonStringEnumConverter() },
        };

        private readonly CmsData _data;
        private readonly Dictionary<int, ContentRecord> _content;
        private readonly List<Approval> _approvals;

        private InMemoryCms(CmsData data)
        {
            _data = data;
            _content = data.Content.ToDictionary(c => c.Id);
            _approvals = data.Approvals.Select(a => a.Content == 0
                ? (Approval)new ChangeApproval { ID = a.Id, Description = a.Description, LanguageBranch = a.Language ?? "", StartedBy = a.StartedBy, Started = a.Started, Status = a.Status }
                : new ContentApproval { ID = a.Id, ContentLink = new ContentReference(a.Content), LanguageBranch = a.Language ?? "", StartedBy = a.StartedBy, Started = a.Started, Status = a.Status })
                .ToList();
            ContentReference.RootPage = new ContentReference(data.RootPage);
        }

        public static InMemoryCms Load(string path) =>
            new(JsonSerializer.Deserialize<CmsData>(File.ReadAllText(path), JsonOptions));

        // ---- Content ----

        public bool TryGet<T>(ContentReference contentLink, out T content) where T : IContent =>
            TryGet(contentLink, null, out content);

        public bool TryGet<T>(ContentReference contentLink, CultureInfo language, out T content) where T : IContent
        {
            content = default;
            if (contentLink == null || !_content.TryGetValue(contentLink.ID, out var record))
            {
                return false;
            }
            var branch = BranchOf(record, language);
            if (branch == null || CreateContent(record, branch) is not T found)
            {
                return false;
            }
            content = found;
            return true;
        }

        public IEnumerable<IContent> GetAncestors(ContentReference contentLink)
        {
            var ancestors = new List<IContent>();
            for (var id = _content.GetValueOrDefault(contentLink.ID)?.Parent ?? 0; _content.TryGetValue(id, out var parent); id = parent.Parent)
            {
                ancestors.Add(CreateContent(parent, BranchOf(parent, null)));
            }
            return ancestors;
        }

        public IEnumerable<T> GetChildren<T>(ContentReference contentLink, CultureInfo language) where T : IContent =>
            _data.Content.Where(c => c.Parent == contentLink.ID && BranchOf(c, language) != null)
                .Select(c => CreateContent(c, BranchOf(c, language))).OfType<T>().ToList();

        /// <summary>
        /// This stub writes back only the branch's status and start-publish time, and a save with
        /// neither flag changes nothing. EPiServer's Save stores the content it is given, including
        /// its name and properties, and with Default it saves a new version.
        /// </summary>
        public ContentReference Save(IContent content, SaveAction action)
        {
            var record = _content[content.ContentLink.ID];
            var branch = ((ILocalizable)content).Language.Name;
            if (action.HasFlag(SaveAction.Schedule))
            {
                record.Status[branch] = VersionStatus.DelayedPublish;
                record.StartPublish[branch] = ((IVersionable)content).StartPublish ?? DateTime.UtcNow;
            }
            else if (action.HasFlag(SaveAction.Publish))
            {
                record.Status[branch] = VersionStatus.Published;
                record.StartPublish[branch] = DateTime.UtcNow;
            }
            return content.ContentLink;
        }

        /// <summary>The branch key: "" for content without languages, else the language asked for (the first for null) where it exists.</summary>
        private static string BranchOf(ContentRecord record, CultureInfo language)
        {
            if (record.Languages.Count == 0)
            {
                return "";
            }
            return language == null ? record.Languages[0] : record.Languages.Contains(language.Name) ? language.Name : null;
        }

        private static StandInContent CreateContent(ContentRecord record, string branch)
        {
            var content = new StandInContent
            {
                ContentLink = new ContentReference(record.Id),
                ParentLink = new ContentReference(record.Parent),
                Name = record.Name,
                ContentTypeID = record.Type,
                Language = branch == "" ? CultureInfo.InvariantCulture : CultureInfo.GetCultureInfo(branch),
                ExistingLanguages = record.Languages.Select(CultureInfo.GetCultureInfo).ToList(),
                Status = record.Status.GetValueOrDefault(branch, VersionStatus.CheckedIn),
                StartPublish = record.StartPublish.TryGetValue(branch, out var startPublish) ? startPublish : null,
            };
            if (record.ContentApprovalDeadline != null)
            {
                content.Property.Add(new PropertyData { Name = "ContentApprovalDeadline", Value = record.ContentApprovalDeadline.Value });
            }
            return content;
        }

        // ---- Approvals ----

        public Task<Approval> GetAsync(int id) => Task.FromResult(_approvals.FirstOrDefault(a => a.ID == id));

        public Task<IEnumerable<Approval>> ListAsync(ApprovalQuery query) =>
            Task.FromResult<IEnumerable<Approval>>(_approvals
                .Where(a => query.Status == null || a.Status == query.Status)
                .Where(a => query.Language == null || a.LanguageBranch == "" || a.LanguageBranch == query.Language.Name)
                .ToList());

        public Task ForceApproveAsync(int id, string username, string comment)
        {
            var approval = _approvals.First(a => a.ID == id);
            approval.Status = ApprovalStatus.Approved;
            approval.CompletedBy = username;
            approval.CompletedComment = comment;
            return Task.CompletedTask;
        }

        // ---- Languages, sites, content types, soft links ----

        public IList<LanguageBranch> ListEnabled() =>
            _data.Languages.Select(l => new LanguageBranch { LanguageID = l.Id, Name = l.Name }).ToList();

        public IEnumerable<SiteDefinition> List() =>
            _data.Sites.Select(s => new SiteDefinition { Id = s.Id, Name = s.Name, StartPage = new ContentReference(s.StartPage) }).ToList();

        public ContentType Load(int id) =>
            _data.ContentTypes.Where(t => t.Id == id).Select(t => new ContentType { ID = t.Id, Name = t.Name, Base = t.Base }).FirstOrDefault();

        public IList<SoftLink> Load(ContentReference contentLink, bool reversed) =>
            _data.Content.SelectMany(owner => owner.References.Select(referenced => new SoftLink
            {
                OwnerContentLink = new ContentReference(owner.Id),
                ReferencedContentLink = new ContentReference(referenced),
            }))
            .Where(link => (reversed ? link.ReferencedContentLink : link.OwnerContentLink).Equals(contentLink))
            .ToList();

        // ---- Access rights and notifications ----

        public IContentSecurityDescriptor Get(ContentReference contentLink) =>
            new SecurityDescriptor(_content.GetValueOrDefault(contentLink.ID)?.Publishers ?? new List<string>());

        public Task<IEnumerable<UserNotificationMessage>> GetUserNotificationsAsync(UserNotificationsQuery query) =>
            Task.FromResult<IEnumerable<UserNotificationMessage>>(_data.Notifications
                .Where(n => string.Equals(n.User, query.User, StringComparison.OrdinalIgnoreCase) && (query.Read == null || query.Read == n.Read))
                .Select(n => new UserNotificationMessage { Recipient = n.User, ContentLink = new ContentReference(n.Content), Read = n.Read })
                .ToList());

        private sealed class SecurityDescriptor(List<string> publishers) : IContentSecurityDescriptor
        {
            /// <summary>Everyone may read and edit; Publish is for the users and roles the data file names.</summary>
            public bool HasAccess(IPrincipal principal, AccessLevel access) =>
                !access.HasFlag(AccessLevel.Publish)
                || publishers.Any(p => string.Equals(p, principal.Identity?.Name, StringComparison.OrdinalIgnoreCase) || principal.IsInRole(p));
        }

        private sealed class StandInContent : IContent, ILocalizable, IVersionable
        {
            public ContentReference ContentLink { get; init; }
            public ContentReference ParentLink { get; init; }
            public string Name { get; init; }
            public int ContentTypeID { get; init; }
            public PropertyDataCollection Property { get; } = new();
            public CultureInfo Language { get; init; }
            public IEnumerable<CultureInfo> ExistingLanguages { get; init; }
            public VersionStatus Status { get; init; }
            public DateTime? StartPublish { get; set; }
        }

        // ---- The data file ----

        private sealed class CmsData
        {
            public int RootPage { get; set; }
            public List<LanguageRecord> Languages { get; set; } = new();
            public List<SiteRecord> Sites { get; set; } = new();
            public List<ContentTypeRecord> ContentTypes { get; set; } = new();
            public List<ContentRecord> Content { get; set; } = new();
            public List<ApprovalRecord> Approvals { get; set; } = new();
            public List<NotificationRecord> Notifications { get; set; } = new();
        }

        private sealed record LanguageRecord(string Id, string Name);

        private sealed record SiteRecord(Guid Id, string Name, int StartPage);

        private sealed record ContentTypeRecord(int Id, string Name, ContentTypeBase Base);

        private sealed class ContentRecord
        {
            public int Id { get; set; }
            public int Parent { get; set; }
            public string Name { get; set; }
            public int Type { get; set; }
            public List<string> Languages { get; set; } = new();
            /// <summary>Status per language branch ("" for content without languages); CheckedIn where none is given.</summary>
            public Dictionary<string, VersionStatus> Status { get; set; } = new();
            public Dictionary<string, DateTime> StartPublish { get; set; } = new();
            /// <summary>Users and roles with Publish access.</summary>
            public List<string> Publishers { get; set; } = new();
            /// <summary>Ids of the content this content references (its soft links).</summary>
            public List<int> References { get; set; } = new();
            public DateTime? ContentApprovalDeadline { get; set; }
        }

        /// <summary>A content approval names its content; a change approval has no content and a description instead.</summary>
        private sealed record ApprovalRecord(int Id, int Content, string Description, string Language, ApprovalStatus Status, string StartedBy, DateTime Started);

        private sealed record NotificationRecord(string User, int Content, bool Read);
    }
}
