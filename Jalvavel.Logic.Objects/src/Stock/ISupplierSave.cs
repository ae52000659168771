using ValvoNia.Base.Enums;
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock;

/// <summary>
/// Objet de sauvegarde dont on se sert pour créer un objet de type Supplier.
/// </summary>
/// <seealso cref="Supplier" />
public interface ISupplierSave : ILogicObject
{
    /// <inheritdoc cref="Supplier.Id"/>
    int Id { get; set; }

    /// <inheritdoc cref="Supplier.Name"/>
    string Name { get; set; }

    /// <inheritdoc cref="Supplier.Description"/>
    string Description { get; set; }

    /// <inheritdoc cref="Supplier.Comment1"/>
    string Comment1 { get; set; }

    /// <inheritdoc cref="Supplier.Comment2"/>
    string Comment2 { get; set; }

    /// <inheritdoc cref="Supplier.SupplierType"/>
    SupplierType SupplierType { get; set; }

    /// <inheritdoc cref="Supplier.SubContractorCompanyId"/>
    int? SubContractorCompanyId { get; set; }

    /// <inheritdoc cref="Supplier.SubContractorIsDetailedFeedback"/>
    bool SubContractorIsDetailedFeedback { get; set; }

    /// <inheritdoc cref="Supplier.SubContractorIsAutoFeedback"/>
    bool SubContractorIsAutoFeedback { get; set; }
    
    /// <inheritdoc cref="Supplier.ExternalId"/>
    string ExternalId { get; set; }

    /// <inheritdoc cref="Supplier.Code"/>
    string Code { get; set; }
    
    /// <summary>
    /// Unit system this supplier works in, from Unite.
    /// </summary>
    Unite UnitSystem { get; set; }
    
}
