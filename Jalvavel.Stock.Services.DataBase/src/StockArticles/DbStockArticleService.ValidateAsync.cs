/*
 * Enriches a list of stock article links with requested extra data and reports the errors gathered
 * along the way. The list overload copies its arguments into a QueryContext and turns the
 * requested expand and additional-property flags into booleans. It then collects ids from the
 * articles, awaits one ApplyIds step, and runs the per-article load steps on each link. Errors
 * accumulate in the context's shared list and become a ValidationResult at the end; otherwise the
 * result is success. The overload without a list returns the result of Filter for expandLinks.
 */
using AutoMapper;
using FluentValidation;
using GarteVia.Core.Messaging;
using ObvaTec.Errors;
using ZalneBex.Default.Entities.Common;
using ZalneBex.Default.Entities.Stock;
using ZalneBex.Default.Entities.Stock.StockArticle;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Linq.Expressions;
using System.Threading;
using System.Threading.Tasks;
namespace Jalvavel.Stock.Services.DataBase.StockArticles
{
    public partial class DbStockArticleService : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>, IDbStockArticleService
    {
        #region validate
        private async Task<Result> ValidateAsync(IReadOnlyList<StockArticleLink> stockArticleList, int? stockArticleId, int? profileId, int? materialId, int? treatmentId, int? paintingId,
            int? productId, int? partId, CancellationToken cancellationToken, int? companyId = null, StockArticleLink.ExpandLinks? expandLinks = null,
            StockArticleLink.AdditionalProperties? additionalProperties = null)
        {
            // The context holds the inputs, flags, loaded data and error list that every helper
            // called below shares, and Owner links it back to this service.
            var context = new QueryContext();
            context.stockArticleList = stockArticleList;
            context.stockArticleId = stockArticleId;
            context.profileId = profileId;
            context.materialId = materialId;
            context.treatmentId = treatmentId;
            context.paintingId = paintingId;
            context.productId = productId;
            context.partId = partId;
            context.Owner = this;
            context.cancellationToken = cancellationToken;
            context.companyId = companyId;

            // Pattern combinators bind tighter than &&, so this holds only when both arguments are
            // null or None. For example, expandLinks = Thresholds with additionalProperties null
            // does not take this shortcut.
            if(expandLinks is null or StockArticleLink.ExpandLinks.None && additionalProperties is null or StockArticleLink.AdditionalProperties.None)
            {
                return Result.Success();
            }
            // A null or empty list returns success before any ids are collected or any data is
            // loaded.
            if(context.stockArticleList == null || context.stockArticleList.Count == 0)
            {
                return Result.Success();
            }
            context.errors = new List<Error>();
            // A null flags argument makes ?. yield null and ?? turns that into false, so each
            // switch stays false unless its flag is set.
            context.expandThresholds = expandLinks?.HasFlag(StockArticleLink.ExpandLinks.Thresholds) ?? false;
            context.addProfileName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.ProfileName) ?? false;
            context.addProfileIsPlate = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.ProfileIsPlate) ?? false;
            context.addMaterialName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.MaterialName) ?? false;
            context.addTreatmentName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.TreatmentName) ?? false;
            context.addPaintingName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.PaintingName) ?? false;
            context.addProductName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.ProductName) ?? false;
            context.addProductFunctionalFamilyId = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.ProductFunctionalFamilyId) ?? false;
            context.addProductFunctionalFamilyName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.ProductFunctionalFamilyName) ?? false;
            context.addValuationUnitName = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.ValuationUnitName) ?? false;
            context.addHasThresholds = additionalProperties?.HasFlag(StockArticleLink.AdditionalProperties.HasThresholds) ?? false;
            context.staIdsToLoad = new HashSet<int>();

            // Ids must be gathered into staIdsToLoad, which starts empty, before ApplyIds is
            // awaited.
            context.CollectIdsFromStockArticleList();
            // These are cleared so that, if ApplyIds leaves them unset, the count checks below
            // read null.
            context.viewForStockArticle = null;
            context.hasThresholdsDictionary = null;
            context.thresholdList = null;
            await context.ApplyIds();
            // ?.Count > 0 on null lifts to false instead of throwing, so a missing dictionary or
            // list counts as no data.
            context.hasHasThresholds = context.hasThresholdsDictionary?.Count > 0;
            context.hasThresholds = context.thresholdList?.Count > 0;

            // Each link goes through the load steps in this order, and each step reads the shared
            // context.
            foreach(var stockArticle in context.stockArticleList)
            {
                context.LoadProfileInfo(stockArticle);
                context.LoadMaterialName(stockArticle);
                context.LoadTreatmentName(stockArticle);
                context.LoadPaintingName(stockArticle);
                context.LoadProductInfo(stockArticle);
                context.LoadProductFunctionalFamilyName(stockArticle);
                context.LoadValuationUnitName(stockArticle);
                context.ApplyHasThreshold(stockArticle);
            }

            // Any error added to context.errors during loading makes the whole call fail with all
            // of them.
            if(context.errors.Count > 0)
            {
                return ValidationResult.WithErrors(context.errors.ToArray());
            }
            return Result.Success();
        }


        private async Task<Result<IReadOnlyList<StockArticleLink>>> ValidateAsync(int? profileId, int? materialId, int? treatmentId, int? paintingId, int? productId,
            int? partId, CancellationToken cancellationToken, int? companyId = null, StockArticleLink.ExpandLinks? expandLinks = null, StockArticleLink.AdditionalProperties? additionalProperties = null)
        {
            return Filter(expandLinks);
        }
        #endregion
    }
}
