namespace NormeLin.MaterialCodes
{
  /// <summary>
  /// Material code fields, each tied to a company.
  /// </summary>
  public interface IMaterialCodeShared
  {
    //#region CompanyId
    int CompanyId { get; set; }
    //#endregion

    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion
  }
}
