using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.ProjectManager;
using Jalvavel.Logic.Objects.Stock;
using Jalvavel.Logic.Repositories.Stock;
using Jalvavel.Logic.Services.Analysis;
using Jalvavel.Logic.Services.Base;
using Jalvavel.Logic.Services.Feedback;
using Jalvavel.Logic.Services.ProjectManager;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using System.Reflection;

namespace Jalvavel.Logic.Services.Stock
{
    internal partial class StockMovementService : ServiceBase, IStockMovementService
    {
        /// <summary>
        /// Checks Length and Width of booking and bar stock if they are within tolerance bounds
        /// </summary>
        /// <param name="booking"></param>
        /// <param name="feedbackBarStock"></param>
        /// <returns>true if Length of booking is within tolerance bounds and false if not</returns>
        private bool ToleranceOk(IStockInfoBase booking, IStockDimension feedbackBarStock)
        {
            double min = 0;
            // Length range is Length × (1 ± stockDimensionTolerance); e.g. Length 6000 with
            // tolerance 0.05 gives 5700..6300. With tolerance 0 only an exact length passes.
            double max = (double)feedbackBarStock.Length + ((double)feedbackBarStock.Length * stockDimensionTolerance);

            // The lower bound stays 0 when Length is not positive, so a bar stock without a length
            // accepts any booking length down to 0.
            if (feedbackBarStock.Length > 0)
            {
                min = (double)feedbackBarStock.Length - ((double)feedbackBarStock.Length * stockDimensionTolerance);
            }

            double baseWidthMax = 0;
            double baseWidthMin = 0;
            // When the bar stock has no positive width, both width bounds stay 0, so only bookings
            // with width exactly 0 pass.
            if (feedbackBarStock.Width > 0)
            {
                // Width range is built the same way as the length range; e.g. Width 40 with
                // tolerance 0.05 gives 38..42.
                baseWidthMax = (double)feedbackBarStock.Width + ((double)feedbackBarStock.Width * stockDimensionTolerance);
                baseWidthMin = (double)feedbackBarStock.Width - ((double)feedbackBarStock.Width * stockDimensionTolerance);
            }

            // All four bounds are inclusive, so a booking lying exactly on a tolerance edge is
            // accepted.
            return booking.Length >= min &&
                booking.Length <= max &&
                booking.Width >= baseWidthMin && 
                booking.Width <= baseWidthMax;
        }
    
        /// <summary>
        /// Check the common rules not dependent on the options of ‘contract or project related’ and ‘radial or area tracing’ .
        /// </summary>
        /// <param name="feedbackStockOutput"></param>
        /// <returns>true if common stock rules ok</returns>
        private bool CommonRulesOk(IStockInfoBase stockInfo, ITrackingCharacteristics feedbackBarStock)
        {
            //Abfrage, ob noch Mengen auf dem Lagerplatz vorhanden sind
            if (stockInfo.Quantity > 0)
            {
                // Ist gleicher Profiltyp bzw. Dimensionstollerante gegeben
                int? idOfBooking = stockInfo.StockArticle.ProfileId;
                // Nullable comparison: a booking and a bar stock that both lack a profile id count
                // as the same profile.
                int? idOfFeedback = feedbackBarStock.ProfileId;
                // A booking with no quantity left at its location is never matched, whatever its
                // characteristics.
                if (idOfBooking == idOfFeedback &&
                    // Ist gleicher Materialtyp und Werkstofftyp eingebucht
                    ((stockInfo.StockArticle.MaterialId == feedbackBarStock.MaterialId && stockInfo.StockArticle.TreatmentId == feedbackBarStock.TreatmentId))
                    // Dann prüfen, ob gleiche ChargenNr
                    && stockInfo.Tracking.Number == feedbackBarStock.TrackingNumber
                    // Gleiche Lagerplatz (oder aus dem Nullpunkt)
                    && (stockInfo.Location.Id == feedbackBarStock.LocationId || feedbackBarStock.LocationId == 0))
                {
                    // A feedback LocationId of 0 matches a booking at any storage location.
                    return true;
                }
            }
            return false;
        }

