/*
 * Converts feedback bar stock data between table rows and logic objects. A table is mapped by
 * passing each row through the single-row reader, which obtains the logic object from the row and
 * then copies every column onto it with trimming or numeric and enum conversion. Writing back goes
 * the other way, but only the status, the message and the link to the logic object are copied into
 * the row; every other column is left as it was. Null input rows and null or empty tables give
 * null, not empty results.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Feedback.FeedbackBarStock;
using Jalvavel.Logic.Objects.Feedback;
using System.Collections.Generic;
using Logic = Jalvavel.Logic;
using Core = ValvoNia;

namespace NormeLin.Base.Providers.Mappers.Feedback
{
    public class FeedbackBarStockMapper
    {
        /// <summary>
        /// Returns null when the row is null; otherwise fills the object from the row, using the
        /// Nullable conversions for optional identifiers and lengths and the non-nullable
        /// conversions, given 0, for the required ones.
        /// </summary>
        internal static Jalvavel.Logic.Objects.Feedback.FeedbackBarStock FeedbackBarStockRowToFeedbackBarStock(
            FeedbackBarStock_Row feedbackBarStockRow)
        {
            // Set only inside the null check, so a null row leaves it null and the later nesting
            // type step is skipped without touching the row.
            int? nestingType = null;
            Logic.Objects.Feedback.FeedbackBarStock feedbackBarStock = null;
            if (feedbackBarStockRow != null)
            {
                feedbackBarStock = MapperHelper.GetLogicObjectReference<Logic.Objects.Feedback.FeedbackBarStock>
                    (feedbackBarStockRow);

                feedbackBarStock.ContractId = feedbackBarStockRow.CNT_ID.ToInt32Nullable();
                feedbackBarStock.ContractName = feedbackBarStockRow.CNT_NAM.ToTrimNullable();
                feedbackBarStock.LocationName = feedbackBarStockRow.FFC_LOC.ToTrimNullable();
                feedbackBarStock.ScrapStorageId = feedbackBarStockRow.STR_ID_RMT.ToInt32(0);
                feedbackBarStock.TreatmentName = feedbackBarStockRow.TRT_NAM.ToTrimNullable();
                feedbackBarStock.TrackingNumber = feedbackBarStockRow.FFC_CL.ToTrimNullable();
                feedbackBarStock.FfcId = feedbackBarStockRow.FFC_ID.ToInt32(0);
                feedbackBarStock.CompanyId = feedbackBarStockRow.CPY_ID.ToInt32(0);
                feedbackBarStock.StorageName = feedbackBarStockRow.FFC_STR.ToTrimNullable();
                feedbackBarStock.LocationId = feedbackBarStockRow.LOC_ID.ToInt32(0);
                feedbackBarStock.BarId = feedbackBarStockRow.BAR_ID.ToInt32(0);
                feedbackBarStock.WsName = feedbackBarStockRow.FFC_CNC.ToTrimNullable();
                feedbackBarStock.NestingTrackingNumber = feedbackBarStockRow.NST_CST.ToTrimNullable();
                feedbackBarStock.DateTime = feedbackBarStockRow.FFC_DAT_FIN.ToDateTime();
                feedbackBarStock.PlateOffcutId = feedbackBarStockRow.PLO_ID.ToInt32Nullable();
                feedbackBarStock.PlateOffcutName = feedbackBarStockRow.PLO_NAM.ToTrimNullable();
                // The status column is converted to the status enum, with the factory's default
                // flag value passed as the fallback.
                feedbackBarStock.Status = feedbackBarStockRow.FBS_FLG.ToEnumType(FeedbackBarStock_Factory.GetFbsFlagDefaultValue());
                feedbackBarStock.Message = feedbackBarStockRow.FBS_MSG.ToTrimNullable();
                feedbackBarStock.NestingName = feedbackBarStockRow.FFC_NEST.ToTrimNullable();
                feedbackBarStock.StorageId = feedbackBarStockRow.STR_ID.ToInt32(0);
                feedbackBarStock.ProfileName = feedbackBarStockRow.PRF_NAM.ToTrimNullable();
                feedbackBarStock.MaterialId = feedbackBarStockRow.MAT_ID.ToInt32(0);
                feedbackBarStock.ProjectId = feedbackBarStockRow.COM_ID.ToInt32Nullable();
                feedbackBarStock.ProjectName = feedbackBarStockRow.COM_NAM.ToTrimNullable();
                feedbackBarStock.ScrapLocationId = feedbackBarStockRow.LOC_ID_RMT.ToInt32(0);
                // Only a local probe of the nesting type column; the enum itself is assigned
                // below, once this shows the column holds an integer.
                nestingType = feedbackBarStockRow.NES_TYP.ToInt32Nullable();
                feedbackBarStock.ScrapRealLength = feedbackBarStockRow.FFC_ECR.ToDoubleNullable();
                feedbackBarStock.ScrapComputedLength = feedbackBarStockRow.FFC_CHU.ToDoubleNullable();
                feedbackBarStock.NestingId = feedbackBarStockRow.NES_ID.ToInt32Nullable();
                feedbackBarStock.ProfileId = feedbackBarStockRow.PRF_ID.ToInt32(0);
                feedbackBarStock.Length = feedbackBarStockRow.FFC_LEN.ToDouble(0);
                feedbackBarStock.Width = feedbackBarStockRow.FFC_WDT.ToDouble(0);
                feedbackBarStock.MaterialName = feedbackBarStockRow.MAT_NAM.ToTrimNullable();
                feedbackBarStock.TreatmentId = feedbackBarStockRow.TRT_ID.ToInt32Nullable();
            }

            // When the column gives no integer, NestingType is not assigned, so it keeps the value
            // the object already had.
            if (nestingType != null)
                feedbackBarStock.NestingType = feedbackBarStockRow.NES_TYP.ToEnumType<Core.Base.Enums.NestingType>();
            return feedbackBarStock;
        }

        /// <summary>
        /// Both arguments must be non-null, since members of each are used without checks. Only
        /// Status, stored as its integer value, and Message are written, plus the row's LogicObject
        /// reference; this suits saving a changed status and message back onto a row that already
        /// holds the other columns.
        /// </summary>
        public static void FeedbackBarStockToFeedbackBarStockRow(IFeedbackBarStock feedbackBarStock,
            FeedbackBarStock_Row feedbackBarStockRow)
        {
            feedbackBarStockRow.LogicObject = feedbackBarStock;
            feedbackBarStockRow.FBS_FLG = (int)feedbackBarStock.Status;
            feedbackBarStockRow.FBS_MSG = feedbackBarStock.Message;
        }

        /// <summary>
        /// Gives null, not an empty list, for a null table or a table with no rows, so callers must
        /// check for null. Otherwise each row is mapped in enumeration order, one list entry per
        /// row.
        /// </summary>
        internal static List<IFeedbackBarStock> FeedbackBarStockTableToFeedbackBarStockList(
            FeedbackBarStock_Table feedbackBarStockTable)
        {
            List<IFeedbackBarStock> feedbackBarStockList = null;
            if (feedbackBarStockTable != null)
                if (feedbackBarStockTable.Count > 0)
                {
                    feedbackBarStockList = new List<IFeedbackBarStock>();

                    foreach (FeedbackBarStock_Row feedbackBarStockRow in feedbackBarStockTable)
                        feedbackBarStockList.Add(FeedbackBarStockRowToFeedbackBarStock(feedbackBarStockRow));
                }

            return feedbackBarStockList;
        }
    }
}
