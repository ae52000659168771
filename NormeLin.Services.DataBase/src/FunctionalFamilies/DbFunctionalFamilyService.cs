/*
 * Looks up, for each stock article matching an optional filter, the name of its functional family.
 * It asks the repository for matching rows and collects them into a dictionary keyed by stock
 * article id, returned as a success result. The constructor passes the repository, mapper, unit of
 * work and service provider to the base class and rejects a null logger.
 */
using AutoMapper;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Extensions;
using GarteVia.Core.Messaging;
using ZalneBex.Core;
using ZalneBex.Default.Entities.Common.FunctionalFamily;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using static NormeLin.Services.DataBase.FunctionalFamilies.FunctionalFamilyResults;

namespace NormeLin.Services.DataBase.FunctionalFamilies;

public class DbFunctionalFamilyService : BaseDbIdDomainService<IFunctionalFamilyRepository, FunctionalFamilyEntity, FunctionalFamilyLink>, IDbFunctionalFamilyService
{
    private readonly ILogger<DbFunctionalFamilyService> _logger;
    public DbFunctionalFamilyService(ILogger<DbFunctionalFamilyService> logger,
                        IFunctionalFamilyRepository repository, IMapper mapper,
                        IUnitOfWork unitOfWork, IServiceProvider serviceProvider) : base(repository, mapper, unitOfWork, serviceProvider)
    {
        _logger = logger is not null ? logger : throw new ArgumentNullException(nameof(logger));
    }

    public async Task<Result<IReadOnlyDictionary<int, ForStockArticle>>> GetForStockArticle(StockArticleFilter? filters, CancellationToken cancellationToken)
    {
        _logger.LogTrace($"Request {nameof(ILogger)} of type {nameof(ILogger)} receiving parameters");

        // A null filter is passed on to the repository unchanged.
        var items = await Repository.GetForStockArticle(filters, cancellationToken);
        var r = new Dictionary<int, ForStockArticle>();

        foreach (var item in items)
        {
            // Dictionary.Add throws if two rows share a StockArticleId, so each article must
            // appear in at most one row.
            r.Add(item.StockArticleId, new FunctionalFamilyResults.ForStockArticle(item.FunctionalFamilyName));
        }
        // The result is already built, so this await finishes at once.
        return await Task.FromResult(Result.Success<IReadOnlyDictionary<int, ForStockArticle>>(r));

    }
}
