/*
 * Shows the nesting gap rows of one nesting bon in an editable grid and lets the user reset forced
 * gaps on the selected rows. Loading goes through the grid's auto-load events in order.
 * BeginLoadDataAuto detaches the current-item handler, clears the binding and unregisters the
 * previous table from SpDatabase. LoadingDataAuto fetches the rows for nesBon.
 * LoadDataAutoCompleted registers the new table, re-enables the controls, reattaches the handler
 * and rebinds. The cached current row decides whether deletion and reset are allowed, and the bold
 * or italic fonts made for gap cells are cached and disposed with the manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Jalvavel.Forms.Data;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Plm.Nesting_Gap;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed class FormPlateNestingGapsManager : FormStandardManager<FormPlateNestingGaps>
    {
        #region [PRIVATE/PROTECTED FIELDS]

        /// <summary>
        /// Table from the last completed load; it is added to SpDatabase after loading and removed
        /// before the next load, so only one loaded table stays registered.
        /// </summary>
        private Nesting_Gap_Table nestingGaps;
        /// <summary>
        /// Current row of the binding source, updated by CurrentChanged only while the grid is not
        /// busy; the single-selection checks in IsDetailRowDeletable and the popup read this value
        /// rather than the selected grid row.
        /// </summary>
        private Nesting_Gap_Row row;
        /// <summary>
        /// Parsed from the key given to Open; stays -1 until then.
        /// </summary>
        private int pbf_iIdObj = -1;

        /// <summary>
        /// Nesting bon whose gaps are loaded; it is -1 unless the second constructor is used, and
        /// LoadingDataAuto passes it to the factory unchanged.
        /// </summary>
        private int nesBon = -1;

        /// <summary>
        /// Maps a base font and style to one derived Font, so CellFormatting, which runs for each
        /// painted cell, reuses instances instead of creating new ones; the manager owns these
        /// fonts and frees them in Dispose.
        /// </summary>
        private readonly Dictionary<Tuple<System.Drawing.Font, System.Drawing.FontStyle>, System.Drawing.Font> cellFonts = new Dictionary<Tuple<System.Drawing.Font, System.Drawing.FontStyle>, System.Drawing.Font>();


        #endregion

        #region [CTOR/DTOR]

        public FormPlateNestingGapsManager()
        {
            DisableBtnNew = true;
            DisableBtnDelete = true;

            Form.dgvNestingGaps.CanEditGrid = true;
            Form.dgvNestingGaps.AllowUserToDeleteRows = false;

            // Force Normal Size View
            GetBarManager().EnableFullSizeDock = false;

            // InitializeDataGrid sets AllowUserToDeleteRows back to true, so the false above does
            // not last; CurrentChanged and Cancel later recompute it from the selection.
            InitializeDataGrid();
            Form.dgvNestingGaps.SP_ContextMenuBar = Form.cmbNestingGaps;
            Form.dgvNestingGaps.SP_ContextMenuName = "PopupMenu_dgvNestingGaps";

        }

        /// <summary>
        /// Chains to the parameterless constructor, so the grid and flags are set up before the bon
        /// is stored.
        /// </summary>
        public FormPlateNestingGapsManager(int nesBon) : this()
        {
            this.nesBon = nesBon;
        }


        #endregion

        #region [FormStandardManager OVERRIDES]

        protected override void AfterSave()
        {
            base.AfterSave();


            // Leaves edit mode after a save so the grid returns to read mode.
            if (Form.dgvNestingGaps.EditGrid == true)
            {
                Form.dgvNestingGaps.EditGrid = false;
            }
        }
        protected override void Cancel()
        {
            base.Cancel();

            // Cancel can restore the data, so deletion permission is recomputed from the cached
            // row and the selection.
            Form.dgvNestingGaps.AllowUserToDeleteRows = IsDetailRowDeletable();
        }

        public override bool Dispose()
        {
            // The base is disposed first, then the cached fonts; the base result is returned
            // either way.
            bool result = base.Dispose();
            foreach (System.Drawing.Font font in cellFonts.Values)
            {
                font.Dispose();
            }
            cellFonts.Clear();
            return result;
        }

        protected override void FormVisible()
        {
            base.FormVisible();

            if (nesBon > 0)
            {
                // For example, nesBon 42 appends " - Nesting Bon 42" to the tab text; values of
                // zero or below add nothing.
                RibbonToolPanel.TabText += string.Format(" - Nesting Bon {0}", nesBon.ToString());
            }
            AlwaysDisplayDockTabOnFillDockSite(false);

            // The first load is started when the form becomes visible, not in the constructor.
            Form.dgvNestingGaps.LoadDataAuto();
        }

        protected override void Open(string key)
        {
            // Convert.ToInt32 throws on a non-numeric key and returns 0 for a null key.
            pbf_iIdObj = System.Convert.ToInt32(key);
        }

        protected override void HandleEvents()
        {
            // Each subscription here is removed in UnhandleEvents; removing a newly built delegate
            // works because delegates compare equal by target and method.
            base.HandleEvents();

            Form.dgvNestingGaps.BeginLoadDataAuto += new BeginLoadDataAutoEventHandler(BeginLoadDataAuto);
            Form.dgvNestingGaps.LoadingDataAuto += new LoadingDataAutoEventHandler(LoadingDataAuto);
            Form.dgvNestingGaps.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(LoadDataAutoCompleted);
           
            Form.bsNestingGaps.CurrentItemChanged += new EventHandler(CurrentChanged);

            Form.btnRefresh.Click += new EventHandler(Refreshing);
            Form.btnReset.Click += new EventHandler(ResetingGap);

            Form.btnCmbNestingGaps.PopupOpen += new DevComponents.DotNetBar.DotNetBarPopupEventHandler(btnCmbNestingGaps_PopupOpen);
            Form.dgvNestingGaps.BeforeDelete += new System.ComponentModel.CancelEventHandler(dgvNestingGaps_BeforeDelete);
            Form.dgvNestingGaps.CellFormatting += new NormeLinGridViewCellFormattingEventHandler(dgvNestingGaps_CellFormatting);

            Form.ecCle0.Enter += new EventHandler(ecCle0_Enter);
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.dgvNestingGaps.BeginLoadDataAuto -= new BeginLoadDataAutoEventHandler(BeginLoadDataAuto);
            Form.dgvNestingGaps.LoadingDataAuto -= new LoadingDataAutoEventHandler(LoadingDataAuto);
            Form.dgvNestingGaps.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(LoadDataAutoCompleted);

            Form.bsNestingGaps.CurrentItemChanged -= new EventHandler(CurrentChanged);

            Form.btnRefresh.Click -= new EventHandler(Refreshing);
            Form.btnReset.Click -= new EventHandler(ResetingGap);

            Form.btnCmbNestingGaps.PopupOpen -= new DevComponents.DotNetBar.DotNetBarPopupEventHandler(btnCmbNestingGaps_PopupOpen);
            Form.dgvNestingGaps.BeforeDelete -= new System.ComponentModel.CancelEventHandler(dgvNestingGaps_BeforeDelete);
            Form.dgvNestingGaps.CellFormatting -= new NormeLinGridViewCellFormattingEventHandler(dgvNestingGaps_CellFormatting);

            Form.ecCle0.Enter -= new EventHandler(ecCle0_Enter);
        }

        #endregion

        #region PRIVATE/PROTECTED METHODS
        /// <summary>
        /// Resets the gap on each selected row bound to a Nesting_Gap_Row; an exception on one row
        /// is swallowed so the remaining rows are still processed.
        /// </summary>
        private void ResetingGap(object sender, EventArgs e)
        {
            if (Form.dgvNestingGaps.SelectedRow.Count > 0)
            {
                foreach (System.Windows.Forms.DataGridViewRow row in Form.dgvNestingGaps.SelectedRow)
                {
                    try
                    {
                        if (row.DataBoundItem != null && row.DataBoundItem is Nesting_Gap_Row)
                        {
                            ((Nesting_Gap_Row)row.DataBoundItem).ResetGap();
                        }
                    }
                    catch (Exception)
                    {
                    }
                }
            }
        }

        private void ecCle0_Enter(object sender, EventArgs e)
        {
            // The company query is assigned again each time the editor gains focus.
            Form.ecCle0.Requete = NormeLin.Base.Group_ForUsers.Group_ForUsers_Factory.ReqCompanyForUserCourant;
        }

        private void CurrentChanged(object sender, EventArgs e)
        {
            // Skipped while the grid is loading, when Current may point at a transient or cleared
            // item.
            if (Form.dgvNestingGaps.IsBusy == false)
            {
                row = Form.bsNestingGaps.Current as Nesting_Gap_Row;
                Form.dgvNestingGaps.AllowUserToDeleteRows = IsDetailRowDeletable();
            }
        }

        private void Refreshing(object sender, EventArgs e)
        {
            Log.WriteLog(ValvoNia.Base.Enums.LogEventType.Debug, "FormNestingList", "Refreshing", "");

            // An enabled Cancel button means unsaved changes, so the user is asked to save first.
            if (Form.tsBtnCancel.Enabled == true) ForceUserToSave();

            // Reloads only if Cancel is now disabled, that is once the pending changes were
            // handled; otherwise the refresh does nothing.
            if (Form.tsBtnCancel.Enabled == false)
            {
                Form.dgvNestingGaps.LoadDataAuto();
            }

        }

        private void BeginLoadDataAuto(object sender, BeginLoadDataAutoEventArgs e)
        {
            // Detached until LoadDataAutoCompleted reattaches it, so clearing DataSource below
            // does not run CurrentChanged against an empty source.
            Form.bsNestingGaps.CurrentItemChanged -= new EventHandler(CurrentChanged);

            Form.bsNestingGaps.DataSource = null;
            Form.dgvNestingGaps.Enabled = false;
            Form.btnRefresh.Enabled = false;

            // Unregisters the outgoing table before the new one is fetched.
            if (SpDatabase.Contains(nestingGaps))
            {
                SpDatabase.Remove(nestingGaps);
            }
        }

        private void LoadingDataAuto(object sender, LoadingDataAutoEventArgs e)
        {
            e.DataSource = Nesting_Gap_Factory.GetByNesBon(nesBon);
        }

        private void LoadDataAutoCompleted(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // The as cast leaves nestingGaps null if the source is not a Nesting_Gap_Table; then
            // nothing is registered, but the controls are still re-enabled.
            nestingGaps = e.DataSource as Nesting_Gap_Table;
            if (nestingGaps != null)
            {
                if (!SpDatabase.Contains(nestingGaps))
                {
                    SpDatabase.Add(nestingGaps);
                }
            }
            Form.dgvNestingGaps.Enabled = true;

            Form.btnRefresh.Enabled = true;

            SetStateString();

            // The handler is reattached only after the data is in place, matching its removal in
            // BeginLoadDataAuto.
            Form.bsNestingGaps.CurrentItemChanged += new EventHandler(CurrentChanged);

            // Passing false refreshes the bound values without signalling a change of the item
            // schema.
            Form.bsNestingGaps.ResetBindings(false);
        }

        /// <summary>
        /// Gap X and Gap Y cells are bold when the matching forced flag is set and italic
        /// otherwise. A row is drawn in red only when its status equals Error alone, since the test
        /// compares integers rather than using HasFlag; for example, Error combined with GapXForced
        /// is not red. Formatting errors are swallowed so painting continues.
        /// </summary>
        private void dgvNestingGaps_CellFormatting(object sender, System.Windows.Forms.DataGridViewCellFormattingEventArgs e)
        {
            Nesting_Gap_Row row = null;
            try
            {
                row = Form.dgvNestingGaps.Rows[e.RowIndex].DataBoundItem as Nesting_Gap_Row;
                if (row != null)
                {
                    NegStatus status = row.NEG_STA.ToEnumType<NegStatus>();
                    if (Form.dgvNestingGaps.Columns[e.ColumnIndex].DataPropertyName == "NEG_SCHEMA_GAP_X")
                    {
                        e.CellStyle.Font = GetCellFont(e.CellStyle.Font, status.HasFlag(NegStatus.GapXForced)
                                                                                        ? System.Drawing.FontStyle.Bold
                                                                                        : System.Drawing.FontStyle.Italic);
                    }
                    else if (Form.dgvNestingGaps.Columns[e.ColumnIndex].DataPropertyName == "NEG_SCHEMA_GAP_Y")
                    {
                        e.CellStyle.Font = GetCellFont(e.CellStyle.Font, status.HasFlag(NegStatus.GapYForced)
                                                                                        ? System.Drawing.FontStyle.Bold
                                                                                        : System.Drawing.FontStyle.Italic);
                    }

                    if ((int)status == (int)NegStatus.Error)
                    {
                        // Setting the selection colour as well keeps error rows red while they are
                        // selected.
                        e.CellStyle.ForeColor = e.CellStyle.SelectionForeColor = System.Drawing.Color.Red;
                    }
                }

            }
            catch (Exception)
            {
            }
        }

        /// <summary>
        /// Returns the cached font for the pair, creating and storing it on first use; for example,
        /// every bold gap cell drawn with the same base font shares one Font instance.
        /// </summary>
        private System.Drawing.Font GetCellFont(System.Drawing.Font baseFont, System.Drawing.FontStyle style)
        {
            Tuple<System.Drawing.Font, System.Drawing.FontStyle> key = Tuple.Create(baseFont, style);
            System.Drawing.Font font;
            if (!cellFonts.TryGetValue(key, out font))
            {
                font = new System.Drawing.Font(baseFont, style);
                cellFonts.Add(key, font);
            }
            return font;
        }

        private void dgvNestingGaps_BeforeDelete(object sender, System.ComponentModel.CancelEventArgs e)
        {
            // The delete is cancelled unless the user answers OK.
            e.Cancel = (ElnoRa.MessageBox.Show(ValvoNia.Base.Traduction.TradWord("Voulez-vous réellement supprimer ce plateau?"), ValvoNia.Base.Traduction.TradWord("Attention"), ValvoNia.Base.Enums.SP_Message_Image.Interrogation, System.Windows.Forms.MessageBoxButtons.OKCancel) != System.Windows.Forms.DialogResult.OK);
        }


        /// <summary>
        /// With one selected row, reset is enabled only if the cached row has a forced flag. With
        /// several rows it is always enabled, since ResetingGap handles each row separately. With
        /// no selection it is disabled.
        /// </summary>
        private void btnCmbNestingGaps_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            if (Form.dgvNestingGaps.SelectedRow.Count == 1)
            {
                Form.btnReset.Enabled = row != null && row.HasForcedFlag();
            }
            else if (Form.dgvNestingGaps.SelectedRow.Count > 1)
            {
                Form.btnReset.Enabled = true;
            }
            else
            {
                Form.btnReset.Enabled = false;
            }
        }

        /// <summary>
        /// With one selected row, the cached row's CanDeleteObject decides. With several rows, the
        /// loop stops at the first row that refuses deletion; rows whose bound item is null or not
        /// an IReadOnlyPropertyObject are skipped. With no selection it returns false.
        /// </summary>
        private bool IsDetailRowDeletable()
        {
            if (Form.dgvNestingGaps.SelectedRow.Count == 1)
            {
                return row != null && row.CanDeleteObject();
            }
            else if (Form.dgvNestingGaps.SelectedRow.Count > 1)
            {
                Boolean pou_Result = true;

                foreach (System.Windows.Forms.DataGridViewRow pou_Row in Form.dgvNestingGaps.SelectedRow)
                {
                    ValvoNia.Base.Data.IReadOnlyPropertyObject row = null;
                    try
                    {
                        if (!pou_Row.DataBoundItem.IsNullOrDbNull() && pou_Row.DataBoundItem is ValvoNia.Base.Data.IReadOnlyPropertyObject)
                        {
                            row = (ValvoNia.Base.Data.IReadOnlyPropertyObject)pou_Row.DataBoundItem;
                        }
                    }
                    catch (Exception) { }

                    if (row != null)
                    {
                        pou_Result = row.CanDeleteObject();
                        if (pou_Result == false) break;
                    }
                }
                return pou_Result;
            }
            else
            {
                return false;
            }
        }
        #endregion

        #region [FORMS INIT]

        /// <summary>
        /// The DataPropertyName values must match the row properties, and CellFormatting depends on
        /// the NEG_SCHEMA_GAP_X and NEG_SCHEMA_GAP_Y names.
        /// </summary>
        private void InitializeDataGrid()
        {
            Form.dgvNestingGaps.AllowUserToAddRows = false;
            Form.dgvNestingGaps.AllowUserToDeleteRows = true;
            Form.dgvNestingGaps.AllowUserToResizeRows = false;

            Form.dgvNestingGaps.Columns.Clear();

            //Label Column
            System.Windows.Forms.DataGridViewColumn Label = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NEG_SCHEMA_LABEL", "Label", true);
            Form.dgvNestingGaps.Columns.Add(Label);

            //Height Column
            SPTextBoxMesureColumn plateHeight = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("NEG_PLATE_HEIGHT", "Hauteur Plateau");
            plateHeight.Type = ValvoNia.Base.Enums.MeasurementType.Dimension;
            plateHeight.AffichageUnite = true;
            plateHeight.VideSiZero = false;
            plateHeight.Unite = Param.Unite;
            // Plate height is display-only; the two gap columns stay editable.
            plateHeight.ReadOnly = true;
            plateHeight.DataPropertyName = "NEG_PLATE_HEIGHT";
            Form.dgvNestingGaps.Columns.Add(plateHeight);

            //Package Count Column
            System.Windows.Forms.DataGridViewColumn pkgCount = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn("NEG_COUNT", "Nb Pkgs", true);
            Form.dgvNestingGaps.Columns.Add(pkgCount);

            //Gap X Column
            SPTextBoxMesureColumn gapX = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("NEG_SCHEMA_GAP_X", "Ecart inter-pièces Long. - Imposé");
            gapX.Type = ValvoNia.Base.Enums.MeasurementType.Dimension;
            gapX.AffichageUnite = true;
            gapX.VideSiZero = false;
            gapX.Unite = Param.Unite;
            gapX.DataPropertyName = "NEG_SCHEMA_GAP_X";
            Form.dgvNestingGaps.Columns.Add(gapX);

            //Gap Y Column
            SPTextBoxMesureColumn gapY = ElnoRa.SP_DataGridViewColumn.AddTextBoxMesureColumn("NEG_SCHEMA_GAP_Y", "Ecart inter-pièces Transv. - Imposé");
            gapY.Type = ValvoNia.Base.Enums.MeasurementType.Dimension;
            gapY.AffichageUnite = true;
            gapY.VideSiZero = false;
            gapY.Unite = Param.Unite;
            gapY.DataPropertyName = "NEG_SCHEMA_GAP_Y";
            Form.dgvNestingGaps.Columns.Add(gapY);

            // The Label column is the column used for grid search.
            Form.dgvNestingGaps.SetColumnRecherche(Label);

            // it's a bind
            Form.dgvNestingGaps.DataSource = Form.bsNestingGaps;
        }

        private void SetStateString()
        {
            // For example, 5 bound rows produce "5 " followed by the translated word for Gaps.
            this.SetStateString($"{Form.bsNestingGaps.Count} {ValvoNia.Base.Traduction.TradWord("Gaps")}");
        }

        #endregion
    }
}
