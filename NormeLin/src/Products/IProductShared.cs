namespace NormeLin.Products
{
  /// <summary>
  /// Product fields shared by the product contracts.
  /// </summary>
  public interface IProductShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Code
    string Code { get; set; }
    //#endregion

    //#region Specification1
    string Specification1 { get; set; }
    //#endregion

    //#region Specification2
    string Specification2 { get; set; }
    //#endregion

    //#region Specification3
    string Specification3 { get; set; }
    //#endregion

    //#region Specification4
    string Specification4 { get; set; }
    //#endregion

    //#region Specification5
    string Specification5 { get; set; }
    //#endregion

    //#region UnitId
    int? UnitId { get; set; }
    //#endregion

    //#region UnitaryWeight
    double? UnitaryWeight { get; set; }
    //#endregion

    //#region Class
    string Class { get; set; }
    //#endregion

    //#region Norm
    string Norm { get; set; }
    //#endregion

    //#region FunctionalFamilyId
    int FunctionalFamilyId { get; set; }
    //#endregion

    //#region TreatmentId
    int? TreatmentId { get; set; }
    //#endregion

    //#region ShippingSurchargePercentage
    double? ShippingSurchargePercentage { get; set; }
    //#endregion
  }
}
