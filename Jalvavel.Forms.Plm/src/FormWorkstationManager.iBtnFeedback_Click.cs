/*
 * Extends the workstation manager form with handlers for its feedback buttons, the bench grid and
 * the macros grid. A feedback button reads the workstation's serialized feedback configuration
 * from WS_CNC_FBK, lets the user pick a new last-log date for one log type, then writes the whole
 * configuration back and calls UpdateWorkstation(true). The macros grid columns are built in code,
 * its rows come from a view-info table loaded for m_currentWorkstation, and the table is kept in
 * m_wsMacroTable. The add-macro popup reads m_wsMacroTable, so it only opens once loading has
 * finished.
 */
using DevComponents.DotNetBar;
using System.Linq;
using DevComponents.DotNetBar.SuperGrid;
using ElnoRa;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.WsMacro;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Windows.Forms;
using Core = ValvoNia;

namespace Jalvavel.Forms.Plm
{
    public partial class FormWorkstationManager: FormStandardManager<FormWorkstation>
    {
        private void iBtnFeedback_Click(object sender, EventArgs e)
        {
            var btn = sender as ButtonX;
            if (btn != null)
            {
                // The first 10 characters of the button name are dropped, and the rest must spell
                // a LogTypeConfig member exactly. Enum.Parse throws ArgumentException when it
                // doesn't, and Substring throws when the name is shorter than 10 characters.
                string FeedbackTyp = btn.Name.Substring(10);
                var typeType = (Jalvavel.RabbitMQ.Model.Feedback.FeedBackLogTypeConfig.LogTypeConfig)Enum.Parse(typeof(Jalvavel.RabbitMQ.Model.Feedback.FeedBackLogTypeConfig.LogTypeConfig), FeedbackTyp);

                // If the stored text does not give a configuration back, the handler ends without
                // a dialog.
                var feedback = Jalvavel.RabbitMQ.Model.Feedback.FeedbackConfig.Deserialize(m_currentWorkstation.WsRow.WS_CNC_FBK.ToString());
                if (feedback != null)
                {
                    // Only the first entry for this log type is edited. The handler does nothing
                    // when the configuration has no entry for it.
                    var typeToEdit = feedback.LogConfig.FeedBackLogTypes.FirstOrDefault(t => t.LogType == typeType);
                    if (typeToEdit != null)
                    {
                        var desc = new ElnoRa.InputDialogs.InputDialogDescription("Edition",
                         "Edition du " + FeedbackTyp, Core.Base.Enums.SP_Message_Image.Info, "Edition du type d'affaire " + FeedbackTyp,
                         MessageBoxButtons.OKCancel);
                        // Options for the date input control shown by the dialog: both the date
                        // and time selectors, a set-to-minimum-date option, and the "dd/MM/yy
                        // HH:mm" display format.
                        Dictionary<string, object> dictionary = new Dictionary<string, object>
                        {
                          {
                            "_ShowDate_",
                            (object) (DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.TimeSelector | DevComponents.Editors.DateTimeAdv.eDateTimeSelectorVisibility.DateSelector)
                          },
                          {
                            "_ShowSetToMinDate_",
                            (object) true
                          },
                          {
                            "_DateFormat_",
                            (object) "dd/MM/yy HH:mm"
                          },
                          {
                            "_Format_",
                            (object) DevComponents.Editors.eDateTimePickerFormat.ShortDate
                          }
                        };
                        DateTime dt;
                        // The dialog opens on the entry's current LastLog. dt is only used when
                        // the user confirms with OK.
                        if (ElnoRa.InputDialogs.GenericInputDialog.Show<ElnoRa.SpDateTimeInput, DateTime>("DateTime", typeToEdit.LastLog, out dt, desc, dictionary) == DialogResult.OK)
                        {
                            typeToEdit.LastLog = dt;
                            // The edited entry is part of feedback, so serializing feedback stores
                            // the new date with every other setting unchanged.
                            m_currentWorkstation.WsRow.WS_CNC_FBK = Jalvavel.RabbitMQ.Model.Feedback.FeedbackConfig.Serialize(feedback);
                            UpdateWorkstation(true);
                        }
                    }
                }
            }
        }

