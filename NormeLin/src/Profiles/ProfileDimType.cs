using System;
using System.Collections.Frozen;

namespace NormeLin.Profiles
{
  /// <summary>
  /// Profile dimension type.
  /// </summary>
  public enum ProfileDimType
  {
    /// <summary>
    /// Numbering starts at 1, so a default value of 0 matches no named member.
    /// </summary>
    Double = 1,
    ByteArray = 2
  }
}
