using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;
using DevComponents.DotNetBar.SuperGrid.Style;
using ElnoRa;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.VehicleClass;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Feedback;
using System;
using System.Collections.Generic;
using System.Data;
using System.Data.SqlClient;
using System.Linq;
using System.Windows.Forms;
using VelviLor;
using Jalvavel.Pni;
using ValvoNia.Cn;
using TeldaRia;
using System.Drawing;

namespace Jalvavel.Forms.Plm.Ship
{
    /// <summary>
    /// Managed form for main shipping form.
    /// </summary>
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        #region V_Tables
        //Tous les projets du shipping
        private Project_Table GetShippingProjects()
        {
            //On récupère d'abord la liste des projets
            return spl == null ? Project_Factory.GetProjectShipping(CurrentCompany.ID, Param.DrawingStatus, null, -1, Param.ShipementDrawingInfo) :
                Project_Factory.GetProjectShipping(CurrentCompany.ID, Param.DrawingStatus, null, spl.Item2, Param.ShipementDrawingInfo);
        }

        //Toutes les expéditions si pas filtrée sinon seulement les expés du client ou du projet filtré
        private ShipmentDet_Table GetShipmentDetails()
        {
            // Stays null when no shipment, carriage or shipment item is selected and the filter is
            // AnyFilter; the method then returns null.
            ShipmentDet_Table shipmentDetPrecheck = null;
            //si shiked dans le dernier si tousclient 
            if (currentShipment != null || (ventilationRowArgs != null && ventilationRowArgs.Level2 != null && ventilationRowArgs.Level2.ID > 0))
            {//Si on r'est pas en train de faire une recherche par client ou par projet 
                int shp_id = -1;
                // A selected shipment row takes precedence over the shipment picked in the ventilationRowArgs
                // tree.
                if (currentShipment != null)
                    shp_id = currentShipment.SHP_ID.ToInt32();
                else
                    shp_id = ventilationRowArgs.Level2.ID;
                bool useFactoryFilter = false;
                // The factory filter is only asked for when the selected shipment has a SUP_ID
                // value.
                if (currentShipment != null && currentShipment.SUP_ID != DBNull.Value)
                    useFactoryFilter = LoadDataWsMag();

                shipmentDetPrecheck = ShipmentDet_Factory.GetByShpIdWithFilterIds(CurrentCompany.ID, shp_id, null, false, useFactoryFilter);
            }
            else if (currentCarriage != null)
            {
                int car_id = currentCarriage.CAR_ID.ToInt32();
                shipmentDetPrecheck = ShipmentDet_Factory.GetByCarIdWithFilterIds(CurrentCompany.ID, car_id, false);
            }
            else//tous les projets ou tous les clients
            {
                // With a project, customer or assembly group filter and nothing selected, the
                // filtered query is returned at once and the list filter below is never applied.
                if (selectedFilter != MainShippingFilter.AnyFilter)
                {
                    string q;
                    int cpy_id = -1;
                    switch (selectedFilter)
                    {
                        case MainShippingFilter.ProjectFilter:
                            q = "PRJ_ID=" + filterElement.ID;
                            break;
                        case MainShippingFilter.CustomerFilter:
                            q = "CPY_ID=" + filterElement.ID;
                            break;
                        case MainShippingFilter.MefFilter:
                            // For the assembly group filter the ID goes to the cpy_id argument and
                            // the query text stays empty.
                            cpy_id = filterElement.ID.ToInt32();
                            q = string.Empty;
                            break;
                        default:
                            q = string.Empty;
                            break;
                    }
                    return ShipmentDet_Factory.GetByCpyIdWithFilterIds(CurrentCompany.ID, q, cpy_id);
                }
            }
            
            //je considère ici tout filtré grace à shipmentDetPrecheck != null;
            if (shipmentDetPrecheck != null)
            {
                //si filtré mais pas par shkiked, il faut impérativement filter par le + fort caractère en listant
                //il y a 2 window possibles en zoom 2 ou 1. donc prj fournisseur ou affaire
                string addProjectProvQuery = null;
                // The list is narrowed further by the same filter kind, using provider project,
                // customer project or assembly group columns; with AnyFilter the filter is set to
                // null.
                switch (selectedFilter)
                {
                    case MainShippingFilter.ProjectFilter:
                        addProjectProvQuery = "PRJ_ID_FOU=" + this.filterElement.ID;
                        break;
                    case MainShippingFilter.CustomerFilter:
                        addProjectProvQuery = "PRJ_ID_CUS=" + this.filterElement.ID;
                        break;
                    case MainShippingFilter.MefFilter:
                        addProjectProvQuery = string.Format("MEF_ID={0}", this.filterElement.ID);
                        break;
                }
                (shipmentDetPrecheck as SortableBindingList<ShipmentDet_Row>).Filter = addProjectProvQuery;
            }
            return shipmentDetPrecheck;
        }

