// Stand-in for the EPiServer CMS API (EPiServer.Approvals): approvals, their repository and the approval engine.
using System.Globalization;
using EPiServer.Core;

namespace EPiServer.Approvals
{
    public enum ApprovalStatus
    {
        InReview,
        Approved,
    }

    public abstract class Approval
    {
        public int ID { get; init; }
        public ApprovalStatus Status { get; set; }
        /// <summary>The language branch the approval is for; empty for content without languages.</summary>
        public string LanguageBranch { get; init; } = "";
        public string StartedBy { get; init; }
        public DateTime Started { get; init; }
        public string CompletedBy { get; set; }
        public string CompletedComment { get; set; }
    }

    /// <summary>An approval of a content version.</summary>
    public class ContentApproval : Approval
    {
        public ContentReference ContentLink { get; init; }
    }

    /// <summary>An approval of a change that is not a content version (a move, a setting), described in words.</summary>
    public class ChangeApproval : Approval
    {
        public string Description { get; init; }
    }

    public class ApprovalQuery
    {
        public ApprovalStatus? Status { get; set; }
        /// <summary>Approvals in this language and those for content without languages; null for all.</summary>
        public CultureInfo Language { get; set; }
    }

    public interface IApprovalRepository
    {
        Task<Approval> GetAsync(int id);

        Task<IEnumerable<Approval>> ListAsync(ApprovalQuery query);
    }

    public interface IApprovalEngine
    {
        /// <summary>Approves every remaining step of the approval's sequence at once.</summary>
        Task ForceApproveAsync(int id, string username, string comment);
    }
}
