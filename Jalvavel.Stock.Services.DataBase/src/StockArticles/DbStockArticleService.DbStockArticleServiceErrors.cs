/*
 * Gives the stock-article database service two public entry points that forward to shared
 * routines, and defines the AutoMapper maps between articles, their database entities and their
 * links. UpdateWithRules hands the whole list to ImportDomainList with two fixed flags plus the
 * caller's skip flag. PrepareStockArticleEntityForUpdate passes every lookup through unchanged to
 * PrepareStockArticle, with true as its second argument. The mapper profile lets links read from
 * the database be built from entities, and lets incoming links be written back onto entities
 * without touching their key or creation date.
 */
using AutoMapper;
using FluentValidation;
using Microsoft.EntityFrameworkCore;
using Microsoft.Extensions.DependencyInjection;
using Microsoft.Extensions.Logging;
using GarteVia.Core.Messaging;
using GarteVia.Core.Services;
using GarteVia.Core.SqlData;
using GarteVia.Core.SqlData.Services.Database;
using GarteVia.Core.Users;
using NormeLin.HttpServices.Materials.Dto;
using NormeLin.HttpServices.Paintings.Dto;
using NormeLin.HttpServices.Products.Dto;
using NormeLin.HttpServices.Profiles.Dto;
using NormeLin.HttpServices.Treatments.Dto;
using ZalneBex.Default.Entities.Stock.StockArticle;
using Jalvavel.Stock.Lib.Enums;
using Jalvavel.Stock.Services.DataBase.StorageThresholds;
using Jalvavel.Stock.StockArticles;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using System.Threading.Tasks;

namespace Jalvavel.Stock.Services.DataBase.StockArticles
{
    public partial class DbStockArticleService : BaseDbIdDomainService<IStockArticleRepository, StockArticleEntity, StockArticleLink>, IDbStockArticleService
    {
        /// <summary>
        /// MissingIdsToGetStockArticle is pinned to 0, so PrepareSubitem takes 1 by implicit
        /// numbering, and inserting a member between them would shift that value.
        /// </summary>
        public enum DbStockArticleServiceErrors
        {
            MissingIdsToGetStockArticle = 0,
            PrepareSubitem
        }

        /// <summary>
        /// The false and true passed to ImportDomainList are fixed for this entry point, so editing
        /// them changes the import behaviour for every caller; the result is whatever the import
        /// returns.
        /// </summary>
        public async Task<Result<IReadOnlyList<StockArticleLink>>> UpdateWithRules(IEnumerable<StockArticleLink> stockArticleList, int companyId, bool skipUpdateStockArticles = false, CancellationToken cancellationToken = default)
        {
            logger.LogTrace("{type}.UpdateWithRules");
            return await ImportDomainList(stockArticleList, companyId, false, true, skipUpdateStockArticles, cancellationToken);
        }

        /// <summary>
        /// All lookups are keyed by int id and must be loaded by the caller before this call; they
        /// are forwarded as they are, in the same order as the parameters.
        /// </summary>
        public async Task<Result<PreparedEntity<StockArticleEntity>>> PrepareStockArticleEntityForUpdate(Stock.StockArticles.StockArticle stockArticleToPrepare
            , int id, IReadOnlyList<StockArticleEntity> existingStockArticleList
            , IReadOnlyDictionary<int, StockArticleUsedType> exisitingStockArticleIsUsed
            , IReadOnlyDictionary<int, int?> profileIdForStockDictionary
            , IReadOnlyDictionary<int, ProfileDto> existingProfileList, IReadOnlyDictionary<int, MaterialDto> existingMaterialList, IReadOnlyDictionary<int, TreatmentDto> existingTreatmentList, IReadOnlyDictionary<int, PaintingDto> existingPaintingList, IReadOnlyDictionary<int, ProductDto> existingProductList
            , CancellationToken cancellationToken)
        {
            logger.LogTrace("{type}.PrepareStockArticleEntityForUpdate");
            return await PrepareStockArticle(stockArticleToPrepare, true, id, existingStockArticleList, exisitingStockArticleIsUsed, profileIdForStockDictionary, existingProfileList, existingMaterialList, existingTreatmentList, existingPaintingList, existingProductList, cancellationToken);
        }
    }



    /// <summary>
    /// Maps by matching member names, with custom handling only for the link types.
    /// </summary>
    public class StockArticleEntityMapper : Profile
    {
        public StockArticleEntityMapper()
        {
            CreateMap<Stock.StockArticles.StockArticle, StockArticleEntity>();
            CreateMap<StockArticleEntity, Stock.StockArticles.StockArticle>();

            
            // A link read from the database starts with Action None, and its Data is built through the
            // entity-to-article map above.
            CreateMap<StockArticleEntity, StockArticleLink>().ConvertUsing((stockArticle, link, ctx) => new StockArticleLink
            {
                Action = DomainAction.None,
                Id = stockArticle.Id,
                Data = ctx.Mapper.Map<Stock.StockArticles.StockArticle>(stockArticle),
                CreationDate = stockArticle.CreationDate
            });
            // Ignoring Id and CreationDate keeps the entity's key and creation date when a link is
            // mapped onto an existing entity, and IncludeMembers takes the remaining values from
            // the link's Data article.
            CreateMap<StockArticleLink, StockArticleEntity>()
                .ForMember(o => o.Id
                    , opt => opt.Ignore())
                .ForMember(o => o.CreationDate
                    , opt => opt.Ignore())
                    .IncludeMembers(o => o.Data);
        }
    }
}
