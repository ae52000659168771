/*
 * Builds a week-by-week stock projection for stock articles over a requested date range. It first
 * checks that the range starts on the company's configured first weekday, ends on the weekday
 * before it, and that its first week is not already over. It then finds the stock articles, either
 * by one id or by filter criteria, and asks the repository for stock level rows for those articles
 * and the requested dimensions. The rows are walked in order and grouped into one result per
 * article, length and width, each with a current quantity and per-week delivered, booked and
 * running final quantities. Finally, translated messages are attached wherever a quantity falls
 * below a configured minimum or rises above a maximum.
 */
using ValvoNia.Base.Extensions;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Stock;
using ZalneBex.Enums;
using ZalneBex.Enums.Base;
using ZalneBex.Enums.Stock;
using ZalneBex.Stock;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Jalvavel.Logic.Services.Stock
{
    partial class StockManagementService
    {
        #region IStockManagementService Members

        /// <summary>
        /// Returns an empty list when no stock articles match or the repository yields no rows;
        /// langNumber is only passed on to the translation lookups for the threshold messages.
        /// </summary>
        public List<IStockToTermDto> GetStockToTerm(IStockToTermRequestDto stockToTermRequest, int langNumber = -1)
        {
            DayOfWeek firstDayofWeek = SpConfiguration.Value.GetCompanyConfiguration(stockToTermRequest.CompanyId).AnalysisFirstDayOfWeek;
            // The last weekday is the one just before the first, wrapping around: a Monday start
            // (1) gives (1 + 6) % 7 = 0, Sunday, and a Sunday start (0) gives 6, Saturday.
            DayOfWeek lastDayOfWeek = (((int)firstDayofWeek + 6) % 7).ToEnumType<DayOfWeek>();
            // Equal start and end dates are rejected too, because the comparison uses >= on the
            // date parts.
            if (stockToTermRequest.DateStart.Date >= stockToTermRequest.DateEnd.Date)
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessMessage, String.Format("Impossible for the start date ({0}) to be greater than the end date ({1}).", stockToTermRequest.DateStart, stockToTermRequest.DateEnd));
            if (stockToTermRequest.DateStart.DayOfWeek != firstDayofWeek)
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessMessage, String.Format("The date entered ({0}) should be the first day of the week.", stockToTermRequest.DateStart));
            if (stockToTermRequest.DateEnd.DayOfWeek != lastDayOfWeek)
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessMessage, String.Format("The date entered ({0}) should be the last day of the week.", stockToTermRequest.DateEnd));
            // exitOfZone is the last day of the first requested week, whatever the end date is.
            DateTime enterInZone = stockToTermRequest.DateStart.Date;
            DateTime exitOfZone = enterInZone.AddDays(6);
            // The request is refused once that first week is entirely in the past: with a Monday
            // start on the 1st, exitOfZone is the 7th, so running on the 8th throws.
            if (DateTime.Now.Date > exitOfZone)
                throw GetBusinessErrorLogicException(BusinessErrorMessageEnum.BusinessMessage, String.Format("Unable to request previous weeks for stock to term, because current date ({0}) is above the end of the range ({1}).", DateTime.Now.Date, exitOfZone));

            // Product type expansion is requested only when the results are not limited to
            // products.
            ProductExpandMode productExpandMode = ProductExpandMode.None;
            if (!stockToTermRequest.OnlyProducts)
                productExpandMode = ProductExpandMode.StockArticleType;
            List<IStockArticleDto> stockArticles = null;
            // A null StockArticleId compares as not greater than zero, so both null and
            // non-positive ids fall through to the filtered search.
            if (stockToTermRequest.StockArticleId > 0)
            {
                HashSet<int> stockArticleIds = new HashSet<int>();
                stockArticleIds.Add(stockToTermRequest.StockArticleId!.Value);
                stockArticles = this.GetStockArticlesByIds(stockArticleIds, StockArticleExpandMode.None, productExpandMode);
            }
            else
            {
                // Missing filter values are passed as -1, which the lookup receives in place of an
                // id.
                stockArticles = this.GetStockArticles(stockToTermRequest.ProfileId ?? -1, stockToTermRequest.MaterialId ?? -1,
                    stockToTermRequest.TreatmentId ?? -1, -1, stockToTermRequest.ProductId ?? -1, stockToTermRequest.WithEquivalentProfile,
                    stockToTermRequest.OnlyProfiles, stockToTermRequest.OnlyProducts, null, -1, StockArticleExpandMode.None, productExpandMode);
            }
            List<IStockToTermDto> response = new List<IStockToTermDto>();
            if (stockArticles != null && stockArticles.Any())
            {
                // Only the ids of the articles found above are sent, together with the requested
                // length and width.
                List<StockLevel> stockLevels = this.stockManagementRepository.GetStockToTerm(stockToTermRequest.CompanyId, stockToTermRequest.DateStart,
                    stockToTermRequest.DateEnd, stockArticles.Select(sta => sta.Id).ToHashSet(), stockToTermRequest.Length, stockToTermRequest.Width);
                if (stockLevels != null && stockLevels.Any())
                {
                    IStockArticleDto? currentProductInfo = null;
                    IStockToTermDto? stockToTerm = null;
                    StockToTermWeekDto? stockToTermWeek = null;
                    StockToTermWeekDto? previousStockToTermWeek = null;
                    int? lastWeekNumber = null;
                    double? currentWeight = null;
                    // Grouping relies on row order: all rows for one article, length and width
                    // must be contiguous and, within them, rows of one week adjacent. A week index
                    // that reappears later in the same group would make Dictionary.Add throw. The
                    // current stock row must also come before the week rows, because the first
                    // week is seeded from CurrentQuantity when it is computed.
                    foreach (StockLevel stockLevel in stockLevels)
                    {
                        // A new group starts whenever the article, length or width changes; on the
                        // first row currentProductInfo and stockToTerm are null, so this is always
                        // true.
                        if (currentProductInfo?.Id != stockLevel.StockArticleId || stockLevel.Length != stockToTerm?.Length || stockLevel.Width != stockToTerm?.Width)
                        {
                            // The article is looked up again only when its id changes, so groups
                            // for other dimensions of the same article reuse it.
                            if (currentProductInfo?.Id != stockLevel.StockArticleId)
                                currentProductInfo = stockArticles.FirstOrDefault(sta => sta.Id == stockLevel.StockArticleId);
                            stockToTerm = new StockToTermDto()
                            {
                                StockArticle = currentProductInfo as StockArticleDto,
                                Length = stockLevel.Length,
                                Width = stockLevel.Width,
                                CurrentQuantity = 0,
                                CurrentWeight = 0,
                                Weeks = new Dictionary<int, StockToTermWeekDto>()
                            };
                            // Unit weight for this article and size, computed once per group and
                            // used as the multiplier for every weight below.
                            currentWeight = HelperStock.GetStockArticleWeight(currentProductInfo!, stockLevel.Length, stockLevel.Width);
                            response.Add(stockToTerm);
                            // Week tracking is reset so that the first week of the new group is
                            // seeded from its own current quantity and not from the previous
                            // group's last week.
                            stockToTermWeek = null;
                            previousStockToTermWeek = null;
                            lastWeekNumber = null;
                        }
                        if (stockLevel.StockLevelDataType == StockLevelDataType.CurrentStock)
                        {
                            stockToTerm.CurrentQuantity = stockLevel.StockQuantity;
                            if (stockToTermRequest.WithWeight)
                                stockToTerm.CurrentWeight = currentWeight * stockToTerm.CurrentQuantity;
                        }
                        else if (stockLevel.WeekIndex != null)
                        {
                            int weekIndex = stockLevel.WeekIndex.Value;
                            // A change of week index opens a new week entry, and the finished week
                            // becomes the base for the running total.
                            if (lastWeekNumber != weekIndex)
                            {
                                lastWeekNumber = weekIndex;
                                //new week
                                previousStockToTermWeek = stockToTermWeek;
                                stockToTermWeek = new StockToTermWeekDto();
                                stockToTerm.Weeks.Add(weekIndex, stockToTermWeek);
                            }
                            if (stockLevel.StockLevelDataType == StockLevelDataType.QuantityToBeDelivered)
                            {
                                stockToTermWeek.QuantityToBeDelivered = stockLevel.StockQuantity;
                                if (stockToTermRequest.WithWeight)
                                    stockToTermWeek.WeightToBeDelivered = currentWeight * stockToTermWeek.QuantityToBeDelivered;
                            }
                            else if (stockLevel.StockLevelDataType == StockLevelDataType.QuantityBooked)
                            {
                                stockToTermWeek.QuantityBooked = stockLevel.StockQuantity;
                                if (stockToTermRequest.WithWeight)
                                    stockToTermWeek.WeightBooked = currentWeight * stockToTermWeek.QuantityBooked;
                            }
                            // The final quantity is rebuilt from its base on every row of the
                            // week, so the delivered and booked values are not counted twice. By
                            // the week's last row it holds base + delivered − booked. With a
                            // current quantity of 100, week 1 delivering 20 and booking 50 ends at
                            // 70, and week 2 booking 30 ends at 40.
                            if (previousStockToTermWeek != null)
                                stockToTermWeek.FinalQuantity = previousStockToTermWeek.FinalQuantity;
                            else
                                stockToTermWeek.FinalQuantity = stockToTerm.CurrentQuantity;

                            // A missing delivered or booked value counts as zero.
                            stockToTermWeek.FinalQuantity += stockToTermWeek.QuantityToBeDelivered.GetValueOrDefault() - stockToTermWeek.QuantityBooked.GetValueOrDefault();
                            if (stockToTermRequest.WithWeight)
                                stockToTermWeek.FinalWeight = currentWeight * stockToTermWeek.FinalQuantity;
                        }
                    }
                    if (response.Any())
                    {
                        Dictionary<string, string> translations = new();
                        // Thresholds are fetched only for articles that actually produced a group.
                        HashSet<int> stockArticleIds = new HashSet<int>(response.Select(st => st.StockArticle.Id));
                        List<IStorageThresholdDto> storageThresholds = GetStorageThresholds(stockToTermRequest.CompanyId, stockArticleIds);
                        if (storageThresholds != null && storageThresholds.Any())
                        {
                            foreach (IStockToTermDto stockToTermItem in response)
                            {
                                // The first threshold found for the article applies to every
                                // length and width group of that article.
                                var langs = storageThresholds.FirstOrDefault(l => l.StockArticlesId == stockToTermItem.StockArticle.Id);
                                if(langs != null)
                                {
                                    // A zero or negative minimum or maximum turns that check off,
                                    // and the minimum check wins when both could apply.
                                    if (langs.Minimum > 0 && stockToTermItem.CurrentQuantity < langs.Minimum)
                                        stockToTermItem.CurrentQuantityThresholdMessage = String.Format(GetTranslatedKey(tradService,translations, "QuantityToTermMessageUnderMinimum", langNumber), langs.Minimum);
                                    else if (langs.Maximum > 0 && stockToTermItem.CurrentQuantity > langs.Maximum)
                                        stockToTermItem.CurrentQuantityThresholdMessage = String.Format(GetTranslatedKey(tradService, translations, "QuantityToAboveMinimumMessage", langNumber), langs.Maximum);
                                    if (stockToTermItem.Weeks.Count > 0)
                                    {
                                        foreach (KeyValuePair<int, StockToTermWeekDto> stockToTermWeekItem in stockToTermItem.Weeks)
                                        { 
                                            // Each week's projected final quantity is checked
                                            // against the same limits as the current quantity.
                                            if (langs.Minimum > 0 && stockToTermWeekItem.Value.FinalQuantity < langs.Minimum)
                                                stockToTermWeekItem.Value.FinalQuantityThresholdMessage = String.Format(GetTranslatedKey(tradService, translations, "QuantityToTermMessageUnderMinimum", langNumber), langs.Minimum);
                                            else if (langs.Maximum > 0 && stockToTermWeekItem.Value.FinalQuantity > langs.Maximum)
                                                stockToTermWeekItem.Value.FinalQuantityThresholdMessage = String.Format(GetTranslatedKey(tradService, translations, "QuantityToAboveMinimumMessage", langNumber), langs.Maximum);
                                        }
                                    }
                                }
                            }  
                        }
                    }
                }
            }
            // Groups without a matching threshold are returned with no messages.
            return response;
        }

        #endregion
    }
}
