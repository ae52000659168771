/*
 * Exposes a supplier as read-write properties. Every member except Code takes its documentation
 * from the matching Supplier member through inheritdoc.
 */
using ZalneBex.Enums.Stock;

namespace Jalvavel.Logic.Objects.Stock;

public interface ISupplier : ILogicObject
{
    /// <inheritdoc cref="Supplier.Id"/>
    int Id { get; set; }

    /// <inheritdoc cref="Supplier.Name"/>
    string Name { get; set; }

    /// <inheritdoc cref="Supplier.Description"/>
    string Description { get; set; }
    
    string Code { get; set; }

    /// <inheritdoc cref="Supplier.SupplierType"/>
    SupplierType SupplierType { get; set; }
}
