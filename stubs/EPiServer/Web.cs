// Stand-in for the EPiServer CMS API (EPiServer.Web, EPiServer.Editor, EPiServer.Security, EPiServer.Notification):
// sites, edit URLs, access rights and user notifications.
using System.Security.Principal;
using EPiServer.Core;

namespace EPiServer.Web
{
    public class SiteDefinition
    {
        public Guid Id { get; init; }
        public string Name { get; init; }
        public ContentReference StartPage { get; init; }
    }

    public interface ISiteDefinitionRepository
    {
        IEnumerable<SiteDefinition> List();
    }
}

namespace EPiServer.Editor
{
    public static class PageEditing
    {
        /// <summary>Where the CMS's editor opens the content; the stand-in host answers it.</summary>
        public static string GetEditUrl(ContentReference contentLink) => "/EPiServer/CMS/edit/" + contentLink.ID;
    }
}

namespace EPiServer.Security
{
    [Flags]
    public enum AccessLevel
    {
        NoAccess = 0,
        Read = 1,
        Edit = 4,
        Publish = 16,
    }

    public interface IContentSecurityDescriptor
    {
        bool HasAccess(IPrincipal principal, AccessLevel access);
    }

    public interface IContentSecurityRepository
    {
        IContentSecurityDescriptor Get(ContentReference contentLink);
    }
}

namespace EPiServer.Notification
{
    public class UserNotificationMessage
    {
        public string Recipient { get; init; }
        /// <summary>The content the notification is about.</summary>
        public ContentReference ContentLink { get; init; }
        public bool Read { get; set; }
    }

    public class UserNotificationsQuery
    {
        public string User { get; set; }
        /// <summary>Only read (true) or unread (false) messages; null for both.</summary>
        public bool? Read { get; set; }
    }

    public interface IUserNotificationRepository
    {
        Task<IEnumerable<UserNotificationMessage>> GetUserNotificationsAsync(UserNotificationsQuery query);
    }
}
