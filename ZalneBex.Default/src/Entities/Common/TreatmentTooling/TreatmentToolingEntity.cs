using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.Treatment;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.TreatmentTooling;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the treatment and tooling it links
/// (ids and navigations, as 004's treatment save and treatment tooling mapper use them, 119's TreatmentTooling and 160's
/// TreatmentToolingDto carry them) and the audit columns. Keyed by (TreatmentId, ToolingId) in its configuration.
/// </summary>
public sealed class TreatmentToolingEntity : BaseEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int TreatmentId { get; set; }

    public int ToolingId { get; set; }

    public TreatmentEntity? Treatment { get; set; }

    public ToolingEntity? Tooling { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}
