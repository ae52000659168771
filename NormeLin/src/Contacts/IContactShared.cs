namespace NormeLin.Contacts
{
  /// <summary>
  /// Contact fields shared by the contact contracts.
  /// </summary>
  public interface IContactShared
  {
    //#region Name
    string Name { get; set; }
    //#endregion

    //#region FirstName
    string FirstName { get; set; }
    //#endregion

    //#region Description
    string Description { get; set; }
    //#endregion

    //#region Function
    string Function { get; set; }
    //#endregion

    //#region Email
    string Email { get; set; }
    //#endregion

    //#region Phone
    string Phone { get; set; }
    //#endregion

    //#region Fax
    string Fax { get; set; }
    //#endregion

    //#region Comment1
    string Comment1 { get; set; }
    //#endregion

    //#region Comment2
    string Comment2 { get; set; }
    //#endregion

    //#region Comment3
    string Comment3 { get; set; }
    //#endregion

    //#region BlueprintId
    int? BlueprintId { get; set; }
    //#endregion

    //#region SupplierId
    int? SupplierId { get; set; }
    //#endregion

    //#region CustomerId
    int? CustomerId { get; set; }
    //#endregion
  }
}
