namespace NormeLin.VehicleClasses
{
  /// <summary>
  /// Vehicle class capacity limits, all required.
  /// </summary>
  public interface IVehicleClassShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region MaximumWeight
    double MaximumWeight { get; set; }
    //#endregion

    //#region MaximumLength
    double MaximumLength { get; set; }
    //#endregion

    //#region MaximumVolume
    double MaximumVolume { get; set; }
    //#endregion
  }
}
