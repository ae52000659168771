using ZalneBex.Core;
using ZalneBex.Default.Enums;

namespace ZalneBex.Default.Entities.Nesting.NestingBar;

/// <summary>
/// Written here: no part held this entity. It carries the members its callers use.
/// </summary>
/// <summary>
/// A nesting bar; it carries the members its callers use: the profile it is nested in and its compute state (004's
/// nesting bar service lists a profile's bars and marks them to be recomputed).
/// </summary>
public sealed class NestingBarEntity : BaseIdEntity
{
    public int ProfileId { get; set; }

    public ComputeStateEntity ComputeState { get; set; }
}
