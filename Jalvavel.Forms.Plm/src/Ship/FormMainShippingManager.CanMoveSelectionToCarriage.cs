/*
 * Holds the shipping manager's checks, lock cleanup, panel layout and carriage closing actions.
 * CanAddShipments, CanMoveSelectionToCarriage and swv read currentCarriage, the filter and the
 * grid selection to decide whether an action is allowed. ReleaseLocks and ClearAllLocks empty the
 * lock holders and delete the locks still set. ShowCarriageMefAssociation, ShowCreateMefDialog,
 * CloseSelectedCarriages and CloseShipments each set base.SuspendBindingNormeLinBase to true.
 * RestoreAfterMefAssociation, the finally block of ShowCreateMefDialog or the exception path of
 * ShowCarriageMefAssociation clear it again. The two close methods start their work only after
 * their lock request is granted.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ElnoRa;
using NormeLin.Base;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Data;
using Jalvavel.Hmi;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using TeldaRia;
using Ionic.Zip;
using System.Windows.Forms.DataVisualization.Charting;
using NormeLin.Plm.Ship.PackageView;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        private bool CanAddShipments()
        {
            // All conditions must hold and are checked left to right, so the selected rows are
            // scanned only when the earlier checks pass. Because All returns true on an empty
            // sequence, a grid that has rows but no selection passes the last check.
            return this.sns.bModification && !this.IsDetailGridAllowed() && this.currentCarriage.CAR_STA_Int == 0 && form.dgvAvailableShipments.Rows.Count > 0
                && form.dgvAvailableShipments.SelectedRow.Cast<DataGridViewRow>().All(a =>
                {
                    // Each selected row is read as the Shipment_Row it is bound to.
                    var l = a.DataBoundItem as Shipment_Row;
                    // A single selected shipment in the Progress or Done state blocks the whole
                    // selection. Any other state lets the scan go on to the next row.
                    if (l.SHP_STA_Int == (int)ShipmentStates.Progress || l.SHP_STA_Int == (int)ShipmentStates.Done)
                        return false;
                    return true;
                });
        }

        /// <summary>
        /// Decides whether the selected rows in dgvSource may be moved into the carriage. Selecting
        /// a product whose assembly is found by shipmentDetTable.FindAss blocks the move at once.
        /// </summary>
        private bool CanMoveSelectionToCarriage(SP_DataGridViewX dgvSource)
        {
            // These checks are deferred. They run in order after the selection scan, and the first
            // one that fails ends the method with false.
            var list = new List<Func<bool>>();
            // Both flags are set only by the scan below.
            bool anyAssembly = false;
            bool anyPackage = false;
            // Only SelectedRows are scanned. A blocking product returns false at once, before any
            // carriage check runs.
            foreach (DataGridViewRow row in dgvSource.SelectedRows)
            {
                // Package rows only set the flag here. The flag matters only when
                // Param.PackageManagement is on.
                if (row.DataBoundItem is PackageView_Row)
                    anyPackage = true;
                if (row.DataBoundItem is ShipmentComponentView_Row view)
                {
                    // Assembly rows never block and only set anyAssembly. A product row blocks
                    // when FindAss finds a row for its drawing and assembly IDs, each converted
                    // with ToInt32(0).
                    if (view.IsAssembly())
                        anyAssembly = true;
                    else if (view.IsProduct() && this.shipmentDetTable.FindAss(view.DWG_ID.ToInt32(0), view.ASS_ID.ToInt32(0)) != null)
                        return false;
                }
            }
            // The carriage must have a positive ID after conversion with ToInt32(0).
            list.Add(() => this.currentCarriage.CAR_ID.ToInt32(0) > 0);
            // The packing status and the carriage status must both equal
            // CarriagePackingStates.Packing.
            list.Add(() => this.currentCarriage.PKG_STA_Int == (int)CarriagePackingStates.Packing);
            list.Add(() => this.currentCarriage.CAR_STA_Int == (int)CarriagePackingStates.Packing);
            list.Add(() => this.currentCarriage.CAR_STA_Int == (int)CarriagePackingStates.Packing);
            list.Add(() => this.currentCarriage.CAR_STA_Int == (int)CarriagePackingStates.Packing);
            // With package management on, at least one package row must be in the selection.
            if (Param.PackageManagement)
                list.Add(() => anyPackage);
            // currentCarriage is read when each lambda runs, not when it is added to the list.
            // Example: with package management on and only component rows selected, the carriage
            // checks can all pass and the anyPackage check then returns false.
            foreach (Func<bool> func in list)
                if (!func())
                    return false;
            // Reached only when the scan found no blocking product and every check in the list
            // passed.
            return true;
        }

        /// <summary>
        /// Returns true in the syv mode when the carriage status is 0. With no carriage and a
        /// specific filter, the result depends on filterElement having a positive ID.
        /// </summary>
        private bool swv()
        {
            // The carriage status is read only when IsDetailGridAllowed is true, because && stops
            // at the first false operand.
            if (this.IsDetailGridAllowed() && this.currentCarriage.CAR_STA_Int == 0)
                return true;
            // This case needs both no carriage and a filter other than AnyFilter. For example, a
            // filterElement with an ID of 0 gives false.
            if (this.currentCarriage == null && this.selectedFilter != MainShippingFilter.AnyFilter)
                return this.filterElement.ID > 0;
            // Every other combination gives false, including AnyFilter with no carriage.
            return false;
        }

        /// <summary>
        /// Returns false when the carriage points to a vehicle or vehicle class that is missing
        /// from the cached table, and reloads that table. Rows.Find searches by the table's primary
        /// key.
        /// </summary>
        private bool EnsureVehicleTablesCurrent(Carriage_Row car)
        {
            // ok stays true only when neither table had to be reloaded.
            bool ok = true;

            // A null or DBNull vehicle ID skips this check.
            if (!car.VHC_ID.IsNullOrDbNull() && this.vehicleTable.GetTable().Rows.Find(car.VHC_ID) == null)
            {
                // The cached field is replaced. A false result tells the caller that the vehicle
                // data was refreshed.
                this.vehicleTable = this.GetVehicles();
                ok = false;
            }

            // This check runs whatever the vehicle check found, so one call can reload both
            // tables.
            if (!car.VHC_CLS_ID.IsNullOrDbNull() && this.vehicleClassTable.GetTable().Rows.Find(car.VHC_CLS_ID) == null)
            {
                // The class table is reloaded in the same way as the vehicle table.
                this.vehicleClassTable = this.GetVehicleClasses();
                ok = false;
            }
            return ok;
        }

        /// <summary>
        /// Clears both lock-suppression holders before the full lock release in ReleaseLocks.
        /// </summary>
        private void ClearAllLocks()
        {
            // The holders are cleared first, and ReleaseLocks then removes their lock suppression.
            // The null-conditional calls skip any holder that is null.
            this.soi?.Clear();
            this.soj?.Clear();
            this.ReleaseLocks();
        }

        /// <summary>
        /// Releases everything this form still holds: it clears soh, removes suppression from soi
        /// and soj, deletes each set lock in sok and empties editLockIds.
        /// </summary>
        private void ReleaseLocks()
        {
            this.soh?.Clear();
            this.soi?.RemoveLockSuppression();
            this.soj?.RemoveLockSuppression();
            // A null or empty sok skips the deletion loop.
            if (this.sok != null && this.sok.Count > 0)
            {
                foreach (var lock_ in this.sok)
                {
                    // Null entries and locks that are not set are passed over without deletion.
                    if (lock_ != null)
                    {
                        if (lock_.IsSet)
                            lock_.Delete();
                    }
                }
                // The collection is emptied after the loop, so a later call does not find these
                // locks again.
                this.sok.Clear();
            }
            // editLockIds is cleared in every case, even when sok was null or empty.
            this.editLockIds.Clear();
        }

        /// <summary>
        /// Reads the dock properties of five panels on every call and sets each panel's visibility
        /// from the selected tab and filter. It then sets the barcode button, updates the check
        /// buttons and builds the preview if none exists yet.
        /// </summary>
        private void RefreshPanelsVisibility()
        {
            // The dock property fields are read again on each call, so the visibility calls below
            // act on the extender's current properties.
            this.packagesDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlPackages);
            this.assembliesDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlAssemblies);
            this.partsDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlParts);
            this.availableShipmentsDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlAvailableShipments);
            this.barsDockProperties = this.form.spDockingExtender.GetSpDockProperties(form.pnlBars);

            // On the shipment tab only the available shipments panel can be shown, and only when
            // IsDetailGridAllowed is true.
            if (this.IsShipmentTabSelected())
            {
                packagesDockProperties.DockPanel.SetVisibility(false);
                assembliesDockProperties.DockPanel.SetVisibility(false);
                partsDockProperties.DockPanel.SetVisibility(false);
                
                availableShipmentsDockProperties.DockPanel.SetVisibility(IsDetailGridAllowed());
                barsDockProperties.DockPanel.SetVisibility(false);
            }
            else
            {
                // Any other tab hides all five panels.
                if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
                {
                    // Bars need both the Subcontractor filter and a parent selection.
                    bool hasBars = (this.selectedFilter == MainShippingFilter.Subcontractor) && this.IsParent();
                    bool hasParts = this.IsParent();
                    // With the assembly menu selected, this is true only when the binding source
                    // is a non-empty ShipmentComponentView_Table. Otherwise UseFilter decides it.
                    bool hasAssemblies = this.IsAssemblyMenuSelected()
                        ? (this.GetBindingSource() is ShipmentComponentView_Table table && table.Count > 0)
                        : this.UseFilter();
                    // The assemblies panel is shown when PackageComponentsView is not On and
                    // IsParent is false.
                    bool assemblyVisibility = Param.PackageComponentsView != PackageComponentsView.On && !hasParts;

                    // The packages panel depends only on Param.PackageManagement.
                    bool packageVisibility = Param.PackageManagement;
                    packagesDockProperties.DockPanel.SetVisibility(packageVisibility);
                    assembliesDockProperties.DockPanel.SetVisibility(assemblyVisibility);
                    // The parts panel follows hasAssemblies. hasParts affects only the assemblies
                    // panel, through assemblyVisibility.
                    partsDockProperties.DockPanel.SetVisibility(hasAssemblies);
                    availableShipmentsDockProperties.DockPanel.SetVisibility(false);
                    barsDockProperties.DockPanel.SetVisibility(hasBars);
                }
                else
                {
                    packagesDockProperties.DockPanel.SetVisibility(false);
                    assembliesDockProperties.DockPanel.SetVisibility(false);
                    partsDockProperties.DockPanel.SetVisibility(false);
                    availableShipmentsDockProperties.DockPanel.SetVisibility(false);
                    barsDockProperties.DockPanel.SetVisibility(false);
                }
            }
            // Barcode input is enabled only under the subcontractor, any or MEF filter, on the
            // composition tab, and only for a pending or prepared currentShipment.
            form.btnBarCodeInput.Enabled = this.selectedFilter == MainShippingFilter.Subcontractor ||
                                           this.selectedFilter == MainShippingFilter.AnyFilter ||
                                           this.selectedFilter == MainShippingFilter.MefFilter ? 
                                               this.form.spTabStrip1.SelectedTab == this.form.btnLevelComposition && 
                                               this.currentShipment != null && this.currentShipment.IsPendingOrPrepared()
                                           : false;
            // The check buttons are updated after the panel visibility has been set.
            this.SetCheckButtonsState();
            
            // The preview is added only while pnlPreview has no child controls, so repeated calls
            // do not stack a second preview.
            if (this.form.pnlPreview.Controls.Count == 0)
            {
                this.form.pnlPreview.Controls.Add(InitPreviewShp2D());
                // The preview configuration is loaded only after the preview control has been
                // added.
                this.loadPreviewConfigration();
            }

        }

        /// <summary>
        /// Loads the MEF association for a carriage, then compares its number prefix with the
        /// carriage name and may rename and re-state the carriage. When called before a save, it
        /// can change carriage list states and start the transfer updates. All of this runs in the
        /// loader's Completed handler. dr is returned after loader.Load(), so the caller sees
        /// changes the handler makes to dr only if the handler has run before Load returns.
        /// </summary>
        private DialogResult ShowCarriageMefAssociation(int carId = -1)
        {
            // A positive carId means the call comes just before a save for that carriage. The
            // default of -1 means the currently selected carriage is used, read from currentCarriage below.
            bool beforeSave = carId > 0;
            // dr starts as OK. The code below can set it to Yes, No or Cancel.
            DialogResult dr = DialogResult.OK;
            try
            {
                // With no current carriage nothing is loaded and OK is returned.
                if (this.currentCarriage != null)
                {
                    // Binding stays suspended while the carriage is processed, and RestoreAfterMefAssociation or the
                    // finally block of ShowCreateMefDialog turns it back on.
                    base.SuspendBindingNormeLinBase = true;

                    // Only the default of -1 is replaced. Any other value, 0 included, is passed
                    // to the loader as given.
                    if (carId == -1)
                        carId = this.currentCarriage.CAR_ID.ToInt32(0);

                    // The association is loaded for the current company and the chosen carriage
                    // ID.
                    var loader = new MefAssociationDataLoader(CurrentCompany.ID, carId);
                    loader.Completed += (e1, e2) =>
                    {
                        // A cancelled load skips everything below, including the add-mode question
                        // and the save-time state processing.
                        if (e2.Cancelled)
                            return;
                        // The result is cast to MefAssociation_Table, and only its first row is
                        // used.
                        var table = (MefAssociation_Table)e2.Result;
                        if (table.Count > 0)
                        {
                            var row = table[0];
                            // num gets a trailing dot. For example, OSP_NUM 5, Year 30 and Quarter
                            // 2 give "5.30.2.", which has seven characters. A name such as
                            // "5.30.2.x" then matches on its first seven characters.
                            string num = $"{row.OSP_NUM}.{row.Year}.{row.Quarter}.";
                            string carName = $"{this.currentCarriage.CAR_NAM}";
                            // The prefix length is capped at the name length, so Substring gets a
                            // valid length for short names. A name such as "5.3" is then compared
                            // whole and does not match.
                            if (num.Equals(carName.Substring(0, carName.Length > num.Length ? num.Length : carName.Length)))
                            {

                            }
                            else
                            {
                                // The question defaults to No. Its text is formatted with the
                                // carriage's current MefYear and MefQuarter, which are read before
                                // they are overwritten below.
                                if (DevComponents.DotNetBar.MessageBoxEx.Show(
                                    String.Format(global::aps.aicm(310678), CarriageRow.MefYear,
                                        CarriageRow.MefQuarter), Program.PriroBexSolutionString, MessageBoxButtons.YesNo,MessageBoxIcon.Question,
                                        DevComponents.DotNetBar.eDialogButton.No) == DialogResult.Yes)
                                {
                                    // On Yes, the year and quarter are taken from the association
                                    // row and the status becomes Prepared.
                                    CarriageRow.MefYear = row.Year;
                                    CarriageRow.MefQuarter = row.Quarter;
                                    CarriageRow.CAR_STA.Value = (int)CarriagePackingStates.Prepared;
                                    // The name is formatted directly on the composition tab and
                                    // through PriroBexFunctions.FormatMefName everywhere else. Both
                                    // use the text after the first ten characters of the old name,
                                    // or a resource text when the name has ten characters or
                                    // fewer.
                                    if (form.spTabStrip1.SelectedTab == form.btnLevelComposition)
                                        CarriageRow.CAR_NAM.Value = String.Format("{0}.{1}.{2}.{3}.{4}", row.OSP_NUM, row.Year,
                                            row.Quarter, carName.Length > 10 ? carName.Substring(10, carName.Length - 10) : global::aps.aicm(310654),
                                            DateTime.Now.ToShortDateString().Replace(".", ""));
                                    else
                                        CarriageRow.CAR_NAM.Value = PriroBexFunctions.FormatMefName(row, carName.Length > 10 ? 
                                            carName.Substring(10, carName.Length - 10) : global::aps.aicm(310654), DateTime.Now);
                                }
                            }
                        }

                        // In add mode a second question sets the status. Yes gives Packing and a
                        // placeholder name, and No gives Prepared. This replaces any Prepared
                        // status set above. dr then holds Yes or No, never OK.
                        if (this.bFormAdding)
                        {
                            dr = MessageBoxEx.Show(
                                Program.PriroBexSolutionString +
                                global::aps.aicm(312830,
                                    this.Element.GetField(global::aps.aicm(25404)).ToString()), global::aps.aicm(2094),
                                MessageBoxButtons.YesNo,
                                MessageBoxIcon.Question);
                            if (dr == DialogResult.Yes)
                            {
                                CarriageRow.CAR_STA_Int = (int)CarriagePackingStates.Packing;
                                this.CarriageRow.CAR_NAM.Value = $"Nove meghatalmazás kitöltés alatt...";
                                
                            } else
                                CarriageRow.CAR_STA_Int = (int)CarriagePackingStates.Prepared;
                        }
                        // This block runs only before a save, and only when the value cast from
                        // CAR_STA differs from CAR_STA_Int.
                        if (beforeSave && (int)CarriageRow.CAR_STA!=CarriageRow.CAR_STA_Int) {
                            // In add mode dr is already Yes or No, so this confirmation is skipped
                            // there.
                            if (dr == DialogResult.OK)
                            { 
                                // The question includes the text of the new status. Any answer
                                // other than Yes turns dr into Cancel and skips all state
                                // processing.
                                if (MessageBoxEx.Show(Program.PriroBexSolutionString + global::aps.aicm(312824,
                                        this.Element.GetField(global::aps.aicm(25404)).ToString(),
                                        global::aps.aicm(PriroBexFunctions.GetCarriagePackingStatesText(
                                        CarriageRow.CAR_STA_Int))),
                                    global::aps.aicm(2094),
                                    MessageBoxButtons.YesNo, MessageBoxIcon.Question) != DialogResult.Yes)
                                    dr = DialogResult.Cancel;
                                else
                                {
                                    
                                    // Carriage list processing runs only when the carriage list
                                    // grid has rows.
                                    if (form.dgvCarriageLists.Rows.Count > 0)
                                    {
                                        // Collects the diagram items whose
                                        // ShipmentCarriageListState differs from CAL_STA_Int in
                                        // the first row of their edit table.
                                        List<ValvoNia.Ui.ShapeDiagram.LevelCompositionItem> bradavanLevels = new List<Core.Ui.ShapeDiagram.LevelCompositionItem>();
                                        foreach (var gridRow in form.dgvCarriageLists.Rows)
                                        {
                                            // Each grid row is matched to the first item in the
                                            // first document with the same CAL_ID. With no match,
                                            // lci is null.
                                            var lci = form.diagram1.documents[0].FindItems.OfType<ValvoNia.Ui.ShapeDiagram.LevelCompositionItem>().FirstOrDefault(t =>
                                                ((AssemblyCarriageListRow)t.EditManager.DataTable.Rows[0]).CAL_ID == ((AssemblyCarriageListRow)((DataGridViewRowEx)gridRow).DataBoundItem).CAL_ID);
                                            // The is check also rejects a null lci, so unmatched
                                            // grid rows are skipped.
                                            if (lci is ValvoNia.Ui.ShapeDiagram.LevelCompositionItem &&
                                                lci.ShipmentCarriageListState !=
                                                lci.EditManager.DataTable.Rows[0][PriroBexFields.CAL.CAL_STA_Int].ToInt32(0))
                                                bradavanLevels.Add(lci);
                                        }

                                        // When no item changed state, no processes are created.
                                        if (bradavanLevels.Count > 0)
                                        {
                                            List<ProcessResult> bradavanProcessResults = new List<ProcessResult>();
                                            // Each changed item is processed in turn. After each
                                            // come the accessories that share its state, its
                                            // CAL_ID and its in-sourcing target and have no
                                            // package row. Each of them gets its own process
                                            // object.
                                            foreach (var lc in bradavanLevels)
                                            {
                                                // The process is filled from the item's carriage
                                                // list, sourcing, assembly, drawing and panel key.
                                                // ChangeStates gets the item's diagram state as the
                                                // target.
                                                ClsShipmentProcess proc = new ClsShipmentProcess();
                                                proc.Car = CarriageRow;
                                                proc.ComID = CurrentCompany.ID;
                                                proc.CAL = (AssemblyCarriageListRow)lc.EditManager.DataTable.Rows[0];
                                                proc.OSP = lc.OutSourcingTargetRow;
                                                proc.ASS = (B_ASS_Row)lc.ASSTabItem.Ass;
                                                proc.DWG = (DrawingPartRow)lc.DRWTabItem.PanTab;
                                                proc.Key = lc.Panel.Tag;
                                                var res = proc.ChangeStates(lc.ShipmentCarriageListState);
                                                bradavanProcessResults.Add(res);
                                                // Accessories are searched in fullDocument. They
                                                // must match the item's state, CAL_ID and
                                                // in-sourcing target, and have no PackageRow.
                                                var cala = form.diagram1.fullDocument.Items.OfType<ValvoNia.Ui.ShapeDiagram.LevelCompositionAccessory>().Where(t =>
                                                    t.ShipmentCarriageListState == lc.ShipmentCarriageListState &&
                                                    ((AssemblyCarriageListRow)t.EditManager.DataTable.Rows[0]).CAL_ID == ((AssemblyCarriageListRow)lc.EditManager.DataTable.Rows[0]).CAL_ID &&
                                                    t.InSourcingTargetRow == lc.InSourcingTargetRow && t.PackageRow == null);
                                                foreach (var cal in cala)
                                                {
                                                    // A new process object is made for each accessory
                                                    // and filled from that accessory's own rows.
                                                    proc = new ClsShipmentProcess();
                                                    proc.Car = CarriageRow;
                                                    proc.ComID = CurrentCompany.ID;
                                                    proc.CAL = (AssemblyCarriageListRow)cal.EditManager.DataTable.Rows[0];
                                                    proc.OSP = cal.OutSourcingTargetRow;
                                                    proc.ASS = (B_ASS_Row)cal.ASSTabItem.Ass;
                                                    proc.DWG = (DrawingPartRow)cal.DRWTabItem.PanTab;
                                                    proc.Key = cal.Panel.Tag;
                                                    res = proc.ChangeStates(cal.ShipmentCarriageListState);
                                                    bradavanProcessResults.Add(res);
                                                }
                                            }
                                            // All collected results go into one ProcessResults,
                                            // which is started once after every item and accessory
                                            // has been added.
                                            ProcessResults prs = new ProcessResults();
                                            prs.Completed += (e, ev) =>
                                            {
                                                // Errors are reported in a save-error message box.
                                                if (ev.Error != null)
                                                    MessageBoxEx.Show(ValvoNia.Base.Properties.Resources.strSAVE_ERROR + "\n" + ev.Error.Message, Program.PriroBexSolutionString);
                                            };
                                            prs.Add(bradavanProcessResults);
                                            prs.Start();
                                        }
                                    }
                                    // Status 0 after confirmation triggers the carriage state
                                    // transfer and the issue list update.
                                    if (CarriageRow.CAR_STA_Int == 0)
                                    {
                                        // A null value passes no create date to the carriage
                                        // update.
                                        DateTime? dCreateDateAfter = new DateTime?();
                                        // The create date passed on stays null when
                                        // CreateDateBefore or the parameter is missing. A limit
                                        // below 1 uses now. Otherwise the date is capped at
                                        // CreateDateBefore plus the limit. For example, with a
                                        // limit of 5, a carriage created 8 days lorsaza gets its
                                        // creation date plus 5 days, and one created 3 days lorsaza
                                        // gets now.
                                        if (CarriageRow.CreateDateBefore != null)
                                        {
                                            if (Param.MaxDateDayDifferencePackUpToPackDownCreatedByTransfer != null)
                                            {
                                                if (Param.MaxDateDayDifferencePackUpToPackDownCreatedByTransfer < 1)
                                                    dCreateDateAfter = DateTime.Now;
                                                else
                                                {
                                                    TimeSpan ts = DateTime.Now -
                                                                  ((
                                                                      DateTime)(CarriageRow.CreateDateBefore));
                                                    // The comparison is strict, so a carriage whose age
                                                    // is exactly the limit gets the current time.
                                                    if (ts.TotalDays >
                                                        ((double)Param.MaxDateDayDifferencePackUpToPackDownCreatedByTransfer))
                                                        dCreateDateAfter = ((DateTime)(CarriageRow.CreateDateBefore))
                                                            .AddDays((double)Param
                                                                .MaxDateDayDifferencePackUpToPackDownCreatedByTransfer);
                                                    else
                                                        dCreateDateAfter = DateTime.Now;
                                                }
                                            }
                                        }

                                        // The carriage's data table and the computed date go to
                                        // UpdateState. The transfer is started at once, and errors
                                        // are shown in a message box.
                                        ClsTransferComManage ctcm = PriroBexService.CarriageProcess.UpdateState(
                                            CarriageRow.PriroBexDataTable, dCreateDateAfter);
                                        ctcm.TransferCompleted += (e, ev) =>
                                        {
                                            if (ev.Error != null)
                                                MessageBoxEx.Show(ValvoNia.Base.Properties.Resources.strSAVE_ERROR + "\n" + ev.Error.Message, Program.PriroBexSolutionString);
                                        };
                                        ctcm.Start();
                                        // The issue list update starts right after the carriage
                                        // transfer is started, without waiting for it to complete.
                                        ClsMesTransferAll three = PriroBexService.IssueListProcess.UpdateState(PriroBexFields.ISL.PriroBexDataTable);
                                        three.TransferCompleted += (e, ev) =>
                                        {
                                            if (ev.Error != null)
                                                MessageBoxEx.Show(ValvoNia.Base.Properties.Resources.strSAVE_ERROR + "\n" + ev.Error.Message, Program.PriroBexSolutionString);
                                        };
                                        three.Start();
                                    }
                                }
                            }
                        }
                    };
                    // The Completed handler is attached before Load is called.
                    loader.Load();
                }
            }
            catch (Exception ex)
            {
                // An exception undoes the binding suspension here and returns Cancel after showing
                // the message.
                base.SuspendBindingNormeLinBase = false;
                dr = DialogResult.Cancel;
                MessageBoxEx.Show(ex.Message, Program.PriroBexSolutionString);
            }
            return dr;
        }

        /// <summary>
        /// Undoes what ShowCarriageMefAssociation set up: it lifts the binding suspension, drops
        /// soe and enables the control buttons again. The finally block of ShowCreateMefDialog does
        /// the same steps.
        /// </summary>
        private void RestoreAfterMefAssociation()
        {
            if (base.SuspendBindingNormeLinBase)
                base.SuspendBindingNormeLinBase = false;
            this.soe = null;
            this.SetControlButtonsState(true);
        }

        private void ShowCreateMefDialog()
        {
            try
            {
                // With no current carriage, only the finally block runs.
                if (this.currentCarriage != null)
                {
                    base.SuspendBindingNormeLinBase = true;
                    // The dialog gets the carriage ID, the carriage name as text and soe.
                    var frm = new FormCreateMefManager(this.currentCarriage.CAR_ID.ToInt32(0), this.currentCarriage.CAR_NAM.ToString(), this.soe);
                    // Load is called before the dialog is shown modally. ShowDialog returns only
                    // when the dialog closes.
                    frm.Load();
                    frm.ShowDialog();
                }
            }
            catch
            {
            }
            finally
            {
                // These steps run on every exit path: after the dialog closes, when there is no
                // carriage and after any exception.
                if (base.SuspendBindingNormeLinBase)
                    base.SuspendBindingNormeLinBase = false;
                this.soe = null;
                this.SetControlButtonsState(true);
            }
        }

        
        /// <summary>
        /// Szállítmány lezárási zárak kiadás
        /// </summary>
        private void CloseSelectedCarriages()
        {
            // The lock query covers all selected carriage IDs at once.
            var ids = GetSelectedCarriageId();
            this.carriageLock = new LockRequete(global::aps.aicm(312824), Carriage_Factory.GetLockCarriagesQuery(ids), this.Form.Name);
            // If the lock is not granted, binding, buttons and the column-change handler are left
            // unchanged and nothing starts.
            if (carriageLock.Add(true))
            {
                // Binding stays suspended and the buttons stay disabled while CarriageControl
                // runs.
                base.SuspendBindingNormeLinBase = true;
                this.SetControlButtonsState(false);
                // The column-change handler is detached so that changes made during the close do
                // not reach Carriage_RowDataColumnChange.
                carriageTable.RowDataColumnChange -= Carriage_RowDataColumnChange;
                CarriageControl carriageControl = new CarriageControl(ids);
                // Completion is reported to formMain_DataLoadingComplete.
                carriageControl.Completed += formMain_DataLoadingComplete;
                carriageControl.Start();
            }
        }

        /// <summary>
        /// Küldemények lezárási zárak kiadás
        /// </summary>
        private void CloseShipments()
        {
            // The shipment close runs only if the shipment lock for the company ID in filterElement is
            // granted. sus is detached while ShipmentControl works.
            this.shipmentLock = new LockRequete(global::aps.aicm(312354), Shipment_Factory.GetLockShipmentsByComIdQuery(this.filterElement.ID), this.Form.Name);
            // If the lock is not granted, nothing else happens.
            if (shipmentLock.Add(true))
            {
                base.SuspendBindingNormeLinBase = true;
                this.SetControlButtonsState(false);
                // ShipmentTable_RowDataColumnChange is detached while ShipmentControl works.
                shipmentTable.RowDataColumnChange -= ShipmentTable_RowDataColumnChange;
                var availables = this.GetCheckedShipmentIds();
                // A null ID list is passed on as null. Otherwise duplicate IDs merge into one
                // entry in the HashSet.
                HashSet<int> ids = availables == null ? null : new HashSet<int>(availables);
                ShipmentControl shipment = new ShipmentControl(ids);
                // Completion is reported to formMain_ShipmentsLoadingComplete.
                shipment.Completed += formMain_ShipmentsLoadingComplete;
                shipment.Start();
            }
        }
    }
}
