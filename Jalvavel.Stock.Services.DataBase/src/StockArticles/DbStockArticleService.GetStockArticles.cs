/*
 * Reads stock articles through the repository and returns them as results. GetStockArticles builds
 * one predicate expression from whichever id filters are positive and passes it to the inherited
 * GetAll together with a per-item check that always succeeds. ReadStockArticle loads one article
 * through the inherited GetById and a callback. When FinalQuantity is requested, that callback
 * checks that the article has sizes, may query its storage threshold, and then maps this company's
 * stock article constraints onto the article. Both methods log an error when the outcome is a
 * failure and return the result either way.
 */
using System.Linq.Expressions;
using AutoMapper;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.SqlData.Services.Database.Services;
using ObvaTec.Default;
using ZalneBex.Core.SqlData.Extensions;
using ZalneBex.Default.Entities.Stock.StockArticle;
using ZalneBex.Default.Entities.Stock.StorageThreshold;
using Jalvavel.Stock.Entities.Stock.StockArticle;
using Jalvavel.Stock.StockArticles;

namespace Jalvavel.Stock.Services.DataBase.StockArticles;

public partial class DbStockArticleService(
    IStockArticleRepository repository, IValidator<StockArticleEntity> validator, IValidator<StockArticleLink> linkValidator,
    IMapper mapper, ILogger<DbStockArticleService> logger)
    : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>(repository, validator, linkValidator, mapper, logger),
        IDbStockArticleService
{

    public async Task<Result<IReadOnlyList<StockArticleLink>>> GetStockArticles(
        int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId, int? partId,
        CancellationToken cancellationToken, int? companyId = null, StockArticleLink.ExpandLinks? expandLinks = null,
        StockArticleLink.AdditionalProperties? additionalProperties = null)
    {
        logger.LogTrace($"Entering {nameof(GetStockArticles)} in {nameof(DbStockArticleService)}");

        Expression<Func<StockArticleEntity, bool>>? filter = null;
        // The `is > 0` pattern rejects null, zero and negative ids alike, so profileId 0 adds no
        // condition. Each accepted id is joined with AND, so passing profileId 5 and materialId 7
        // keeps only rows that match both.
        if (profileId is > 0)
        {
            // The lambda captures the nullable parameter, and the pattern above guarantees that it
            // holds a value, so the `!` cannot hit null here.
            filter = filter.AndAlso(u => u.ProfileId == profileId!.Value);
        }

        if (materialId is > 0)
        {
            filter = filter.AndAlso(u => u.MaterialId == materialId!.Value);
        }

        if (treatmentId is > 0)
        {
            filter = filter.AndAlso(u => u.TreatmentId == treatmentId!.Value);
        }

        if (paintingId is > 0)
        {
            filter = filter.AndAlso(u => u.PaintingId == paintingId!.Value);
        }

        if (productId is > 0)
        {
            filter = filter.AndAlso(u => u.ProductId == productId!.Value);
        }

        if (partId is > 0)
        {
            filter = filter.AndAlso(u => u.PartId == partId!.Value);
        }

        // The callback returns Ok for every item, so no loaded article is rejected after the
        // query.
        var result = await GetAll(() => repository.GetStockArticles(filter), u => Task.FromResult(Result.Ok())
            , false, cancellationToken);
        if (result is { IsFailed: true })
        {
            logger.LogError(result.Exception ?? null, "failed");
        }

        return result;
    }

    public async Task<Result<StockArticleLink>> ReadStockArticle(int stockArticleId, int? companyId,
        StockArticleLink.ExpandLinks? expandLinks,
        StockArticleLink.AdditionalProperties? additionalProperties, CancellationToken cancellationToken)
    {
        logger.LogTrace($"Entering {nameof(ReadStockArticle)} in {nameof(DbStockArticleService)}");

        // The callback runs on the loaded entity, and its result decides what GetById returns.
        var result = await GetById(stockArticleId, null, async u =>
        {
            // Any other AdditionalProperties value, or null, skips this block and falls through to
            // a plain Ok.
            if (additionalProperties is StockArticleLink.AdditionalProperties.FinalQuantity)
            {
                //thickness or sheetmetal weight needs to exist, preventing an Refused (NotAcceptable) result
                if (u is { Thickness: null or <= 0, UnitWeight: null })
                {
                    // For example, Thickness 0 with UnitWeight null fails here with HasNoSizes.
                    // Any later article whose thickness is missing therefore has a unit weight.
                    return Result.Fail(StockArticleExceptions.HasNoSizes(u.Id, null));
                }

                if (u is { Thickness: var x } && x is null or <= 0)
                {
                    // The threshold id must be set at this point, because `.Value` throws
                    // InvalidOperationException when it is null.
                    var thresholdLink = await RestLink.StorageThreshold.Link.ReadStorageThreshold(
                        u.SheetMetalProperties.SheetMetalStorageThresholdId!.Value,
                        StorageThresholdLink.ExpandLinks.StockArticles
                        , StorageThresholdLink.AdditionalProperties.CurrentValues, cancellationToken);

                    // A failed call or missing properties leaves Thickness untouched.
                    if (thresholdLink is { Success: true, Value: { StockArticles.Substance.Properties: not null } })
                    {
                        // Thickness is cleared if any property is a ThicknessProperty with
                        // Penetration set.
                        if (thresholdLink.Value.StockArticles.Substance.Properties.Any(chl =>
                                chl.Value is ZalneBex.Default.Entities.Stock.Properties.ThicknessProperty
                                { Penetration: not null }))
                        {
                            u.Thickness = null;
                        }
                    }

                    if (u is { Thickness: var z } && z is null or <= 0)
                    {
                        if (u is { UnitWeight: null })
                        {
                            u.Thickness = null;
                            u.UnitWeight = null;
                        }
                        else
                        {
                            // Both branches leave Thickness null, so a zero or negative thickness
                            // ends up as null before the constraints are read.
                            u.Thickness = null;
                        }
                    }
                }

                //use the constraints of this company to determine the finalQuantity
                var constraintResult = await RestLink.StockArticleConstraint.Link.GetAllStockArticleConstraints(
                    u.Id, u.SheetMetalProperties.SheetMetalStorageThresholdId, companyId,
                    StockArticleConstraintLink.ExpandLinks.StockArticle
                    , StockArticleConstraintLink.AdditionalProperties.FinalQuantity, cancellationToken);
                // A failure here is logged only at debug level; the returned failure is what
                // reaches the caller.
                if (constraintResult.IsFailed)
                {
                    logger.LogDebug("failed", []);
                }

                // On success, the article and the constraint array are combined by MapResults to
                // produce the final quantity.
                return constraintResult.IsFailed
                    ? (Result)Result.Fail(constraintResult.Exception)
                    : Result.Ok(MapResults(u, constraintResult.Value.ToArray()));
            }

            return (Result)Result.Ok();
        }, false, cancellationToken);

        // A non-null Value marks success. Every other outcome is logged as an error and still
        // returned unchanged.
        if (result is { Value: not null })
        {
            logger.LogTrace($"Leaving {nameof(ReadStockArticle)} in {nameof(DbStockArticleService)}");

            return result;
        }

        logger.LogError(result.Exception ?? null, "failed");

        return result;
    }
}
