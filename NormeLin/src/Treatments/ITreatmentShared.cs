namespace NormeLin.Treatments
{
  /// <summary>
  /// Treatment fields shared by the treatment contracts.
  /// </summary>
  public interface ITreatmentShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion
  }
}
