using System.Linq.Expressions;
using AutoMapper;
using FluentValidation;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services.SqlData;
using GarteVia.Core.SqlData.Models;
using GarteVia.Core.SqlData.Services.Database;
using NormeLin.Lib.Enums.Sorting;
using NormeLin.Lib.Paging;
using NormeLin.Lib.ResultPosition;
using NormeLin.Lib.Update;
using NormeLin.Lib.Update.ForCreations;
using NormeLin.Lib.Update.Validation;
using NormeLin.Lib.Update.Writer;
using NormeLin.Lib.Users;
using NormeLin.Lib.Write;
using NormeLin.LibQuery.Paging;
using NormeLin.LibQuery.Sorting;
using ZalneBex.Default.DataBaseContexts;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Enums;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase.Stocks;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.StockArticles;
using Jalvavel.Stock.StockStoreds;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService(IDbcService dbcService, IServiceProvider serviceProvider) :
    BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>(dbcService, serviceProvider),
    IDbStockArticleService
{
    /// <summary>
    /// Returns, per requested article id, how that article is used; ids the repository does not
    /// report are absent from the result.
    /// </summary>
    public async Task<Result<IReadOnlyDictionary<int, StockArticleUsedType>>> GetIsUsed(
        IEnumerable<int> stockArticleIds,
        CancellationToken cancellationToken = default)
    {
        logger.LogTrace("Get the stocked articles is used");

        var usedTypeDictionary = await Repository.GetIsUsed(stockArticleIds, cancellationToken);

        // An empty repository result returns a new empty dictionary rather than the repository's
        // own instance.
        if (usedTypeDictionary.Count <= 0) return Result.Success<IReadOnlyDictionary<int, StockArticleUsedType>>(new Dictionary<int, StockArticleUsedType>());

        var enumDictionary = new Dictionary<int, StockArticleUsedType>();

        // Dictionary.Add throws on a duplicate key, so this relies on the repository returning
        // each article id once; each stored value is mapped to the service-level enum.
        foreach (var kvp in usedTypeDictionary)
            enumDictionary.Add(kvp.Key, Mapper.Map<StockArticleUsedType>(kvp.Value));

        return Result.Success(enumDictionary as IReadOnlyDictionary<int, StockArticleUsedType>);
    }

    /// <summary>
    /// Creates multiple stock articles, linked to their profile ids in the profile service
    /// </summary>
    /// <param name="stockArticleList">A list of stock articles to create</param>
    public async Task<Result<IReadOnlyList<StockArticleLink>>> Create(
        IEnumerable<IStockArticleToCreate> stockArticleList, 
        CancellationToken cancellationToken)
    {
        logger.LogTrace("Attempting to add the stock articles");

        // The creation DTOs are materialized once so Update works on a fixed list instead of
        // re-running the projection.
        var dtoToCreate = CreateDtoList(stockArticleList).ToList();
        
        var response = await Update<StockArticleLink>(dtoToCreate, cancellationToken);

        // On failure the error code and validation property name are carried over, but the message
        // is replaced with one naming this method.
        if (response.IsSuccess == false)
            return Result.Error<IReadOnlyList<StockArticleLink>>($"{nameof(DbStockArticleService)}.{nameof(Create)} failed", response.ErrorCode, response.ValidationPropertyName);

        return response;
    }

    public async Task<Result<IReadOnlyDictionary<int, StockArticleResults.ForStorageThreshold>>>
        GetForStorageThreshold(ZalneBex.Default.Entities.Stock.StorageThreshold.StorageThresholdFilter? filters, CancellationToken cancellationToken = default)
    {
        logger.LogTrace("get the stock articles for a storage threshold");

        var list = await Repository.GetForStorageThreshold(filters, cancellationToken);

        // ToDictionary throws if two rows share a StorageThresholdId, so each threshold must come
        // back from the repository at most once; the key is the threshold id, not the article id.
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
