using ZalneBex.Core;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Common.UserTranslation;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class UserTranslationEntity : BaseIdEntity
{
    public Language Language { get; set; }
    public string Key { get; set; }
    public string Message { get; set; }
}
