/*
 * Reconciles feedback bar stock records whose automatic stock output has not yet been booked.
 * FixAutoStockOutput first marks records already in Output status as auto processed and saves them
 * in one transaction. It then destocks Pending or Novalidated records company by company, taking
 * stock from a matching booking or from the record's own output stock level, with one transaction
 * per record. RunManualAutoStockOutput splits its input between the automatic run and
 * FixAutoStockOutput and merges both result lists. ReadParameters is called with each company id
 * before that company's records are destocked.
 */
namespace Jalvavel.Logic.Services.Stock {
    using ValvoNia.Base;
    using ValvoNia.Base.Enums;
    using Jalvavel.Logic.Mappers.Feedback;
    using Jalvavel.Logic.Objects;
    using Jalvavel.Logic.Objects.Stock;
    using ZalneBex.Enums;
    using ZalneBex.Enums.Feedback;
    using ZalneBex.Feedback;
    using ZalneBex.Stock;
    using System;
    using System.Collections.Generic;
    using System.Linq;
    using System.Transactions;

    internal partial class StockMovementService : ServiceBase, IStockMovementService {
        /// <summary>
        /// Returns null when nothing produced a result, for example on null or empty input or when
        /// every destock fails. Output records are listed in the result before the destocked ones.
        /// </summary>
        public List<IAutoStockOutputResultDto> FixAutoStockOutput(List<IFeedbackBarStockDto> feedbackBarStockList) {
            Log.WriteLog(LogEventType.Information, $"StockMovementService:FixAutoStockOutput(IN):", string.Empty, string.Empty);

            List<IAutoStockOutputResultDto> result = null;

            if (feedbackBarStockList != null && feedbackBarStockList.Count > 0) {
                var sml = new StockMovementList();

                List<IFeedbackBarStockDto> fbsUpdateList = [];
                foreach (var feedbackBarStock in feedbackBarStockList.Where(fbs => fbs.Status == FeedbackBarStockStatus.Output)) {
                    // The cast requires the concrete FeedbackBarStockDto type; any other
                    // implementation throws InvalidCastException.
                    var newFeedbackBarStock = (FeedbackBarStockDto)feedbackBarStock;
                    newFeedbackBarStock.Message = $"Auto processed";

                    var tempResult = new AutoStockOutputResultDto { };
                    tempResult.Status = newFeedbackBarStock.Status;
                    tempResult.FfcId = newFeedbackBarStock.FfcId;
                    tempResult.BarId = newFeedbackBarStock.BarId;
                    tempResult.CompanyId = newFeedbackBarStock.CompanyId;
                    tempResult.Message = newFeedbackBarStock.Message;
                    newFeedbackBarStock.ProcessDateTime = DateTime.Now;

                    fbsUpdateList.Add(newFeedbackBarStock);

                    if (result is null)
                        result = [];

                    result.Add(tempResult);
                }

                if (fbsUpdateList.Count > 0) {
                    // All Output updates commit together; if UpdateFeedbackBarStocks throws,
                    // Complete is skipped and the scope rolls back.
                    using (var ts = new TransactionScope()) {
                        feedbackService.Value.UpdateFeedbackBarStocks(fbsUpdateList);
                        ts.Complete();
                    }
                }

                // Records with a CompanyId of zero or less, or with any other status, are ignored
                // and get no result entry.
                var filteredFeedbackBarStockList = feedbackBarStockList.Where(fbs => (fbs.Status == FeedbackBarStockStatus.Pending || fbs.Status == FeedbackBarStockStatus.Novalidated) && fbs.CompanyId > 0);

                foreach (var fbsGroup in filteredFeedbackBarStockList.GroupBy(fbs => fbs.CompanyId)) {
                    var trackingIdList = new HashSet<int>();

                    this.ReadParameters(fbsGroup.Key);

                    // Tracking ids are collected across the whole company group, and the set drops
                    // duplicates, so trackings 5, 5 and 9 give {5, 9}.
                    trackingIdList = fbsGroup
                        .Where(fbs => fbs.OutputStockLevel != null && fbs.OutputStockLevel.TrackingId > 0)
                        .Select(fbs => fbs.OutputStockLevel.TrackingId).ToHashSet();

                    foreach (var feedbackBarStock in fbsGroup) {
                        if (feedbackBarStock.OutputStockLevel == null) {
                            // This aborts the whole call, even though the Output updates and
                            // earlier records' transactions are already committed.
                            throw new ArgumentNullException("Output stock level is null for FeedbackBarStock");
                        }

                        // A record without a tracking number is only logged and gets no result
                        // entry.
                        if (string.IsNullOrWhiteSpace(feedbackBarStock.OutputStockLevel.Tracking?.Number)) {
                            Log.WriteLog(LogEventType.Error, $"StockMovementService:FixAutoStockOutput : Number is not defined for FeedbackBarStock {feedbackBarStock.FfcId}", string.Empty, string.Empty);
                        }
                        else {
                            if (feedbackBarStock.OutputStockLevel.Length <= 0) {
                                Log.WriteLog(LogEventType.Error, $"StockMovementService:FixAutoStockOutput : Length is not defined for FeedbackBarStock {feedbackBarStock.FfcId}", string.Empty, string.Empty);
                                continue;
                            }

                            var fbs = FeedbackBarStockMapper.ToPoco.FeedbackBarStockDto((FeedbackBarStockDto)feedbackBarStock);

                            IBooking matchingBooking = null;

                            if (fbs.OutputHasContractOrProject() || fbs.OutputStockLevel?.UniqueBookingId > 0) {
                                // The booking list is fetched again for each qualifying record,
                                // always using the same tracking id set for the group.
                                var bookingList = GetBookingsForAutoStockOutputFix(trackingIdList);

                                if (bookingList != null && bookingList.Count > 0) {
                                    // The booking is matched on UniqueBookingId; if none matches,
                                    // destocking falls back to the output stock level.
                                    matchingBooking = bookingList.FirstOrDefault(b => b.Id == fbs.OutputStockLevel.UniqueBookingId);
                                }
                            }

                            IStockInfoBase outputStockInfoBase = matchingBooking != null ? matchingBooking : fbs.OutputStockLevel;
                            var outputHasContract = matchingBooking != null;
                            // A contract or project change is requested only when a booking
                            // matched and its contract or project differs from the record's.
                            var isChangeContractOrProjectRequested = matchingBooking != null && !fbs.SameOutputContractOrProject();

                            using (var ts = new TransactionScope()) {
                                // If Destock returns false, the scope is disposed without
                                // Complete, so any work inside it rolls back.
                                if (Destock(sml, fbs, outputStockInfoBase, null, isChangeContractOrProjectRequested, outputHasContract)) {
                                    var fbsUpdate = FeedbackBarStockMapper.ToDto.FeedbackBarStock(fbs);

                                    feedbackService.Value.UpdateFeedbackBarStocks([fbsUpdate]);

                                    ts.Complete();

                                    fbs.ProcessDateTime = DateTime.Now;

                                    var autoStockOutputResultDto = new AutoStockOutputResultDto {
                                        Status = fbs.Status,
                                        FfcId = fbs.FfcId,
                                        BarId = fbs.BarId,
                                        CompanyId = fbs.CompanyId,
                                        Message = fbs.Message,
                                    };

                                    // BookingId is filled only when the stock was taken from a
                                    // booking.
                                    if (outputStockInfoBase is IBooking booking)
                                        autoStockOutputResultDto.BookingId = booking.Id;

                                    if (result is null)
                                        result = [];

                                    result.Add(autoStockOutputResultDto);
                                }
                                else {
                                    Log.WriteLog(LogEventType.Error, $"StockMovementService:FixAutoStockOutput : Auto output failed for FeedbackBarStock {feedbackBarStock.FfcId}", string.Empty, string.Empty);
                                }
                            }
                        }
                    }
                }
            }

            Log.WriteLog(LogEventType.Information, $"StockMovementService:FixAutoStockOutput(OUT):", string.Empty, string.Empty);

            return result;
        }

