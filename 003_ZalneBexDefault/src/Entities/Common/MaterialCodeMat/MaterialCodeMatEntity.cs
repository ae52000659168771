using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Material;
using ZalneBex.Default.Entities.Common.MaterialCode;

namespace ZalneBex.Default.Entities.Common.MaterialCodeMat;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the material and material code it
/// links (137's MATERIAL_COD_MAT, 119's MaterialCodeMat(MaterialCodId, MaterialId)), as the material's code links (its
/// MaterialCodeMats) that 004's material mapper names. Keyed by (MaterialId, MaterialCodId) in its configuration.
/// </summary>
public sealed class MaterialCodeMatEntity : BaseEntity
{
    public int MaterialId { get; set; }

    public int MaterialCodId { get; set; }

    public MaterialEntity? Material { get; set; }

    public MaterialCodeEntity? MaterialCode { get; set; }
}
