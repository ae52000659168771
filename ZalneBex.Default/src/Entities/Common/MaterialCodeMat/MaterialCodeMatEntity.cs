using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;
using ZalneBex.Default.Entities.Common.User;
using ZalneBex.Default.Notifications;

namespace ZalneBex.Default.Entities.Common.MaterialCodeMat;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the material and material code it
/// links (137's MATERIAL_COD_MAT, 119's MaterialCodeMat(MaterialCodId, MaterialId)), as the material's code links (its
/// MaterialCodeMats) that 004's material mapper names. Keyed by (MaterialId, MaterialCodId) in its configuration.
/// The audit columns (creation and modification dates and users) are those MaterialCodeMatEntityMapper maps, as the material has them.
/// </summary>
public sealed class MaterialCodeMatEntity : BaseEntity, ICreationDateEntity, IModificationDateEntity, ICreationNullableUserEntity, IModificationNullableUserEntity
{
    public int MaterialId { get; set; }

    public int MaterialCodId { get; set; }

    public MaterialEntity? Material { get; set; }

    public MaterialCodeEntity? MaterialCode { get; set; }

    public DateTime CreationDate { get; set; } = DateTime.Now;

    public DateTime ModificationDate { get; set; } = DateTime.Now;

    public int? CreationUserId { get; set; } = -1;

    public int? ModificationUserId { get; set; } = -1;

    public UserEntity? CreationUser { get; set; }

    public UserEntity? ModificationUser { get; set; }
}
