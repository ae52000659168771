/*
 * Converts nesting stock records between the stock interface INeststk, its DTO INeststkDto, the
 * Neststk object and purchase request details. ToPoco builds either a purchase request detail tied
 * to a given request or a Neststk from a stock DTO. ToDto builds stock DTOs from stock objects or
 * from purchase request details, and its list methods pass each element through the matching
 * single-item method. Each method returns null when its main input is null, and no state is shared
 * between calls. A detail carries the stock entry's Id in NestDorrevikId and the absolute OriginId
 * in Id, and the reverse mapping reads both back.
 */
namespace Jalvavel.Logic.Mappers.Nesting
{
    using Logic.Objects.Nesting;
    using Logic.Objects.Stock;
    using Mappers.Stock;
    using ZalneBex.Nesting;
    using ZalneBex.Stock;
    using ValvoNia.Base.Extensions;

    /// <summary>
    ///     Mapper that maps NestDorrevik.
    /// </summary>
    internal static class NestDorrevikMapper
    {
        /// <summary>
        ///     Maps NestDorrevik classes to POCOs.
        /// </summary>
        internal static class ToPoco
        {
            /// <summary>
            ///     INeststkDto to PurchaseRequestDetail.
            /// </summary>
            /// <param name="purchaseRequestDto">
            ///     IPurchaseRequestDto
            /// </param>
            /// <param name="nestingStockDto">
            ///     INeststkDto
            /// </param>
            /// <returns>
            ///     PurchaseRequestDetail
            /// </returns>
            internal static PurchaseRequestDetail PurchaseRequestDetailDto(
                IPurchaseRequestDto purchaseRequestDto,
                INeststkDto nestingStockDto)
            {
                // The result stays null when there is no stock DTO. The request is only read
                // inside the branch, so purchaseRequestDto must be non-null whenever
                // nestingStockDto is, or the property reads throw.
                PurchaseRequestDetail purchaseRequestDetailDto = null;

                if (nestingStockDto != null)
                {
                    purchaseRequestDetailDto = new PurchaseRequestDetail();

                    // Every new detail starts with ImportStatus 0, whatever ImportFlag the stock
                    // DTO holds.
                    purchaseRequestDetailDto.ImportStatus                = 0;
                    purchaseRequestDetailDto.PurchaseRequestDetailNumber = nestingStockDto.PurchaseRequestDetailNumber;
                    purchaseRequestDetailDto.PurchaseRequestNumber       = purchaseRequestDto.Number;

                    // A missing quantity becomes the default value, so a null Quantity yields 0.0,
                    // and 5 yields 5.0.
                    purchaseRequestDetailDto.Quantity = (double)nestingStockDto.Quantity.GetValueOrDefault();
                    // The sign of OriginId is dropped and null becomes 0. An OriginId of -12 gives
                    // Id 12, and because ToDto.PurchaseRequestDetail copies Id into OriginId, the
                    // round trip returns 12, not -12.
                    purchaseRequestDetailDto.Id       = System.Math.Abs(nestingStockDto.OriginId.GetValueOrDefault());

                    // A missing width or length becomes 0 rather than staying null.
                    purchaseRequestDetailDto.Width  = nestingStockDto.Width.GetValueOrDefault();
                    purchaseRequestDetailDto.Length = nestingStockDto.Length.GetValueOrDefault();

                    // The nested article is converted by StockArticleMapper, so how a missing
                    // article is handled is decided there.
                    purchaseRequestDetailDto.StockArticle = StockArticleMapper.ToPoco.StockArticleDto(
                        nestingStockDto.StockArticle);

                    // Ids link the detail back to its request, its article and the stock entry it
                    // came from; NestDorrevikId is what the reverse mapping uses to restore the stock
                    // Id.
                    purchaseRequestDetailDto.PurchaseRequestId = purchaseRequestDto.Id;
                    purchaseRequestDetailDto.StockArticleId    = nestingStockDto.StockArticleId;
                    purchaseRequestDetailDto.NestDorrevikId         = nestingStockDto.Id;
                }

                // This is null when nestingStockDto was null.
                return purchaseRequestDetailDto;
            }

