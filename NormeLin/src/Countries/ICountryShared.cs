namespace NormeLin.Countries
{
  /// <summary>
  /// Country fields shared by the country contracts.
  /// </summary>
  public interface ICountryShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion
  }
}
