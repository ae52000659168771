namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Interface d'un objet de sauvegarde de fournisseur
/// </summary>
public interface ISupplierCpySave : ILogicObject
{
    /// <inheritdoc cref="SupplierCpySave.SupplierId"/>
    int SupplierId { get; set; }

    /// <inheritdoc cref="SupplierCpySave.CompanyId"/>
    int CompanyId { get; set; }
}
