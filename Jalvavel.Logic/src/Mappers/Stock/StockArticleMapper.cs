/*
 * Converts stock articles between the logic layer and dtos, and prepares the creation dto that
 * either references an existing stock article or describes a new one. Both SetStockArticleToCreate
 * overloads apply one rule to different sources. An id already on the creation dto wins; otherwise
 * the source's id is taken. Only when no positive id results are the profile, material, treatment
 * and product ids filled in, and once the id is positive all describing fields are cleared.
 * ToStockArticle builds a logic object from the creation dto's fields, and the nested ToPoco and
 * ToDto classes hand each related object to its own mapper.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Base;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Stock
{
    internal static class StockArticleMapper
    {
        /// <summary>
        /// Create an instance of stock article in logic based on the corresponding dto
        /// </summary>
        internal static IStockArticle ToStockArticle(this IStockArticleToCreateDto stockArticleToCreate)
        {
            // Copies the creation dto's ids as they are, with no defaulting. A dto prepared by
            // SetStockArticleToCreate therefore yields either a positive Id with zeroed describing
            // ids, or a non-positive Id with the resolved ones. The New* valuation unit and
            // external key fill ValuationUnitId and ExtKey.
            return new StockArticle()
            {
                Id = stockArticleToCreate.StockArticleId,
                ProfileId = stockArticleToCreate.ProfileId,
                MaterialId = stockArticleToCreate.MaterialId,
                TreatmentId = stockArticleToCreate.TreatmentId,
                ProductId = stockArticleToCreate.ProductId,
                ValuationUnitId = stockArticleToCreate.NewStockArticleValuationUnitId,
                ExtKey = stockArticleToCreate.NewStockArticleExternalKey
            };
        }

        /// <summary>
        /// Establish the atributes to create a stock article
        /// </summary>
        internal static void SetStockArticleToCreate(this IStockArticleToCreateDto stockArticleToCreateDto, IStockArticleDto stockArticleDto)
        {
            // Both arguments are required, and a null one throws before any field is touched.
            if (ReferenceEquals(stockArticleToCreateDto, null))
                throw new ArgumentNullException(nameof(stockArticleToCreateDto));

            if (ReferenceEquals(stockArticleDto, null))
                throw new ArgumentNullException(nameof(stockArticleDto));

            // An id already set on the creation dto takes precedence, and in that case the source
            // dto is not read at all.
            if (stockArticleToCreateDto.StockArticleId <= 0)
            {
                // This copy must come before both following checks, which test the id just copied.
                // For example, a source Id of 42 makes the article count as existing, and the
                // final block then clears the describing fields.
                stockArticleToCreateDto.StockArticleId = stockArticleDto.Id;

                if (stockArticleToCreateDto.StockArticleId <= 0)
                {
                    // Each id prefers the nullable id property, then the Id of the related object,
                    // then 0. For example, ProfileId null with Profile.Id 7 gives 7, MaterialId 3
                    // gives 3 whatever Material holds, and TreatmentId null with Treatment null
                    // gives 0. The valuation unit and external key are left as the caller set
                    // them.
                    stockArticleToCreateDto.ProfileId = (!stockArticleDto.ProfileId.HasValue ? (!ReferenceEquals(stockArticleDto.Profile, null) ? stockArticleDto.Profile.Id : 0) : stockArticleDto.ProfileId.Value);
                    stockArticleToCreateDto.MaterialId = (!stockArticleDto.MaterialId.HasValue ? (!ReferenceEquals(stockArticleDto.Material, null) ? stockArticleDto.Material.Id : 0) : stockArticleDto.MaterialId.Value);
                    stockArticleToCreateDto.TreatmentId = (!stockArticleDto.TreatmentId.HasValue ? (!ReferenceEquals(stockArticleDto.Treatment, null) ? stockArticleDto.Treatment.Id : 0) : stockArticleDto.TreatmentId.Value);
                    stockArticleToCreateDto.ProductId = (!stockArticleDto.ProductId.HasValue ? (!ReferenceEquals(stockArticleDto.Product, null) ? stockArticleDto.Product.Id : 0) : stockArticleDto.ProductId.Value);
                }
            }

            // Reached with a positive id that came either from the caller or from the source. An
            // existing article is identified by id alone, so every describing field is reset to 0
            // or null, including any the caller set beforehand.
            if (stockArticleToCreateDto.StockArticleId > 0)
            {
                {
                    stockArticleToCreateDto.ProfileId = 0;
                    stockArticleToCreateDto.MaterialId = 0;
                    stockArticleToCreateDto.TreatmentId = 0;
                    stockArticleToCreateDto.ProductId = 0;
                    stockArticleToCreateDto.NewStockArticleValuationUnitId = 0;
                    stockArticleToCreateDto.NewStockArticleExternalKey = null;
                }
            }
        }

        /// <summary>
        /// Establish the atributes of a stockArticleToCreateDto from a stockArticle
        /// </summary>
        internal static void SetStockArticleToCreate(this IStockArticleToCreateDto stockArticleToCreateDto, IStockArticle stockArticle)
        {
            // Mirrors the dto overload step for step but reads the logic object instead. The
            // precedence, fallback and clearing rules are the same.
            if (ReferenceEquals(stockArticleToCreateDto, null))
                throw new ArgumentNullException(nameof(stockArticleToCreateDto));

            if (ReferenceEquals(stockArticle, null))
                throw new ArgumentNullException(nameof(stockArticle));

            if (stockArticleToCreateDto.StockArticleId <= 0)
            {
                stockArticleToCreateDto.StockArticleId = stockArticle.Id;

                if (stockArticleToCreateDto.StockArticleId <= 0)
                {
                    // Same fallback as the dto overload: ProfileId.Value, else Profile.Id, else 0.
                    stockArticleToCreateDto.ProfileId = (!stockArticle.ProfileId.HasValue ? (!ReferenceEquals(stockArticle.Profile, null) ? stockArticle.Profile.Id : 0) : stockArticle.ProfileId.Value);
                    stockArticleToCreateDto.MaterialId = (!stockArticle.MaterialId.HasValue ? (!ReferenceEquals(stockArticle.Material, null) ? stockArticle.Material.Id : 0) : stockArticle.MaterialId.Value);
                    stockArticleToCreateDto.TreatmentId = (!stockArticle.TreatmentId.HasValue ? (!ReferenceEquals(stockArticle.Treatment, null) ? stockArticle.Treatment.Id : 0) : stockArticle.TreatmentId.Value);
                    stockArticleToCreateDto.ProductId = (!stockArticle.ProductId.HasValue ? (!ReferenceEquals(stockArticle.Product, null) ? stockArticle.Product.Id : 0) : stockArticle.ProductId.Value);
                }
            }

            if (stockArticleToCreateDto.StockArticleId > 0)
            {
                {
                    stockArticleToCreateDto.ProfileId = 0;
                    stockArticleToCreateDto.MaterialId = 0;
                    stockArticleToCreateDto.TreatmentId = 0;
                    stockArticleToCreateDto.ProductId = 0;
                    stockArticleToCreateDto.NewStockArticleValuationUnitId = 0;
                    stockArticleToCreateDto.NewStockArticleExternalKey = null;
                }
            }
        }

        /// <summary>
        /// To POCO collection
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            /// Convert an instance of stock articla dto into logic an Poco instancie
            /// </summary>
            internal static StockArticle StockArticleDto(IStockArticleDto stockArticleDto)
            {
                // Null input gives a null result rather than an empty object.
                StockArticle result = default(StockArticle);

                if (!ReferenceEquals(stockArticleDto, null))
                {
                    // Related objects go through their own mappers while their ids are copied
                    // separately. Product and ProductId, for example, are both carried over as
                    // given and are not reconciled. EqualityProfile and ThresholdFlag are not part
                    // of this conversion.
                    result = new StockArticle()
                    {
                        Product = ProductMapper.ToPoco(stockArticleDto.Product),
                        Name = stockArticleDto.Name,
                        Id = stockArticleDto.Id,
                        Treatment = TreatmentMapper.ToPoco(stockArticleDto.Treatment),
                        TreatmentId = stockArticleDto.TreatmentId,
                        Material = MaterialMapper.ToPoco(stockArticleDto.Material),
                        MaterialId = stockArticleDto.MaterialId,
                        ValuationUnit = UnitMapper.ToPoco.UnitDto(stockArticleDto.ValuationUnit),
                        ValuationUnitId = stockArticleDto.ValuationUnitId,
                        ExtKey = stockArticleDto.ExtKey,
                        PaintingId = stockArticleDto.PaintingId,
                        Profile = ProfileMapper.ToPoco.ProfileDto(stockArticleDto.Profile),
                        PceId = stockArticleDto.PceId,
                        ProfileId = stockArticleDto.ProfileId,
                        ProductId = stockArticleDto.ProductId,
                        StorageThresholds = StorageThresholdMapper.ToPocoList(stockArticleDto.StorageThresholds)
                    };
                }

                return result;
            }
        }

        /// <summary>
        /// To Dto collection
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// Convert an instance of a stockArticle in logic into a dto instance
            /// </summary>
            internal static StockArticleDto StockArticle(IStockArticle stockArticle)
            {
                // Returns null for null input, like the ToPoco conversion.
                StockArticleDto result = default(StockArticleDto);

                if (!ReferenceEquals(stockArticle, null))
                {
                    // Material is cast with as, so a mapped material that is not a MaterialDto
                    // ends up null. StorageThresholds stays null when the threshold mapper returns
                    // null; otherwise each element is cast to StorageThresholdDto, which throws
                    // InvalidCastException if one is another type.
                    result = new StockArticleDto()
                    {
                        Treatment = TreatmentMapper.ToDto(stockArticle.Treatment),
                        Name = stockArticle.Name,
                        PaintingId = stockArticle.PaintingId,
                        ProfileId = stockArticle.ProfileId,
                        PceId = stockArticle.PceId,
                        EqualityProfile = ProfileMapper.ToDto.Profile(stockArticle.EqualityProfile),
                        TreatmentId = stockArticle.TreatmentId,
                        Id = stockArticle.Id,
                        Material = MaterialMapper.ToDto(stockArticle.Material) as MaterialDto,
                        Profile = ProfileMapper.ToDto.Profile(stockArticle.Profile),
                        MaterialId = stockArticle.MaterialId,
                        ThresholdFlag = stockArticle.ThresholdFlag,
                        Product = ProductMapper.ToDto.Product(stockArticle.Product),
                        ValuationUnitId = stockArticle.ValuationUnitId,
                        ExtKey = stockArticle.ExtKey,
                        ValuationUnit = UnitMapper.ToDto.Unit(stockArticle.ValuationUnit),
                        ProductId = stockArticle.ProductId,
                        StorageThresholds = StorageThresholdMapper.ToDtoList(stockArticle.StorageThresholds)?.Cast<StorageThresholdDto>().ToList()
                    };
                }

                return result;
            }

            /// <summary>
            /// Convert a collection of instances of stockArticle in logic into a collection of dto instances
            /// </summary>
            internal static List<IStockArticleDto> StockArticleList(List<IStockArticle> stockArticleList)
            {
                // The result is never null: null or empty input yields an empty list, and order
                // follows the input. A null item adds a null entry, because StockArticle returns
                // null for it.
                List<IStockArticleDto> result = new List<IStockArticleDto>();

                if (!ReferenceEquals(stockArticleList, null) && stockArticleList.Count > 0)
                {
                    foreach (IStockArticle stockArticleLogicItem in stockArticleList)
                    {
                        result.Add(StockArticle(stockArticleLogicItem));
                    }
                }

                return result;
            }

            /// <summary>
            /// Convert a collection of instances of stockArticle in logic into a dictionary of dto instances keyed by id
            /// </summary>
            internal static Dictionary<int, IStockArticleDto> StockArticleDictionary(List<IStockArticle> stockArticleList)
            {
                // Null or empty input gives an empty dictionary. Keys are the articles' Id values,
                // and Dictionary.Add throws ArgumentException when two articles share an Id, for
                // example two unsaved articles that both have Id 0.
                Dictionary<int, IStockArticleDto> result = new Dictionary<int, IStockArticleDto>();

                if (!ReferenceEquals(stockArticleList, null) && stockArticleList.Count > 0)
                {
                    foreach (IStockArticle stockArticleLogicItem in stockArticleList)
                    {
                        result.Add(stockArticleLogicItem.Id, StockArticle(stockArticleLogicItem));
                    }
                }

                return result;
            }
        }
    }
}
