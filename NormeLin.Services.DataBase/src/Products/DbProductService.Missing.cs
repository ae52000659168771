using GarteVia.Core.Messaging;
using NormeLin.Products;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Unit;

namespace NormeLin.Services.DataBase.Products;

// Written here: the preparation steps that the product save calls (PrepareProductEntity hands each product on to
// them with the unit it resolved) and the interface's rule-applying add and update, which no piece held.
public partial class DbProductService
{
    /// <summary>
    /// A new product: its rules checked (a refusal stops the save with the validator's errors), then its entity built,
    /// its unit category that of the unit it names when that unit is known.
    /// </summary>
    private Result<PreparedEntity<ProductEntity>> PrepareProductEntityForAdd(Product productToPrepare, UnitEntity? unitToUse, IReadOnlyList<UnitEntity>? existingUnitList)
    {
        var preparedEntity = new PreparedEntity<ProductEntity>();
        var validation = ValidateDomain(_productValidator, productToPrepare, preparedEntity.Validations);
        if (validation.IsFailure)
            return Result.Failure<PreparedEntity<ProductEntity>>(validation.Error);

        preparedEntity.Entity = Mapper.Map<Product, ProductEntity>(productToPrepare);
        if (unitToUse is not null)
            preparedEntity.Entity.UnitCategory = unitToUse.Category;
        return Result.Success(preparedEntity);
    }

    /// <summary>
    /// A stored product: its rules checked, then the changes written onto the stored entity (its key and audit columns
    /// kept), its unit category that of the unit it now names when that unit is known. The unit it had is not needed:
    /// the category follows the unit it names.
    /// </summary>
    private Result<PreparedEntity<ProductEntity>> PrepareProductEntityForUpdate(Product productToPrepare, ProductEntity existingProduct, UnitEntity? unit, UnitEntity? unitToUse)
    {
        var preparedEntity = new PreparedEntity<ProductEntity>();
        var validation = ValidateDomain(_productValidator, productToPrepare, preparedEntity.Validations);
        if (validation.IsFailure)
            return Result.Failure<PreparedEntity<ProductEntity>>(validation.Error);

        preparedEntity.Entity = Mapper.Map(productToPrepare, existingProduct);
        if (unitToUse is not null)
            preparedEntity.Entity.UnitCategory = unitToUse.Category;
        return Result.Success(preparedEntity);
    }

    /// <summary>
    /// The rules are applied by the preparation of each product: the add is the save that allows creation only.
    /// </summary>
    public Task<Result<IReadOnlyList<ProductLink>>> AddWithRules(IEnumerable<ProductLink> productList, CancellationToken cancellationToken = default)
        => Add(productList, cancellationToken);

    /// <summary>
    /// The update is the save that allows updates only.
    /// </summary>
    public Task<Result<IReadOnlyList<ProductLink>>> UpdateWithRules(IEnumerable<ProductLink> productList, CancellationToken cancellationToken = default)
        => Update(productList, cancellationToken);
}
