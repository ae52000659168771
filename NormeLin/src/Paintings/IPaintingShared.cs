namespace NormeLin.Paintings
{
  /// <summary>
  /// Painting fields shared by the painting contracts.
  /// </summary>
  public interface IPaintingShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Thickness
    double? Thickness { get; set; }
    //#endregion
  }
}