        /// <summary>
        /// Checks if contracts are not null and both are equal OR
        /// projects son not null and both are equal.
        /// Here, especially check, if bar stock is within the range of tolerance of the article dimensions (only calculated for area tracing).
        /// </summary>
        /// <param name="booking"></param>
        /// <param name="feedbackBarStock"></param>
        /// <returns>true if contracts are not null and both are equal OR 
        //           projects son not null and both are equal and other common stock handling rules ok.
        /// </returns>
        private bool SameContractOrProjectRulesOk(IBooking booking, IProjectManager feedbackBarStock)
        {
            int? contractId1;
            int? contractId2;
            // Stays false unless a contract or project branch runs, so a missing mode or an
            // unassigned bar stock never matches.
            bool mustBeEqual = false;

            // Are bookings regarded to contract?
            if (stockLevelManagement == StockLevelManagement.Contract
                // Check, if bar stock is assigned to a contract
                && feedbackBarStock.ContractId != null && feedbackBarStock.ContractId > 0)
            {
                // Contract mode compares contract ids only; project ids are ignored here.
                contractId1 = booking.ContractId;
                contractId2 = feedbackBarStock.ContractId;
                // check, if both are equal
                mustBeEqual = contractId1 == contractId2;
            }
            // Are bookings regarded to project?
            else if (stockLevelManagement == StockLevelManagement.Project
                // Check, if bar stock is assigned to a project
                && feedbackBarStock.ProjectId != null && feedbackBarStock.ProjectId > 0)
            {

                // In project mode the project ids are held in the contract variables; only the ids
                // compared matter.
                contractId1 = booking.ProjectId;
                contractId2 = feedbackBarStock.ProjectId;
                // check, if both are equal
                mustBeEqual = contractId1 == contractId2;
            }
            else
            {
                // Also reached in a valid mode when the bar stock carries no positive contract or
                // project id; the method then returns false.
                Log.WriteLog(LogEventType.VerboseExtended, MethodBase.GetCurrentMethod().Name + ": ERROR: No valid StockLevelManagement set.", "", "");
            }
            // If contract or project of both (bookings and bar stock) are present and also equal,
            // then common rules have to be proofed.
            if (mustBeEqual && feedbackBarStock is ITrackingCharacteristics)
            {
                // The bar stock must also carry tracking characteristics; otherwise the result is
                // false even when the ids match.
                return CommonRulesOk(booking, feedbackBarStock as ITrackingCharacteristics);
            }
            return false;
        }

        /// <summary>
        /// Same contract and same characteristics should be regarded.
        /// </summary>
        /// <param name="booking"></param>
        /// <param name="feedbackBarStock"></param>
        /// <param name="otherContractId"></param>
        /// <returns>true if contract rules are ok</returns>
        private bool SameContractOrProjectRulesForReassignOk(IBooking booking, IFeedbackBarStock feedbackBarStock, int? otherContractId = -1,  int? otherProjectId = -1, string trackingNumber = null)
        {
            int? contractId1;
            int? contractId2;
            int? projectId1;
            int? projectId2;
            bool mustBeEqual = false;
            // An explicit positive otherContractId takes precedence over the bar stock's own
            // contract; the default -1 or null falls back to the bar stock, and -1 results when
            // neither is positive.
            int? otherContractIdValue = otherContractId != null && otherContractId > 0 ? otherContractId.Value : feedbackBarStock.ContractId != null && feedbackBarStock.ContractId > 0 ? feedbackBarStock.ContractId.Value : -1;
            // Project id is resolved with the same precedence as the contract id.
            int? otherProjectIdValue = otherProjectId != null && otherProjectId > 0 ? otherProjectId.Value : feedbackBarStock.ProjectId != null && feedbackBarStock.ProjectId > 0 ? feedbackBarStock.ProjectId.Value : -1;

            // Are bookings regarded to contract?
            if (stockLevelManagement == StockLevelManagement.Contract
                // Check, if bar stock is assigned to a contract
                && otherContractIdValue != null && otherContractIdValue > 0)
            {
                contractId1 = booking.ContractId;
                contractId2 = otherContractIdValue;
                // check, if both are equal
                mustBeEqual = contractId1 == contractId2;
            }
            // Are bookings regarded to project?
            else if (stockLevelManagement == StockLevelManagement.Project
                // Check, if bar stock is assigned to a project
                && otherProjectIdValue != null && otherProjectIdValue > 0)
            {

                // Matching here requires the booking to belong to the target contract or project,
                // not to the bar stock's current one.
                projectId1 = booking.ProjectId;
                projectId2 = otherProjectIdValue;
                // check, if both are equal
                mustBeEqual = projectId1 == projectId2;
            }
            else
            {
                Log.WriteLog(LogEventType.VerboseExtended, MethodBase.GetCurrentMethod().Name + ": ERROR: No valid StockLevelManagement set.", "", "");
            }
            // If contract or project of both (bookings and bar stock) are present and also equal,
            // then common rules have to be proofed.
            if (mustBeEqual)
            {
                // Reassignment uses its own rules, which do not check storage location.
                return ReassignmentRulesOk(booking, feedbackBarStock, trackingNumber);
            }
            return false;
        }