        private void BindingSource_CurrentItemChanged(object sender, EventArgs e)
        {
            if (sender != null)
            {
                if (sender is WsBench_Table)
                {
                    // Only rows in the Added state are picked, meaning rows created since the
                    // table was last accepted. Rows that are already stored keep their WS_ID.
                    DataRow[] rowBench = (sender as WsBench_Table).SelectDataRows("", "", DataViewRowState.Added);
                    if (rowBench != null)
                    {
                        // This guard is needed because the do-while body runs before its test, and
                        // would index element 0 of an empty array.
                        if (rowBench.Length >0)
                        {
                            int i = 0;
                            do
                            {
                                // Every new bench row is tied to the workstation being edited, so
                                // it is stored under the right workstation.
                                rowBench[i][WsBench_Table.Description.Fields.WS_ID] = m_currentWorkstation.WS_ID.ToInt32(0);
                                i++;
                            } while (i < rowBench.Length);
                        }
                    }
                }
            }
        }

        private void BtnAddWsBench_Click(object sender, EventArgs e)
        {
            // Turns on edit mode if needed before the current cell moves, so the row the cursor
            // lands on can be typed into.
            if (form.dgvWsBench.EditGrid == false)
            {
                form.dgvWsBench.EditGrid = true;
            }
            // GetLastRow(Visible) gives the last visible row index. GetFirstColumn(Visible,
            // ReadOnly) gives the first visible column that is not read-only, because the second
            // argument excludes. The indexer fails when there is no visible row (-1), and .Index
            // fails when no column matches (null).
            form.dgvWsBench.CurrentCell = form.dgvWsBench.Rows[form.dgvWsBench.Rows.GetLastRow(DataGridViewElementStates.Visible)].Cells[form.dgvWsBench.Columns.GetFirstColumn(DataGridViewElementStates.Visible, DataGridViewElementStates.ReadOnly).Index];

        }

        private void CreatecmMacColumn()
        {
            // The search column and the ID column are added first and frozen, because WinForms
            // only freezes columns that form a block at the left edge.
            DataGridViewTextBoxColumn columRecherche = SP_DataGridViewColumn.AddTextBoxColumn("recherchehidden", "WSMACT_KEY_RECHERCHE", true, 50);
            columRecherche.Frozen = true;
            columRecherche.MaxInputLength = 1;
            form.dgvMacros.Columns.Add(columRecherche);

            DataGridViewTextBoxColumn columId = SP_DataGridViewColumn.AddTextBoxColumn("IdWsMacTech", WsMacroTechnology_Table.WSMACT_ID, true, 120);
            columId.HeaderText = ValvoNia.Base.Traduction.TradWord("WSMACT_ID");
            columId.Frozen = true;
            form.dgvMacros.Columns.Add((DataGridViewColumn)columId);

            columRecherche.HeaderText = ValvoNia.Base.Traduction.TradWord("recherche");
            // Each enabled technology adds its own group of three columns, in the fixed order oxy,
            // plasma, milling, notching.
            if (Param.MacroOxy == true) CreateMacTechColumns("OXY", "oxycut");
            if (Param.MacroPlasma == true) CreateMacTechColumns("PLA", "plasma");
            if (Param.MacroMilling == true) CreateMacTechColumns("MIL", "milling");
            if (Param.MacroNotch == true) CreateMacTechColumns("ENC", "notching");

            DataGridViewCheckBoxColumn columCmPerc = SP_DataGridViewColumn.AddCheckBoxColumn("cmPerc", WsMacroTechnologyOperation_TableStaticProperties.WSMACT_IS_USED_CM_PERCENT_ColumnName, false);
            form.dgvMacros.Columns.Add(columCmPerc);
            columCmPerc.HeaderText = ValvoNia.Base.Traduction.TradWord("Sh_cmPercent");
            columCmPerc.ThreeState = true;
            columCmPerc.Frozen = false;
            // In this three-state column, a bound value of -1 is drawn as indeterminate.
            columCmPerc.IndeterminateValue = -1;
            columCmPerc.SortMode = DataGridViewColumnSortMode.Automatic;

            // Column reordering is turned off so users cannot drag a column in among the frozen
            // ones or split a technology's group.
            form.dgvMacros.AllowUserToOrderColumns = false;

            form.dgvMacros.SetColumnRecherche(columId);
        }

