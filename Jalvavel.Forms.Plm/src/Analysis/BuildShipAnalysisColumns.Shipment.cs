/*
 * Builds the shipment column layout on an SP_DataGridView. It adds one frozen search column, a
 * text column with a translated header, two length columns, two date columns, three length-limited
 * comment columns and a final text column. It then applies the same grid options as the carriage
 * layout and registers the first column with SetColumnRecherche.
 */
using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Analysis
{
    internal partial class BuildShipAnalysisColumns
    {
        internal static void Shipment(SP_DataGridView dgv)
        {
            System.Windows.Forms.DataGridViewColumn searchColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(509898), aps.aicm(509414));
            dgv.Columns.Add(searchColumn);
            // Only this first column is frozen, so it stays in view while the others scroll
            // horizontally.
            searchColumn.Frozen = true;
            System.Windows.Forms.DataGridViewColumn translatedColumn =
                SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(509108), aps.aicm(509414));
            translatedColumn.HeaderText = Traduction.TradWord(aps.aicm(509116));
            dgv.Columns.Add(translatedColumn);
            ElnoRa.SPTextBoxMesureColumn firstMeasureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(509020), aps.aicm(509414));
            // Both measure columns show lengths in Param.Unite, with the unit displayed.
            firstMeasureColumn.VideSiZero = false;
            firstMeasureColumn.Unite = Param.Unite;
            firstMeasureColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            firstMeasureColumn.AffichageUnite = true;
            dgv.Columns.Add(firstMeasureColumn);
            ElnoRa.SPTextBoxMesureColumn secondMeasureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(509438), aps.aicm(509414));
            secondMeasureColumn.VideSiZero = false;
            secondMeasureColumn.Unite = Param.Unite;
            secondMeasureColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            secondMeasureColumn.AffichageUnite = true;
            dgv.Columns.Add(secondMeasureColumn);
            ElnoRa.DateTimeColumn firstDateColumn = SP_DataGridViewColumn.AddDateTimeColumn(aps.aicm(509096), aps.aicm(509414),
                true);
            // The format string from aps.aicm has the short date pattern of Variables.Culture
            // inserted into it, so both date columns display dates in that culture's style.
            firstDateColumn.CustomFormat =
                string.Format(aps.aicm(509386), Variables.Culture.DateTimeFormat.ShortDatePattern);
            firstDateColumn.HeaderText = Traduction.TradWord(aps.aicm(509390));

            dgv.Columns.Add(firstDateColumn);
            ElnoRa.DateTimeColumn secondDateColumn = SP_DataGridViewColumn.AddDateTimeColumn(aps.aicm(509047), aps.aicm(509414),
                true);
            secondDateColumn.CustomFormat =
                string.Format(aps.aicm(509386), Variables.Culture.DateTimeFormat.ShortDatePattern);
            secondDateColumn.HeaderText = Traduction.TradWord(aps.aicm(508991));

            dgv.Columns.Add(secondDateColumn);
            System.Windows.Forms.DataGridViewTextBoxColumn firstCommentColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(509011), aps.aicm(509414));

            // MaxInputLength limits typed characters to SHP_CMT_LENGTH from the shipment table,
            // and all three comment columns use the same limit.
            firstCommentColumn.MaxInputLength =
                NormeLin.Plm.Ship.Shipment.Shipment_Table.SHP_CMT_LENGTH;
            dgv.Columns.Add(firstCommentColumn);
            System.Windows.Forms.DataGridViewTextBoxColumn secondCommentColumn =
                SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(508965), aps.aicm(509414));
            secondCommentColumn.MaxInputLength = NormeLin.Plm.Ship.Shipment.Shipment_Table.SHP_CMT_LENGTH;
            dgv.Columns.Add(secondCommentColumn);
            System.Windows.Forms.DataGridViewTextBoxColumn thirdCommentColumn =
                SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(509031), aps.aicm(509414));
            thirdCommentColumn.MaxInputLength = NormeLin.Plm.Ship.Shipment.Shipment_Table.SHP_CMT_LENGTH;
            dgv.Columns.Add(thirdCommentColumn);
            System.Windows.Forms.DataGridViewColumn lastColumn =
                SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(509040), aps.aicm(509414), true, false, false);
            dgv.Columns.Add(lastColumn);
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            // The grid is not editable, supports filtering, has SaveConfig on and shows no blank
            // new-row line.
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;
            // The search column is registered only after it has been added to the grid and frozen.
            dgv.SetColumnRecherche(searchColumn);
        }
    }
}
