namespace NormeLin.FunctionalFamilies
{
  /// <summary>
  /// Functional family fields shared by the family contracts.
  /// </summary>
  public interface IFunctionalFamilyShared
  {
    //#region ParentId
    int? ParentId { get; set; }
    //#endregion

    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion

    //#region HintProductSpecification1
    string HintProductSpecification1 { get; set; }
    //#endregion

    //#region HintProductSpecification2
    string HintProductSpecification2 { get; set; }
    //#endregion

    //#region HintProductSpecification3
    string HintProductSpecification3 { get; set; }
    //#endregion

    //#region HintProductSpecification4
    string HintProductSpecification4 { get; set; }
    //#endregion

    //#region HintProductSpecification5
    string HintProductSpecification5 { get; set; }
    //#endregion

    //#region ShippingSurchargePercentage
    double? ShippingSurchargePercentage { get; set; }
    //#endregion
  }
}
