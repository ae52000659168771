namespace NormeLin.Materials
{
  /// <summary>
  /// Material fields shared by the material contracts.
  /// </summary>
  public interface IMaterialShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion

    //#region Density
    double Density { get; set; }
    //#endregion

    //#region Code
    string Code { get; set; }
    //#endregion

    //#region MaterialTypeId
    int? MaterialTypeId { get; set; }
    //#endregion
  }
}
