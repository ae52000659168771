namespace NormeLin.MaterialTypes
{
  /// <summary>
  /// Material type fields shared by the type contracts.
  /// </summary>
  public interface IMaterialTypeShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion
  }
}
