/*
 * Stores, changes and reads products through the product repository and returns results instead of
 * throwing for expected failures. The bulk add and update path, AddOrUpdateBase, first loads the
 * existing products and units it needs without tracking. It then sorts each incoming link into new
 * or existing by its id and builds an entity for each through PrepareProductEntity, which takes
 * units only from the preloaded list. All entities are written in one transaction and read back as
 * links. Removal, listing by status and a per-stock-article name lookup go straight to the
 * repository.
 */
using AutoMapper;
using FluentValidation.Results;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Services.DataBase.FunctionalFamilies;
using NormeLin.Services.DataBase.Units;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.Product;
using ZalneBex.Default.Entities.Common.Unit;
using ZalneBex.Default.Entities.Stock.StockArticle;
using NormeLin.Products;
using ObvaTec.Errors;
using System.Linq.Expressions;
using ZalneBex.Default.Entities;
using FluentValidation;
using NormeLin.Services.DataBase.Materials;
using NormeLin.Lib.Enums;
using NormeLin.Services.DataBase.Addresses;
using GarteVia.Core.Services;

namespace NormeLin.Services.DataBase.Products;
public partial class DbProductService : BaseDbIdDomainService<IProductRepository, ProductEntity, ProductLink>, IDbProductService
{
    private readonly ILogger<DbProductService> _logger;
    private readonly IValidator<Product> _productValidator;

    public DbProductService(ILogger<DbProductService> logger,
        IValidator<Product> productValidator,
       IProductRepository repository,
       IMapper mapper,
       IUnitOfWork unitOfWork,
       IServiceProvider serviceProvider)
       : base(repository, mapper, unitOfWork, serviceProvider)
    {
        _logger = logger ?? throw new ArgumentNullException(nameof(logger));
        _productValidator = productValidator ?? throw new ArgumentNullException(nameof(productValidator));
    }

    /// <summary>
    /// Loads the requested products untracked and removes only those found; the returned count is
    /// the number found, not the number requested. For example, ids {1, 2, 3} where only 1 and 3
    /// exist removes two products and returns 2. If none exist, the failure lists every requested
    /// id.
    /// </summary>
    public async Task<Result<int>> Remove(IEnumerable<int>? ids, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Removing products");

        // The null-conditional comparison catches both a null and an empty sequence in one test.
        if (ids?.Any() != true)
        {
            return Result.Failure<int>(Error.InvalidResponse());
        }

        IReadOnlyList<ProductEntity>? products = await GetByIdsAsEntityList(ids, tracked: false, cancellationToken);

        if (products?.Count() > 0)
        {
            await Remove(products, true, cancellationToken);

            return Result.Success(products.Count());
        }
        else
        {
            return Result.Failure<int>(BaseDbServiceError.EntitiesNotFound(ids.ToArray()));
        }
    }

    /// <summary>
    /// Adding has no prior entity to look up, so the id is 0 and no existing product list is
    /// passed.
    /// </summary>
    public Result<PreparedEntity<ProductEntity>> PrepareProductEntityForAdd(Product productToPrepare, IReadOnlyList<UnitEntity> existingUnitList)
    {
        _logger.LogTrace("Prepare product entity for adding");

        return PrepareProductEntity(productToPrepare,
            isUpdate: false,
            id: 0,
            existingProductList: null,
            existingUnitList);
    }

    /// <summary>
    /// The id must match one entity in existingProductList, or the result is an EntityNotFound
    /// failure.
    /// </summary>
    public Result<PreparedEntity<ProductEntity>> PrepareProductEntityForUpdate(Product productToPrepare,
        int id,
        IReadOnlyList<ProductEntity> existingProductList,
        IReadOnlyList<UnitEntity> existingUnitList)
    {
        _logger.LogTrace("Prepare product entity for updating");

        return PrepareProductEntity(productToPrepare, isUpdate: true, id, existingProductList, existingUnitList);
    }


    /// <summary>
    /// Only creation is allowed here: any link with a positive ProductId makes the whole call fail
    /// before anything is written.
    /// </summary>
    public async Task<Result<IReadOnlyList<ProductLink>>> Add(IEnumerable<ProductLink>? productList,
         CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Add or update products in database");

        return await AddOrUpdateBase(productList, true, false, cancellationToken);
    }

