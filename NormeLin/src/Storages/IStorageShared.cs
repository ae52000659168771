namespace NormeLin.Storages
{
  /// <summary>
  /// Storage fields, each tied to a company.
  /// </summary>
  public interface IStorageShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region CompanyId
    int CompanyId { get; set; }
    //#endregion

    //#region MaxLength
    double? MaxLength { get; set; }
    //#endregion
  }
}
