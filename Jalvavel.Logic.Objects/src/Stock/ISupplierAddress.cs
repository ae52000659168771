using Jalvavel.Logic.Objects.Base;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface d'un objet de la table ADDRESS_SUPPLIER.
/// </summary>
public interface ISupplierAddress : ILogicObject
{
    /// <inheritdoc cref="SupplierAddress.SupplierId"/>
    int SupplierId { get; set; }

    /// <inheritdoc cref="SupplierAddress.AddressId"/>
    int AddressId { get; set; }

    /// <inheritdoc cref="SupplierAddress.Address"/>
    IAddress Address { get; set; }

    /// <inheritdoc cref="SupplierAddress.Name"/>
    string Name { get; set; }

    /// <inheritdoc cref="SupplierAddress.Description"/>
    string Description { get; set; }
}