        private void CreateMacTechColumns(string MacTech, string IconFileName)
        {
            DataGridViewCheckBoxColumn ColumnOxy;
            DataGridViewCheckBoxColumn ColumnBench;
            // The prefix builds the column names. For example, "OXY" gives an image column
            // "OXYuGlobal" plus checkboxes bound to "OXYuGlobal" and "OXYuBench". The loaded
            // table's columns are matched by these names.
            ElnoRa.SP_ImageColumn cImage = SP_DataGridViewColumn.AddImageColumn(MacTech + "uGlobal", SP_ImageColumnType.Image_http, IconFileName, true, 100);
            form.dgvMacros.Columns.Add((DataGridViewColumn)cImage);

            ColumnOxy = new DataGridViewCheckBoxColumn();
            ColumnOxy.DataPropertyName = MacTech + "uGlobal";
            ColumnOxy.HeaderText = Core.Base.Traduction.TradWord("WSMACT_ID");
            // As in the cm-percent column, -1 marks an indeterminate cell in both checkbox
            // columns.
            ColumnOxy.IndeterminateValue = -1;
            ColumnOxy.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnOxy.Width = 80;
            ColumnOxy.ThreeState = true;
            form.dgvMacros.Columns.Add((DataGridViewColumn)ColumnOxy);

            ColumnBench = new DataGridViewCheckBoxColumn();
            ColumnBench.DataPropertyName = MacTech + "uBench";
            ColumnBench.HeaderText = Core.Base.Traduction.TradWord("b_img");
            ColumnBench.IndeterminateValue = -1;
            ColumnBench.SortMode = DataGridViewColumnSortMode.Automatic;
            ColumnBench.Width = 80;
            ColumnBench.ThreeState = true;
            form.dgvMacros.Columns.Add((DataGridViewColumn)ColumnBench);
        }
        

