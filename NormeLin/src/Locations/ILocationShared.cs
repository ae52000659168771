namespace NormeLin.Locations
{
  /// <summary>
  /// Location fields shared by the location contracts.
  /// </summary>
  public interface ILocationShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region IsDefault
    bool IsDefault { get; set; }
    //#endregion
  }
}