        //Que les voto-camions
        private Vehicle_Table GetVehicles()
        {
            return Vehicle_Factory.GetByCpyId(CurrentCompany.ID);
        }

        //que les catégories camions
        private VehicleClass_Table GetVehicleClasses()
        {
            return VehicleClass_Factory.GetAll();
        }
        #endregion

        #region Asynchrone Managing
        //Ajoute les détails dans la grille détail.
        //Il s'agit de toute la grille lvl3
        private bool AddDetailRows(List<IDetRow> srced, string sourceObj /*row.ToString*/, string sourceDesc /*row.Descriptor*/, bool withProgress = false)
        {
            bool cancelled = false;
            int i = 0;
            //----VERIFICATION LOCK----
            var lockObj = new LockRequete(sourceObj, sourceDesc, this.form.Name);
            // If the lock on the source object cannot be taken, nothing is added and the call
            // reports true, the same value as a cancellation, so callers treat a held lock like a
            // user cancel.
            if (!lockObj.Add(true))
                return true;

            try
            {
                foreach (var det in srced)
                {
                    ShipmentComponentView_Row[] parts = null;
                    if (det is ShipmentComponentView_Row && ((IComponentKind)det).IsAssembly())
                    {
                        var comp = det as ShipmentComponentView_Row;
                        parts = this.smw.Select("ASS_ID=" + comp.ASS_ID.ToInt32() + " AND ST_ID <> 1 AND IS_RASSEMBLEABLE=0");
                    }
                    // The lock object is added to sok once per source row, so a list of n rows
                    // adds it n times.
                    sok.Add(lockObj);
                    //Si j'ai détecté que l'utilisateur a préfére une méthode d'ascynro qui lui permets de cancel
                    //sans suspendre l'ui de l'application, je prend la méthode synchrone.
                    //Partager un peu l'ui avec lui.

                    //Le cas sans ajout est réservé à l'appel depuis le colisage.
                    if (withProgress)
                    {
                        //set  chaque tour
                        this.form.Invoke(new Action(() =>
                        {
                            // This runs on the background worker thread, so the row is added
                            // through Invoke on the form's thread rather than directly.
                            this.AddItemToShipment(det, -1);
                        }));

                        // Progress counts rows already handled: with 4 source rows the reports are
                        // 25, 50, 75 and 100. The counter only advances in the progress branch.
                        int progress = (int)Math.Round((double)++i / (double)srced.Count * 100);
                        this.form.bgwfAddToCompo.ReportProgress(progress);

                        // Cancellation is checked after the current row has been added, so a
                        // cancel always keeps the row just processed and stops before the next
                        // one.
                        if (this.form.bgwfAddToCompo.CancellationPending)
                        {
                            cancelled = true;
                            break;
                        }
                    }
                    else
                        AddItemToShipment(det, -1);

                    // Parts are selected before the assembly row is added and are appended right
                    // after it, with Copy as the drag effect.
                    if (parts != null)
                    {
                        if (parts.Length > 0)
                        {
                            var list = parts.ToList<IDetRow>();
                            this.AddItems(list, System.Windows.Forms.DragDropEffects.Copy, -1);
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                // Any exception ends the loop and is shown to the user; the method still returns
                // the cancel flag as it stood when the error happened.
                ElnoRa.MessageBox.Show(ex);
            }
            return cancelled;
        }

        #endregion

        #region Local Methods


        //Autorise la grille détail
        private bool IsDetailGridAllowed()
        {
            // The && binds tighter than ||, so the check is (a live selected carriage) or (filterCarriageId >
            // 0), and the shipment tab must be selected in both cases.
            return (currentCarriage != null && currentCarriage.DataRow.RowState != DataRowState.Deleted || filterCarriageId > 0) && this.IsShipmentTabSelected();
        }

        private bool IsShipmentTabSelected()
        {
            return this.form.spTabStrip1.SelectedTab == this.form.btnLevelShipment;
        }


        //Autorise le statut
        private bool IsStatusAllowed()
        {
            bool isTabShipment = this.form.spTabStrip1.SelectedTab == form.btnLevelComposition;
            bool isEnabled = true;
            if (isTabShipment)
            {
                // Only a selected shipment that is not deleted and is pending or prepared enables
                // the status on the composition tab.
                isEnabled = currentShipment != null && currentShipment.DataRow.RowState != DataRowState.Deleted && currentShipment.IsPendingOrPrepared();
            }
            // Outside the composition tab this returns false, even though isEnabled stays true.
            return isTabShipment && isEnabled;
        }

        //Autorise la sortie d'usine
        private bool IsFactoryExitAllowed()
        {
            // currentShipment is not null here, because IsStatusAllowed has already returned true only with a
            // selected shipment.
            return IsStatusAllowed() && selectedFilter == MainShippingFilter.MefFilter && currentShipment.IsSiteShipment();
        }

        private bool IsSiteExitAllowed()
        {
            return this.IsStatusAllowed() && this.selectedFilter == MainShippingFilter.AnyFilter && this.currentShipment.IsSiteShipment();
        }

        //Autorise le wagon
        private bool IsCarriageAllowed()
        {
            // The carriage tab always allows it; the shipment tab allows it only when a carriage
            // is selected.
            return (this.form.spTabStrip1.SelectedTab == form.btnLevelCarriage ? true : (currentCarriage != null && this.IsShipmentTabSelected()));
        }

        #endregion

        #region V_Reset du form

        //Raz de tout , sauf, des shipment.
        private void ResetTables()
        {
            //Transfert de tout les tables
            packageViewTable = null;
            //Comp
            shipmentAssemblyViewTable = null;
            smw = null;
            smx = null;
        }

        #endregion

        #region Local Events
        private void OnDetailGridCellClick(object sender, DataGridViewCellEventArgs e = null)
        {
            // While the save button is enabled there are unsaved changes, and clicks do not open
            // any dialog.
            if (this.form.tsBtnSave.Enabled == true)
                return;

            var dgv = sender as SP_DataGridView;
            // The row number is read with a null event, so a call without event arguments never
            // matches the order column.
            if (dgv != null && dgv.Name == form.dgvComposition.Name &&
                /* colCommande*/ (e == null ? (int?)null : e.ColumnIndex) == dgv.Columns[form.colCommandeDet.Name]?.Index)
            {/*ne pas ouvrir and setQty sur la grille */
                if (dgv.CurrentRow != null)
                {
                    // A click in the order column of the composition grid opens the quantity
                    // setting instead of the detail form.
                    this.Form.btnSetQty.RaiseClick();
                    return;
                }
            }
            //First ,we look for if it's a detRow in the dgv.
            //For make old compositionDetRow compatible
            if (dgv.CurrentRow != null &&
                      dgv.CurrentRow.DataBoundItem != null &&
                      dgv.CurrentRow.DataBoundItem is IDetRow)
            {
                //click on ws lib column ,display the lowest ws for this 
                if (e != null && e.ColumnIndex == dgv.Columns[form.colWsLibDet.Name]?.Index)
                {
                    var scvr = dgv.CurrentRow.DataBoundItem as ShipmentComponentView_Row;
                    if (scvr == null)
                        return;

                    // Missing IDs become 0 for the part and drawing and -1 for the assembly and
                    // group.
                    var dt = QueriesFactory.GetPartLastWS(scvr.IsAssembly(), scvr.PCE_ID.ToInt32(0), scvr.DWG_ID.ToInt32(0), scvr.ASS_ID.ToInt32(-1), scvr.MEF_ID.ToInt32(-1));
                    if (dt == null)
                        return;

                    using (var dv = new DataView(dt))
                    using (var frm = new FormInfoNextPreviousManager(true))
                    {
                        frm.ShowAlternativeColName = true;
                        frm.UseLargeIcon = false;
                        // Load runs before the title and source are set, because it sets the
                        // column texts.
                        frm.Load();//les textes colonne en français 
                        frm.Form.Font = this.Form.Font;
                        frm.Title = Traduction.TradWord("Dernier S-TO-S de") + " " + scvr.WS_LIB.ToString();
                        frm.DataViewSource = dv;
                        frm.ShowDialog();
                    }
                    return;
                }

                this.currentDetRow = dgv.CurrentRow.DataBoundItem as IDetRow;
                var ship_id = 0;
                // The shipment taken from currentShipmentDet comes before the selected shipment row; 0 is used
                // when neither is set.
                if (currentShipmentDet != null)
                    ship_id = currentShipmentDet.SHP_ID.ToInt32();
                else if (currentShipment != null)
                    ship_id = currentShipment.SHP_ID.ToInt32();
                //cela signifit que l'on est en z2 det et que on veut modifier le compo ou on te renvoit mais no save manager ouvert sur C
                ShipHelper.OpenDetRowForm(this.currentDetRow, OpenModalManagedForm, ship_id, this.CheckCompositionTableState(), false);
            }
        }

        //open the form barcode id
        private void OpenBarCodeInput()
        {
            FormShpScanningBarCodeManager mgr = null;
            try
            {
                //to avoid rebinding
                SuspendBindingNormeLinBase = true;

                //Form is active ,here use to prevent last append detail to be reloaded 
                form.dgvComposition.ClearSelection();

                this.form.dgvComposition.Enabled = false;

                // shipmentAssemblyViewTable is passed when it is set, otherwise smv is passed in the same argument
                // position.
                if (shipmentAssemblyViewTable != null)
                {
                    mgr = new FormShpScanningBarCodeManager(
                      shippingProjectTable, currentShipment, this.shipmentDetTable, this.shipmentAssemblyViewTable, this.smw, this.packageViewTable, selectedFilter == MainShippingFilter.MefFilter ? this.smx : null);
                }
                else
                {
                    mgr = new FormShpScanningBarCodeManager(
                         shippingProjectTable, currentShipment, this.shipmentDetTable, this.smv, this.smw, this.packageViewTable, selectedFilter == MainShippingFilter.MefFilter ? this.smx : null);
                }
                // The handler is always detached in finally, so reopening the dialog never stacks
                // handlers.
                mgr.AddDetRows += this.AddCarriageShipLink;
                mgr.Load();
                if (mgr.ShowDialog() == DialogResult.OK)
                {
                    //Le gestionnaire a validé la saisie, on enregistre.
                    SpDatabase.Save();
                }
                else
                {
                    // Closing the scanning dialog without OK cancels the pending changes instead
                    // of saving them.
                    this.Action_Cancel();
                }
            }
            catch { }
            finally
            {
                if (mgr != null)
                    mgr.AddDetRows -= this.AddCarriageShipLink;

                // The toolbar toggle, the binding suspension and the grid state are always reset
                // here, even after an error, which the empty catch swallows.
                this.form.btnBarCodeInput.Checked = false;
                if (SuspendBindingNormeLinBase)
                    SuspendBindingNormeLinBase = false;

                this.form.dgvComposition.Enabled = true;
            }
        }
        #endregion
    }
}
