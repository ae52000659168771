namespace NormeLin.SupplierAddresses
{
  /// <summary>
  /// Supplier address fields shared by the address contracts.
  /// </summary>
  public interface ISupplierAddressShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion
  }
}
