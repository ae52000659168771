/*
 * Turns repository lookups on stock articles into read-only dictionaries wrapped in a successful
 * Result. GetIsUsed fetches a usage value for each requested article id and converts each one to
 * StockArticleUsedType through AutoMapper. GetForStorageThreshold fetches rows for an optional
 * filter and keys them by storage threshold id, keeping only the article name and profile id. Both
 * methods log at trace level before they query.
 */
using System.Linq.Expressions;
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.StockArticles;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService :
    BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>,
    IDbStockArticleService
{
    public async Task<Result<IReadOnlyDictionary<int, StockArticleUsedType>>> GetIsUsed(
        IEnumerable<int> stockArticleIds,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("Get the stocked articles is used");

        var usedTypeDictionary = await Repository.GetIsUsed(stockArticleIds, cancellationToken);

        // An empty repository result returns a new empty dictionary and skips the mapper.
        if (usedTypeDictionary.Count <= 0) return Result.Success<IReadOnlyDictionary<int, StockArticleUsedType>>(new Dictionary<int, StockArticleUsedType>());

        var enumDictionary = new Dictionary<int, StockArticleUsedType>();

        // Keys are copied unchanged, and only the values go through the Mapper configuration.
        foreach (var kvp in usedTypeDictionary)
            enumDictionary.Add(kvp.Key, Mapper.Map<StockArticleUsedType>(kvp.Value));

        return Result.Success(enumDictionary as IReadOnlyDictionary<int, StockArticleUsedType>);
    }

    public async Task<Result<IReadOnlyDictionary<int, StockArticleResults.ForStorageThreshold>>>
        GetForStorageThreshold(ZalneBex.Default.Entities.Stock.StorageThreshold.StorageThresholdFilter? filters, CancellationToken cancellationToken = default)
    {
        logger.LogTrace("get the stock articles for a storage threshold");

        var list = await Repository.GetForStorageThreshold(filters, cancellationToken);

        // ToDictionary throws if two rows share a StorageThresholdId, so the repository must
        // return at most one row per threshold.
        return Result.Success<IReadOnlyDictionary<int, StockArticleResults.ForStorageThreshold>>(list.ToDictionary(
                x => x.StorageThresholdId,
                x => new StockArticleResults.ForStorageThreshold
                {
                    Name = x.StockArticleName,
                    ProfileId = x.ProfileId
                }
            )
        );
    }
}
