namespace NormeLin.Services.DataBase.VehicleClasses;

// Written here: the link's enums (DomainLink asks for them) and the state members that the vehicle class save reads,
// which no piece held; the state is the link's Action, as the list check (DbSupplierService.ValidateDomainList) sets it.
public partial class VehicleClassLink
{
    /// <summary>
    /// A vehicle class carries no additional properties; DomainLink asks for the enum all the same.
    /// </summary>
    [Flags]
    public enum AdditionalProperties
    {
        None = 0
    }

    /// <summary>
    /// A vehicle class has no links to expand.
    /// </summary>
    [Flags]
    public enum ExpandLinks
    {
        None = 0
    }

    /// <summary>
    /// The link is to be added.
    /// </summary>
    public bool IsNew => Action == DomainAction.Add;

    /// <summary>
    /// The link is to be updated.
    /// </summary>
    public bool IsUpdate => Action == DomainAction.Update;

    /// <summary>
    /// The stored vehicle class must be read first: only an update maps onto a stored one.
    /// </summary>
    public bool IsLoadNeeded => IsUpdate;

    /// <summary>
    /// The vehicle class the link carries.
    /// </summary>
    public NormeLin.VehicleClasses.VehicleClass Map() => Data;
}
