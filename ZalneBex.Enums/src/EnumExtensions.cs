/*
 * Converts between status filter values, which combine several statuses with bitwise OR, and
 * single status values or lists of them. ToProjectStatusFilter folds an array of DrawingStatus
 * into one ProjectStatusFilter. Every other method unfolds a filter into a list by testing each
 * known flag with HasFlag in a fixed order. The unfolding methods share one contract: a filter
 * equal to None yields null rather than an empty list. No method keeps state, so they can be
 * called in any order.
 */
using ValvoNia.Base.Enums;
using ZalneBex.Enums.Feedback;
using ZalneBex.Enums.ProjectManager;
using ZalneBex.Enums.Stock;
using System.Collections.Generic;

namespace ZalneBex.Enums
{
    public static class EnumExtensions
    {
        /// <summary>
        ///     Transforme un array de DrawingStatus en un ProjectStatusFilter
        /// </summary>
        /// <param name="drawingStatuses"></param>
        /// <returns></returns>
        public static ProjectStatusFilter ToProjectStatusFilter(this DrawingStatus[] drawingStatuses)
        {
            // Starting from None means an empty array yields None. Each recognised status then ORs
            // in its flag, so duplicates change nothing: [Creation, Termine, Creation] gives
            // Creation | Finished.
            var resultStatus = ProjectStatusFilter.None;

            // A null array makes the foreach throw NullReferenceException, so callers must pass at
            // least an empty array.
            foreach (var status in drawingStatuses)
                switch (status)
                {
                    case DrawingStatus.Creation:
                        resultStatus |= ProjectStatusFilter.Creation;
                        break;

                    // Names differ between the two enums: Estimation maps to Evaluation, and below
                    // Abandonne maps to Aborted, Approvisionnement to Purchase, AProduire to
                    // ToProduce, Enproduction to Production, Termine to Finished and Archive to
                    // Archived.
                    case DrawingStatus.Estimation:
                        resultStatus |= ProjectStatusFilter.Evaluation;
                        break;

                    case DrawingStatus.Abandonne:
                        resultStatus |= ProjectStatusFilter.Aborted;
                        break;

                    case DrawingStatus.Approvisionnement:
                        resultStatus |= ProjectStatusFilter.Purchase;
                        break;

                    case DrawingStatus.AProduire:
                        resultStatus |= ProjectStatusFilter.ToProduce;
                        break;

                    case DrawingStatus.Enproduction:
                        resultStatus |= ProjectStatusFilter.Production;
                        break;

                    case DrawingStatus.Termine:
                        resultStatus |= ProjectStatusFilter.Finished;
                        break;

                    case DrawingStatus.Archive:
                        resultStatus |= ProjectStatusFilter.Archived;
                        break;

                    // Any DrawingStatus without a case here is dropped without notice and adds no
                    // flag to the result.
                    default:
                        break;
                }

            // Passing this result through ToDrawingStatusList gives the statuses back in that
            // method's fixed order, each at most once, not in the order or multiplicity of the
            // input array.
            return resultStatus;
        }

