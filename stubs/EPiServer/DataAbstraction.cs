// Stand-in for the EPiServer CMS API (EPiServer.DataAbstraction): languages, content types and soft links.
using EPiServer.Core;

namespace EPiServer.DataAbstraction
{
    public class LanguageBranch
    {
        public string LanguageID { get; init; }
        public string Name { get; init; }
    }

    public interface ILanguageBranchRepository
    {
        IList<LanguageBranch> ListEnabled();
    }

    public enum ContentTypeBase
    {
        Page,
        Block,
        Media,
        Folder,
    }

    public class ContentType
    {
        public int ID { get; init; }
        public string Name { get; init; }
        public ContentTypeBase Base { get; init; }
    }

    public interface IContentTypeRepository
    {
        ContentType Load(int id);
    }

    /// <summary>A reference from one content item (the owner) to another, such as a block in a content area.</summary>
    public class SoftLink
    {
        public ContentReference OwnerContentLink { get; init; }
        public ContentReference ReferencedContentLink { get; init; }
    }

    public interface IContentSoftLinkRepository
    {
        /// <summary>The links the content owns, or with reversed the links that point at it.</summary>
        IList<SoftLink> Load(ContentReference contentLink, bool reversed);
    }
}
