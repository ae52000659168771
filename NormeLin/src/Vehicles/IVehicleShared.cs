namespace NormeLin.Vehicles
{
  /// <summary>
  /// Vehicle fields, each tied to a company.
  /// </summary>
  public interface IVehicleShared
  {
    //#region CompanyId
    int CompanyId { get; set; }
    //#endregion

    //#region Name
    string Name { get; set; }
    //#endregion

    //#region VehicleClassId
    int? VehicleClassId { get; set; }
    //#endregion

    //#region Immatriculation
    string Immatriculation { get; set; }
    //#endregion

    //#region Immatriculation2
    string Immatriculation2 { get; set; }
    //#endregion
  }
}
