using System.Linq.Expressions;
using GarteVia.Core.Messaging;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using Microsoft.Extensions.Logging;
using GarteVia.Core.SqlData.Extensions.Data;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.StockArticles;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

/// <summary>
/// The reads and the add preparation that IDbStockArticleService names and no piece holds, built from the
/// pieces that do: the filter of positive ids, LoadEntities, ProcessLinks and the preparation routine.
/// </summary>
public partial class DbStockArticleService
{
    /// <inheritdoc />
    public async Task<Result<IReadOnlyList<StockArticleLink>>> GetAll(
        int? profileId = null, int? materialId = null, int? treatmentId = null, int? paintingId = null,
        int? productId = null, int? partId = null, int? companyId = null,
        StockArticleLink.ExpandLinks? expandLinks = null,
        StockArticleLink.AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("GetAll");

        // Ids of zero or less count as not given and add no condition; the articles have no company, so
        // companyId only scopes the expansion (thresholds of that company).
        Expression<Func<StockArticleEntity, bool>>? filter = null;
        if (profileId > 0)
            filter = filter.AndAlso(e => e.ProfileId == profileId);
        if (materialId > 0)
            filter = filter.AndAlso(e => e.MaterialId == materialId);
        if (treatmentId > 0)
            filter = filter.AndAlso(e => e.TreatmentId == treatmentId);
        if (paintingId > 0)
            filter = filter.AndAlso(e => e.PaintingId == paintingId);
        if (productId > 0)
            filter = filter.AndAlso(e => e.ProductId == productId);
        if (partId > 0)
            filter = filter.AndAlso(e => e.PartId == partId);

        return await GetAll(
            async () => await LoadEntities(filter!, cancellationToken),
            async list => await ProcessLinks(list, profileId, materialId, treatmentId, paintingId, productId, partId,
                companyId, expandLinks, additionalProperties, cancellationToken),
            false, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<Result<StockArticleLink>> GetById(int stockArticleId, int? companyId = null,
        StockArticleLink.ExpandLinks? expandLinks = null,
        StockArticleLink.AdditionalProperties? additionalProperties = null,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("GetById");

        return await GetById(stockArticleId, null,
            async link => await ValidateAsync([link], stockArticleId, null, null, null, null, null, null,
                cancellationToken, companyId, expandLinks, additionalProperties),
            false, cancellationToken);
    }

    /// <inheritdoc />
    public async Task<Result<PreparedEntity<StockArticleEntity>>> PrepareStockArticleEntityForAdd(StockArticle stockArticleToPrepare,
        IReadOnlyDictionary<int, StockArticleUsedType> exisitingStockArticleIsUsed,
        IReadOnlyDictionary<int, int?> profileIdForStockDictionary,
        IReadOnlyDictionary<int, ProfileDto> existingProfileList,
        IReadOnlyDictionary<int, MaterialDto> existingMaterialList,
        IReadOnlyDictionary<int, TreatmentDto> existingTreatmentList,
        IReadOnlyDictionary<int, PaintingDto> existingPaintingList,
        IReadOnlyDictionary<int, ProductDto> existingProductList,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("{type}.PrepareStockArticleEntityForAdd");
        // An add has no id and no stored article to compare with.
        return await PrepareStockArticle(stockArticleToPrepare, false, 0, null!, exisitingStockArticleIsUsed,
            profileIdForStockDictionary, existingProfileList, existingMaterialList, existingTreatmentList,
            existingPaintingList, existingProductList, cancellationToken);
    }
}