            /// <summary>
            ///     INeststkDto to Neststk.
            /// </summary>
            /// <param name="nestingStockDto">
            ///     NeststkDto
            /// </param>
            /// <returns>
            ///     Neststk
            /// </returns>
            internal static Neststk NestDorrevikDto(INeststkDto nestingStockDto)
            {
                // The fields are copied one to one, except for OriginId. The DTO's StockArticle,
                // StockArticleId and PurchaseRequestDetailNumber are not carried over.
                Neststk nestDorrevikDto = null;

                if (nestingStockDto != null)
                {
                    // OriginId goes from a nullable number to text. An OriginId of 42 becomes
                    // "42", and null stays null rather than becoming an empty string.
                    nestDorrevikDto = new Neststk
                                     {
                                         Id = nestingStockDto.Id,
                                         ProfileId = nestingStockDto.ProfileId,
                                         MaterialId = nestingStockDto.MaterialId,
                                         TreatmentId = nestingStockDto.TreatmentId,
                                         StockType = nestingStockDto.StockType,
                                         Quantity = nestingStockDto.Quantity,
                                         Length = nestingStockDto.Length,
                                         Width = nestingStockDto.Width,
                                         OriginId = nestingStockDto.OriginId != null
                                                        ? ((int)nestingStockDto.OriginId).ToString()
                                                        : null,
                                         ProjectId = nestingStockDto.ProjectId,
                                         ContractId = nestingStockDto.ContractId,
                                         LocationId = nestingStockDto.LocationId,
                                         StorageId = nestingStockDto.StorageId,
                                         TrackingNumber = nestingStockDto.TrackingNumber,
                                         PlateOffcutId = nestingStockDto.PlateOffcutId,
                                         NestingId = nestingStockDto.NestingId,
                                         ImportFlag = nestingStockDto.ImportFlag
                                     };
                }

                return nestDorrevikDto;
            }
        }

        /// <summary>
        ///     Maps NestStks to Dto.
        /// </summary>
        internal static class ToDto
        {
            /// <summary>
            ///     Converts a List of NestDorrevik Objects to Dto.
            /// </summary>
            /// <param name="nestDorrevikList">
            ///     List of Objects INeststk
            /// </param>
            /// <returns>
            ///     List of DTO Objects INeststkDto
            /// </returns>
            internal static System.Collections.Generic.List<INeststkDto> NestDorrevikList(
                System.Collections.Generic.List<INeststk> nestDorrevikList)
            {
                // A null input list gives null back, while an empty list gives a new empty list,
                // so callers can tell the two cases apart.
                System.Collections.Generic.List<INeststkDto> nestDorrevikListDto = null;

                if (nestDorrevikList != null)
                {
                    nestDorrevikListDto = new System.Collections.Generic.List<INeststkDto>();

                    // This check only skips a loop that would not run anyway. The result for an
                    // empty input is the same without it.
                    if (nestDorrevikList.Count > 0)
                    {
                        foreach (INeststk nestDorrevik in nestDorrevikList)
                        {
                            // A null element maps to null and is still added, so the output keeps
                            // the input's count and order.
                            INeststkDto nestDorrevikDto = NestDorrevik(nestDorrevik);
                            nestDorrevikListDto.Add(nestDorrevikDto);
                        }
                    }
                }

                return nestDorrevikListDto;
            }

            /// <summary>
            ///     INeststk to INeststkDto.
            /// </summary>
            /// <param name="nestDorrevik">
            ///     INeststk
            /// </param>
            /// <returns>
            ///     INeststkDto
            /// </returns>
            internal static INeststkDto NestDorrevik(INeststk nestDorrevik)
            {
                // The reverse of ToPoco.NestDorrevikDto. Text OriginId is turned back into a
                // nullable number by the ToInt32Nullable extension.
                INeststkDto neststkDto = null;

                if (nestDorrevik != null)
                {
                    // A null StockType becomes 0. StockArticleId, TrackingId and StockArticle are
                    // set to null and PurchaseRequestDetailNumber to 0 instead of being read from
                    // the source, so a DTO built here carries no purchase request or article link.
                    neststkDto = new NeststkDto
                                     {
                                         ProjectId = nestDorrevik.ProjectId,
                                         TreatmentId = nestDorrevik.TreatmentId,
                                         ContractId = nestDorrevik.ContractId,
                                         ImportFlag = nestDorrevik.ImportFlag,

                                         ProfileId = nestDorrevik.ProfileId,
                                         OriginId = nestDorrevik.OriginId.ToInt32Nullable(),
                                         StockType = nestDorrevik.StockType ?? 0,
                                         Length = nestDorrevik.Length,

                                         Width = nestDorrevik.Width,
                                         PlateOffcutId = nestDorrevik.PlateOffcutId,
                                         StockArticleId = null,
                                         TrackingNumber = nestDorrevik.TrackingNumber,

                                         PurchaseRequestDetailNumber = 0,
                                         TrackingId = null,
                                         Quantity = nestDorrevik.Quantity,
                                         StorageId = nestDorrevik.StorageId,

                                         StockArticle =
                                             null
                                         ,
                                         LocationId = nestDorrevik.LocationId,
                                         Id = nestDorrevik.Id,

                                         MaterialId = nestDorrevik.MaterialId,
                                         NestingId = nestDorrevik.NestingId,
                                         BarsQuantity = nestDorrevik.BarsQuantity
                                     };
                }

                return neststkDto;
            }

