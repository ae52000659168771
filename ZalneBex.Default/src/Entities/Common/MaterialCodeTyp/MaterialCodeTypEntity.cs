using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.MaterialCodeTyp;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class MaterialCodeTypEntity : BaseEntity
{
    public int MaterialCodId { get; set; }
    public int MaterialTypeId { get; set; }
}
