// Stand-in for the EPiServer CMS API (EPiServer.Core): content references, content and the content repository.
using System.Globalization;

namespace EPiServer.Core
{
    public class ContentReference : IEquatable<ContentReference>
    {
        public static readonly ContentReference EmptyReference = new ContentReference(0);

        /// <summary>The CMS's root page; the stand-in sets it when it loads its data.</summary>
        public static ContentReference RootPage { get; set; } = EmptyReference;

        public ContentReference(int id) => ID = id;

        public int ID { get; }

        public static bool IsNullOrEmpty(ContentReference contentLink) => contentLink == null || contentLink.ID == 0;

        public bool Equals(ContentReference other) => other != null && other.ID == ID;

        public override bool Equals(object obj) => Equals(obj as ContentReference);

        public override int GetHashCode() => ID;

        public override string ToString() => ID.ToString(CultureInfo.InvariantCulture);
    }

    public interface IContent
    {
        ContentReference ContentLink { get; }
        ContentReference ParentLink { get; }
        string Name { get; }
        int ContentTypeID { get; }
        PropertyDataCollection Property { get; }
    }

    public interface ILocalizable
    {
        /// <summary>The language branch this instance was loaded in; invariant for content without languages.</summary>
        CultureInfo Language { get; }
        IEnumerable<CultureInfo> ExistingLanguages { get; }
    }

    public interface IVersionable
    {
        VersionStatus Status { get; }
        DateTime? StartPublish { get; set; }
    }

    public enum VersionStatus
    {
        CheckedIn,
        Published,
        DelayedPublish,
    }

    public class PropertyData
    {
        public string Name { get; init; }
        public object Value { get; init; }
    }

    public class PropertyDataCollection
    {
        private readonly Dictionary<string, PropertyData> _properties = new(StringComparer.OrdinalIgnoreCase);

        /// <summary>The named property, or null where the content has none.</summary>
        public PropertyData this[string name] => _properties.GetValueOrDefault(name);

        public void Add(PropertyData property) => _properties[property.Name] = property;
    }

    [Flags]
    public enum SaveAction
    {
        Default = 0,
        Publish = 1,
        Schedule = 2,
    }

    public interface IContentRepository
    {
        /// <summary>The content in its first language branch.</summary>
        bool TryGet<T>(ContentReference contentLink, out T content) where T : IContent;

        /// <summary>The content in the given language branch; content without languages is found in any.</summary>
        bool TryGet<T>(ContentReference contentLink, CultureInfo language, out T content) where T : IContent;

        /// <summary>The parent, its parent and so on up to the root.</summary>
        IEnumerable<IContent> GetAncestors(ContentReference contentLink);

        /// <summary>The children that exist in the given language (all of them for null).</summary>
        IEnumerable<T> GetChildren<T>(ContentReference contentLink, CultureInfo language) where T : IContent;

        /// <summary>Publish marks the content's language branch published; Schedule marks it for its StartPublish.</summary>
        ContentReference Save(IContent content, SaveAction action);
    }
}
