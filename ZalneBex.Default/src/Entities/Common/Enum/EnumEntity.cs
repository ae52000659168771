using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Common.Enum;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class EnumEntity : BaseIdEntity
{
    public string Value { get; set; }
    public string Text { get; set; }
}
