using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Painting;
using ZalneBex.Default.Entities.Common.Tooling;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.PaintingTooling;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the painting and tooling it links
/// (ids and navigations, as 004's painting save and painting tooling mapper use them, 119's PaintingTooling and 160's
/// PaintingToolingDto carry them; 137's PAINTING_TOOLING table holds PNT_ID and TOL_ID) and the audit columns, as
/// TreatmentToolingEntity. Keyed by (PaintingId, ToolingId) in its configuration.
/// </summary>
public sealed class PaintingToolingEntity : BaseEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int PaintingId { get; set; }

    public int ToolingId { get; set; }

    public PaintingEntity? Painting { get; set; }

    public ToolingEntity? Tooling { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}
