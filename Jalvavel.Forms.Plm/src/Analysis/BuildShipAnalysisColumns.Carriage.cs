/*
 * Fills an SP_DataGridView with a fixed column layout, then sets options for the whole grid. Each
 * column is built by an SP_DataGridViewColumn factory method and appended in display order. The
 * first five columns are frozen: two image columns, the search text column and two text columns.
 * The four measure columns share the unit in Param.Unite and differ only in MeasurementType. The
 * search column is passed to SetColumnRecherche last, once it is already in the grid.
 */
using ElnoRa;
using ValvoNia.Base;

namespace Jalvavel.Forms.Plm.Analysis
{
    internal partial class BuildShipAnalysisColumns
    {
        /// <summary>
        /// Columns are appended rather than replaced, so a second call on the same grid would add a
        /// second full set.
        /// </summary>
        internal static void Carriage(SP_DataGridView dgv)
        {
            SP_ImageColumn cadColumn = SP_DataGridViewColumn.AddImageColumn(aps.aicm(474602), ElnoRa.SP_ImageColumnType.Cad,
                true);
            dgv.Columns.Add(cadColumn);
            // In a DataGridView, freezing a column also freezes every column to its left, so the
            // frozen columns have to be the first ones added.
            cadColumn.Frozen = true;
            SP_ImageColumn prepaColumn = SP_DataGridViewColumn.AddImageColumn(aps.aicm(473450), ElnoRa.SP_ImageColumnType.Prepa,
                true);
            dgv.Columns.Add(prepaColumn);
            prepaColumn.Frozen = true;
            SP_TextBoxDataGridViewColumn searchColumn = SP_DataGridViewColumn.AddSPTextBoxColumn(aps.aicm(474146), aps.aicm(474569));
            // Typed text in this column is upper-cased, and Automatic sort mode lets a header
            // click sort the rows by this column.
            searchColumn.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            searchColumn.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.Automatic;
            dgv.Columns.Add(searchColumn);
            searchColumn.Frozen = true;

            System.Windows.Forms.DataGridViewColumn firstTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474120), aps.aicm(474569));
            dgv.Columns.Add(firstTextColumn);
            firstTextColumn.Frozen = true;
            System.Windows.Forms.DataGridViewColumn secondTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474561), aps.aicm(474569));
            dgv.Columns.Add(secondTextColumn);
            secondTextColumn.Frozen = true;
            // From here on no column is frozen, so these columns scroll horizontally.
            System.Windows.Forms.DataGridViewColumn thirdTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474128), aps.aicm(474162));
            dgv.Columns.Add(thirdTextColumn);
            System.Windows.Forms.DataGridViewColumn fourthTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474225), aps.aicm(474237));
            dgv.Columns.Add(fourthTextColumn);

            ElnoRa.SPTextBoxMesureColumn firstMeasureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(474187), aps.aicm(474237));
            // Only this measure column has its header replaced, using the text Traduction.TradWord
            // returns for a separate key.
            firstMeasureColumn.HeaderText = Traduction.TradWord(aps.aicm(474578));
            // All four measure columns get the same settings: VideSiZero false, AffichageUnite
            // true and Param.Unite as the unit; only Type varies.
            firstMeasureColumn.VideSiZero = false;
            firstMeasureColumn.Unite = Param.Unite;
            firstMeasureColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            firstMeasureColumn.AffichageUnite = true;
            dgv.Columns.Add(firstMeasureColumn);

            System.Windows.Forms.DataGridViewColumn fifthTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474154), aps.aicm(474162));
            dgv.Columns.Add(fifthTextColumn);
            System.Windows.Forms.DataGridViewColumn sixthTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474170), aps.aicm(474569));
            dgv.Columns.Add(sixthTextColumn);
            System.Windows.Forms.DataGridViewColumn seventhTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474136), aps.aicm(474569));
            dgv.Columns.Add(seventhTextColumn);
            System.Windows.Forms.DataGridViewColumn eighthTextColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(474195), aps.aicm(474569));
            dgv.Columns.Add(eighthTextColumn);

            ElnoRa.SPTextBoxMesureColumn secondMeasureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(474272), aps.aicm(474569));
            secondMeasureColumn.VideSiZero = false;
            secondMeasureColumn.Unite = Param.Unite;
            // Weight is the only measure type in this layout that is not Length.
            secondMeasureColumn.Type = ValvoNia.Base.Enums.MeasurementType.Weight;
            secondMeasureColumn.AffichageUnite = true;
            dgv.Columns.Add(secondMeasureColumn);
            ElnoRa.SPTextBoxMesureColumn thirdMeasureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(474213), aps.aicm(474569));
            thirdMeasureColumn.VideSiZero = false;
            thirdMeasureColumn.Unite = Param.Unite;
            thirdMeasureColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            thirdMeasureColumn.AffichageUnite = true;
            dgv.Columns.Add(thirdMeasureColumn);
            ElnoRa.SPTextBoxMesureColumn fourthMeasureColumn = SP_DataGridViewColumn.AddTextBoxMesureColumn(aps.aicm(474282), aps.aicm(474569));
            fourthMeasureColumn.VideSiZero = false;
            fourthMeasureColumn.Unite = Param.Unite;
            fourthMeasureColumn.Type = ValvoNia.Base.Enums.MeasurementType.Length;
            fourthMeasureColumn.AffichageUnite = true;
            dgv.Columns.Add(fourthMeasureColumn);

            // Header height is fixed, the grid is not editable, and AllowUserToAddRows false
            // removes the blank new-row line at the bottom.
            dgv.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.DisableResizing;
            dgv.ShowColumnContextMenu = true;
            dgv.CanEditGrid = false;
            dgv.SupportFiltering = true;
            dgv.SaveConfig = true;
            dgv.AllowUserToAddRows = false;

            // The same column object that was added and frozen above is registered here.
            dgv.SetColumnRecherche(searchColumn);
        }
    }
}
