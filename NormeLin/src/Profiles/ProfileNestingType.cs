using System.Collections.Frozen;

namespace NormeLin.Profiles
{
  /// <summary>
  /// Nesting type of the profile.
  /// </summary>
  public enum ProfileNestingType
  {
    /// <summary>
    /// The integer values are explicit, so they stay fixed if members are reordered.
    /// </summary>
    None = 0,
    Section = 1,
    Both = 2,
    Plate = 3
  }
}