        private bool ReassignmentRulesOk(IStockInfoBase stockInfo, IFeedbackBarStock feedbackBarStock, string trackingNumber = null)
        {
            //Abfrage, ob noch Mengen auf dem Lagerplatz vorhanden sind
            bool isProfileAndMaterialAndTreatmentEqual = false;
            // A booking with no quantity keeps the flag false, so it fails both tracking branches
            // below.
            if (stockInfo.Quantity > 0)
            {
                // Ist gleicher Profiltyp bzw. Dimensionstollerante gegeben
                int? idOfBooking = stockInfo.StockArticle.ProfileId;
                int? idOfFeedback = feedbackBarStock.ProfileId;
                isProfileAndMaterialAndTreatmentEqual = idOfBooking == idOfFeedback &&
                    // Ist gleicher Materialtyp und Werkstofftyp eingebucht
                    ((stockInfo.StockArticle.MaterialId == feedbackBarStock.MaterialId && stockInfo.StockArticle.TreatmentId == feedbackBarStock.TreatmentId));
            }
            // Dann prüfen, ob gleiche ChargenNr
            // if tracking number is of use for authenticity check, then tracking number must be equal
            if (!string.IsNullOrWhiteSpace(trackingNumber))
            {
                // With a tracking number given, the booking must carry exactly that number.
                return isProfileAndMaterialAndTreatmentEqual && stockInfo.Tracking.Number == trackingNumber;
            }
            else
            {
                // if tracking number is not of use for authenticity verification, theb must not be equal
                return isProfileAndMaterialAndTreatmentEqual && stockInfo.Tracking.Number != feedbackBarStock.TrackingNumber;
            }
        }

        /// <summary>
        /// Different contract or project and same characteristics.
        /// </summary>
        /// <param name="booking"></param>
        /// <param name="feedbackBarStock"></param>
        /// <returns>true if contract rules are ok</returns>
        private bool OtherContractOrProjectRulesOk(IBooking booking, IFeedbackBarStock feedbackBarStock)
        {
            int? contractId1;
            int? contractId2;
            int? projectId1;
            int? projectId2;
            // Here the flag means the ids differ, the reverse of the same-contract checks.
            bool mustBeEqual = false;

            // Are bookings regarded to contract?
            if (stockLevelManagement == StockLevelManagement.Contract
                // Check, if bar stock is assigned to a contract
                && feedbackBarStock.ContractId != null && feedbackBarStock.ContractId > 0)
            {
                // A booking without a contract differs from the bar stock's positive contract id,
                // so it passes this step.
                contractId1 = booking.ContractId;
                contractId2 = feedbackBarStock.ContractId;
                // check, if both are different
                mustBeEqual = contractId1 != contractId2;
            }
            // Are bookings regarded to project?
            else if (stockLevelManagement == StockLevelManagement.Project
                // Check, if bar stock is assigned to a project
                && feedbackBarStock.ProjectId != null && feedbackBarStock.ProjectId > 0)
            {

                projectId1 = booking.ProjectId;
                projectId2 = feedbackBarStock.ProjectId;
                // check, if both are different
                mustBeEqual = projectId1 != projectId2;
            }
            else
            {
                Log.WriteLog(LogEventType.VerboseExtended, MethodBase.GetCurrentMethod().Name + ": ERROR: No valid StockLevelManagement set.", "", "");
            }
            // If contract or project of both (bookings and bar stock) are present and also not equal,
            // then common rules have to be proofed.
            if (mustBeEqual)
            {
                // Location, batch and quantity rules still apply even though the contract or
                // project differs.
                return CommonRulesOk(booking, feedbackBarStock);
            }
            return false;
        }

        
        /// <summary>
        /// Checks rules for automatic stock output for bar stock items.
        /// </summary>
        /// <param name="feedback"> Bar stock to use for automatic stock output.</param>
        /// <returns>FeedbackStockOutput to wndlt the user</returns>
        [Description("Case01")]
        private IStockInfoBase AutoStockOutputCase01(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase result = null;
            // Candidates are limited to bookings of the bar stock's company; null or empty yields
            // no result.
            List<IBooking> bookings = GetBookingsByCompany(feedbackBarStock);

            if (bookings != null && bookings.Count > 0)
            {
                // The first match in list order wins; no tolerance or gap comparison is made in
                // this case.
                result = bookings.FirstOrDefault(booking =>
                   SameContractOrProjectRulesOk(booking, feedbackBarStock));
            }

            return result;
        }

        /// <summary>
        /// Checks rules for automatic stock output for bar stock items.
        /// </summary>
        /// <param name="feedback"> Bar stock to use for automatic stock output.</param>
        /// <returns>FeedbackStockOutput to wndlt the user</returns>
        [Description("Case02")]
        private IStockInfoBase AutoStockOutputCase02(IFeedbackBarStock feedbackBarStock)
        {
            IStockInfoBase result = null;
            List<IBooking> bookings = GetBookingsByCompany(feedbackBarStock);

            // This case only runs with a positive tolerance; at 0 it always returns null.
            if (stockDimensionTolerance > 0)
            {
                if (bookings != null && bookings.Count > 0)
                {
                    // Bookings are filtered by contract or project and common rules before the gap
                    // search.
                    bookings = bookings.Where(booking =>
                       SameContractOrProjectRulesOk(booking, feedbackBarStock)).ToList();

                    if (bookings != null && bookings.Count > 1)
                    {
                        // With several matches, the one with the smallest gap to the bar stock is
                        // selected.
                        result = FindLowestGap(bookings, feedbackBarStock);
                    }
                    else if (bookings != null && bookings.Count > 0)
                    {
                        // A single remaining match is returned directly, without a gap check.
                        result = bookings[0];
                    }
                }
            }

            return result;
        }
    }
}
