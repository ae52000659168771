/*
 * Converts stock movements between three shapes: the domain object, a flat save object for
 * persistence, and the transfer DTO. It also turns a filter DTO into a domain filter. ToSavePoco
 * keeps only scalar ids. ToPoco builds domain objects from DTOs and hands each nested location,
 * tracking, offcut, article and project to that type's own mapper. ToDto goes the other way, adds
 * display-only fields and computes an amount. Every converter returns null for null input; the
 * converters keep no state, so they can be called in any order.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.Stock;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Converters are grouped by direction in the nested ToPoco and ToDto classes, so callers write
    /// StockMovementMapper.ToDto.StockMovement, matching the LocationMapper.ToPoco and
    /// TrackingMapper.ToDto calls used below.
    /// </summary>
    internal static class StockMovementMapper
    {
        #region SavePoco

        /// <summary>
        /// Converter from 'IStockMovement' to 'IStockMovementSave'
        /// </summary>
        internal static IStockMovementSave ToSavePoco(this IStockMovement stockMovement)
        {
            // Starting from null means a null movement yields null instead of throwing.
            IStockMovementSave stockMovementSave = null;

            if (stockMovement != null)
            {
                // Only ids and scalar values are copied; the nested Location, Tracking,
                // StockArticle and Projects objects are dropped. PlateOffcutId falls back to the
                // nested offcut's Id: for example, PlateOffcutId null and PlateOffcut.Id 7 gives
                // 7, while both null gives null.
                stockMovementSave = new StockMovementSave
                {
                    Id = stockMovement.Id,
                    StorageId = stockMovement.StorageId,
                    LocationId = stockMovement.LocationId,
                    CompanyId = stockMovement.CompanyId,
                    MvtType = stockMovement.MvtType,
                    MvtOrigin = stockMovement.MvtOrigin,
                    MvtDateTime = stockMovement.MvtDateTime,
                    OriginId = stockMovement.OriginId,
                    PlateOffcutId = stockMovement.PlateOffcutId ?? stockMovement.PlateOffcut?.Id,
                    TrackingId = stockMovement.TrackingId,
                    StockArticleId = stockMovement.StockArticleId,
                    Quantity = stockMovement.Quantity,
                    Length = stockMovement.Length,
                    Width = stockMovement.Width,
                    Weight = stockMovement.Weight,
                    Price = stockMovement.Price,
                    IsFixedPrice = stockMovement.IsFixedPrice
                };
            }

            return stockMovementSave;
        }
        #endregion SavePoco

        /// <summary>
        /// Builds domain objects from DTOs, leaving nested conversions to the mappers of the nested
        /// types.
        /// </summary>
        internal static class ToPoco
        {
            #region Dto

            /// <summary>
            /// Converter from 'DtoModel' to 'IStockMovement'
            /// </summary>
            internal static IStockMovement StockMovementDto(IStockMovementDto stockMovementDto)
            {
                IStockMovement stockMovement = null;

                if (stockMovementDto != null)
                {
                    // StorageId is taken from the Storage DTO first, then from the location's
                    // StorageId, then 0. For example, Storage null and Location.StorageId 3 gives
                    // 3, and both null gives 0. LocationId also defaults to 0 without a location,
                    // but TrackingId and PlateOffcutId stay null. Those three ids come only from
                    // the nested DTOs, while StockArticleId is copied from its own field, apart
                    // from the nested article. A null Projects stays null rather than becoming an
                    // empty list.
                    stockMovement = new StockMovement
                    {
                        Id = stockMovementDto.Id,

                        Location = LocationMapper.ToPoco.LocationDto(stockMovementDto.Location),
                        StorageId = stockMovementDto.Storage?.Id ?? stockMovementDto.Location?.StorageId ?? 0,
                        LocationId = stockMovementDto.Location?.Id ?? 0,
                        Tracking = TrackingMapper.ToPoco.TrackingDto(stockMovementDto.Tracking),
                        TrackingId = stockMovementDto.Tracking?.Id,
                        PlateOffcut = PlateOffcutMapper.ToPoco.PlateOffcutDto(stockMovementDto.PlateOffcut),
                        PlateOffcutId = stockMovementDto.PlateOffcut?.Id,
                        CompanyId = stockMovementDto.CompanyId,

                        MvtType = stockMovementDto.MvtType,
                        MvtOrigin = stockMovementDto.MvtOrigin,
                        MvtDateTime = stockMovementDto.MvtDateTime,
                        OriginId = stockMovementDto.OriginId,

                        StockArticleId = stockMovementDto.StockArticleId,
                        StockArticle = StockArticleMapper.ToPoco.StockArticleDto(stockMovementDto.StockArticle),

                        Quantity = stockMovementDto.Quantity,
                        Length = stockMovementDto.Length,
                        Width = stockMovementDto.Width,
                        Weight = stockMovementDto.Weight,
                        Price = stockMovementDto.Price,
                        IsFixedPrice = stockMovementDto.IsFixedPrice,

                        Projects = stockMovementDto.Projects?.Select(x => StockMovementProjectMapper.ToPoco.StockMovementProjectDto(x)).ToList()
                    };
                }

                return stockMovement;
            }
            #endregion Dto

            #region Filter

            /// <summary>
            /// Converter from 'DtoModelFilter' to 'IStockMovementFilter'
            /// </summary>
            internal static IStockMovementFilter StockMovementFilterDto(IStockMovementFilterDto stockMovementFilterDto)
            {
                // Null input gives a null filter, so callers must handle that case.
                IStockMovementFilter stockMovementFilter = null;

                if (stockMovementFilterDto != null)
                {
                    // Each filter criterion is copied one to one, including the flags that choose
                    // input, output and inventory movements and whether origin details are wanted.
                    stockMovementFilter = new StockMovementFilter
                    {
                        CompanyId = stockMovementFilterDto.CompanyId,
                        StartDate = stockMovementFilterDto.StartDate,
                        EndDate = stockMovementFilterDto.EndDate,
                        TrackingName = stockMovementFilterDto.TrackingName,
                        StorageId = stockMovementFilterDto.StorageId,
                        LocationId = stockMovementFilterDto.LocationId,
                        WithInputMovements = stockMovementFilterDto.WithInputMovements,
                        WithOutputMovements = stockMovementFilterDto.WithOutputMovements,
                        WithInventoryMovements = stockMovementFilterDto.WithInventoryMovements,
                        WithOriginDetails = stockMovementFilterDto.WithOriginDetails
                    };
                }

                return stockMovementFilter;
            }
            #endregion Filter
        }

        /// <summary>
        /// Builds DTOs from domain objects, adding fields that the save and DTO-to-domain paths
        /// never set, such as the origin data, names, creation time and certificate texts.
        /// </summary>
        internal static class ToDto
        {
            #region List

            /// <summary>
            /// Converter from 'IStockMovementList' to 'List&lt;IStockMovementDto&gt;'
            /// </summary>
            internal static List<IStockMovementDto> StockMovementList(IStockMovementList stockMovementList)
            {
                List<IStockMovementDto> stockMovementDtoList = null;

                if (stockMovementList != null)
                {
                    // Both a null list and an empty list return null rather than an empty list.
                    // Otherwise there is one entry per movement in enumeration order, and a null
                    // element becomes a null entry, since StockMovement returns null for it.
                    if (stockMovementList.Count > 0)
                    {
                        stockMovementDtoList = new List<IStockMovementDto>();
                        foreach (IStockMovement stockMovement in stockMovementList)
                            stockMovementDtoList.Add(StockMovement(stockMovement));
                    }
                }

                return stockMovementDtoList;
            }
            #endregion List

            /// <summary>
            /// Converter from 'IStockMovement' to 'IStockMovementDto'
            /// </summary>
            internal static IStockMovementDto StockMovement(IStockMovement stockMovement)
            {
                IStockMovementDto stockMovementDto = null;

                if (stockMovement != null)
                {
                    // Storage comes from Location.Storage, not from StorageId, so a movement
                    // without a loaded location or storage gets a null Storage.
                    stockMovementDto = new StockMovementDto
                    {
                        Id = stockMovement.Id,
                        Storage = stockMovement.Location?.Storage != null ? stockMovement.Location.Storage.ToDto() : null,
                        Location = LocationMapper.ToDto.Location(stockMovement.Location),
                        Tracking = TrackingMapper.ToDto.Tracking(stockMovement.Tracking),
                        PlateOffcut = PlateOffcutMapper.ToDto.PlateOffcut(stockMovement.PlateOffcut),
                        CompanyId = stockMovement.CompanyId,
                        MvtType = stockMovement.MvtType,
                        MvtOrigin = stockMovement.MvtOrigin,
                        MvtDateTime = stockMovement.MvtDateTime,

                        OriginId = stockMovement.OriginId,
                        OriginDataString = stockMovement.OriginDataString,
                        OriginDataInt1 = stockMovement.OriginDataInt1,
                        OriginDataInt2 = stockMovement.OriginDataInt2,

                        EmployeeName = stockMovement.EmployeeName,
                        UserName = stockMovement.UserName,
                        CreationDateTime = stockMovement.CreationDateTime,

                        StockArticleId = stockMovement.StockArticleId,
                        StockArticle = StockArticleMapper.ToDto.StockArticle(stockMovement.StockArticle),

                        CertificateTypeText = stockMovement.CertificateTypeText,
                        CertificateNumber = stockMovement.CertificateNumber,
                        HeatsText = stockMovement.HeatsText,

                        Quantity = stockMovement.Quantity,
                        Length = stockMovement.Length,
                        Width = stockMovement.Width,
                        Weight = stockMovement.Weight,

                        Amount = stockMovement.StockArticle.GetStockArticleAmount(stockMovement.Quantity, stockMovement.Price),

                        Price = stockMovement.Price,
                        IsFixedPrice = stockMovement.IsFixedPrice,

                        Projects = stockMovement.Projects?.Select(x => StockMovementProjectMapper.ToDto.StockMovementProject(x) as StockMovementProjectDto).ToList()
                    };
                }

                // Null only when the movement passed in was null.
                return stockMovementDto;
            }
        }
    }
}
