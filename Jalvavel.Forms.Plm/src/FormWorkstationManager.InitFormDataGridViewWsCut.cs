/*
 * Builds the column layouts of the four parameter grids on the workstation form (cut, treatment,
 * painting and bench) and imports bench rows from an INI file. Each InitFormDataGridView method
 * clears its grid's columns and adds new ones, so calling it again rebuilds the grid instead of
 * stacking duplicate columns. ImportLaserInWorkstation reads up to eight category sections from a
 * user-chosen file and writes one WsBench_Row per readable section into m_wsBenchTable. The bench
 * grid shows the same fields the import fills, including WSB_COD in its combo column and
 * WSB_POS_ROLLS in its last text column.
 */
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ElnoRa;
using ElnoRa.Data;
using NormeLin.Base.Treatment;
using NormeLin.Base.Painting;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.WorkstationView;
using Jalvavel.Forms.Data;
using System;
using System.Windows.Forms;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Extensions;
using SP_DataGridViewColumn = ElnoRa.SP_DataGridViewColumn;

namespace Jalvavel.Forms.Plm
{
    #region class FormWorkstationManager

    /// <summary>
    /// Form for Workstation manager.
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
        #region methods
        /// <summary>
        /// Rebuilds the cut grid with four measure columns: two lengths and two times, each shown
        /// in the unit given by Param.Unite. It leaves the grid's add and delete settings
        /// untouched, unlike the other three initializers.
        /// </summary>
        private void InitFormDataGridViewWsCut()
        {
            SPTextBoxMesureColumn unit;

            // Clearing first means the block below runs on every call, so the grid always ends
            // with exactly these four columns.
            if(Form.dgvWsCutParamset.Columns.Count > 0)
                Form.dgvWsCutParamset.Columns.Clear();

            if(Form.dgvWsCutParamset.Columns.Count <= 0)
            {
                /// Add Needed Columns 
                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(Table.CPP_WS_CUTLIMIT, Traduction.TradWord("Longueur limite Min"), Param.Unite, MeasurementType.Length, true);
                // VideSiZero is set to false only on the two length columns; the two time columns
                // keep whatever default the column type has.
                unit.VideSiZero = false;
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                unit.Width = 70;
                Form.dgvWsCutParamset.Columns.Add(unit);

                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(Table.CPP_WS_TRIMLEN, Traduction.TradWord("Longueur de recoupe"), Param.Unite, MeasurementType.Length, true);
                unit.VideSiZero = false;
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                unit.Width = 70;
                Form.dgvWsCutParamset.Columns.Add(unit);

                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(Table.CPP_WS_TRANSMAT, Traduction.TradWord("Temps de transfert"), Param.Unite, MeasurementType.Time, true);
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                unit.Width = 100;
                Form.dgvWsCutParamset.Columns.Add(unit);

                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(Table.CPP_WS_INST, Traduction.TradWord("Temps d'installation"), Param.Unite, MeasurementType.Time, true);
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                unit.Width = 100;
                Form.dgvWsCutParamset.Columns.Add(unit);
            }
        }

