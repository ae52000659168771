/*
 * Handles grid actions for the shipping manager: it reprocesses selected shipments whose project
 * has COM_STD 0, and it adds dragged component or package rows to a shipment. AddItems picks a
 * lock type and a lock request from the kind of the first row, which is an assembly component, a
 * part component or a package. It then locks and adds a single row through AddItem, or hands
 * several rows to AddDetailRows, or hands them to a background worker when there are more than
 * 900. For a single assembly row, the matching rows from the cached smw set get a quantity ratio
 * and are added by a recursive AddItems call. Locks that are taken are kept in sok, and
 * ShowCurrentFilter refreshes the view after additions that were not cancelled.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using ElnoRa.Data;
using NormeLin.Base.Lock;
using NormeLin.Base.Project;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageView;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Part;
using Jalvavel.Forms.Data;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Plan;
using Jalvavel.Forms.Plm.Plan;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        /// <summary>
        /// Calls UpdateShipmentWithNewCarriageShipLink for each selected shipment whose project
        /// lookup by COM_ID returns a result with COM_STD 0 in its first entry.
        /// </summary>
        private void ProcessSelectedShipments(DataGridViewSelectedRowCollection rows)
        {
            #region GED

            if (rows.Count > 0)
            {
                foreach (var selectedRow in rows)
                {
                    var ShipmentRow = (selectedRow as DataGridViewRow).DataBoundItem as Shipment_Row;
                    var projet = Project_Factory.GetById(ShipmentRow.COM_ID.ToInt32());
                    if (projet != null)
                    {
                        if (projet[0].COM_STD.ToInt32() == 0)
                        {
                            UpdateShipmentWithNewCarriageShipLink(ShipmentRow);
                        }
                    }
                }
                // The data is reloaded once after all updates rather than once per row, and it is
                // not reloaded at all for an empty selection.
                ShowFilteredData();
            }

            #endregion GED
        }

        /// <summary>
        /// Returns true when the rows were added here. It returns false when the user cancelled,
        /// when the lock could not be taken, or when more than 900 rows were passed to the
        /// background worker. The type of items[0] sets the lock type and request for the whole
        /// list. A quantity of -1 lets AddItem take the quantity from the row.
        /// </summary>
        private bool AddItems(List<IDetRow> items, DragDropEffects effect, int quantity = -1)
        {
            bool cancelled = false;
            // Filled only for a single assembly row. It holds the smw rows that belong to that
            // assembly and are added after it.
            ShipmentComponentView_Row[] shipmentById = null;
            var lockType = string.Empty;
            var lockRequest = string.Empty;

            if (items.Count > 0)
            {
                if (items[0] is ShipmentComponentView_Row)
                {
                    var row = items[0] as ShipmentComponentView_Row;
                    if (row.IsAssembly())
                    {
                        #region recup du composant emplacement

                        // smw is loaded only while it is null, so later calls reuse the rows
                        // fetched with the first call's COM_ID and WS_ID.
                        if (smw == null)
                        {
                            smw = ShipmentComponentView_Factory.GetPartsByComId(row.COM_ID.ToInt32(), row.WS_ID.ToInt32());
                        }

                        #endregion

                        #region Création des verrous

                        lockType = PlmServicesMsg.PLM_SHP_SHPMNT_VRRR;
                        if (items.Count == 1)
                        {
                            lockRequest = Assembly_Factory.GetLockRequestFromAssemblyId(row.ASS_ID.ToInt32());
                            // The filter text places the row's DWG_ID and ASS_ID between three
                            // constant fragments.
                            shipmentById = smw.Select(PlmServicesMsg.PLM_SHP_SHPMNT_VRRR_CND2 + row.DWG_ID.ToInt32() + PlmServicesMsg.PLM_SHP_SHPMNT_VRRR_CND3 + row.ASS_ID.ToInt32() + PlmServicesMsg.PLM_SHP_SHPMNT_VRRR_CND1);
                        }
                        else
                        {
                            // Several rows share one lock request built from all their assembly
                            // ids.
                            var ids = new List<int>();
                            foreach (var detRow in items)
                            {
                                var item = detRow as ShipmentComponentView_Row;
                                ids.Add(item.ASS_ID.ToInt32());
                            }
                            lockRequest = Assembly_Factory.GetLockRequestFromAssembliesIds(ids);
                        }

                        #endregion
                    }
                    else
                    {
                        #region Création des verrous

                        // Part rows use their own lock type, with requests built from PCE_ID
                        // instead of ASS_ID.
                        lockType = PlmServicesMsg.PLM_SHP_SHPMNT_VRRR_CND4;

                        if (items.Count == 1)
                        {
                            lockRequest = Part_Factory.GetLockRequestFromPartId(row.PCE_ID.ToInt32());
                        }
                        else
                        {
                            var ids = new List<int>();
                            foreach (var detRow in items)
                            {
                                var item = detRow as ShipmentComponentView_Row;
                                ids.Add(item.PCE_ID.ToInt32());
                            }
                            lockRequest = Part_Factory.GetLockRequestFromPartIds(ids);
                        }

                        #endregion
                    }
                }
                else
                {
                    if (items[0] is PackageView_Row)
                    {
                        #region Création des verrous

                        lockType = PlmServicesMsg.PLM_SHP_SHPMNT_VRRR_CND5;

                        if (items.Count == 1)
                        {
                            var package = (Package_Row)(items[0] as PackageView_Row);
                            lockRequest = Package_Factory.GetLockRequestFromPackageId(package.PKG_ID.ToInt32());
                        }
                        else
                        {
                            var ids = new List<int>();
                            foreach (var detRow in items)
                            {
                                var item = detRow as PackageView_Row;
                                ids.Add(((Package_Row)item).PKG_ID.ToInt32());
                            }
                            lockRequest = Package_Factory.GetLockRequestFromPackagesIds(ids);
                        }

                        #endregion
                    }
                }

                // A single row gets its own lock. The row is added only when Add(true) succeeds,
                // and the lock is then kept in sok.
                if (items.Count == 1)
                {
                    var lockRequete = new LockRequete(lockType, lockRequest, form.Name);
                    if (lockRequete != null)
                    {
                        if (lockRequete.Add(true))
                        {
                            sok.Add(lockRequete);
                            // AddItem returns true when cancelled, which matches the meaning of
                            // this method's cancelled flag.
                            cancelled = AddItem(items[0], effect, quantity);
                            if (shipmentById != null && shipmentById.Length != 0)
                            {
                                var componentRow = items[0] as ShipmentComponentView_Row;
                                for (var index = 0; index < shipmentById.Length; index++)
                                {
                                    // The test reads the dragged assembly row, not
                                    // shipmentById[index], so every pass gives the same answer and
                                    // every row gets the same ratio. For example, SHP_DET_QTY 2
                                    // and QTY_DISPO 4 give 0.5, because the cast to double keeps
                                    // the fraction.
                                    if (componentRow.QTY_LFT.ToInt32() > 0)
                                    {
                                        shipmentById[index].AssemblyQtyRatio = (double)componentRow.SHP_DET_QTY.ToInt32() / componentRow.QTY_DISPO.ToInt32();
                                    }
                                    else
                                    {
                                        // When no quantity is left, any ratio above 0 causes every
                                        // ratio to be reset to 0.
                                        if (shipmentById.Any(item => item.AssemblyQtyRatio > 0))
                                        {
                                            foreach (var shpmt in shipmentById)
                                            {
                                                shpmt.AssemblyQtyRatio = 0;
                                            }
                                        }
                                    }
                                }
                                var shipments = shipmentById.ToList<IDetRow>();
                                // The recursive call adds the assembly's rows with their default
                                // quantity. Its result does not change cancelled here.
                                AddItems(shipments, effect);
                            }
                        }
                        else
                        {
                            cancelled = true;
                        }
                    }
                    else
                    {
                        cancelled = true;
                    }
                }
                else
                {
                    if (items.Count > 1)
                    {
                        // Up to 900 rows are added synchronously under the shared lock request.
                        // Above that, the work runs on bgwfAddToCompo, and setting cancelled makes
                        // this call skip the refresh and return false.
                        if (items.Count <= 900)
                        {
                            cancelled = AddDetailRows(items, lockType, lockRequest, false);
                        }
                        else
                        {
                            InitializeBackgroundWorker();
                            form.bgwfAddToCompo.RunWorkerAsync(Tuple.Create(items, lockType, lockRequest));
                            cancelled = true;
                        }
                    }
                }

                if (!cancelled)
                {
                    ShowCurrentFilter();
                }
            }
            return !cancelled;
        }

        /// <summary>
        /// Works out the quantity for one row and adds the row to the shipment, returning true when
        /// cancelled. Component rows default to QTY_LFT and package rows default to QTY. Any other
        /// row type is rejected without adding anything.
        /// </summary>
        private bool AddItem(IDetRow item, DragDropEffects effect, int quantity = -1)
        {
            bool cancelled = false;
            if (item is ShipmentComponentView_Row)
            {
                var componentRow = item as ShipmentComponentView_Row;
                if (componentRow != null)
                {
                    if (quantity == -1)
                    {
                        quantity = componentRow.QTY_LFT.ToInt32();
                    }
                    // Only a Move of more than one unit asks the user for a quantity. A copy or a
                    // single unit is added with the full quantity.
                    if (quantity > 1 && effect == DragDropEffects.Move)
                    {
                        var maxQuantity = quantity;
                        // Rows whose BOO_PRODUCT is 1 pass -1 as the dialog maximum instead of the
                        // available quantity.
                        if (componentRow.BOO_PRODUCT.ToInt32(-1) == 1)
                        {
                            maxQuantity = -1;
                        }
                        var shpNbr = new FormShpSetQuantity(componentRow, quantity, maxQuantity);
                        shpNbr.MinValue = 1;
                        if (DialogResult.OK == shpNbr.ShowDialog())
                        {
                            quantity = shpNbr.Quantity;
                        }
                        else
                        {
                            // Closing the dialog without OK cancels the row, so nothing is added
                            // or refreshed.
                            cancelled = true;
                        }
                    }
                }
            }
            else
            {
                if (item is PackageView_Row)
                {
                    var packageRow = item as PackageView_Row;
                    if (quantity == -1)
                    {
                        quantity = packageRow.QTY.ToInt32();
                    }
                }
                else
                {
                    cancelled = true;
                }
            }
            if (!cancelled)
            {
                // Reached only with a resolved quantity, either the row default or the value
                // chosen in the dialog.
                AddItemToShipment(item, quantity);
                ShowCurrentFilter();
            }
            return cancelled;
        }
    }
}
