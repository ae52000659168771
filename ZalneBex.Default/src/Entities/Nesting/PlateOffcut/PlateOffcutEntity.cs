using ZalneBex.Core;

namespace ZalneBex.Default.Entities.Nesting.PlateOffcut;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
/// <summary>
/// A plate offcut; it carries the member its callers use: the profile it is cut from (004's plate offcut service moves
/// offcuts to another profile, the repository lists a profile's offcuts).
/// </summary>
public sealed class PlateOffcutEntity : BaseIdEntity
{
    public int ProfileId { get; set; }
}
