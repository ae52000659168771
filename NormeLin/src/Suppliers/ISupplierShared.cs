namespace NormeLin.Suppliers
{
  /// <summary>
  /// Supplier fields shared by the supplier contracts.
  /// </summary>
  public interface ISupplierShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion

    //#region Comment1
    string Comment1 { get; set; }
    //#endregion

    //#region Comment2
    string Comment2 { get; set; }
    //#endregion

    //#region ExternalReference
    string ExternalReference { get; set; }
    //#endregion

    //#region Code
    string Code { get; set; }
    //#endregion
  }
}
