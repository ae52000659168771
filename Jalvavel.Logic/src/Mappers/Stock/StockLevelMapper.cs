/*
 * Converts stock level records and stock level filters between DTO and POCO forms.
 * ToPoco.StockLevelDto and ToDto.StockLevel copy the plain quantity, size and id fields themselves
 * and pass each nested object to its own mapper. ToDto.StockLevelList runs ToDto.StockLevel on
 * every item of a list. The two directions are not symmetric: ToPoco takes ContractId and
 * ProjectId from the mapped nested objects and does not read HeatsText, StockLevelDataType or the
 * certificate fields, while ToDto writes those four fields and sets no ContractId or ProjectId.
 * Every method here returns null for a null input.
 */
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Nesting;
using Jalvavel.Logic.Mappers.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using System.Collections.Generic;

namespace Jalvavel.Logic.Mappers.Stock
{
    /// <summary>
    /// Holds no state; the nested ToPoco and ToDto classes only name the direction of conversion.
    /// </summary>
    internal static class StockLevelMapper
    {
        internal static class ToPoco
        {
            /// <summary>
            /// Builds a StockLevel from a DTO: nested objects first, then scalar fields, then the
            /// contract and project ids taken from the nested objects already mapped.
            /// </summary>
            internal static IStockLevel StockLevelDto(StockLevelDto stockLevelDto)
            {
                IStockLevel retVal = null;
                if (stockLevelDto != null)
                {
                    retVal = new StockLevel();

                    // Each nested object goes through its own mapper, so how a null nested value
                    // is handled depends on that mapper.
                    retVal.Tracking = TrackingMapper.ToPoco.TrackingDto(stockLevelDto.Tracking);
                    retVal.PlateOffcut = PlateOffcutMapper.ToPoco.PlateOffcutDto(stockLevelDto.PlateOffcut);
                    retVal.Location = Base.LocationMapper.ToPoco.LocationDto(stockLevelDto.Location);
                    retVal.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(stockLevelDto.StockArticle);
                    retVal.Contract = ContractMapper.ToPoco(stockLevelDto.Contract);
                    // The six quantity fields are copied as they are; none is recomputed from the
                    // others here.
                    retVal.TrackingId = stockLevelDto.TrackingId;
                    retVal.UniqueBookingId = stockLevelDto.UniqueBookingId;
                    retVal.AvailableQuantity = stockLevelDto.AvailableQuantity;
                    retVal.StockQuantity = stockLevelDto.StockQuantity;
                    retVal.BookedQuantity = stockLevelDto.BookedQuantity;
                    retVal.OrderedQuantity = stockLevelDto.OrderedQuantity;
                    retVal.PurchReqQuantity = stockLevelDto.PurchReqQuantity;
                    retVal.OptionQuantity = stockLevelDto.OptionQuantity;

                    retVal.Length = stockLevelDto.Length;
                    retVal.LocationId = stockLevelDto.LocationId;
                    
                    retVal.StockArticleId = stockLevelDto.StockArticleId;
                    retVal.Width = stockLevelDto.Width;
                    retVal.PlateOffcutId = stockLevelDto.PlateOffcutId;
                    // ContractId comes from the mapped Contract rather than from the DTO, so a DTO
                    // whose Contract is null always yields a null ContractId.
                    retVal.ContractId = retVal.Contract?.Id;

                    // Project is mapped last because ProjectId on the next line reads it; with a
                    // null Project, ProjectId becomes null.
                    retVal.Project = ProjectMapper.ToPoco(stockLevelDto.Project);
                    retVal.ProjectId = retVal.Project?.Id;
                }
                return retVal;
            }