        /// <summary>
        /// Rebuilds the treatment grid as an editable list: a database search column for the
        /// treatment code and an integer column for its per-hour quantity.
        /// </summary>
        private void InitFormDataGridViewWsTreat()
        {
            IntegerInputColumn editCol;
            DbSearchTextBoxColumn dbCol;

            if(Form.dgvWsTreatmentParamset.Columns.Count > 0)
                Form.dgvWsTreatmentParamset.Columns.Clear();

            if(Form.dgvWsTreatmentParamset.Columns.Count <= 0)
            {
                // Both row adding and EditGrid are turned on before any columns are added, and row
                // deletion is enabled after them, so the user can fully edit the list.
                Form.dgvWsTreatmentParamset.AllowUserToAddRows = true;
                Form.dgvWsTreatmentParamset.EditGrid = true;

                /// Add Needed Columns 
                dbCol = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(WsTreatment_Rows.TREA_COD, WsTreatment_Rows.TREA_LIB, WsTreatment_Rows.TREA_COD, false);
                // The search column looks up codes and labels in m_treatmentTable, so that field
                // must be set before this method runs or the column has no table to search.
                dbCol.SPTable = (NormeLin.SOLVEVAN_Table)m_treatmentTable;
                // The header text is looked up from the code and label column pair and then passed
                // through TradWord for display.
                dbCol.HeaderText = Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(WsTreatment_Rows.TREA_COD, WsTreatment_Rows.TREA_LIB, 0));
                Form.dgvWsTreatmentParamset.Columns.Add(dbCol);

                editCol = SP_DataGridViewColumn.AddIntegerInputColumn(WsTreatment_Rows.TREA_QP_H, "Qte/H", false);
                editCol.Width = 70;
                Form.dgvWsTreatmentParamset.Columns.Add(editCol);

                Form.dgvWsTreatmentParamset.AllowUserToDeleteRows = true;
                Form.dgvWsTreatmentParamset.RowTemplateHeight = 24;
            }
        }

        /// <summary>
        /// Builds the painting grid in the same way as the treatment grid, using the painting code,
        /// label and per-hour quantity fields and m_paintingTable as the search source.
        /// </summary>
        private void InitFormDataGridViewWsPainting()
        {
            IntegerInputColumn editCol;
            DbSearchTextBoxColumn dbCol;

            if(Form.dgvWsPaintingParamset.Columns.Count > 0)
                Form.dgvWsPaintingParamset.Columns.Clear();

            if(Form.dgvWsPaintingParamset.Columns.Count <= 0)
            {
                Form.dgvWsPaintingParamset.AllowUserToAddRows = true;
                Form.dgvWsPaintingParamset.EditGrid = true;

                /// Add Needed Columns 
                dbCol = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(WsPainting_Rows.PAI_COD, WsPainting_Rows.PAI_LIB, WsPainting_Rows.PAI_COD, false);
                dbCol.SPTable = (NormeLin.SOLVEVAN_Table)m_paintingTable;
                dbCol.HeaderText = Traduction.TradWord(SP_Traduction.GetDescriptionForTableColonne(WsPainting_Rows.PAI_COD, WsPainting_Rows.PAI_LIB, 0));
                Form.dgvWsPaintingParamset.Columns.Add(dbCol);

                editCol = SP_DataGridViewColumn.AddIntegerInputColumn(WsPainting_Rows.PAI_QP_H, "Qte/H", false);
                editCol.Width = 70;
                Form.dgvWsPaintingParamset.Columns.Add(editCol);

                Form.dgvWsPaintingParamset.AllowUserToDeleteRows = true;
                Form.dgvWsPaintingParamset.RowTemplateHeight = 24;
            }
        }

        /// <summary>
        /// Rebuilds the bench grid with seven columns in this order: label, pass count, bench code
        /// combo, length, width, minimum thickness and roller positions. These match the fields
        /// ImportLaserInWorkstation writes into each WsBench_Row.
        /// </summary>
        private void InitFormDataGridViewWsBench()
        {
            SPTextBoxMesureColumn unit;
            IntegerInputColumn editUI;
            DataGridViewComboBoxColumn combo;
            SP_TextBoxDataGridViewColumn text;

            if(Form.dgvWsBench.Columns.Count > 0)
                Form.dgvWsBench.Columns.Clear();

            if(Form.dgvWsBench.Columns.Count <= 0)
            {
                // Only row adding and deleting are enabled here; EditGrid is not set, unlike the
                // treatment and painting grids.
                Form.dgvWsBench.AllowUserToAddRows = true;

                /// Add Needed Columns 
                text = SP_DataGridViewColumn.AddSPTextBoxColumn(WsBench_Table.Description.Fields.WSB_LIB, WsBench_Table.Description.Name);
                text.Width = 100;
                text.HeaderText = Traduction.TradWord("Libellé");
                Form.dgvWsBench.Columns.Add(text);

                editUI = SP_DataGridViewColumn.AddIntegerInputColumn(WsBench_Rows.WSB_ROLL, WsBench_Table.Description.Name, false);
                editUI.Width = 80;
                editUI.HeaderText = Traduction.TradWord("Nb de passe");
                Form.dgvWsBench.Columns.Add(editUI);

                // The combo column shows WSB_COD through the choices from WsBenchTypeCollection.
                // Its header comes from translating the field name itself, and clicking it sorts
                // the column automatically.
                combo = SP_DataGridViewColumn.AddTradComboBoxColumn(WsBench_Table.Description.Fields.WSB_COD, WsBench_Table.Description.Name, ValvoNia.Base.TradCombos.WsBenchTypeCollection.GetAll(), DataGridViewComboBoxDisplayStyle.DropDownButton);
                combo.HeaderText = Traduction.TradWord(WsBench_Table.Description.Fields.WSB_COD);
                combo.SortMode = DataGridViewColumnSortMode.Automatic;
                Form.dgvWsBench.Columns.Add(combo);

                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(WsBench_Table.Description.Fields.WSB_LEN, Traduction.TradWord("Longueur"), Param.Unite, MeasurementType.Length, true);
                unit.Width = 100;
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                Form.dgvWsBench.Columns.Add(unit);

                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(WsBench_Table.Description.Fields.WSB_WID, Traduction.TradWord("Largeur"), Param.Unite, MeasurementType.Length, true);
                unit.Width = 100;
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                Form.dgvWsBench.Columns.Add(unit);

                unit = SP_DataGridViewColumn.AddTextBoxMesureColumn(WsBench_Table.Description.Fields.WSB_PMIN, Traduction.TradWord("Epaisseur Min"), Param.Unite, MeasurementType.Length, true);
                unit.Width = 100;
                unit.AutoSizeMode = DataGridViewAutoSizeColumnMode.AllCells;
                Form.dgvWsBench.Columns.Add(unit);

                // Roller positions are edited as free text; the import fills this field with
                // energy values joined by the Wst.WstLp_SEPARATOR string.
                text = SP_DataGridViewColumn.AddSPTextBoxColumn(WsBench_Table.Description.Fields.WSB_POS_ROLLS, WsBench_Table.Description.Name);
                text.Width = 150;
                text.HeaderText = Traduction.TradWord("Positions des rouleaux");
                Form.dgvWsBench.Columns.Add(text);

                Form.dgvWsBench.AllowUserToDeleteRows = true;
                Form.dgvWsBench.RowTemplateHeight = 24;
            }
        }
        
        /// <summary>
        /// Import Laser Power Tab Categories In Workstation
        /// </summary>
        private void ImportLaserInWorkstation()
        {
            // The IniFile is created before the dialog opens but is only read once the user
            // confirms a file and Open returns true. Cancelling the dialog, or a file that fails
            // to open, leaves m_wsBenchTable unchanged.
            IniFile openIni = new IniFile();

            using (OpenFileDialog openIniFileDialog = new OpenFileDialog())
            {
                openIniFileDialog.Filter = Wst.WstLp_IniFile;
                if(openIniFileDialog.ShowDialog() == DialogResult.OK)
                {
                    if(openIni.Open(openIniFileDialog.FileName))
                    {
                        string section, libEnergyPosroll = null;
                        bool wsBenchDeleted = false;
                        // Reads the sections for categories 1 to 8 and skips any that are missing,
                        // so a file with only some categories imports only those.
                        for (int cat = 1; cat < 9; cat++)
                        {
                            section = string.Format(Wst.WstLp_CATEGORY, cat);
                            IniSection wPowerSection = openIni.GetSection(section);
                            if(wPowerSection != null)
                            {
                                try
                                {
                                    // Categories are stored zero-based, so section 1 gives WSB_COD
                                    // 0 and section 8 gives WSB_COD 7.
                                    int numCat    = cat - 1;
                                    string libCat = wPowerSection[Wst.WstLp_LIB];
                                    double length = (wPowerSection[Wst.WstLp_LENGTH] == null) ? 0 : wPowerSection[Wst.WstLp_LENGTH].ToDouble(0);
                                    double width  = (wPowerSection[Wst.WstLp_WIDTH]  == null) ? 0 : wPowerSection[Wst.WstLp_WIDTH].ToDouble(0);
                                    double height = (wPowerSection[Wst.WstLp_HEIGHT] == null) ? 0 : wPowerSection[Wst.WstLp_HEIGHT].ToDouble(0);
                                    // libEnergyPosroll is declared outside the category loop, so
                                    // it is reset here; otherwise one category's energies would be
                                    // appended to the previous category's string.
                                    libEnergyPosroll = null;
                                    for (int position = 1; ; position++)
                                    {
                                        string current = string.Format(Wst.WstLp_ENERGY, position);
                                        // Energy keys are read by position from 1 upward and
                                        // reading stops at the first missing or non-positive
                                        // value. For example, values 10, 20 and 0 at positions 1
                                        // to 3 give "10", the separator, then "20". Any value
                                        // after position 3 is ignored.
                                        if(wPowerSection[current] == null || wPowerSection[current].ToDouble(0) <= 0)
                                            break;
                                        else
                                        {
                                            // The separator is added only before the second and
                                            // later values, so the string neither starts nor ends
                                            // with one.
                                            if(libEnergyPosroll != null)
                                                libEnergyPosroll += Wst.WstLp_SEPARATOR;

                                            libEnergyPosroll += wPowerSection[current];
                                        }
                                    }

                                    // Existing bench rows are deleted only once, just before the
                                    // first imported row is added. If the file has no category
                                    // sections, no row reaches this point and the current benches
                                    // are kept.
                                    if(!wsBenchDeleted)
                                    {
                                        /// the first time, remove existed information
                                        if(m_wsBenchTable.Count > 0)
                                            m_wsBenchTable.Delete(false);

                                        /// if delete done, don't remove again
                                        wsBenchDeleted = true;
                                    }

                                    // Each category becomes a new row of the bench table. Its
                                    // height value is stored in WSB_PMIN, the field the bench grid
                                    // shows as minimum thickness.
                                    WsBench_Row row = new WsBench_Row(m_wsBenchTable.GetTable());
                                    row.WSB_COD      = numCat;
                                    row.WSB_LIB      = libCat;
                                    row.WSB_LEN      = length;
                                    row.WSB_WID      = width;
                                    row.WSB_PMIN     = height;
                                    // If no energy value is positive, WSB_POS_ROLLS is left as the
                                    // new row sets it instead of being given a null string.
                                    if(libEnergyPosroll != null)
                                        row.WSB_POS_ROLLS = libEnergyPosroll;

                                    // Every imported row gets the LaserCutting type, whatever it
                                    // may have been before. If any step in this try block throws,
                                    // the empty catch skips only this category and the loop goes
                                    // on to the next one.
                                    row.WSB_TYP = (int)WorkstationBenchType.LaserCutting;

                                    /// New Row
                                    m_wsBenchTable.NewRow(row);
                                }
                                catch { }
                            }
                        }
                    }
                }
            }
        }
        #endregion
    }
    #endregion
}
