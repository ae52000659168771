/*
 * Converts rows of the View_Feedback_Man view into IViewFeedbackMan objects, either one row or a
 * whole table as a list. The row conversion first fills the fields common to every row, then reads
 * PDE_TYP as the entity type and uses it to choose between the NESTING_ and BUNDLE_ column groups.
 * The table conversion calls the row conversion once per row.
 */
using System;
using System.Collections.Generic;
using NormeLin.Base.Providers.Mappers;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using Jalvavel.Logic.Objects.Feedback;
using Jalvavel.Logic.Objects.Feedback.Interfaces;
using ZalneBex.Enums.Feedback;
using ValvoNia.Base.Extensions;

namespace NormeLin.Plm.Providers.Mappers.Feedback
{
    /// <summary>
    /// Mapper para View_Feedback_Man
    /// </summary>
    public static class ViewFeedbackManMapper
    {
        #region internal methods

        internal static IViewFeedbackMan ToPoco(this View_Feedback_Man_Row row)
        {
            // Stays null when the row is null, so callers get null back instead of an empty
            // object.
            ViewFeedbackMan poco = null;

            if (row != null)
            {
                poco = MapperHelper.GetLogicObjectReference<ViewFeedbackMan>(row);
                // Type has to be set before the branch below, because it decides which column
                // group fills the remaining fields.
                poco.Type = row.PDE_TYP.ToEnumType<FeedbackEntityType>();
                poco.ProductionEntityId = row.PDE_ID.ToInt32(0);

                poco.JobNumber = row.MEF_NAM.ToString();
                poco.ProcessingId = row.PCS_ID.ToInt32(0);
                poco.NextWorkstation = row.WS_NEXT.ToString();

                // Nesting rows also fill the profile, treatment and material ids, while part rows
                // fill only the names and add BarQuantity; for any other type these fields keep
                // their defaults.
                if (poco.Type == FeedbackEntityType.Nesting)
                {
                    poco.CuttingSheet = row.NESTING_NES_BON.ToString();
                    poco.Number = row.NESTING_BAR_IDT.ToInt32(0);
                    poco.ProfileId = row.NESTING_PRF_ID.ToInt32(0);
                    poco.ProfileName = row.NESTING_PRF_NAM.ToString();
                    poco.TreatmentId = row.NESTING_TRT_ID.ToInt32(0);
                    poco.TreatmentName = row.NESTING_TRT_NAM.ToString();
                    poco.PaintingName = row.NESTING_PNT_NAM.ToString();
                    poco.MaterialId = row.NESTING_MAT_ID.ToInt32(0);
                    poco.MaterialName = row.NESTING_MAT_NAM.ToString();

                    poco.Length = row.NESTING_BAR_LEN.ToDouble(0);
                }
                else if (poco.Type == FeedbackEntityType.Part)
                {
                    poco.CuttingSheet = row.BUNDLE_NES_BON.ToString();

                    poco.Length = row.BUNDLE_LEN.ToDouble(0);
                    poco.BarQuantity = row.BUNDLE_QTY.ToInt32(0);
                    poco.ProfileName = row.BUNDLE_PRF_NAM.ToString();
                    poco.TreatmentName = row.BUNDLE_TRT_NAM.ToString();
                    poco.PaintingName = row.BUNDLE_PNT_NAM.ToString();
                    poco.MaterialName = row.BUNDLE_MAT_NAM.ToString();
                    poco.Number = row.BUNDLE_BDL_ORD.ToInt32(0);
                }

                // Set after the branch, so it is filled for every type, including types that match
                // neither branch.
                poco.Sent = row.CNC_SENT.ToBoolean(false);
            }

            return poco;
        }

        internal static List<IViewFeedbackMan> ToPoco(this View_Feedback_Man_Table table)
        {
            // A null table gives null, but a non-null table with no rows gives an empty list, so
            // callers can tell "no table" from "no rows".
            List<IViewFeedbackMan> pocos = null;

            if (table != null)
            {
                pocos = new List<IViewFeedbackMan>();

                if (table.Count > 0)
                {
                    foreach (var row in table)
                    {
                        pocos.Add(row.ToPoco());
                    }
                }
            }
            return pocos;
        }

        #endregion
    }
}
