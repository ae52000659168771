/*
 * Converts report stock labels between logic objects and rows of the ReportStockLabel table.
 * Writing goes one of two ways: a new row is built through the table's factory, or an existing row
 * has its columns overwritten and keeps the label in LogicObject. Reading turns a row back into a
 * label, and the list method applies that to each row.
 */
using ValvoNia.Base.Extensions;
using NormeLin.Base.ReportStockLabel;
using Jalvavel.Logic.Objects;
using Jalvavel.Logic.Objects.Base;
using System.Collections.Generic;
using System.Linq;
using Logic = Jalvavel.Logic;

namespace NormeLin.Base.Providers.Mappers.Base
{
    internal static class ReportMapper
    {
        /// <summary>
        /// Builds the row through the table's NewReportStockLabelRow, passing the label's values by
        /// position along with a null argument and the qrCodeManagement flag, which defaults to
        /// false. The argument order must stay in step with that method's parameters.
        /// </summary>
        internal static ReportStockLabel_Row ReportStockLabelToNewReportStockLabelRow(IReportStockLabel reportStockLabel, ReportStockLabel_Table reportStockLabelTable, bool qrCodeManagement = false)
        {
            return reportStockLabelTable.NewReportStockLabelRow(reportStockLabel.Guid, reportStockLabel.Type, reportStockLabel.Key, reportStockLabel.Key1, reportStockLabel.Name, reportStockLabel.Text, null, reportStockLabel.Quantity, reportStockLabel.StockarticleId, reportStockLabel.LocationId, reportStockLabel.Length, reportStockLabel.Width, reportStockLabel.Weight, qrCodeManagement, reportStockLabel.PlateOffcutId);
        }

        internal static void ReportStockLabelToReportStockLabelRow(IReportStockLabel reportStockLabel, ReportStockLabel_Row reportStockLabelRow)
        {
            // The row keeps a reference to the label it was filled from before its columns are
            // overwritten.
            reportStockLabelRow.LogicObject = reportStockLabel;

            reportStockLabelRow.LOC_ID = reportStockLabel.LocationId;
            reportStockLabelRow.RSL_WIDTH = reportStockLabel.Width;
            reportStockLabelRow.RSL_NAM = reportStockLabel.Name.ToTrimNullable();
            reportStockLabelRow.RSL_TYP = reportStockLabel.Type.ToTrim();
            reportStockLabelRow.RSL_QTY = reportStockLabel.Quantity;
            reportStockLabelRow.RSL_TXT = reportStockLabel.Text.ToTrimNullable();
            reportStockLabelRow.RSL_KEY1 = reportStockLabel.Key1;
            reportStockLabelRow.GUID = reportStockLabel.Guid.ToTrim();
            reportStockLabelRow.STA_ID = reportStockLabel.StockarticleId;
            reportStockLabelRow.RSL_COD = reportStockLabel.Code.ToTrimNullable();
            reportStockLabelRow.RSL_LENGTH = reportStockLabel.Length;
            reportStockLabelRow.RSL_WEIGHT = reportStockLabel.Weight;
            reportStockLabelRow.PLO_ID = reportStockLabel.PlateOffcutId;

            // Key is copied as it is, and no RSL_ID is written, so the row's id is never set from
            // the label in this direction.
            reportStockLabelRow.RSL_KEY = reportStockLabel.Key;

            reportStockLabelRow.RSL_QRC = reportStockLabel.QRCodeData.ToTrimNullable();
        }

        internal static IReportStockLabel ReportStockLabelRowToReportStockLabel(ReportStockLabel_Row reportStockLabelRow)
        {
            // The label instance comes from MapperHelper for this row. Every field below is then
            // overwritten from the row's columns, including Id, which only this direction sets.
            var reportStockLabel = MapperHelper.GetLogicObjectReference<Logic.Objects.Base.ReportStockLabel>(reportStockLabelRow);

            reportStockLabel.Id = reportStockLabelRow.RSL_ID.ToInt32();
            reportStockLabel.Guid = reportStockLabelRow.GUID.ToTrim();
            reportStockLabel.Type = reportStockLabelRow.RSL_TYP.ToTrim();
            reportStockLabel.Key = reportStockLabelRow.RSL_KEY.ToInt32();
            reportStockLabel.Key1 = reportStockLabelRow.RSL_KEY1.ToInt32Nullable();
            reportStockLabel.Name = reportStockLabelRow.RSL_NAM.ToTrimNullable();
            reportStockLabel.Text = reportStockLabelRow.RSL_TXT.ToTrimNullable();
            // QR data is copied as stored, with no conversion call, unlike the other text columns
            // read here.
            reportStockLabel.QRCodeData = reportStockLabelRow.RSL_QRC;
            reportStockLabel.Code = reportStockLabelRow.RSL_COD.ToTrimNullable();
            reportStockLabel.Quantity = reportStockLabelRow.RSL_QTY.ToInt32();
            reportStockLabel.Length = reportStockLabelRow.RSL_LENGTH.ToDoubleNullable();
            reportStockLabel.Width = reportStockLabelRow.RSL_WIDTH.ToDoubleNullable();
            reportStockLabel.Weight = reportStockLabelRow.RSL_WEIGHT.ToDoubleNullable();
            reportStockLabel.StockarticleId = reportStockLabelRow.STA_ID.ToInt32Nullable();
            reportStockLabel.LocationId = reportStockLabelRow.LOC_ID.ToInt32Nullable();
            reportStockLabel.PlateOffcutId = reportStockLabelRow.PLO_ID.ToInt32Nullable();

            return reportStockLabel;
        }

        /// <summary>
        /// Returns null, not an empty list, when the input is null or has no rows, so callers must
        /// check for null. For three rows, the result holds three labels in enumeration order.
        /// </summary>
        internal static List<IReportStockLabel> ReportStockLabelTableToReportStockLabelList(IEnumerable<ReportStockLabel_Row> reportStockLabelRows)
        {
            List<IReportStockLabel> reportStockLabels = null;

            if (reportStockLabelRows != null && reportStockLabelRows.Any())
            {
                reportStockLabels = new List<IReportStockLabel>();
                foreach (var row in reportStockLabelRows)
                {
                    reportStockLabels.Add(ReportStockLabelRowToReportStockLabel(row));
                }
            }

            return reportStockLabels;
        }
    }
}
