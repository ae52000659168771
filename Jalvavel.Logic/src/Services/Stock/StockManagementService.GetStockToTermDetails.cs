/*
 * Provides stock-management service operations: building one article's stock-to-term details over
 * a range of analysis weeks, fetching stock levels with bookings, completing stock articles before
 * creation, and loading suppliers. GetStockToTermDetails checks the request against the company's
 * configured analysis week. It can reuse GetStockToTerm for the current quantity and weekly
 * figures, then adds incoming orders and bookings from the stock management repository, weighting
 * bookings when asked. PrepareStockArticles changes each article in the list in place: it attaches
 * looked-up profile, material and treatment objects, fills a valuation unit and builds a name
 * whose parts are joined with '¤'. The two lookup methods map repository results to DTOs and
 * return a null repository result as null.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Configuration;
using Jalvavel.Logic.Mappers.Base;
using Jalvavel.Logic.Mappers.Stock;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Exceptions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using ValvoNia.Base.Extensions;
using ZalneBex.Base;
using ZalneBex.Enums;
using ZalneBex.ProjectManager;
using ZalneBex.Stock;
using Jalvavel.Logic.Services.Base;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockManagementService : ServiceBase, IStockManagementService
    {
        /// <summary>
        /// Returns null when the current figures are skipped or empty and there are no incoming
        /// orders or bookings. Otherwise the result combines the first stock-to-term item with the
        /// mapped incoming orders and bookings.
        /// </summary>
        public IStockToTermDetailsResultDto GetStockToTermDetails(StockToTermDetailsRequestDto sttDetailsRequest, int langNumber)
        {
            if (sttDetailsRequest == null)
            {
                throw new ArgumentNullException(nameof(sttDetailsRequest));
            }

            if (sttDetailsRequest.StockArticleId <= 0)
            {
                throw new ArgumentOutOfRangeException(nameof(sttDetailsRequest.StockArticleId));
            }

            if (sttDetailsRequest.Length < 0)
            {
                throw new ArgumentOutOfRangeException(nameof(sttDetailsRequest.Length));
            }

            // Only the dates are compared, so a start and end on the same calendar day at
            // different times is rejected.
            if (sttDetailsRequest.DateStart.Date >= sttDetailsRequest.DateEnd.Date)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.InvalidInput,
                    $"Invalid parameter(s): DateStart: {sttDetailsRequest.DateStart}, DateEnd {sttDetailsRequest.DateEnd}");
            }

            var firstDayOfWeek = SpConfiguration.Value.GetCompanyConfiguration(sttDetailsRequest.CompanyId).AnalysisFirstDayOfWeek;
            // Derives the weekday before the configured first day, which is the last day of an
            // analysis week. With DayOfWeek values Sunday=0 to Saturday=6, a Monday start gives
            // (1+6)%7 = 0, Sunday, and a Sunday start gives (0+6)%7 = 6, Saturday.
            var firstDayOfPeriod = ((int)firstDayOfWeek + 6) % 7;
            var lastDayOfWeek = ((DayOfWeek)firstDayOfPeriod).ToEnumType<DayOfWeek>();

            // Together with the end-day check below, this requires the range to cover whole
            // analysis weeks.
            if (sttDetailsRequest.DateStart.DayOfWeek != firstDayOfWeek)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.InvalidInput,
                    $"Invalid parameter(s): DateStart: {sttDetailsRequest.DateStart} is not first day of week");
            }

            if (sttDetailsRequest.DateEnd.DayOfWeek != lastDayOfWeek)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.InvalidInput,
                    $"Invalid parameter(s): DateEnd: {sttDetailsRequest.DateEnd} is not end day of week");
            }

            // Uses local time. The check passes only while today is no later than the last day of
            // the week starting at DateStart, so a range whose first week has fully passed is
            // refused. For example, DateStart on Monday the 3rd gives lastDay the 9th, so a call
            // on the 10th throws.
            var today = DateTime.Now.Date;
            var lastDay = sttDetailsRequest.DateStart.Date.AddDays(6);
            bool isValid = today <= lastDay;

            if (!isValid)
            {
                throw GetBusinessErrorLogicException(
                    BusinessErrorMessageEnum.InvalidInput,
                    $"Today: {today.Date} must be the first day of week and DateEnd: {lastDay} is not the end of the week.");
            }
            IStockToTermDetailsResultDto result = null;

            if (sttDetailsRequest.StockArticleId > 0)
            {
                // When RefreshCurrent is set, the current quantity, weight, threshold message and
                // weekly figures are not filled, and the result holds only the incoming data.
                if (!sttDetailsRequest.RefreshCurrent)
                {
                    // Copies the request's company, size, week range, weight flag and article into
                    // a stock-to-term request, so GetStockToTerm is queried for the same article
                    // and period.
                    var stockToTermRequest = new StockToTermRequestDto();
                    stockToTermRequest.CompanyId = sttDetailsRequest.CompanyId;
                    stockToTermRequest.Width = sttDetailsRequest.Width;
                    stockToTermRequest.Length = sttDetailsRequest.Length;
                    stockToTermRequest.DateStart = sttDetailsRequest.DateStart;
                    stockToTermRequest.DateEnd = sttDetailsRequest.DateEnd;
                    stockToTermRequest.WithWeight = sttDetailsRequest.WithWeight;
                    stockToTermRequest.StockArticleId = sttDetailsRequest.StockArticleId;
                    var items = GetStockToTerm(stockToTermRequest, -1);

                    if (items != null)
                    {
                        if (items.Any())
                        {
                            // Only the first returned item is used; a null or empty list leaves
                            // result null at this point.
                            var item = items.First();

                            result = new StockToTermDetailsResultDto();
                            result.CurrentQuantityThresholdMessage = item.CurrentQuantityThresholdMessage;
                            result.CurrentQuantity = item.CurrentQuantity;
                            result.CurrentWeight = item.CurrentWeight;
                            result.Weeks = item.Weeks;
                        }
                    }
                }

                // Orders and bookings are fetched whether or not the current figures were loaded,
                // filtered by company, article, date range, length and width.
                var incomingOrders = stockManagementRepository.GetOrdersForStockToTerm(sttDetailsRequest.CompanyId, sttDetailsRequest.StockArticleId, sttDetailsRequest.DateStart, sttDetailsRequest.DateEnd, sttDetailsRequest.Length, sttDetailsRequest.Width);

                var incomingBookings = stockManagementRepository.GetBookingsForStockToTerm(sttDetailsRequest.CompanyId, sttDetailsRequest.StockArticleId, sttDetailsRequest.DateStart, sttDetailsRequest.DateEnd, sttDetailsRequest.Length, sttDetailsRequest.Width);

                // && binds tighter than ||, so this holds when either list is non-null and
                // non-empty.
                if (incomingOrders != null && incomingOrders.Any() || (incomingBookings != null && incomingBookings.Any()))
                {
                    // result is still null here when the current figures were skipped or came back
                    // empty.
                    if (result == null)
                    {
                        result = new StockToTermDetailsResultDto();
                    }

                    // The identifying fields are set only in this branch, so a result built solely
                    // from the current figures carries none of them.
                    result.StockArticleId = sttDetailsRequest.StockArticleId;
                    result.Length = sttDetailsRequest.Length;
                    result.Width = sttDetailsRequest.Width;

                    // A null repository list maps to null, while an empty one still goes through
                    // the mapper.
                    result.IncomingOrders = incomingOrders != null ? OrderMapper.ToIncomingOrderInfoDtos(incomingOrders) : null;

                    result.IncomingBookings = incomingBookings != null ? BookingMapper.ToIncomingBookingInfoDtos(incomingBookings) : null;

                    if (result.IncomingBookings?.Any() == true)
                    {
                        // Each booking's weight is the piece weight times the booked quantity; for
                        // example, a piece weight of 12.5 and a quantity of 4 gives 50.
                        if (sttDetailsRequest.WithWeight)
                        {
                            var stockArticles = stockArticleRepository.GetStockArticles(
                                new HashSet<int> { sttDetailsRequest.StockArticleId },
                                false);

                            var stockArticle = stockArticles?.First();

                            // If the article is not found, the booking weights are left as the
                            // mapper set them.
                            if (stockArticle != null)
                            {
                                // The piece weight depends only on the article, length and width,
                                // so it is computed once and applied to every booking.
                                var pieceWeight = HelperStock.GetStockArticleWeight(StockArticleMapper.ToDto.StockArticle(stockArticle), sttDetailsRequest.Length, sttDetailsRequest.Width);

                                foreach (var dr in result.IncomingBookings)
                                {
                                    dr.Weight = pieceWeight.ToDouble(0d) * dr.Quantity;
                                }
                            }
                        }
                    }
                }
            }

            return result;
        }


        /// <summary>
        /// Converts the filter to its persistence form, queries the repository and maps each stock
        /// level back to a DTO. A null repository result is returned as null rather than as an
        /// empty list.
        /// </summary>
        public List<IStockLevelDto> GetStockLevelsAndBookingsByStaIds(IStockLevelFilterDto stockLevelFilter)
        {
            var filter = StockLevelMapper.ToPoco.StockLevelFilterDto(stockLevelFilter);
            var stockLevel = this.stockManagementRepository.GetStockLevelsAndBookingsByStaIds(filter);
            if (stockLevel == null)
            {
                return null;
            }

            return stockLevel.Select(sl => StockLevelMapper.ToDto.StockLevel(sl)).ToList<IStockLevelDto>();
        }

        /// <summary>
        /// Enriches every article in the list in place and sets its Name. A missing profile or
        /// material, a failed profile check, or an article without profile plus material, ProductId
        /// or PceId stops the loop with an exception, and articles already processed stay modified.
        /// </summary>
        public void PrepareStockArticles(IStockArticleKeyList stockArticleToCreateKeyList)
        {
            if (stockArticleToCreateKeyList == null)
            {
                throw new ArgumentNullException(nameof(stockArticleToCreateKeyList));
            }

            // Read once before the loop and used as the fallback valuation unit for profile and
            // product articles.
            var defaultValuationUnitId = SpConfiguration.Value.GeneralConfiguration.DefaultValuationProfileUnit;

            foreach (IStockArticle stockArticle in stockArticleToCreateKeyList)
            {
                string name = null;

                // Branch order decides the article kind: profile plus material is tried first,
                // then ProductId, then PceId.
                if (stockArticle.ProfileId > 0 && stockArticle.MaterialId > 0)
                {
                    // récuperation du profil en Personal Object.
                    var profil = baseInfoService.Value.GetProfilePOCO((int)stockArticle.ProfileId);

                    if (profil == null)
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidParameterError, $"Profile {stockArticle.ProfileId} not found.");
                    }

                    // For these categories H must be at least B; equal values pass.
                    if (profil.Category == ValvoNia.Base.Enums.Profile_Category.PROTECTED_ANGLE || profil.Category == ValvoNia.Base.Enums.Profile_Category.LAMINATED || profil.Category == ValvoNia.Base.Enums.Profile_Category.COMPUTED)
                    {
                        if (profil.H < profil.B)
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidInput, $"The x value \"{profil.H}\" of the profile ain't greater then its y value \"{profil.B}\"");
                        }
                    }

                    var stockUnit = SpConfiguration.Value.GeneralConfiguration.DefaultStockUnit;
                    // The profile's unit must equal the configured default stock unit, or the
                    // article is rejected.
                    if (profil.Unit != stockUnit)
                    {
                        throw new LogicException(
                            ErrorCode.InvalidParameter,
                            null,
                            $"The Unit Of The profil \"{profil.Unit}\" Is Not The Unit Of The Stock Article \"{stockUnit}\"",
                            null);
                    }

                    //récupération du matériau en Personal Object.
                    var mat = baseInfoService.Value.GetMaterialsByIdsPOCO(
                        new HashSet<int>
                        {
                            stockArticle.MaterialId.GetValueOrDefault()
                        },
                        false)?.FirstOrDefault();


                    if (profil != null)
                    {

                        if (mat != null)
                        {
                            stockArticle.Profile = profil;
                            // The name starts as the profile name and material name joined by '¤';
                            // for example, profile "P1" and material "M2" give "P1¤M2".
                            name = String.Format("{0}¤{1}", profil.Name, mat.Name);
                            stockArticle.Material = mat;
                        }
                        else
                        {
                            throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidParameterError, "Material not found.");
                        }
                    }
                    else
                    {
                        throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.InvalidParameterError, "Material not found.");
                    }

                    // Treatment and painting names are appended only when the lookup finds them,
                    // and an unknown id is skipped without error. Only the treatment object is
                    // attached to the article; the painting adds its name alone.
                    if (stockArticle.TreatmentId > 0)
                    {
                        var treatment = baseInfoService.Value.GetTreatmentPOCO((int)stockArticle.TreatmentId);
                        if (treatment != null)
                        {
                            stockArticle.Treatment = treatment;
                            name += "¤" + treatment.Name;
                        }
                    }

                    if (stockArticle.PaintingId > 0)
                    {
                        var painting = baseInfoService.Value.GetPaintingPOCO((int)stockArticle.PaintingId);
                        if (painting != null)
                        {
                            name += "¤" + painting.Name;
                        }
                    }

                    // A null or non-positive valuation unit is replaced by the configured default.
                    if (stockArticle.ValuationUnitId.GetValueOrDefault() <= 0)
                    {
                        stockArticle.ValuationUnitId = defaultValuationUnitId;
                    }
                }
                else if (stockArticle.ProductId > 0)
                {
                    var prod = baseInfoService.Value.GetProductByIdsPOCO(
                        new HashSet<int>
                        {
                            stockArticle.ProductId.GetValueOrDefault()
                        })?.FirstOrDefault();

                    if (prod != null)
                    {
                        // name is null at this point, and C# string concatenation treats null as
                        // empty, so name becomes just the product name.
                        name += prod.Name;
                        // The valuation unit falls back first to the product's unit, then to the
                        // configured default.
                        if (stockArticle.ValuationUnitId.GetValueOrDefault() <= 0)
                        {
                            stockArticle.ValuationUnitId = prod.UnitId;
                        }
                        if (stockArticle.ValuationUnitId.GetValueOrDefault() <= 0)
                        {
                            stockArticle.ValuationUnitId = defaultValuationUnitId;
                        }
                    }
                }
                else if (stockArticle.PceId > 0)
                {
                    var pce = projectManagerService.Value.GetPartPOCO(stockArticle.PceId.GetValueOrDefault());
                    // If the lookup returns null, name stays null, and the article's Name is set
                    // to null at the end of the loop.
                    if (pce != null)
                    {
                        name += pce.Name;
                    }
                }
                else
                {
                    throw new LogicException(ErrorCode.DataIntegrity, null, "ProductId != 0", null);
                }

                // A value can still be missing here, for example for a PceId article that arrived
                // without one. A non-null value of 0 or less is not replaced at this step.
                if (!stockArticle.ValuationUnitId.HasValue)
                {
                    // The null-conditional chain with ?? 0 makes a missing configuration yield 0,
                    // which is stored but triggers no unit lookup.
                    var defaultValuationUnitIdValue =
                        SpConfiguration.Value
                            ?.GeneralConfiguration
                            ?.DefaultValuationProfileUnit
                        ?? 0;

                    stockArticle.ValuationUnitId = defaultValuationUnitIdValue;
                    if (defaultValuationUnitIdValue > 0)
                    {
                        // Takes the value of the first entry the unit lookup returns and maps it
                        // into the article's ValuationUnit.
                        var unitPoco = baseInfoService.Value.GetUnitByIds(
                                new HashSet<int>
                                {
                                    stockArticle.ValuationUnitId.Value
                                })?
                            .First().Value;
                        if (unitPoco != null)
                        {
                            stockArticle.ValuationUnit = UnitMapper.ToPoco.UnitDto(unitPoco);
                        }
                    }
                }

                // Name is overwritten for every article, and is set to null when no part name was
                // found.
                stockArticle.Name = name;
            }
        }

        /// <summary>
        /// Returns the repository's suppliers mapped to DTOs, or null when the repository returns
        /// null.
        /// </summary>
        public List<ISupplierDto> GetSuppliers(HashSet<int> supIds)
        {
            var suppliers = this.stockManagementRepository.GetSuppliers(supIds);
            if (suppliers == null)
            {
                return null;
            }

            return SupplierMapper.ToDto(suppliers);
        }
    }
}
