/*
 * Keeps a nesting preview's controls in step with its current nesting type and with the bar row
 * being edited. SetNestingType switches the layout, then RefreshChildRowsColumns picks display
 * members for the two child grids, and a grid is rebound only when it gets members.
 * Property-change handlers on the row and its related rows send each changed property to the
 * refresh of the matching panel, button or binding. dbstbWorkstation_Enter builds the workstation
 * lookup query from the distinct parts among the row's children, and BuildSuiviProdColumns
 * rebuilds dgvSuiviProd's columns for the current type.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using ElnoRa;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Ws;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Api.Model;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public partial class CurrentNestingPreview : SpUserControl, SOLVEVANReadOnly
    {
        private void SetNestingType(NestingType nestingType)
        {
            // Returns at once when the type is unchanged, so a repeated call neither moves
            // controls nor unbinds and rebinds the grids.
            if (this.nestingType != nestingType)
            {
                this.nestingType = nestingType;
                if (this.nestingType == NestingType.Bar)
                {
                    lblWidth.Visible = false;
                    tbmWidth.Visible = false;
                    // With the width field hidden, the scrap label and box take its exact
                    // coordinates, so no gap is left where the width was.
                    lblIdentScrap.Location = new Point(lblWidth.Location.X, lblWidth.Location.Y);
                    tbIdentScrap.Location = new Point(tbmWidth.Location.X, tbmWidth.Location.Y);
                }
                else if (this.nestingType == NestingType.Plate)
                {
                    lblWidth.Visible = true;
                    tbmWidth.Visible = true;
                    // Only the height changes, to a fixed 257; the current width is kept.
                    groupPanel1.Size = new Size(groupPanel1.Size.Width, 257);
                }
                // Both grids are unbound before their display members change, and rebound only if
                // RefreshChildRowsColumns left them a non-empty member list.
                tvChildRowsAileInf.DataSource = null;
                tvChildRows.DataSource = null;
                // Must run after the assignment above, because RefreshChildRowsColumns reads the
                // field rather than the parameter.
                RefreshChildRowsColumns();
                if (tvChildRowsAileInf.DisplayMembers != string.Empty)
                    tvChildRowsAileInf.DataSource = bsAileInf;
                if (tvChildRows.DisplayMembers != string.Empty)
                    tvChildRows.DataSource = bsAileSup;
            }
        }

        /// <summary>
        /// An empty member string is the signal SetNestingType uses to leave a grid unbound, so any
        /// type other than Plate or Bar leaves both grids without a data source.
        /// </summary>
        private void RefreshChildRowsColumns()
        {
            if (nestingType == NestingType.Plate)
            {
                tvChildRows.DisplayMembers = GetFields(NestingType.Plate, false, false, false);
                tvChildRowsAileInf.DisplayMembers = "";
                toolBar.Visible = false;
                return;
            }
            if (nestingType == NestingType.Bar)
            {
                // Reads nestingBarRow and partCommonCutPicker, so a non-null row is required
                // whenever the type is Bar; the lower grid gets the plain bar field list without
                // these options.
                tvChildRows.DisplayMembers = GetFields(NestingType.Bar, partCommonCutPicker.Visible, nestingBarRow.GroupMillingParts, nestingBarRow.Is3DCuttingIso);
                tvChildRowsAileInf.DisplayMembers = GetFields(NestingType.Bar, false, false, false);
                toolBar.Visible = true;
                return;
            }
            tvChildRows.DisplayMembers = "";
            tvChildRowsAileInf.DisplayMembers = "";
            toolBar.Visible = false;
        }

        private void dbstbWorkstation_Enter(object sender, EventArgs e)
        {
            // The haunch flags are only worked out for rows in the Created state; for any other
            // state both stay false.
            bool isCreated = nestingBarRow.BAR_STATE == BarState.Created;
            bool withoutHaunchT = false;
            bool withHaunch = false;
            List<int> partIds = new List<int>();
            foreach (OptimizeCuttingItem item in nestingBarRow.ChildRows)
            {
                // Parts are deduplicated by PCE_ID, and only the first child of each part feeds
                // the flags. For children with part ids 5, 5 and 7, partIds becomes [5, 7] and the
                // second child with id 5 is skipped.
                if (partIds.IndexOf(Convert.ToInt32(((Nestdet_Base_Row)item.NestDetRow).PCE_ID)) != -1)
                    continue;
                partIds.Add(Convert.ToInt32(((Nestdet_Base_Row)item.NestDetRow).PCE_ID));
                if (isCreated)
                {
                    // Each flag latches: once true, later children are not tested and cannot reset
                    // it.
                    if (!withHaunch)
                        withHaunch = item.NestDetRow.MacroHaunch != null;
                    if (!withoutHaunchT)
                        withoutHaunchT = item.NestDetRow.MacroHaunch == null && item.NestDetRow.IsT();
                }
            }
            if (partIds.Count > 0)
            {
                // The query is rebuilt each time the box is entered, so it reflects the children
                // present at that moment.
                dbstbWorkstation.Requete = Ws_Factory.RequeteWorkstationForTypeAndPart(CurrentCompany.ID, nestingType, partIds, withoutHaunchT, withHaunch, ((OptimizeCuttingViewRow)nestingBarRow).BAR_QTY.ToInt32(0));
                return;
            }
            // With no children, the lookup gets an empty query.
            dbstbWorkstation.Requete = "";
        }

        private void NestingBarRow_Disposing(object sender, EventArgs e)
        {
            // Clears the reference through the property, so the control stops pointing at the
            // disposed row.
            NestingBarRow = null;
        }

        private void NestDorrevikRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == aps.aicm(371218))
            {
                RefreshQuantityButton();
            }
        }

        private void NestingBarNestBarRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == aps.aicm(371299))
            {
                RefreshScrap();
            }
        }

        private void NestingBarRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            string propertyName = e.PropertyName;
            // PropertyChangedEventArgs allows a null name; it would match no branch, so the
            // handler returns before evaluating any lookups.
            if (propertyName == null)
                return;

            // The first matching name wins. Several names share one action: two activate
            // iiQuantity, and three refresh the scrap display.
            if (propertyName == aps.aicm(371307))
            {
                _SetActive(iiQuantity);
            }
            else if (propertyName == aps.aicm(371269))
            {
                _SetActive(iiQuantity);
            }
            else if (propertyName == aps.aicm(371277))
            {
                RefreshPacket();
            }
            else if (propertyName == aps.aicm(371285))
            {
                RefreshScrap();
            }
            else if (propertyName == aps.aicm(371293))
            {
                RefreshAileInfVisibility();
            }
            else if (propertyName == aps.aicm(371369))
            {
                _SetMacroMilling();
            }
            else if (propertyName == aps.aicm(371387))
            {
                // The notch group is shown only when BAR_NOTCH converts to 3; every other value
                // hides it.
                grpPnlNotch.Visible = nestingBarRow.BAR_NOTCH.ToInt32(0) == 3;
            }
            else if (propertyName == aps.aicm(371333))
            {
                RefreshCommonCutVisibility();
            }
            else if (propertyName == aps.aicm(371356))
            {
                // The kerf binding follows the row's list, and a null row clears it.
                if (nestingBarRow != null)
                    bsKerf.DataSource = nestingBarRow.KerfList;
                else
                    bsKerf.DataSource = null;
            }
            else if (propertyName == aps.aicm(371429))
            {
                _SetActive(cbR90);
            }
            else if (propertyName == aps.aicm(371085))
            {
                RefreshScrap();
            }
            else if (propertyName == aps.aicm(371101))
            {
                RefreshScrap();
            }
            else if (propertyName == aps.aicm(371181))
            {
                // The techno combo is enabled only when a row exists and reports that its techno
                // can change.
                cbTechno.Enabled = nestingBarRow != null && nestingBarRow.CanChangeTechno;
            }
            else if (propertyName == aps.aicm(371381))
            {
                // After a techno change, BDL_ID and LOT_ORD are reset to DBNull. The extra column
                // is written only when the table has it, since the row does not always carry that
                // column.
                _SetTechno();
                ((NestBar_Base_Row)nestingBarRow.NestBarRow).BDL_ID = DBNull.Value;
                if (((DataTable)nestingBarRow.NestBarRow.Table.GetTable()).Columns.Contains(aps.aicm(371197)))
                    nestingBarRow.NestBarRow[aps.aicm(371197)] = DBNull.Value;
                ((NestBar_Base_Row)nestingBarRow.NestBarRow).LOT_ORD = DBNull.Value;
                _SetActive(checkBoxX1);
                _SetActive(tbmSL);
                RefreshCommonCutVisibility();
            }
            else if (propertyName == aps.aicm(371343))
            {
                // Both controls are enabled together, only when BAR_FORC_PRM converts to a value
                // above zero.
                lblPrmForc.Enabled = ((OptimizeCuttingViewRow)nestingBarRow).BAR_FORC_PRM.ToInt32(0) > 0;
                cbForcPrm.Enabled = ((OptimizeCuttingViewRow)nestingBarRow).BAR_FORC_PRM.ToInt32(0) > 0;
            }
        }

        internal void PartRetPickerStateChanging(object sender, ElnoRa.Data.Alridex.StateChangingEventArgs e)
        {
            // Any picker state change moves focus back to this control.
            Focus();
        }

        internal void PartCommonCutPickerStateChanging(object sender, ElnoRa.Data.Alridex.Nesting.StateChangingEventArgs e)
        {
            Focus();
        }

        /// <summary>
        /// Descends into a child only when ControlReadOnlyRecursif returns true for it, so the
        /// helper decides how deep the change goes.
        /// </summary>
        private void SetChildrenReadOnly(Control parent, bool readOnly = false)
        {
            foreach (Control child in parent.Controls)
            {
                if (SP_Fonction_Form.ControlReadOnlyRecursif(readOnly, child, null))
                    SetChildrenReadOnly(child, readOnly);
            }
        }

        private void RefreshAileInfVisibility()
        {
            bool visible;
            // A row with child rows in the lower list always shows that grid. Without them, it
            // shows only under gestionT for an I-type dorrevik row that is split or haunch-nested.
            if (nestingBarRow != null && nestingBarRow.ChildRowsAileInf.Count > 0)
            {
                visible = true;
            }
            else if (gestionT && nestingBarRow != null && nestingBarRow.NestDorrevikRow.IsI())
            {
                visible = nestingBarRow.SplitT != SplitT.No || nestingBarRow.NestingHaunch;
            }
            else
            {
                visible = false;
            }
            panelEx1.Visible = visible;
            tvChildRowsAileInf.Visible = visible;
            // The second split panel collapses exactly when the lower grid is hidden.
            splitContainerComposition.Panel2Collapsed = !visible;
        }

        private void RefreshMonitorButton()
        {
            bool hasMonitorRows = nestingBarRow != null && nestingBarRow.NestBarMonitorRows != null && nestingBarRow.NestBarMonitorRows.Count > 0;
            // If the monitor rows are gone while buttonItem3 is checked, ShowGeneral runs first,
            // so the pane is not left on a button about to be hidden.
            if (!hasMonitorRows && buttonItem3.Checked)
                ShowGeneral();
            // Visibility is set and the pane's buttons re-laid out only when the state really
            // changes.
            if (buttonItem3.Visible != hasMonitorRows)
            {
                buttonItem3.Visible = hasMonitorRows;
                navigationPane.ShowMoreButtons();
            }
        }

        private void BuildSuiviProdColumns()
        {
            if (dgvSuiviProd != null)
            {
                // Clearing first keeps repeated calls from stacking duplicate columns.
                dgvSuiviProd.Columns.Clear();
                // Only Bar gets the bar image type; every other nesting type gets the plate one.
                if (nestingType == NestingType.Bar)
                    imageColumn = SP_DataGridViewColumn.AddImageColumn(aps.aicm(374018), SP_ImageColumnType.NestingBar, true, Traduction.TradWord(aps.aicm(374094)));
                else
                    imageColumn = SP_DataGridViewColumn.AddImageColumn(aps.aicm(374018), SP_ImageColumnType.NestingPlate, true, Traduction.TradWord(aps.aicm(374094)));
                // Unlike the per-part query in dbstbWorkstation_Enter, this query depends only on
                // the company and nesting type.
                searchTextBoxColumn = ElnoRa.Data.SP_DataGridViewColumn.AddDbSearchTextBoxColumn(aps.aicm(374178), aps.aicm(374248), aps.aicm(374214), Ws_Factory.RequeteWorkstationForType(CurrentCompany.ID, nestingType), (SOLVEVAN_Table)wsTable, 0);
                searchTextBoxColumn.AutoCreation = false;
                firstColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(374217), aps.aicm(374225), true, 80);
                firstColumn.HeaderText = Traduction.TradWord(aps.aicm(373782));
                secondColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(373818), aps.aicm(374225), true, 120);
                secondColumn.HeaderText = Traduction.TradWord(aps.aicm(373809));
                // The time span column is built directly, so its data property, name and header
                // are set by hand.
                timeSpanColumn = new LongTimeSpanEditColumn();
                timeSpanColumn.DataPropertyName = aps.aicm(373791);
                timeSpanColumn.Name = aps.aicm(373791);
                timeSpanColumn.HeaderText = Traduction.TradWord(aps.aicm(373803));
                thirdColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(373796), aps.aicm(374225), true, 120);
                thirdColumn.HeaderText = Traduction.TradWord(aps.aicm(373775));
                fourthColumn = SP_DataGridViewColumn.AddTextBoxColumn(aps.aicm(373766), aps.aicm(374225), true, 120);
                fourthColumn.HeaderText = Traduction.TradWord(aps.aicm(373863));
                // The grid shows the columns in this add order, so reordering these lines reorders
                // the grid.
                dgvSuiviProd.Columns.Add(imageColumn);
                dgvSuiviProd.Columns.Add(searchTextBoxColumn);
                dgvSuiviProd.Columns.Add(firstColumn);
                dgvSuiviProd.Columns.Add(secondColumn);
                dgvSuiviProd.Columns.Add(timeSpanColumn);
                dgvSuiviProd.Columns.Add(thirdColumn);
                dgvSuiviProd.Columns.Add(fourthColumn);
            }
        }
    }
}
