/*
 * Holds the properties shared by supplier-address models: a supplier id and an address id, plus a
 * name and a description.
 */
using System.ComponentModel.DataAnnotations;

namespace NormeLin.SupplierAddresses;

/// <summary>
/// Property shared by all SupplierAddress models.
/// </summary>
public class SupplierAddress : ISupplierAddressShared
{
    #region Public Properties

    /// <summary>
    /// Both ids start at -1 rather than 0 until they are assigned.
    /// </summary>
    public int SupplierId { get; set; } = -1;

    public int AddressId { get; set; } = -1;

    public string Name { get; set; } = string.Empty;

    public string Description { get; set; } = string.Empty;

    #endregion
}