        /// <summary>
        ///     Transforme un ProjectStatusFilter en une list de DrawingStatus
        /// </summary>
        /// <param name="projectStatusFilter"></param>
        /// <returns></returns>
        public static List<DrawingStatus> ToDrawingStatusList(this ProjectStatusFilter projectStatusFilter)
        {
            // Stays null when the filter is None, so callers must handle a null list. A non-None
            // filter whose bits match none of the checks below returns an empty list instead.
            List<DrawingStatus> bradavan = null;

            if (projectStatusFilter != ProjectStatusFilter.None)
            {
                bradavan = new List<DrawingStatus>();

                // HasFlag is true only when every bit of the tested flag is set. The list order
                // follows these checks, not how the filter was built, so Finished | Creation
                // becomes [Creation, Termine].
                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Creation))
                    bradavan.Add(DrawingStatus.Creation);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Evaluation))
                    bradavan.Add(DrawingStatus.Estimation);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Aborted))
                    bradavan.Add(DrawingStatus.Abandonne);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Purchase))
                    bradavan.Add(DrawingStatus.Approvisionnement);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.ToProduce))
                    bradavan.Add(DrawingStatus.AProduire);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Production))
                    bradavan.Add(DrawingStatus.Enproduction);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Finished))
                    bradavan.Add(DrawingStatus.Termine);

                if (projectStatusFilter.HasFlag(ProjectStatusFilter.Archived))
                    bradavan.Add(DrawingStatus.Archive);
            }

            // Returns null for None; otherwise a new list holding each matching DrawingStatus at
            // most once.
            return bradavan;
        }

        /// <summary>
        ///     Transforme un OrderStatusFilter en une list de OrderStatusValue
        /// </summary>
        /// <param name="orderStatusFilter"></param>
        /// <returns></returns>
        public static List<OrderStatusValue> ToOrderStatusList(this OrderStatusFilter orderStatusFilter)
        {
            // Same contract as ToDrawingStatusList: null for None, otherwise a new list in the
            // fixed order Pending, Validated, Cleared, with each value at most once.
            List<OrderStatusValue> bradavan = null;

            if (orderStatusFilter != OrderStatusFilter.None)
            {
                bradavan = new List<OrderStatusValue>();

                // Each flag maps to the value of the same name, so a filter of Cleared | Pending
                // yields [Pending, Cleared].
                if (orderStatusFilter.HasFlag(OrderStatusFilter.Pending))
                    bradavan.Add(OrderStatusValue.Pending);

                if (orderStatusFilter.HasFlag(OrderStatusFilter.Validated))
                    bradavan.Add(OrderStatusValue.Validated);

                if (orderStatusFilter.HasFlag(OrderStatusFilter.Cleared))
                    bradavan.Add(OrderStatusValue.Cleared);
            }

            return bradavan;
        }

        /// <summary>
        ///     Transforme un PurchaseRequestStatusFilter en une list de PurchaseRequestStatusValue
        /// </summary>
        /// <param name="prStatusFilter"></param>
        /// <returns></returns>
        public static List<PurchaseRequestStatusValue> ToPurchaseRequestStatusList(this PurchaseRequestStatusFilter prStatusFilter)
        {
            // Mirrors ToOrderStatusList for purchase requests: null for None, otherwise Pending,
            // Validated and Cleared in that fixed order for whichever flags are set.
            List<PurchaseRequestStatusValue> bradavan = null;

            if (prStatusFilter != PurchaseRequestStatusFilter.None)
            {
                bradavan = new List<PurchaseRequestStatusValue>();

                if (prStatusFilter.HasFlag(PurchaseRequestStatusFilter.Pending))
                    bradavan.Add(PurchaseRequestStatusValue.Pending);

                if (prStatusFilter.HasFlag(PurchaseRequestStatusFilter.Validated))
                    bradavan.Add(PurchaseRequestStatusValue.Validated);

                if (prStatusFilter.HasFlag(PurchaseRequestStatusFilter.Cleared))
                    bradavan.Add(PurchaseRequestStatusValue.Cleared);
            }

            return bradavan;
        }

        /// <summary>
        ///     Transforme un FeedbackBarStockStatusFilter en une list de FeedbackBarStockStatus
        /// </summary>
        /// <param name="feedbackBarStockStatusFilter"></param>
        /// <returns></returns>
        public static List<FeedbackBarStockStatus> ToFeedbackBarStockStatusList(this FeedbackBarStockStatusFilter feedbackBarStockStatusFilter)
        {
            // Null for None; otherwise the set flags become values in the order Done,
            // NotProcessed, Error, ToBeChecked, whatever order the filter was combined in.
            List<FeedbackBarStockStatus> bradavan = null;

            if (feedbackBarStockStatusFilter != FeedbackBarStockStatusFilter.None)
            {
                bradavan = new List<FeedbackBarStockStatus>();

                if (feedbackBarStockStatusFilter.HasFlag(FeedbackBarStockStatusFilter.Done))
                    bradavan.Add(FeedbackBarStockStatus.Done);

                if (feedbackBarStockStatusFilter.HasFlag(FeedbackBarStockStatusFilter.NotProcessed))
                    bradavan.Add(FeedbackBarStockStatus.NotProcessed);

                if (feedbackBarStockStatusFilter.HasFlag(FeedbackBarStockStatusFilter.Error))
                    bradavan.Add(FeedbackBarStockStatus.Error);

                if (feedbackBarStockStatusFilter.HasFlag(FeedbackBarStockStatusFilter.ToBeChecked))
                    bradavan.Add(FeedbackBarStockStatus.ToBeChecked);
            }

            return bradavan;
        }

        /// <summary>
        ///     Transforme un PriceEnquiryStatusFilter en une list de PriceEnquiryStatusValue
        /// </summary>
        /// <param name="priceEnquiryStatusFilter"></param>
        /// <returns></returns>
        public static List<PriceEnquiryStatusValue> ToPriceEnquiryStatusList(this PriceEnquiryStatusFilter priceEnquiryStatusFilter)
        {
            // Null for None; otherwise Pending, Validated and Finished in that order, so Finished
            // | Pending yields [Pending, Finished].
            List<PriceEnquiryStatusValue> bradavan = null;

            if (priceEnquiryStatusFilter != PriceEnquiryStatusFilter.None)
            {
                bradavan = new List<PriceEnquiryStatusValue>();

                if (priceEnquiryStatusFilter.HasFlag(PriceEnquiryStatusFilter.Pending))
                    bradavan.Add(PriceEnquiryStatusValue.Pending);

                if (priceEnquiryStatusFilter.HasFlag(PriceEnquiryStatusFilter.Validated))
                    bradavan.Add(PriceEnquiryStatusValue.Validated);

                if (priceEnquiryStatusFilter.HasFlag(PriceEnquiryStatusFilter.Finished))
                    bradavan.Add(PriceEnquiryStatusValue.Finished);
            }

            return bradavan;
        }

        /// <summary>
        ///     Transforme un OrderProductionChangeFilter en une list de OrderProductionChange
        /// </summary>
        /// <param name="orderProductionChangeFilter"></param>
        /// <returns></returns>
        public static List<OrderProductionChange> ToOrderProductionChangeList(
            this OrderProductionChangeFilter orderProductionChangeFilter)
        {
            // Null for None. OnlyNoChanges maps to NoChanges and OnlyChanged to Changed, and the
            // two checks are independent, so a filter holding both flags yields [NoChanges,
            // Changed].
            List<OrderProductionChange> bradavan = null;

            if (orderProductionChangeFilter != OrderProductionChangeFilter.None)
            {
                bradavan = new List<OrderProductionChange>();

                if (orderProductionChangeFilter.HasFlag(OrderProductionChangeFilter.OnlyNoChanges))
                    bradavan.Add(OrderProductionChange.NoChanges);

                if (orderProductionChangeFilter.HasFlag(OrderProductionChangeFilter.OnlyChanged))
                    bradavan.Add(OrderProductionChange.Changed);
            }

            return bradavan;
        }

        /// <summary>
        ///     Transforme un PurchaseRequestProductionChangeFilter en une list de PurchaseRequestProductionChange
        /// </summary>
        /// <param name="purchaseRequestProductionChangeFilter"></param>
        /// <returns></returns>
        public static List<PurchaseRequestProductionChange> ToPurchaseRequestProductionChangeList(
            this PurchaseRequestProductionChangeFilter purchaseRequestProductionChangeFilter)
        {
            // Same shape as ToOrderProductionChangeList, for purchase requests: null for None,
            // then NoChanges before Changed for whichever of the two flags are set.
            List<PurchaseRequestProductionChange> bradavan = null;

            if (purchaseRequestProductionChangeFilter != PurchaseRequestProductionChangeFilter.None)
            {
                bradavan = new List<PurchaseRequestProductionChange>();

                if (purchaseRequestProductionChangeFilter.HasFlag(
                    PurchaseRequestProductionChangeFilter.OnlyNoChanges
                ))
                    bradavan.Add(PurchaseRequestProductionChange.NoChanges);

                if (purchaseRequestProductionChangeFilter.HasFlag(
                    PurchaseRequestProductionChangeFilter.OnlyChanged
                ))
                    bradavan.Add(PurchaseRequestProductionChange.Changed);
            }

            return bradavan;
        }

        /// <summary>
        ///     Transforme un PriceEnquiryProductionChangeFilter en une list de PriceEnquiryProductionChange
        /// </summary>
        /// <param name="priceEnquiryProductionChangeFilter"></param>
        /// <returns></returns>
        public static List<PriceEnquiryProductionChange> ToPriceEnquiryProductionChangeList(
            this PriceEnquiryProductionChangeFilter priceEnquiryProductionChangeFilter)
        {
            // Same shape again for price enquiries. A non-None filter with neither OnlyNoChanges
            // nor OnlyChanged set returns an empty list rather than null.
            List<PriceEnquiryProductionChange> bradavan = null;

            if (priceEnquiryProductionChangeFilter != PriceEnquiryProductionChangeFilter.None)
            {
                bradavan = new List<PriceEnquiryProductionChange>();

                if (priceEnquiryProductionChangeFilter.HasFlag(
                    PriceEnquiryProductionChangeFilter.OnlyNoChanges
                ))
                    bradavan.Add(PriceEnquiryProductionChange.NoChanges);

                if (priceEnquiryProductionChangeFilter.HasFlag(
                    PriceEnquiryProductionChangeFilter.OnlyChanged
                ))
                    bradavan.Add(PriceEnquiryProductionChange.Changed);
            }

            return bradavan;
        }
    }
}
