using System;

namespace NormeLin.Profiles
{
  /// <summary>
  /// Read-only metadata describing one profile dimension.
  /// </summary>
  public interface IProfileDimDescription
  {
    // Read only

    //#region Dim
    ProfileDim Dim { get; }
    //#endregion

    //#region Type
    ProfileDimType Type { get; }
    //#endregion

    //#region Editable
    bool Editable { get; }
    //#endregion
  }
}
