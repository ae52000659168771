using ZalneBex.Core;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Common.Translation;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
public sealed class TranslationEntity : BaseIdEntity
{
    public Language Language { get; set; }
    public string Key { get; set; }
    public string Message { get; set; }
    public bool IsTrad { get; set; }
    public string FrontEndKey { get; set; }
    public bool UsedForMobile { get; set; }
}