    /// <summary>
    /// Only updates are allowed here: any link whose ProductId is zero or negative makes the whole
    /// call fail.
    /// </summary>
    public async Task<Result<IReadOnlyList<ProductLink>>> Update(IEnumerable<ProductLink>? productList,
         CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Update products in database");

        return await AddOrUpdateBase(productList, false, true, cancellationToken);
    }

    /// <summary>
    /// Reshapes the repository rows into a dictionary keyed by stock article id that holds only the
    /// product name and functional family id.
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<int, ProductResults.ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters, CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Get product for stock articles");

        IReadOnlyList<ZalneBex.Default.Entities.Common.Product.ProductResults.ForStockArticle> stockArticleList = await Repository.GetForStockArticle(filters, cancellationToken);

        Dictionary<int, ProductResults.ForStockArticle> result = new();
        foreach (var stockArticle in stockArticleList)
        {
            // Dictionary.Add throws if two rows share a StockArticleId, so the repository must
            // return at most one row per stock article.
            result.Add(stockArticle.StockArticleId, new ProductResults.ForStockArticle(stockArticle.ProductName, stockArticle.FunctionalFamilyId));
        }

        return Result.Success((IReadOnlyDictionary<int, ProductResults.ForStockArticle>)result);
    }

    public async Task<Result<IReadOnlyList<ProductLink>>> GetAll(ProductStatus? productStatus = null,
        CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Get all products");

        // With no status the filter stays null and every product is returned; otherwise the status
        // is compared through an enum cast, which maps by underlying value.
        Expression<Func<ProductEntity, bool>>? filter = productStatus == null ? null : x => x.Status == (ZalneBex.Default.Enums.ProductStatusEntity)productStatus;

        return await GetAllAsLinkBase(
            async () => await Repository.GetAll(false, filter, null, null, cancellationToken),
            cancellationToken);
    }

    /// <summary>
    /// Works in two phases: preparation runs for every link and stops at the first failure, and
    /// only then are the database writes made. A failure in preparation therefore leaves the
    /// database untouched.
    /// </summary>
    private async Task<Result<IReadOnlyList<ProductLink>>> AddOrUpdateBase(IEnumerable<ProductLink>? productList,
        bool isCreateAllowed = true,
        bool isUpdateAllowed = false,
        CancellationToken cancellationToken = default)
    {
        _logger.LogTrace("Managing Adding or Updating product to database");

        List<ValidationFailure> validationFailures = new();

        IReadOnlyList<ProductEntity>? existingProductList = null;
        IReadOnlyList<UnitEntity>? existingUnitList = null;

        HashSet<int> productIdsToLoad = new();
        HashSet<int> unitIdsToLoad = new();

        List<ProductEntity> productToAddList = new();
        List<ProductEntity> productToUpdateList = new();

        // The HashSets drop repeated ids, so each product and unit is fetched once however many
        // links point to it.
        async Task LoadExistingEntities()
        {
            if (productList != null)
            {
                foreach (ProductLink product in productList)
                {
                    if (product.ProductId > 0)
                    {
                        productIdsToLoad.Add(product.ProductId);
                    }

                    if (product.Unit?.UnitId > 0)
                    {
                        unitIdsToLoad.Add(product.Unit.UnitId);
                    }
                }
            }

            if (productIdsToLoad.Count > 0)
            {
                existingProductList = await GetByIdsAsEntityList(productIdsToLoad, tracked: false, cancellationToken);

                if (existingProductList != null)
                {
                    // Units that existing products point to now are loaded as well as those named
                    // in the links. For example, a link for product 5 with unit 2, where product 5
                    // now has unit 7, loads units {2, 7}.
                    foreach (ProductEntity existingProduct in existingProductList)
                    {
                        if (existingProduct.UnitId > 0)
                        {
                            unitIdsToLoad.Add(existingProduct.UnitId.Value);
                        }
                    }
                }
            }

            if (unitIdsToLoad.Count > 0)
            {
                existingUnitList = await GetService<IDbUnitService>().GetByIdsAsEntityList(unitIdsToLoad, tracked: false, cancellationToken);
            }
        }

        // Loading runs before the empty check; with a null list no ids are collected and nothing
        // is fetched.
        await LoadExistingEntities();

        if (productList?.Any() != true)
        {
            return Result.Failure<IReadOnlyList<ProductLink>>(Error.EnumeratedListIsEmpty(nameof(productList)));
        }

        foreach (ProductLink product in productList)
        {
            // A ProductId of zero or below marks a new product; a positive one must name a product
            // loaded above.
            if (product.ProductId <= 0)
            {
                if (isCreateAllowed != true)
                {
                    return Result.Failure<IReadOnlyList<ProductLink>>(BaseDbServiceError.ActionIsNotAllowed("Adding new product is not allowed " + product.ProductCode));
                }

                // When no units were loaded, an empty array is passed so that preparation can
                // still run. A requested unit that is missing from the list resolves to null.
                Result<PreparedEntity<ProductEntity>> productPreparationResult = PrepareProductEntityForAdd(product, existingUnitList ?? Array.Empty<UnitEntity>());

                if (productPreparationResult.IsFailure)
                {
                    return Result.Failure<IReadOnlyList<ProductLink>>(productPreparationResult.Error);
                }

                productToAddList.Add(productPreparationResult.Value.Entity);
            }
            else
            {
                if (isUpdateAllowed != true)
                {
                    return Result.Failure<IReadOnlyList<ProductLink>>(BaseDbServiceError.ActionIsNotAllowed("Updating product is not allowed " + product.ProductCode));
                }

                Result<PreparedEntity<ProductEntity>> productPreparationResult = PrepareProductEntityForUpdate(product,
                    product.ProductId,
                    existingProductList ?? Array.Empty<ProductEntity>(),
                    existingUnitList ?? Array.Empty<UnitEntity>());

                if (productPreparationResult.IsFailure)
                {
                    return Result.Failure<IReadOnlyList<ProductLink>>(productPreparationResult.Error);
                }

                productToUpdateList.Add(productPreparationResult.Value.Entity);
            }
        }

        if (validationFailures.Count > 0)
        {
            return Result.Failure<IReadOnlyList<ProductLink>>(BaseDbServiceError.ValidationFailed(validationFailures));
        }

        // Inserts are staged before updates, and both are saved in a single SaveChangesAsync
        // inside the transaction scope. The result is read back by the ids of both lists together.
        Result<IReadOnlyList<ProductLink>> response = await ExecuteInTransactionScope<IReadOnlyList<ProductLink>>(
            updateDbFunction: async uow =>
            {
                await Repository.Add(productToAddList, cancellationToken);
                await Repository.Update(productToUpdateList, cancellationToken);
                await UnitOfWork.SaveChangesAsync(cancellationToken);
            },
            getResultFunction: uow => GetByIdsAsLinkList(productToAddList.Select(x => x.Id).Concat(productToUpdateList.Select(x => x.Id)).ToArray(), ignoreQueryFilters: !isUpdateAllowed, cancellationToken: cancellationToken),
            cancellationToken: cancellationToken);

        return response;
    }

    /// <summary>
    /// Turns the flags and preloaded lists into a call to the matching four-argument preparation
    /// overload. The unit is resolved here from existingUnitList, so no unit query runs for each
    /// product.
    /// </summary>
    private Result<PreparedEntity<ProductEntity>> PrepareProductEntity(Product productToPrepare,
        bool isUpdate,
        int id,
        IReadOnlyList<ProductEntity>? existingProductList,
        IReadOnlyList<UnitEntity>? existingUnitList)
    {
        if (isUpdate)
        {
            // SingleOrDefault throws if the list holds the same id twice. This cannot happen
            // through AddOrUpdateBase, because its ids are gathered in a HashSet.
            ProductEntity? existingProduct = existingProductList?.SingleOrDefault(sup => sup.Id == id);

            if (existingProduct is null)
            {
                return Result.Failure<PreparedEntity<ProductEntity>>(BaseDbServiceError.EntityNotFound(id, nameof(ProductEntity)));
            }

            UnitEntity? productUnitToUse = null;
            // A UnitId of zero or below means no unit, and the lookup is skipped.
            if (productToPrepare.UnitId > 0)
            {
                productUnitToUse = existingUnitList?.SingleOrDefault(uni => uni.Id == productToPrepare.UnitId);
            }
            return PrepareProductEntityForUpdate(productToPrepare, existingProduct, unit: null, productUnitToUse);
        }
        else
        {
            UnitEntity? unitToUse = null;
            if (productToPrepare.UnitId > 0)
            {
                unitToUse = existingUnitList?.SingleOrDefault(uni => uni.Id == productToPrepare.UnitId);
            }
            // The add overload receives the whole unit list as well as the unit already resolved.
            return PrepareProductEntityForAdd(productToPrepare, unitToUse, existingUnitList);
        }
    }
}
