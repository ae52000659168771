/*
 * Serializable permissions 0 to 3: both, back only, front only, neither.
 */
using System;

namespace NormeLin.Plm.Enums
{
  [Serializable()]
  public enum TrimCutAngle
  {
    AllowBoth = 0,
    AllowBack = 1,
    AllowFront = 2,
    ForbiddenBoth = 3
  }
}
