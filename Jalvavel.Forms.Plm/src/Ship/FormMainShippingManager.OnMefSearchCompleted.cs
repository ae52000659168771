/*
 * Small helper classes of the shipping manager that carry captured state into callbacks. They
 * handle a finished MEF search, decide which detail rows match a component, and forward packaging
 * search results. They also walk the carriage, shipment and composition levels to reach a found
 * package, and add status rows and lock checks for shipments. The level methods create a
 * ManualResetEvent when none exists before switching tab or reloading. If the wanted tab is not
 * showing, they switch to it and return early, leaving the reload to a later pass.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentStatus;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Ship.Search;
using Jalvavel.Graphics;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping>
    {
        private sealed partial class vr
        {
            /// <summary>
            /// A null result or an empty DataView counts as no result. In that case an error is
            /// shown only when beforeSave is false. Otherwise the association dialog is opened with
            /// the found rows and its result is stored in dr.
            /// </summary>
            internal void OnMefSearchCompleted(object sender, RunWorkerCompletedEventArgs e)
            {
                if (e.Result == null || (e.Result as DataView).Count == 0)
                {
                    if (!beforeSave)
                    {
                        ElnoRa.MessageBox.Show(new NoAvailableMefException());
                    }
                }
                else
                {
                    FormAssociateMefManager fa = new FormAssociateMefManager(carId, tfr.currentCarriage.CAR_NAM.ToString(), e.Result as DataView);
                    // The ignore button is offered only when the search ran before saving.
                    fa.ShowIgnoreButton = beforeSave;
                    fa.Load();
                    dr = fa.ShowDialog();
                }

                // Runs after both branches, so restoring happens whether or not the dialog was
                // shown.
                tfr.RestoreAfterMefAssociation();
            }
        }

        private sealed class DetMatchClosure
        {
            public ShipmentComponentView_Row scvRow;

            /// <summary>
            /// Returns true only for product rows whose drawing and assembly IDs equal those of
            /// scvRow and whose piece ID is positive. Each ToInt32 call passes 0 as its default, so
            /// a piece ID that converts to 0 is rejected.
            /// </summary>
            internal bool MatchesComponent(ShipmentDet_Row det)
            {
                if (!ObjectExtensions.ToBoolean(det.BOO_PRODUCT, false))
                {
                    return false;
                }

                if (ObjectExtensions.ToInt32(det.DWG_ID, 0) != ObjectExtensions.ToInt32(scvRow.DWG_ID, 0))
                {
                    return false;
                }

                if (ObjectExtensions.ToInt32(det.ASS_ID, 0) != ObjectExtensions.ToInt32(scvRow.ASS_ID, 0))
                {
                    return false;
                }

                return ObjectExtensions.ToInt32(det.PCE_ID, 0) > 0;
            }
        }

        private sealed class DetRowClosure
        {
            public IDetRow detRow;
            public FormMainShippingManager manager;

            /// <summary>
            /// Adds the captured detail row to the shipment, passing -1 as the second argument.
            /// </summary>
            internal void SelectDetRow() => manager.AddItemToShipment(detRow, -1);
        }

        private sealed class PackagingSearchClosure
        {
            public PackagingSearchResultArgs args;
            public FormMainShippingManager manager;

            internal void ApplySearchResult() => manager.ThreadPackagingRunProcess(args);
        }

        private sealed class PackagingResultClosure
        {
            public PackagingSearchResultArgs args;
            public FormMainShippingManager manager;

            /// <summary>
            /// Acts only when selectedFilter is nonzero. It makes sure snu exists, then runs the
            /// project filter button handler as if it had been clicked.
            /// </summary>
            internal void ApplyProjectFilter()
            {
                if (manager.selectedFilter != 0)
                {
                    if (manager.snu == null)
                    {
                        manager.snu = new ManualResetEvent(false);
                    }
                    manager.OnFilterButton_Click(manager.form.btnProjectFilter, new EventArgs());
                }
            }

            /// <summary>
            /// Finds the grid row for the found package in one loop. A positive PKG_ID that matches
            /// a row wins at once. Otherwise the first row matching the drawing and assembly, plus
            /// the piece conditions below, is selected after the loop. Rows not bound to a
            /// ShipmentDet_Row are skipped. With PKG_ID 0 only the drawing and assembly path
            /// applies. If nothing matches, the grid selection is left as it was.
            /// </summary>
            internal void SelectCompositionRow()
            {
                DataGridViewRow fallbackRow = null;
                foreach (DataGridViewRow dgvRow in manager.form.dgvComposition.Rows)
                {
                    var detRow = dgvRow.DataBoundItem as ShipmentDet_Row;
                    if (detRow == null)
                    {
                        continue;
                    }

                    if (args.PKG_ID > 0 && args.PKG_ID == ObjectExtensions.ToInt32(detRow.PKG_ID, 0))
                    {
                        dgvRow.Selected = true;
                        manager.form.dgvComposition.CurrentCell = dgvRow.Cells[0];
                        return;
                    }

                    if (args.DWG_ID == ObjectExtensions.ToInt32(detRow.DWG_ID, 0) && args.ASS_ID == ObjectExtensions.ToInt32(detRow.ASS_ID, 0))
                    {
                        // A PCE_ID of 0 or less accepts any piece. Otherwise the row must match
                        // either the piece ID or the LMF ID. With -1 as the default, a row whose
                        // piece ID converts to -1 cannot match a positive args.PCE_ID.
                        if (args.PCE_ID <= 0 ||
                            ObjectExtensions.ToInt32(detRow.PCE_ID, -1) == args.PCE_ID ||
                            ObjectExtensions.ToInt32(detRow.LMF_ID, -1) == args.LMF_ID)
                        {
                            // Only the first candidate in grid order is kept, so later matches
                            // never replace it.
                            if (fallbackRow == null)
                            {
                                fallbackRow = dgvRow;
                            }
                        }
                    }
                }

                if (fallbackRow != null)
                {
                    fallbackRow.Selected = true;
                    manager.form.dgvComposition.CurrentCell = fallbackRow.Cells[0];
                }
            }

            internal void RefreshAfterSearch() => manager.RefreshPanelsVisibility();
        }

        /// <summary>
        /// Extends a PackagingResultClosure with flags. configPanels is set to true when a level
        /// reload is started directly, and loadCompo decides whether the composition tab is opened.
        /// </summary>
        private sealed class PackagingLevelClosure
        {
            public PackagingResultClosure owner;
            public bool configPanels;
            public bool loadCompo;

            /// <summary>
            /// First selects the shipment view for COM_ID if the filter element differs. For a
            /// positive CAR_ID that is not the current carriage, it either switches to the carriage
            /// tab and returns, or, when that tab is already showing, sets configPanels and
            /// reloads. A CAR_ID of 0 or less calls GetCarriageTable instead.
            /// </summary>
            internal void SelectCarriageLevel()
            {
                if (owner.manager.filterElement.ID != owner.args.COM_ID)
                {
                    owner.manager.SelectShipmentInView(owner.args.COM_ID);
                }

                if (owner.args.CAR_ID > 0)
                {
                    if (owner.manager.currentCarriage == null || ObjectExtensions.ToInt32(owner.manager.currentCarriage.CAR_ID, 0) != owner.args.CAR_ID)
                    {
                        if (owner.manager.snt == null)
                        {
                            owner.manager.snt = new ManualResetEvent(false);
                        }

                        if (owner.manager.form.spTabStrip1.SelectedTab != owner.manager.form.btnLevelCarriage)
                        {
                            owner.manager.form.spTabStrip1.SelectedTab = owner.manager.form.btnLevelCarriage;
                            // Returns before configPanels is set, so only the direct reload path
                            // sets that flag.
                            return;
                        }

                        configPanels = true;
                        owner.manager.OnLoadData(false);
                    }
                }
                else
                {
                    owner.manager.GetCarriageTable();
                }
            }

            /// <summary>
            /// Selects the carriage first, so the shipment lookup runs against the right carriage.
            /// A shipment that is not current gets the same pattern: ensure snv exists, then switch
            /// to the tab and return, or set configPanels and reload.
            /// </summary>
            internal void SelectShipmentLevel()
            {
                if (owner.manager.currentCarriage == null || ObjectExtensions.ToInt32(owner.manager.currentCarriage.CAR_ID, 0) != owner.args.CAR_ID)
                {
                    owner.manager.SelectCarriage(owner.args.CAR_ID);
                }

                if (owner.manager.currentShipment == null || ObjectExtensions.ToInt32(owner.manager.currentShipment.SHP_ID, 0) != owner.args.SHP_ID)
                {
                    if (owner.manager.snv == null)
                    {
                        owner.manager.snv = new ManualResetEvent(false);
                    }

                    if (owner.manager.form.spTabStrip1.SelectedTab != owner.manager.form.btnLevelShipment)
                    {
                        owner.manager.form.spTabStrip1.SelectedTab = owner.manager.form.btnLevelShipment;
                        return;
                    }

                    configPanels = true;
                    owner.manager.OnLoadData(false);
                }
            }

            /// <summary>
            /// Selects the shipment if it differs. It moves to the composition tab only when
            /// loadCompo is true and that tab is not already showing, creating snw first. No reload
            /// is started here.
            /// </summary>
            internal void SelectCompositionLevel()
            {
                if (owner.manager.currentShipment == null || ObjectExtensions.ToInt32(owner.manager.currentShipment.SHP_ID, 0) != owner.args.SHP_ID)
                {
                    owner.manager.SelectShipment(owner.args.SHP_ID);
                }

                if (loadCompo && owner.manager.form.spTabStrip1.SelectedTab != owner.manager.form.btnLevelComposition)
                {
                    if (owner.manager.snw == null)
                    {
                        owner.manager.snw = new ManualResetEvent(false);
                    }

                    owner.manager.form.spTabStrip1.SelectedTab = owner.manager.form.btnLevelComposition;
                }
            }
        }

        private delegate void GraphicsObjectHandler(GraphicsObject graphics);

        private sealed class ShipmentStatusClosure
        {
            public FormMainShippingManager manager;
            public FormSetEmp formSetEmp;

            /// <summary>
            /// Sets SHP_STA_Int to 0 before SHP_STA is copied into the new status row. The employee
            /// and date are read from formSetEmp, and the row is added to
            /// selectedShipmentStatusTable.
            /// </summary>
            internal void AddStatus(Shipment_Row shpRow)
            {
                shpRow.SHP_STA_Int = 0;
                ShipmentStatus_Row sta = new ShipmentStatus_Row(manager.selectedShipmentStatusTable.GetTable());
                sta.SHP_ID = shpRow.SHP_ID;
                sta.SHS_STA = shpRow.SHP_STA;
                sta.EMP_ID = formSetEmp.EmployeeId;
                sta.SHS_DAT = formSetEmp.StatusDate;
                manager.selectedShipmentStatusTable.NewRow(sta);
            }
        }

        private sealed class ShipmentLockClosure
        {
            public FormMainShippingManager manager;
            public List<bool> cancelList;

            /// <summary>
            /// Tries to add a Check lock keyed by the shipment ID. It appends true to cancelList
            /// when Add returns false, giving one entry per call in call order.
            /// </summary>
            internal void CheckLock(Shipment_Row shpRow)
            {
                LockKey key = LockKey.Key(shpRow.SHP_ID.ToString());
                bool retVal = !manager.soj.Add(key, LockType.Check);
                cancelList.Add(retVal);
            }
        }
    }
}