        /// <summary>
        /// Never returns null. The two filters are exact complements, so each record takes exactly
        /// one path. Records with no output stock level that are not in Output status go to the
        /// automatic run. All others go to FixAutoStockOutput.
        /// </summary>
        public List<IAutoStockOutputResultDto> RunManualAutoStockOutput(List<IFeedbackBarStockDto> feedbackBarStockList) {
            Log.WriteLog(LogEventType.Information, $"StockMovementService:RunManualAutoStockOutput(IN):", string.Empty, string.Empty);

            List<IAutoStockOutputResultDto> result = [];

            if (feedbackBarStockList != null && feedbackBarStockList.Count > 0) {
                var filteredFeedbackBarStockList = feedbackBarStockList.Where(fbs => fbs.OutputStockLevel == null && !(fbs.Status == FeedbackBarStockStatus.Output)).ToList();

                if (filteredFeedbackBarStockList.Any()) {
                    // This replaces the empty list, so the automatic-run results come first.
                    result = RunAutoStockOutputForFeedbackBarStocklist(filteredFeedbackBarStockList)
                        .Results.ToList<IAutoStockOutputResultDto>();

                }

                var fixFeedbackBarStockList = feedbackBarStockList.Where(fbs => fbs.OutputStockLevel != null || fbs.Status == FeedbackBarStockStatus.Output).ToList();

                if (fixFeedbackBarStockList.Count > 0) {
                    var output = FixAutoStockOutput(fixFeedbackBarStockList);

                    // FixAutoStockOutput returns null when it produced no results.
                    if (output != null) {
                        result.AddRange(output);
                    }
                }
            }

            Log.WriteLog(LogEventType.Information, $"StockMovementService:RunManualAutoStockOutput(OUT):", string.Empty, string.Empty);

            return result;
        }
    }
}
