/*
 * Shows the macro detail rows of the company whose key is in ecCle0, and lets the user assign a
 * workstation to the selected rows through a context menu combo box. AfterOpenAndNew loads the
 * company's workstations, builds the grid columns and starts the automatic load. The loading
 * handler supplies a fresh table, and the completion handler stores it in
 * macroDetailsViewInfoTable, which Cancel, the popup and RowChanged then use. When the popup
 * opens, GetSelectionInfo narrows the combo to the workstations every selected row allows and
 * preselects their shared one. A combo choice then writes that workstation id into each selected
 * row.
 */
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Plm.WsMacro;
using Jalvavel.Forms.Data;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Forms;
namespace Jalvavel.Forms.Plm.ProjectManager
{
    public sealed class FormMacroManager : FormStandardManager<FormMacro>
    {
        /// <summary>
        /// Set only by DgvMacro_LoadDataAutoCompleted, so it stays null until the first automatic
        /// load finishes and is replaced after each reload.
        /// </summary>
        private NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Table macroDetailsViewInfoTable;
        private ElnoRa.Data.DbSearchTextBoxColumn wsSearchColumn;
        /// <summary>
        /// Company workstations loaded in AfterOpenAndNew. They feed the combo items, the search
        /// column's lookup table and the starting id set in GetSelectionInfo.
        /// </summary>
        private NormeLin.Plm.Ws.Ws_Table workstations;
        public FormMacroManager()
        {
            // Rows come only from the factory query, so new and delete are turned off here, and
            // grid row adding and deleting are turned off in AfterOpenAndNew.
            base.DisableBtnNew = true;
            base.DisableBtnDelete = true;
            // The lock is keyed on the form's name; BeforeClose releases it with
            // LockFonction.DelVerrou under the same form name.
            LockStandard = new LockStandard(((Control)this.form).Name, global::aps.aicm(306344));
            base.Form.dgvMacro.SP_ContextMenuBar = this.form.ctxMenuMacros;
            base.Form.dgvMacro.SP_ContextMenuName = global::aps.aicm(306364);
            // The combo may be absent, so it is configured only when present; its value and
            // display members let it hold Ws_Row items directly.
            if (this.form.cbSelectMacroWorkstation != null)
            {
                ((ListControl)this.form.cbSelectMacroWorkstation.ComboBoxEx).ValueMember = global::aps.aicm(306324);
                ((ListControl)this.form.cbSelectMacroWorkstation.ComboBoxEx).DisplayMember = global::aps.aicm(306330);
            }
        }
        protected override void AfterOpenAndNew()
        {
            base.AfterOpenAndNew();
            // The company id falls back to 0 when the key cannot be converted. This load must come
            // before InitColumns, which hands this table to the search column.
            this.workstations = NormeLin.Plm.Ws.Ws_Factory.GetByCompany(((object)base.Form.ecCle0.ValeurCle).ToInt32(0), false);
            if (this.form.cbSelectMacroWorkstation != null)
            {
                // A null id list fills the combo with every workstation of the company.
                this.FillWorkstationComboBox((System.Collections.Generic.IEnumerable<int>)null);
            }
            this.InitColumns();
            base.Form.dgvMacro.AllowUserToAddRows = false;
            base.Form.dgvMacro.AllowUserToDeleteRows = false;
            base.Form.dgvMacro.AllowUserToChangeEditGrid = true;
            // Columns are built before loading so the data binds to them. The handlers hooked in
            // HandleEvents supply the table and capture it.
            base.Form.dgvMacro.LoadDataAuto();
            base.Form.dgvMacro.CanEditGrid = true;
            base.Form.dgvMacro.EditGrid = true;
        }
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each subscription here has a matching removal in UnhandleEvents.
            this.form.dgvMacro.LoadingDataAuto += new LoadingDataAutoEventHandler(this.DgvMacro_LoadingDataAuto);
            this.form.dgvMacro.LoadDataAutoCompleted += new LoadDataAutoCompletedEventHandler(this.DgvMacro_LoadDataAutoCompleted);
            ((DevComponents.DotNetBar.Bar)this.form.ctxMenuMacros).PopupOpen += new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.CtxMenuMacros_PopupOpen);
            this.form.cbSelectMacroWorkstation.SelectedIndexChanged += new System.EventHandler(this.CbSelectMacroWorkstation_SelectedIndexChanged);
        }
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            this.form.dgvMacro.LoadingDataAuto -= new LoadingDataAutoEventHandler(this.DgvMacro_LoadingDataAuto);
            this.form.dgvMacro.LoadDataAutoCompleted -= new LoadDataAutoCompletedEventHandler(this.DgvMacro_LoadDataAutoCompleted);
            ((DevComponents.DotNetBar.Bar)this.form.ctxMenuMacros).PopupOpen -= new DevComponents.DotNetBar.DotNetBarManager.PopupOpenEventHandler(this.CtxMenuMacros_PopupOpen);
            this.form.cbSelectMacroWorkstation.SelectedIndexChanged -= new System.EventHandler(this.CbSelectMacroWorkstation_SelectedIndexChanged);
            // The search column exists only after InitColumns has run, hence the null check.
            if (this.wsSearchColumn != null)
            {
                this.wsSearchColumn.Enter -= new System.EventHandler(this.WsSearchColumn_Enter);
            }
        }
        protected override void AfterSave()
        {
            base.AfterSave();
            // Reloading builds a new table through DgvMacro_LoadingDataAuto, which hooks
            // RowChanged on it, and the completion handler replaces the stored field.
            base.Form.dgvMacro.LoadDataAuto();
        }
        protected override void Cancel()
        {
            base.Cancel();
            // Reverts in-memory edits to the loaded rows, such as workstation ids written from the
            // combo.
            this.macroDetailsViewInfoTable.RejectChanges();
        }
        protected override void BeforeSave(System.ComponentModel.CancelEventArgs e)
        {
            base.BeforeSave(e);
        }
        protected override void BeforeClose()
        {
            // Removing the columns and resetting the binding source to the bare type detach the
            // grid from the loaded table before that table is released.
            base.Form.dgvMacro.Columns.Clear();
            base.Form.bsMacroDetailsViewInfo.DataSource = typeof(NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Table);
            if (this.macroDetailsViewInfoTable != null)
            {
                this.macroDetailsViewInfoTable.RemoveFromDataBase();
                // Unhooked so the released table no longer triggers column repaints.
                this.macroDetailsViewInfoTable.RowChanged -= new System.EventHandler<NormeLin.Plm.WsMacro.MacroDetailsRowChangedEventArgs>(this.MacroDetails_RowChanged);
            }
            // While the cancel button is enabled, pending edits are cancelled before the lock is
            // released.
            if (base.Form.tsBtnCancel.Enabled)
            {
                base.Action_Cancel();
            }
            LockFonction.DelVerrou(((Control)base.Form).Name, global::aps.aicm(306401));
        }
        private void InitColumns()
        {
            // Column order is code, workstation search, name, a group for each enabled process,
            // then a final three-state check column.
            DataGridViewTextBoxColumn nameColumn;
            DataGridViewTextBoxColumn codeColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(306385), global::aps.aicm(305959), true, 50);
            codeColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(306061));
            codeColumn.ReadOnly = true;
            codeColumn.MaxInputLength = 1;
            base.Form.dgvMacro.Columns.Add(codeColumn);
            // The search column starts with a query for all of the company's workstations;
            // WsSearchColumn_Enter narrows that query per row.
            this.wsSearchColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(global::aps.aicm(306109), global::aps.aicm(306051), global::aps.aicm(306058), NormeLin.Plm.Ws.Ws_Factory.RequeteWsForCompany(((object)base.Form.ecCle0.ValeurCle).ToInt32(0)), (NormeLin.SOLVEVAN_Table)this.workstations, 0);
            this.wsSearchColumn.ForceSearchButton = true;
            base.Form.dgvMacro.Columns.Add(this.wsSearchColumn);
            this.wsSearchColumn.Enter += new System.EventHandler(this.WsSearchColumn_Enter);
            nameColumn = ElnoRa.SP_DataGridViewColumn.AddTextBoxColumn(global::aps.aicm(306026), global::aps.aicm(306099), true, 110);
            nameColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(306068));
            nameColumn.Frozen = false;
            codeColumn.ReadOnly = true;
            base.Form.dgvMacro.Columns.Add(nameColumn);
            // Each enabled process flag adds its own group of columns, so a disabled process has
            // no columns at all. MacroDetails_RowChanged tests the same flags before looking
            // columns up by name.
            if (ValvoNia.Base.Param.MacroOxy)
            {
                this.AddProcessColumns(global::aps.aicm(306074), global::aps.aicm(306154));
            }
            if (ValvoNia.Base.Param.MacroPlasma)
            {
                this.AddProcessColumns(global::aps.aicm(306165), global::aps.aicm(306113));
            }
            if (ValvoNia.Base.Param.MacroMilling)
            {
                this.AddProcessColumns(global::aps.aicm(306120), global::aps.aicm(306133));
            }
            if (ValvoNia.Base.Param.MacroNotch)
            {
                this.AddProcessColumns(global::aps.aicm(306141), global::aps.aicm(305704));
            }
            DataGridViewCheckBoxColumn checkColumn = ElnoRa.SP_DataGridViewColumn.AddCheckBoxColumn(global::aps.aicm(305710), global::aps.aicm(305723), false);
            checkColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(305679));
            checkColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            // With ThreeState on, the value -1 is shown as the indeterminate state.
            checkColumn.IndeterminateValue = -1;
            checkColumn.ThreeState = true;
            checkColumn.Frozen = false;
            base.Form.dgvMacro.Columns.Add(checkColumn);
            base.Form.dgvMacro.AllowUserToOrderColumns = false;
            // The name column is the one the grid's search works on.
            base.Form.dgvMacro.SetColumnRecherche(nameColumn);
        }
        /// <summary>
        /// Adds three columns per process. An image column and a read-only three-state check bind
        /// to the same prefixed property, and an editable three-state check binds to a second
        /// prefixed property. With two processes enabled, six columns are added.
        /// </summary>
        private void AddProcessColumns(string prefix, string imageHeader)
        {
            SP_ImageColumn imageColumn = ElnoRa.SP_DataGridViewColumn.AddImageColumn(prefix + global::aps.aicm(305836), SP_ImageColumnType.Transparent, imageHeader, true, 100);
            base.Form.dgvMacro.Columns.Add(imageColumn);
            DataGridViewCheckBoxColumn firstCheckColumn = new DataGridViewCheckBoxColumn();
            firstCheckColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(308700));
            firstCheckColumn.Width = 80;
            firstCheckColumn.IndeterminateValue = -1;
            firstCheckColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            firstCheckColumn.DataPropertyName = prefix + global::aps.aicm(305836);
            firstCheckColumn.ThreeState = true;
            // Only the first check is read-only; the second stays editable.
            firstCheckColumn.ReadOnly = true;
            base.Form.dgvMacro.Columns.Add(firstCheckColumn);
            DataGridViewCheckBoxColumn secondCheckColumn = new DataGridViewCheckBoxColumn();
            secondCheckColumn.HeaderText = ValvoNia.Base.Traduction.TradWord(global::aps.aicm(308937));
            secondCheckColumn.Width = 80;
            secondCheckColumn.IndeterminateValue = -1;
            secondCheckColumn.SortMode = DataGridViewColumnSortMode.Automatic;
            secondCheckColumn.DataPropertyName = prefix + global::aps.aicm(305890);
            secondCheckColumn.ThreeState = true;
            base.Form.dgvMacro.Columns.Add(secondCheckColumn);
        }
        private void DgvMacro_LoadingDataAuto(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // Each load queries a new table for the current company id, falling back to 0, through
            // the form's database.
            NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Table macroDetailViewInfo = NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Factory.GetMacroDetailViewInfo(((object)base.Form.ecCle0.ValeurCle).ToInt32(0), base.SpDatabase);
            // RowChanged is hooked before the table becomes the grid source, so every loaded table
            // drives column repaints.
            macroDetailViewInfo.RowChanged += new System.EventHandler<NormeLin.Plm.WsMacro.MacroDetailsRowChangedEventArgs>(this.MacroDetails_RowChanged);
            e.DataSource = macroDetailViewInfo;
        }
        private void DgvMacro_LoadDataAutoCompleted(object sender, ElnoRa.LoadDataAutoCompletedEventArgs e)
        {
            // The as-cast leaves the field null when the source is of another type, and the popup
            // then refuses to open.
            this.macroDetailsViewInfoTable = (e.DataSource as NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Table);
            ((Control)this.form.dgvMacro).Refresh();
        }
        private void CtxMenuMacros_PopupOpen(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            // The menu is blocked when nothing is loaded, the table is empty or the grid is in
            // edit mode.
            if (this.macroDetailsViewInfoTable == null || this.macroDetailsViewInfoTable.Count == 0 || this.form.dgvMacro.EditGrid)
            {
                e.Cancel = true;
                return;
            }
            // The combo is first reset to all workstations, and then narrowed below when rows are
            // selected.
            this.FillWorkstationComboBox((System.Collections.Generic.IEnumerable<int>)null);
            System.ValueTuple<System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row>, System.Collections.Generic.IEnumerable<int>, int> valueTuple = this.GetSelectionInfo();
            System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row> list = valueTuple.Item1;
            System.Collections.Generic.IEnumerable<int> workstationWsIds = valueTuple.Item2;
            int foundWsId = valueTuple.Item3;
            // With selected rows allowing {1,2,3} and {2,3,4}, the combo lists only workstations 2
            // and 3, and only those the company owns.
            if (list.Count > 0)
            {
                this.FillWorkstationComboBox(workstationWsIds);
            }
            // When every selected row carries the same workstation, for example 2 and 2, that
            // workstation is preselected.
            if (foundWsId != -1)
            {
                this.form.cbSelectMacroWorkstation.SelectedItem = this.workstations.FindPrimaryKey(new object[] { foundWsId });
                return;
            }
            // With a single row and no common id, the current row's workstation is used, but only
            // when it converts to a positive id.
            if (list.Count == 1 && this.form.dgvMacro.CurrentRow != null)
            {
                int currentWsId = (this.form.dgvMacro.CurrentRow.DataBoundItem as NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row).WS_ID.ToInt32(-1);
                if (currentWsId > 0)
                {
                    this.form.cbSelectMacroWorkstation.SelectedItem = this.workstations.FindPrimaryKey(new object[] { currentWsId });
                }
                return;
            }
            // Selected rows with mixed workstations get no preselection.
            this.form.cbSelectMacroWorkstation.SelectedItem = null;
        }
        private void CbSelectMacroWorkstation_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            System.ValueTuple<System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row>, System.Collections.Generic.IEnumerable<int>, int> valueTuple = this.GetSelectionInfo();
            System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row> list = valueTuple.Item1;
            int item = valueTuple.Item3;
            // Clearing the combo or leaving it without a selection gives null here, and nothing is
            // written.
            NormeLin.Plm.Ws.Ws_Row selectedWs = ((DevComponents.DotNetBar.ComboBoxItem)sender).SelectedItem as NormeLin.Plm.Ws.Ws_Row;
            if (selectedWs == null)
            {
                return;
            }
            int num = selectedWs.WS_ID.ToInt32(0);
            // When the chosen workstation equals the selection's common one, as after the popup's
            // own preselection, no row is rewritten.
            if (num != item)
            {
                foreach (NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row row in list)
                {
                    row.WS_ID = num;
                }
            }
        }
        private void WsSearchColumn_Enter(object sender, System.EventArgs e)
        {
            // Narrows the search column's lookup to the workstations the current row allows; the
            // set drops duplicate ids before the query is built.
            NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row row = this.form.dgvMacro.CurrentRow.DataBoundItem as NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row;
            System.Collections.Generic.HashSet<int> hashSet = new System.Collections.Generic.HashSet<int>();
            hashSet.UnionWith(row.AvailableWorkstationWsIds.AsEnumerable());
            if (row != null)
            {
                this.wsSearchColumn.Requete = NormeLin.Plm.Ws.Ws_Factory.RequeteWsFromList(((object)base.Form.ecCle0.ValeurCle).ToInt32(0), hashSet);
            }
        }
        private void MacroDetails_RowChanged(object sender, NormeLin.Plm.WsMacro.MacroDetailsRowChangedEventArgs e)
        {
            // Reacts only to rows still in the current table; the process image columns of the
            // enabled processes are then repainted.
            if (macroDetailsViewInfoTable.IndexOf(e.ChangedRow) != -1)
            {
                if (ValvoNia.Base.Param.MacroOxy)
                {
                    DataGridViewColumn dataGridViewColumn = base.Form.dgvMacro.Columns[global::aps.aicm(308336)];
                    base.Form.dgvMacro.InvalidateColumn(dataGridViewColumn.Index);
                }

                if (ValvoNia.Base.Param.MacroPlasma)
                {
                    DataGridViewColumn dataGridViewColumn2 = base.Form.dgvMacro.Columns[global::aps.aicm(308314)];
                    base.Form.dgvMacro.InvalidateColumn(dataGridViewColumn2.Index);
                }

                if (ValvoNia.Base.Param.MacroMilling)
                {
                    DataGridViewColumn dataGridViewColumn3 = base.Form.dgvMacro.Columns[global::aps.aicm(311107)];
                    base.Form.dgvMacro.InvalidateColumn(dataGridViewColumn3.Index);
                }

                if (ValvoNia.Base.Param.MacroNotch)
                {
                    DataGridViewColumn dataGridViewColumn4 = base.Form.dgvMacro.Columns[global::aps.aicm(311204)];
                    base.Form.dgvMacro.InvalidateColumn(dataGridViewColumn4.Index);
                }
            }
        }
        /// <summary>
        /// Starts from every company workstation id and intersects it with each selected row's
        /// allowed ids. At the same time it tracks a common WS_ID. For rows with WS_ID 5, 5, 7 the
        /// value goes 5, stays 5, then drops to -1, and once at -1 it never recovers. If the first
        /// selected item is not a macro row, the value stays -1 for the whole selection.
        /// </summary>
        private (System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row> foundRow, System.Collections.Generic.IEnumerable<int> lsWsAvailable, int foundWsId) GetSelectionInfo()
        {
            System.Collections.Generic.List<int> lsWsAvailable = new System.Collections.Generic.List<int>();
            int foundWsId = -1;
            System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row> foundRow = new System.Collections.Generic.List<NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row>();
            foreach (NormeLin.Plm.Ws.Ws_Row ws_Row in this.workstations)
            {
                lsWsAvailable.Add(ws_Row.WS_ID.ToInt32(0));
            }
            for (int index = 0; index < base.Form.dgvMacro.SelectedRow.Count; index++)
            {
                NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row macroDetailsViewInfoRow = base.Form.dgvMacro.SelectedRow[index].DataBoundItem as NormeLin.Plm.WsMacro.MacroDetailsViewInfo_Row;
                if (macroDetailsViewInfoRow != null)
                {
                    if (index == 0)
                    {
                        // Only the first row converts with a -1 fallback; later rows compare using
                        // a 0 fallback.
                        foundWsId = macroDetailsViewInfoRow.WS_ID.ToInt32(-1);
                    }
                    else if (foundWsId != -1 && foundWsId != macroDetailsViewInfoRow.WS_ID.ToInt32(0))
                    {
                        foundWsId = -1;
                    }
                    foundRow.Add(macroDetailsViewInfoRow);
                    // The lambda reads the row of this iteration, so each selected row removes the
                    // ids it does not allow.
                    lsWsAvailable.RemoveAll(wsId => !macroDetailsViewInfoRow.AvailableWorkstationWsIds.Contains(wsId));
                }
            }
            return (foundRow: foundRow, lsWsAvailable: lsWsAvailable.AsEnumerable(), foundWsId: foundWsId);
        }
        /// <summary>
        /// Rebuilds the combo in the order of the workstation table. A null list adds every
        /// workstation, and an empty list leaves the combo empty.
        /// </summary>
        private void FillWorkstationComboBox(System.Collections.Generic.IEnumerable<int> lsWsId = null)
        {
            this.form.cbSelectMacroWorkstation.Items.Clear();
            using (System.Collections.Generic.IEnumerator<NormeLin.Plm.Ws.Ws_Row> enumerator = this.workstations.GetEnumerator())
                while (enumerator.MoveNext())
                {
                    NormeLin.Plm.Ws.Ws_Row ws_Row = enumerator.Current;
                    if (lsWsId == null || lsWsId.Contains(ws_Row.WS_ID.ToInt32(0)))
                    {
                        this.form.cbSelectMacroWorkstation.Items.Add(ws_Row);
                    }
                }
        }
    }
}
