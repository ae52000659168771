using System;

namespace NormeLin.Profiles
{
  /// <summary>
  /// Base contract for a profile dimension value.
  /// </summary>
  public interface IProfileDimValue
  {
    // Abstract

    //#region Type
    ProfileDimType Type { get; }
    //#endregion
  }
}
