/*
 * Holds the add and delete members of the stock article service: the single-item add-or-update and
 * the rule-based add only forward to shared internal routines, while deletion by ids loads the
 * matching entities, clears their storage thresholds, removes them and saves.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;


namespace Jalvavel.Stock.Services.DataBase.StockArticles
{
    public partial class DbStockArticleService : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>, IDbStockArticleService
    {
        public async Task<Result> AddOrUpdate(StockArticleLink stockArticle, int? stockArticleId = null, int? companyId = null, StockArticleLink.ExpandLinks? expandLinks = null, StockArticleLink.AdditionalProperties? additionalProperties = null, CancellationToken cancellationToken = default)
        {
            // Wraps the one article in a SingleItemList to reuse the list-based internal routine;
            // the six null arguments leave those options unset.
            return await AddOrUpdateInternal(new SingleItemList<StockArticleLink>(stockArticle), stockArticleId, null, null, null, null, null, null, companyId, expandLinks, additionalProperties, cancellationToken);
        }



        public async Task<Result<IReadOnlyList<StockArticleLink>>> AddWithRules(IEnumerable<StockArticleLink> stockArticleList, int companyId, CancellationToken cancellationToken = default)
        {
            logger.LogTrace("AddWithRules()");

            // Passes the company id with the fixed flags true, false, false.
            return await AddInternal(stockArticleList, companyId, true, false, false, cancellationToken);
        }

        public async Task<Result<int>> DeleteByIds(IEnumerable<int> ids, CancellationToken cancellationToken = default)
        {
            logger.LogTrace("DeleteByIds(Total Count: {Count})");

            var totalCount = 0;

            // Null or empty ids skip all work and return a count of 0.
            if (ids?.Any() == true)
            {
                var dbStockArticles = await this.GetByIdsAsEntityList(ids);
                if (dbStockArticles?.Any() == true)
                {
                    // Thresholds are deleted for every passed id, even ids with no stored article,
                    // before the articles are removed; one SaveChangesAsync then commits both.
                    await this.GetService<IDbStorageThresholdService>().DeleteByStockArticleIds(ids, cancellationToken: cancellationToken);

                    await Repository.Remove(dbStockArticles);

                    await UnitOfWork.SaveChangesAsync(cancellationToken);

                    // Counts only articles actually found: ids 1, 2, 3 with only 1 and 3 stored
                    // returns 2.
                    totalCount = dbStockArticles.Count;                    
                }
            }

            return await Task.FromResult(Result.Success(totalCount));            
        }
    }
}
