using ZalneBex.Core;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Common.MaterialCode;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use: the company (035's
/// MaterialCodeRepository filters on it) and the columns its queries read (Code, Name, Description, IsActive), which
/// 004's MaterialCodeEntityMapper maps from the domain material code as the material type has them.
/// </summary>
public sealed class MaterialCodeEntity : BaseIdEntity
{
    public int CompanyId { get; set; }

    public MaterialCodeValueEntity Code { get; set; }

    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    public bool IsActive { get; set; } = true;
}
