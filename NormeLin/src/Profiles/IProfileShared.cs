namespace NormeLin.Profiles
{
  /// <summary>
  /// Profile fields shared by the profile contracts.
  /// </summary>
  public interface IProfileShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion

    //#region MaximumScrap
    double MaximumScrap { get; set; }
    //#endregion
  }
}
