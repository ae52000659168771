/*
 * Each method picks at most one stock entry to match a bar-stock feedback, drawing either from the
 * company's bookings via GetBookingsByCompany or from the stock levels via GetStockLevels. A
 * method either takes the first entry that passes ExactMatchOk, or narrows the entries with
 * ToleranceOk or a BookingAge limit and then settles ties. In that second kind, a single remaining
 * entry is returned as is, while several go to FindLowestGap or GetMaxDate. Each method returns
 * null when its source is null or empty or when no entry is left after filtering. The
 * tolerance-based cases read the shared stockDimensionTolerance field and return null whenever it
 * is zero or negative.
 */
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Logic.Repositories.Base;
using Jalvavel.Logic.Objects.Base;
using Jalvavel.Logic.Objects.Feedback;
using ZalneBex;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        #region Private

        /// <summary>
        /// Returns the first company booking, in list order, that passes ExactMatchOk, so the order
        /// from GetBookingsByCompany decides between several exact matches.
        /// </summary>
        [System.ComponentModel.Description("Case03")]
        private IStockInfoBase AutoStockOutputCase03(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            List<IBooking> bookingList = GetBookingsByCompany(feedbackBarStock);
            // When no bookings come back the search is skipped and candidate stays null.
            if (bookingList != null && bookingList.Count > 0)
            {
                candidate = bookingList.FirstOrDefault(x => this.ExactMatchOk(x, feedbackBarStock));
            }
            return candidate;
        }

        [System.ComponentModel.Description("Case04")]
        private IStockInfoBase AutoStockOutputCase04(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            List<IBooking> bookingList = GetBookingsByCompany(feedbackBarStock);

            if (bookingList != null && bookingList.Count > 0)
            {
                // With a tolerance of zero or less this case does no filtering or matching at all
                // and returns null even if bookings exist.
                if (stockDimensionTolerance > 0)
                {
                    // ToleranceOk is used here, not ExactMatchOk, because this case compares
                    // within stockDimensionTolerance.
                    bookingList = bookingList.Where(x => this.ToleranceOk(x, feedbackBarStock)).ToList();

                    // Two or more bookings within tolerance are ranked by FindLowestGap against
                    // the feedback. Exactly one is taken as is, and none leaves candidate null.
                    if (bookingList != null && bookingList.Count > 1)
                    {
                        candidate = FindLowestGap(bookingList, feedbackBarStock);
                    }
                    else if (bookingList != null && bookingList.Count > 0)
                    {
                        candidate = bookingList[0];
                    }
                }                
            }

            return candidate;
        }

        /// <summary>
        /// Same first-exact-match search as Case03, but over the stock levels from GetStockLevels
        /// instead of bookings.
        /// </summary>
        [System.ComponentModel.Description("Case05")]
        private IStockInfoBase AutoStockOutputCase05(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            StockLevelList stockLevelList = GetStockLevels(feedbackBarStock);
            if (stockLevelList != null && stockLevelList.Count > 0)
            {
                candidate = stockLevelList.FirstOrDefault(x => this.ExactMatchOk(x, feedbackBarStock));
            }
            return candidate;
        }

        [System.ComponentModel.Description("Case06")]
        private IStockInfoBase AutoStockOutputCase06(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            StockLevelList stockLevelList = GetStockLevels(feedbackBarStock);

            if (stockLevelList != null && stockLevelList.Count > 0)
            {
                if (stockDimensionTolerance > 0)
                {
                    // The filter copies into a separate List<StockLevel>, and that list is what
                    // FindLowestGap receives, so stockLevelList itself is left unchanged.
                    List<StockLevel> filteredStockLevels = stockLevelList.Where(x => this.ToleranceOk(x, feedbackBarStock)).ToList();

                    if (filteredStockLevels != null && filteredStockLevels.Count > 1)
                    {
                        candidate = FindLowestGap(filteredStockLevels, feedbackBarStock);
                    }
                    else if (filteredStockLevels != null && filteredStockLevels.Count > 0)
                    {
                        candidate = filteredStockLevels[0];
                    }
                }
            }

            return candidate;
        }

        /// <summary>
        /// Keeps only bookings whose BookingAge is at most 1, and when several remain lets
        /// GetMaxDate choose among them. No tolerance check applies in this case.
        /// </summary>
        [System.ComponentModel.Description("Case07")]
        private IStockInfoBase AutoStockOutputCase07(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            List<IBooking> bookingList = GetBookingsByCompany(feedbackBarStock);
            if (bookingList != null && bookingList.Count > 0)
            {
                // The age filter replaces bookingList, so the count checks below see only the
                // remaining bookings. For example, ages 0, 1 and 3 leave two bookings, which then
                // go to GetMaxDate.
                bookingList = bookingList.Where(x => BookingAge(x) <= 1).ToList();
                if (bookingList != null && bookingList.Count > 1)
                {
                    candidate = GetMaxDate(bookingList);
                }
                else if (bookingList != null && bookingList.Count > 0)
                {
                    candidate = bookingList[0];
                }
            }
            return candidate;
        }

        /// <summary>
        /// Runs the same steps as Case04: ToleranceOk filtering only when stockDimensionTolerance
        /// is positive, then FindLowestGap when several bookings survive.
        /// </summary>
        [System.ComponentModel.Description("Case08")]
        private IStockInfoBase AutoStockOutputCase08(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            List<IBooking> bookingList = GetBookingsByCompany(feedbackBarStock);
            if (bookingList != null && bookingList.Count > 0)
            {
                if (stockDimensionTolerance > 0)
                {
                    bookingList = bookingList.Where(x => this.ToleranceOk(x, feedbackBarStock)).ToList();

                    if (bookingList != null && bookingList.Count > 1)
                    {
                        candidate = FindLowestGap(bookingList, feedbackBarStock);
                    }
                    else if (bookingList != null && bookingList.Count > 0)
                    {
                        candidate = bookingList[0];
                    }
                }
            }

            return candidate;
        }

        /// <summary>
        /// Runs the same steps as Case07: the BookingAge limit of 1, then GetMaxDate when several
        /// bookings survive.
        /// </summary>
        [System.ComponentModel.Description("Case09")]
        private IStockInfoBase AutoStockOutputCase09(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            List<IBooking> bookingList = GetBookingsByCompany(feedbackBarStock);
            if (bookingList != null && bookingList.Count > 0)
            {
                bookingList = bookingList.Where(x => BookingAge(x) <= 1).ToList();
                if (bookingList != null && bookingList.Count > 1)
                {
                    candidate = GetMaxDate(bookingList);
                }
                else if (bookingList != null && bookingList.Count > 0)
                {
                    candidate = bookingList[0];
                }
            }
            return candidate;
        }

        /// <summary>
        /// Uses the same BookingAge limit as Case07 and Case09, but settles several survivors with
        /// FindLowestGap against the feedback rather than by date.
        /// </summary>
        [System.ComponentModel.Description("Case10")]
        private IStockInfoBase AutoStockOutputCase10(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase candidate = null;
            List<IBooking> bookingList = GetBookingsByCompany(feedbackBarStock);
            if (bookingList != null && bookingList.Count > 0)
            {
                // For example, bookings with ages 1, 1 and 2 leave two, so FindLowestGap decides
                // between them. A single survivor skips the ranking entirely.
                bookingList = bookingList.Where(x => BookingAge(x) <= 1).ToList();
                if (bookingList != null && bookingList.Count > 1)
                {
                    candidate = FindLowestGap(bookingList, feedbackBarStock);
                }
                else if (bookingList != null && bookingList.Count > 0)
                {
                    candidate = bookingList[0];
                }
            }
            return candidate;
        }

        #endregion
    }
}