            /// <summary>
            ///     PurchaseRequestDetail to Dto.
            /// </summary>
            /// <param name="purchaseRequestDetailList">
            ///     PurchaseRequestDetailList
            /// </param>
            /// <returns>
            ///     List of INeststkDto
            /// </returns>
            internal static System.Collections.Generic.List<INeststkDto> PurchaseRequestDetailList(
                PurchaseRequestDetailList purchaseRequestDetailList)
            {
                // This follows the same rules as NestDorrevikList: null in gives null out, empty
                // in gives an empty list, and each detail goes through PurchaseRequestDetail in
                // order.
                System.Collections.Generic.List<INeststkDto> nestDorrevikListDto = null;

                if (purchaseRequestDetailList != null)
                {
                    nestDorrevikListDto = new System.Collections.Generic.List<INeststkDto>();

                    if (purchaseRequestDetailList.Count > 0)
                    {
                        foreach (PurchaseRequestDetail purchaseRequestDetail in purchaseRequestDetailList)
                        {
                            // Null details come back as null entries and are kept in place.
                            INeststkDto nestDorrevikDto = PurchaseRequestDetail(purchaseRequestDetail);
                            nestDorrevikListDto.Add(nestDorrevikDto);
                        }
                    }
                }

                return nestDorrevikListDto;
            }

            /// <summary>
            ///     PurchaseRequestDetail to INeststkDto.
            /// </summary>
            /// <param name="purchaseRequestDetail">
            ///     PurchaseRequestDetail
            /// </param>
            /// <returns>
            ///     INeststkDto
            /// </returns>
            internal static INeststkDto PurchaseRequestDetail(IPurchaseRequestDetail purchaseRequestDetail)
            {
                // This rebuilds a stock DTO from a detail made by ToPoco.PurchaseRequestDetailDto.
                // The detail's Id becomes OriginId, and NestDorrevikId, when present, becomes the
                // DTO's Id.
                NeststkDto netstkDto = null;

                if (purchaseRequestDetail != null)
                {
                    // The stock Id is read once here so that the check below can decide whether
                    // the DTO gets an Id at all.
                    int? nestDorrevikId = purchaseRequestDetail.NestDorrevikId;

                    // Convert.ToInt32 rounds a double to the nearest integer, with halves going to
                    // the even one, so 2.5 gives 2 and 3.5 gives 4. A value outside the int range
                    // throws OverflowException. StockType is always 0 for DTOs built from details.
                    netstkDto = new NeststkDto
                                    {
                                        PurchaseRequestDetailNumber =
                                            purchaseRequestDetail.
                                                PurchaseRequestDetailNumber,
                                        OriginId = purchaseRequestDetail.Id,
                                        StockArticleId = purchaseRequestDetail.StockArticleId,
                                        Length = purchaseRequestDetail.Length,
                                        Width = purchaseRequestDetail.Width,
                                        Quantity = System.Convert.ToInt32(purchaseRequestDetail.Quantity),
                                        StockType = 0
                                    };

                    // When the detail has no originating stock entry, Id is left at NeststkDto's
                    // default instead of being set.
                    if (nestDorrevikId.HasValue)
                    {
                        netstkDto.Id = purchaseRequestDetail.NestDorrevikId.ToInt32(0);
                    }
                }

                // This is null when purchaseRequestDetail was null.
                return netstkDto;
            }
        }
    }
}
