namespace NormeLin.Units
{
  /// <summary>
  /// Unit fields shared by the unit contracts.
  /// </summary>
  public interface IUnitShared
  {
    //#region Code
    string Code { get; set; }
    //#endregion

    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Symbol
    string Symbol { get; set; }
    //#endregion

    //#region IsBaseUnit
    bool IsBaseUnit { get; set; }
    //#endregion

    //#region IsMetricUnitSystem
    bool IsMetricUnitSystem { get; set; }
    //#endregion

    //#region Coefficient
    double Coefficient { get; set; }
    //#endregion

    //#region IsSystemUnit
    bool IsSystemUnit { get; set; }
    //#endregion

    //#region IsActive
    bool IsActive { get; set; }
    //#endregion
  }
}
