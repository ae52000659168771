namespace NormeLin.Addresses
{
  /// <summary>
  /// Address fields shared by the address contracts.
  /// </summary>
  public interface IAddressShared
  {
    //#region AddressLine1
    string AddressLine1 { get; set; }
    //#endregion

    //#region AddressLine2
    string AddressLine2 { get; set; }
    //#endregion

    //#region City
    string City { get; set; }
    //#endregion

    //#region ZipCode
    string ZipCode { get; set; }
    //#endregion

    //#region State
    string State { get; set; }
    //#endregion

    //#region CountryId
    int? CountryId { get; set; }
    //#endregion

    //#region PhoneNumber
    string PhoneNumber { get; set; }
    //#endregion

    //#region FaxNumber
    string FaxNumber { get; set; }
    //#endregion

    //#region Email
    string Email { get; set; }
    //#endregion

    //#region Contact
    string Contact { get; set; }
    //#endregion

    //#region AddressTypeId
    int? AddressTypeId { get; set; }
    //#endregion
  }
}
