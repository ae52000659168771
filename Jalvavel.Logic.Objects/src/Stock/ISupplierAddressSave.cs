namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface d'un objet de sauvegarde de fournisseur
/// </summary>
public interface ISupplierAddressSave : ILogicObject
{
    /// <inheritdoc cref="SupplierAddress.SupplierId"/>
    int SupplierId { get; set; }

    /// <inheritdoc cref="SupplierAddress.AddressId"/>
    int AddressId { get; set; }

    /// <inheritdoc cref="SupplierAddress.Name"/>
    string Name { get; set; }

    /// <inheritdoc cref="SupplierAddress.Description"/>
    string Description { get; set; }
}
