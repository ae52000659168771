/*
 * Converts bar stock feedback records between DTO and domain form. The conversions are grouped
 * into two nested classes named for the target side, so calls read as
 * FeedbackBarStockMapper.ToPoco.X or FeedbackBarStockMapper.ToDto.X. The single-record methods
 * return null for null input, and the list methods apply them per element. The two directions do
 * not copy the same fields: only DTO to domain sets OutputStockLevel, which is converted through
 * StockLevelMapper.ToPoco, and only domain to DTO sets StorageId, StorageName, LocationId and
 * LocationName. None of these fields survives a round trip.
 */
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Feedback;
using ZalneBex.Feedback;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Mappers.Feedback
{
    internal static class FeedbackBarStockMapper
    {
        /// <summary>
        /// Holds the DTO-to-domain conversions; each method is named after the DTO shape it
        /// accepts.
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            /// Copies the scalar fields as they are. The nested output stock level is the one field
            /// converted rather than copied, and it is handed to StockLevelMapper. The domain
            /// object's storage and location id and name are left unset here.
            /// </summary>
            internal static IFeedbackBarStock FeedbackBarStockDto(IFeedbackBarStockDto feedbackBarStockDto)
            {
                IFeedbackBarStock feedbackBarStock = null;
                if (feedbackBarStockDto != null)
                {
                    feedbackBarStock = new FeedbackBarStock
                    {
                        WsName = feedbackBarStockDto.WsName,
                        ProjectName = feedbackBarStockDto.ProjectName,
                        TreatmentName = feedbackBarStockDto.TreatmentName,
                        NestingName = feedbackBarStockDto.NestingName,
                        ContractName = feedbackBarStockDto.ContractName,
                        MaterialName = feedbackBarStockDto.MaterialName,
                        ProfileName = feedbackBarStockDto.ProfileName,

                        ProjectId = feedbackBarStockDto.ProjectId,
                        ContractId = feedbackBarStockDto.ContractId,
                        MaterialId = feedbackBarStockDto.MaterialId,
                        ProfileId = feedbackBarStockDto.ProfileId,
                        TreatmentId = feedbackBarStockDto.TreatmentId,

                        Message = feedbackBarStockDto.Message,
                        ProcessDateTime = feedbackBarStockDto.ProcessDateTime,
                        NestingType = feedbackBarStockDto.NestingType,
                        CompanyId = feedbackBarStockDto.CompanyId,
                        BarId = feedbackBarStockDto.BarId,
                        Length = feedbackBarStockDto.Length,
                        Width = feedbackBarStockDto.Width,
                        NestingId = feedbackBarStockDto.NestingId,
                        FfcId = feedbackBarStockDto.FfcId,
                        TrackingNumber = feedbackBarStockDto.TrackingNumber,
                        DateTime = feedbackBarStockDto.DateTime,
                        NestingTrackingNumber = feedbackBarStockDto.NestingTrackingNumber,
                        PlateOffcutId = feedbackBarStockDto.PlateOffcutId,
                        PlateOffcutName = feedbackBarStockDto.PlateOffcutName,
                        PiecesQuantityDone = feedbackBarStockDto.PiecesQuantityDone,
                        ScrapRealLength = feedbackBarStockDto.ScrapRealLength,
                        ScrapComputedLength = feedbackBarStockDto.ScrapComputedLength,
                        ScrapWidth = feedbackBarStockDto.ScrapWidth,
                        Status = feedbackBarStockDto.Status,
                        OutputStockLevel = StockLevelMapper.ToPoco.StockLevelDto(feedbackBarStockDto.OutputStockLevel),
                        ScrapStorageId = feedbackBarStockDto.ScrapStorageId,
                        ScrapLocationId = feedbackBarStockDto.ScrapLocationId,
                    };
                }
                return feedbackBarStock;
            }
            /// <summary>
            /// The null-conditional operator makes a null source return null rather than an empty
            /// list. ToList converts every element at once, and a null element becomes a null
            /// entry.
            /// </summary>
            internal static IEnumerable<IFeedbackBarStock> FeedbackBarStockList(IEnumerable<IFeedbackBarStockDto> source)
            {
                return source?.Select((dto) => FeedbackBarStockDto(dto)).ToList();
            }
        }

        /// <summary>
        /// Holds the domain-to-DTO conversions; each method is named after the domain type it
        /// accepts.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            /// Null input gives null. This direction reads the storage and location id and name,
            /// which the ToPoco direction never fills, and it does not set OutputStockLevel on the
            /// DTO.
            /// </summary>
            internal static IFeedbackBarStockDto FeedbackBarStock(IFeedbackBarStock feedbackBarStock)
            {
                IFeedbackBarStockDto feedbackBarStockDto = null;
                if (feedbackBarStock != null)
                {
                    feedbackBarStockDto = new FeedbackBarStockDto
                    {
                        WsName = feedbackBarStock.WsName,
                        ProjectName = feedbackBarStock.ProjectName,
                        TreatmentName = feedbackBarStock.TreatmentName,
                        NestingName = feedbackBarStock.NestingName,
                        ContractName = feedbackBarStock.ContractName,
                        MaterialName = feedbackBarStock.MaterialName,
                        ProfileName = feedbackBarStock.ProfileName,
                        ProjectId = feedbackBarStock.ProjectId,
                        ContractId = feedbackBarStock.ContractId,
                        MaterialId = feedbackBarStock.MaterialId,
                        ProfileId = feedbackBarStock.ProfileId,
                        TreatmentId = feedbackBarStock.TreatmentId,
                        Message = feedbackBarStock.Message,
                        ProcessDateTime = feedbackBarStock.ProcessDateTime,
                        NestingType = feedbackBarStock.NestingType,
                        CompanyId = feedbackBarStock.CompanyId,
                        BarId = feedbackBarStock.BarId,
                        Length = feedbackBarStock.Length,
                        Width = feedbackBarStock.Width,
                        NestingId = feedbackBarStock.NestingId,
                        FfcId = feedbackBarStock.FfcId,
                        TrackingNumber = feedbackBarStock.TrackingNumber,
                        DateTime = feedbackBarStock.DateTime,
                        NestingTrackingNumber = feedbackBarStock.NestingTrackingNumber,
                        StorageId = feedbackBarStock.StorageId,
                        StorageName = feedbackBarStock.StorageName,
                        LocationId = feedbackBarStock.LocationId,
                        LocationName = feedbackBarStock.LocationName,
                        PlateOffcutId = feedbackBarStock.PlateOffcutId,
                        PlateOffcutName = feedbackBarStock.PlateOffcutName,
                        ScrapRealLength = feedbackBarStock.ScrapRealLength,
                        ScrapComputedLength = feedbackBarStock.ScrapComputedLength,
                        ScrapWidth = feedbackBarStock.ScrapWidth,
                        Status = feedbackBarStock.Status,
                        ScrapStorageId = feedbackBarStock.ScrapStorageId,
                        ScrapLocationId = feedbackBarStock.ScrapLocationId,
                        PiecesQuantityDone = feedbackBarStock.PiecesQuantityDone
                    };
                }

                return feedbackBarStockDto;
            }

            /// <summary>
            /// Unlike ToPoco.FeedbackBarStockList, this method never returns null: a null source
            /// gives an empty list. A non-null source is enumerated once by AddRange, and its order
            /// is kept.
            /// </summary>
            internal static IEnumerable<IFeedbackBarStockDto> FeedbackBarStockList(IEnumerable<IFeedbackBarStock> source)
            {
                var dtos = new List<IFeedbackBarStockDto>();
                if (source != null)
                {
                    dtos.AddRange(source.Select((poco) => FeedbackBarStock(poco)));
                }

                return dtos;
            }
        }
    }
}