            /// <summary>
            /// Copies every filter criterion one to one; no field is checked, defaulted or derived.
            /// </summary>
            internal static StockLevelFilter StockLevelFilterDto(IStockLevelFilterDto stockLevelFilterDto)
            {
                StockLevelFilter retVal = null;
                if (stockLevelFilterDto != null)
                {
                    retVal = new StockLevelFilter();
                    retVal.StorageId = stockLevelFilterDto.StorageId;
                    retVal.LocationId = stockLevelFilterDto.LocationId;
                    retVal.ProjectId = stockLevelFilterDto.ProjectId;
                    retVal.ContractId = stockLevelFilterDto.ContractId;
                    retVal.StorageDetail = stockLevelFilterDto.StorageDetail;
                    retVal.TrackingDetail = stockLevelFilterDto.TrackingDetail;
                    retVal.ProjectManagerDetail = stockLevelFilterDto.ProjectManagerDetail;
                    retVal.Unbooked = stockLevelFilterDto.Unbooked;
                    retVal.TrackingNumber = stockLevelFilterDto.TrackingNumber;
                    retVal.DestockPurpose = stockLevelFilterDto.DestockPurpose;
                    retVal.StockArticleIds = stockLevelFilterDto.StockArticleIds;
                    retVal.MaterialEquivalence = stockLevelFilterDto.MaterialEquivalence;
                    retVal.ProfileEquivalence = stockLevelFilterDto.ProfileEquivalence;
                    retVal.MaterialId = stockLevelFilterDto.MaterialId;
                    retVal.ProfileId = stockLevelFilterDto.ProfileId;
                    retVal.TreatmentId = stockLevelFilterDto.TreatmentId;
                    retVal.CompanyId = stockLevelFilterDto.CompanyId;
                    // Length, Width and Tolerance pass through unchanged; any use of Tolerance
                    // against Length or Width happens where the filter is applied.
                    retVal.Length= stockLevelFilterDto.Length;
                    retVal.Width= stockLevelFilterDto.Width;
                    retVal.Tolerance= stockLevelFilterDto.Tolerance;
                    retVal.DateTime = stockLevelFilterDto.DateTime;
                    retVal.PlateOffcutId = stockLevelFilterDto.PlateOffcutId;
                }
                return retVal;
            }
        }

        internal static class ToDto
        {
            /// <summary>
            /// Builds a StockLevelDto from a POCO, also writing HeatsText, StockLevelDataType and
            /// the certificate fields that the ToPoco direction never reads.
            /// </summary>
            internal static StockLevelDto StockLevel(IStockLevel stockLevel)
            {
                StockLevelDto retVal = null;
                if (stockLevel != null)
                {
                    retVal = new StockLevelDto();

                    retVal.Tracking = TrackingMapper.ToDto.Tracking(stockLevel.Tracking);
                    retVal.PlateOffcut = PlateOffcutMapper.ToDto.PlateOffcut(stockLevel.PlateOffcut);
                    retVal.Location = LocationMapper.ToDto.Location(stockLevel.Location);
                    retVal.StockArticle = StockArticleMapper.ToDto.StockArticle(stockLevel.StockArticle);
                    retVal.TrackingId = stockLevel.TrackingId;
                    retVal.UniqueBookingId = stockLevel.UniqueBookingId;
                    retVal.AvailableQuantity = stockLevel.AvailableQuantity;
                    retVal.StockQuantity = stockLevel.StockQuantity;
                    retVal.BookedQuantity = stockLevel.BookedQuantity;
                    retVal.OrderedQuantity = stockLevel.OrderedQuantity;
                    retVal.PurchReqQuantity = stockLevel.PurchReqQuantity;
                    retVal.OptionQuantity = stockLevel.OptionQuantity;

                    retVal.HeatsText = stockLevel.HeatsText;
                    retVal.Length = stockLevel.Length;
                    retVal.LocationId = stockLevel.LocationId;

                    retVal.StockArticleId = stockLevel.StockArticleId;
                    retVal.Width = stockLevel.Width;
                    retVal.PlateOffcutId = stockLevel.PlateOffcutId;
                    retVal.StockLevelDataType = stockLevel.StockLevelDataType;
                    retVal.CertificateNumber = stockLevel.CertificateNumber;
                    retVal.CertificateTypeText = stockLevel.CertificateTypeText;

                    // The "as" casts turn the interface results into concrete DTOs; a result of
                    // any other type becomes null here instead of throwing.
                    retVal.Project = ProjectMapper.ToDto(stockLevel.Project) as ProjectDto;
                    retVal.Contract = ContractMapper.ToDto(stockLevel.Contract) as ContractDto;
                }
                return retVal;
            }

            /// <summary>
            /// Returns null for a null list; otherwise returns a new list with one entry per item,
            /// in the same order.
            /// </summary>
            internal static List<IStockLevelDto> StockLevelList(StockLevelList stockLevelList)
            {
                List<IStockLevelDto> retVal = null;
                if (stockLevelList != null)
                {
                    retVal = new List<IStockLevelDto>();
                    // The loop variable is typed StockLevel, so each item is cast to that class;
                    // an item of another type would throw InvalidCastException.
                    foreach (StockLevel stockLevel in stockLevelList)
                    {
                        // This calls the StockLevel method of this class, not a constructor; a
                        // null item adds a null entry rather than being skipped.
                        StockLevelDto stockLevelDto = StockLevel(stockLevel);
                        retVal.Add(stockLevelDto);
                    }
                }
                return retVal;
            }
        }
    }
}