        private void BindingSourceMac_LoadingData(object sender, LoadingDataAutoEventArgs e)
        {
            WsMacroViewInfo_Table WsMacroViewInfoTable = null;

            // While bEnCreation is true, e.DataSource stays unset, so no macros are loaded for a
            // workstation that is still being created.
            if (bEnCreation == true) return;

            WsMacroViewInfoTable = NormeLin.Plm.WsMacro.WsMacroViewInfo_Factory.GetWsMacroViewInfoForWs(SpDatabase, m_currentWorkstation.WS_ID.ToInt32(0), true, true, true);
            e.DataSource = WsMacroViewInfoTable;

        }
        private void BindingSourceMac_LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The as cast leaves m_wsMacroTable null when the loaded source is some other type.
            // BtnADDMAC_Click then treats that as no macros.
            m_wsMacroTable = e.DataSource as WsMacroViewInfo_Table;
            form.bsWsMacroViewInfo.DataSource = m_wsMacroTable;
        }
        /// <summary>
        /// Collects the technology ids of the selected macros
        /// </summary>    
        private void dgvMacros_RowDirtyStateNeeded(object sender, CancelEventArgs e)
        {
            // Rows whose bound item is not a WsMacroViewInfo_Row are skipped.
            List<WsMacroViewInfo_Row> tempList = new List<WsMacroViewInfo_Row>();
            if (this.form.dgvMacros.SelectedRow.Count > 0)
            {
                foreach (var item in this.form.dgvMacros.SelectedRow)
                {          
                    
                    var wsMacViewInfoRow =                         
                        (item as DataGridViewRow).DataBoundItem as NormeLin.Plm.WsMacro.WsMacroViewInfo_Row;
                    if (wsMacViewInfoRow != null)
                    {
                        tempList.Add(wsMacViewInfoRow);
                    }
                }
                // Each selected macro's technology rows are flattened into one sequence of
                // WSMACT_ID values.
                var techIds = tempList.SelectMany(wsMacViewInfoRow => wsMacViewInfoRow.WsMacroTechnologyRows).Select(wsMacViewInfoRow => wsMacViewInfoRow.WSMACT_ID.ToInt32(0));
                // UnionWith only adds ids that are not in the set yet. Ids from earlier selections
                // stay in it.
                _macTechIdsUsedForSchedule.UnionWith(techIds);
            }
        }
        private void dgvMacros_CurrentCellDirtyStateChanged(object sender, EventArgs e)
        {
            // Commits the edit as soon as a cell becomes dirty, so a checkbox click reaches the
            // bound row at once, without waiting for the user to leave the cell.
            this.form.dgvMacros.CommitEdit(DataGridViewDataErrorContexts.Commit);
        }
        private void BtnADDMAC_Click(object sender, PopupOpenEventArgs e)
        {
            // Cancels the popup when there are no macros or the grid is not in edit mode. The
            // button states below are still recomputed after that.
            if (m_wsMacroTable == null || m_wsMacroTable.Count == 0 || this.form.dgvMacros.EditGrid == false)
            {
                e.Cancel = true;
            }
            // A technology button is enabled only when every row returned by canInstMacBradavan
            // reports that technology as possible (value 1). All returns true for an empty
            // sequence, so no rows leaves every button enabled.
            bool allOxy = canInstMacBradavan(MacroTechnology.TECH_UNDEFINED).All(row => row.IsMacroTechnologyPossible(MacroTechnology.TECH_OXYCUTTING) == 1);
            bool allPlasma = canInstMacBradavan(MacroTechnology.TECH_UNDEFINED).All(row => row.IsMacroTechnologyPossible(MacroTechnology.TECH_PLASMA) == 1);
            bool allMilling = canInstMacBradavan(MacroTechnology.TECH_UNDEFINED).All(row => row.IsMacroTechnologyPossible(MacroTechnology.TECH_MILLING) == 1);
            bool allNotch = canInstMacBradavan(MacroTechnology.TECH_UNDEFINED).All(row => row.IsMacroTechnologyPossible(MacroTechnology.TECH_NOTCH) == 1);

            this.form.cmBtnOxycutting.Enabled = allOxy;
            // Visibility follows the same Param flags that decide which technology columns
            // CreatecmMacColumn builds.
            this.form.cmBtnOxycutting.Visible = Param.MacroOxy;
            this.form.cmBtnPlasma.Visible = Param.MacroPlasma;
            this.form.cmBtnPlasma.Enabled = allPlasma;
            this.form.cmBtnMilling.Visible = Param.MacroMilling;
            this.form.cmBtnMilling.Enabled = allMilling;
            this.form.cmBtnNotch.Visible = Param.MacroNotch;
            this.form.cmBtnNotch.Enabled = allNotch;
        }
        private void BtnOxycutting_Click(object sender, EventArgs e)
        {
            UpdateWsMacTechIsUsed(MacroTechnology.TECH_OXYCUTTING, true);
        }
        private void BtnBench_Click(object sender, EventArgs e)
        {
            // This handler passes the same oxycutting technology as BtnOxycutting_Click and
            // differs only in the false flag.
            UpdateWsMacTechIsUsed(MacroTechnology.TECH_OXYCUTTING, false);
        }
    }
}
