/*
 * Supplies data to the planning manager's auto-loading grids for packages, carriages and
 * shipments, and opens the related package, shipping and packaging management forms. Package rows
 * are exposed through one cached view sorted by week number, and a change of the current package
 * refreshes the composition grid. The detail data depends on the selected tab: the package tab
 * yields package details, and any other tab yields shipment details for the current carriage or
 * shipment. Each detail load resets packageLoaded and sets isBusy at its start, and its completion
 * signals the event, clears the flag and simulates a click on the calendar.
 */
using System;
using System.Collections.Generic;

using System.Threading;

using DevComponents.AdvTree;

using DevComponents.DotNetBar;

using NormeLin;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Ship.Package;
using NormeLin.Plm.Ship.PackageComponentView;
using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.Vehicle;
using ElnoRa;
using ElnoRa.Data.Alridex.Ship;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Forms.Plm.Plan;
using ValvoNia.UI;


using System.Linq.Expressions;
using Jalvavel.Forms.Data;

namespace Jalvavel.Forms.Plm.Ship
{
    public partial class FormShpPlanningManager : FormStandardManager<FormShpPlanning>
    {
        #region Looking For
        /// <summary>
        /// Builds the sorted view from packageTable only on the first call and hands the same
        /// instance to every later load; packageView must be set to null for packageTable to be
        /// re-read.
        /// </summary>
        private void LoadingView(object sender, LoadingDataAutoEventArgs e)
        {
            if (packageView == null)
            {
                packageView = packageTable.GetView("WeekNumber ASC");
            }
            e.DataSource = packageView;
        }
        private void LoadedViewComplete(object sender, LoadDataAutoCompletedEventArgs e)
        {
            // Resetting the current item makes the binding source re-announce its current row, so
            // selection handlers run against the freshly loaded view before isBusy is cleared.
            Form.calendarShpItemComp1.bsPackageTable.ResetCurrentItem();
            isBusy = false;
        }
        private void OnCurrentPackageChangeSelected(object p_oSender, EventArgs e)
        {
            if (Form.calendarShpItemComp1.bsPackageTable.Current != null)
            {
                var rowPackage = Form.calendarShpItemComp1.bsPackageTable.Current as Package_Row;
    
                // Rows are compared by reference, so reselecting the row that is already current
                // skips the composition reload.
                if (currentPackage != null && (currentPackage == rowPackage))
                {
                    return;
                }
                OnRefreshPackageGridComposition(rowPackage);
            }
            else
            {
                // With no current row, both the tracked package and the composition grid are
                // cleared so no stale details stay on screen.
                currentPackage = null;
                Form.calendarShpItemComp1.dgvComposition.DataSource = null;
            }
        }
        private void OnRefreshPackageGridComposition(Package_Row package)
        {
            // The binding is repointed to the cached view only when a package is given and the
            // binding uses another source, which avoids resetting it on every selection.
            if (package != default(Package_Row) && packageView != Form.calendarShpItemComp1.bsPackageTable.DataSource)
            {
                Form.calendarShpItemComp1.bsPackageTable.DataSource = packageView;
            }

            if (currentPackage != package)
            {
                currentPackage = package;
            }

            // currentPackage is assigned before the load so that code reading it, such as
            // LoadPackageDet, sees the new row; a null package loads nothing.
            if (currentPackage != default(Package_Row))
            {
                Form.calendarShpItemComp1.dgvComposition.LoadDataAuto();
            }
        }

        private void OnLoadingPackagingManager(NormeLin.Plm.Ship.Package.Package_Row prowPackage = null)
        {
            try
            {
                SuspendBindingNormeLinBase = true;
                // Stays -1 unless the row has a positive WS_ID, so a missing row or a WS_ID that
                // converts to 0 both pass -1.
                int wsID = -1;
                if (prowPackage != default(NormeLin.Plm.Ship.Package.Package_Row) && prowPackage.WS_ID.ToInt32(0) > 0)
                    wsID = prowPackage.WS_ID.ToInt32(0);

                FormPackageManager mFrmPkg = new FormPackageManager();

                // The package form gets creation and modification rights but no delete right.
                mFrmPkg.SetDroits(new Function()
                {
                    bCreation = true,
                    bModification = true,
                     bDelete = false,
                });
                mFrmPkg.PackageTable = packageTable;
                mFrmPkg.PackageRow = prowPackage;

                // The selected planning date is passed only when no row is given, so it presets a
                // new package and never overrides an existing one.
                if (prowPackage == default(NormeLin.Plm.Ship.Package.Package_Row) && selectedDate.HasValue)
                {
                    mFrmPkg.PlanningDate = selectedDate;
                }

                mFrmPkg.FermetureSurAutreSaisie = true;
                mFrmPkg.WsId = wsID;

                OpenModalManagedForm(mFrmPkg, false);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        private void OnLoadingShipmentManager(int a_vw_id = -1, System.Tuple<int, int> aCalendarRange = default(System.Tuple<int, int>))
        {
            try
            {
                this.SuspendBindingNormeLinBase = true;

                // The form type is resolved from its name at run time, and Parameter holds -1, the
                // view id and the calendar range in that order.
                var fonction = new ValvoNia.Base.Function
                {
                    bCreation = false,
                    bModification = true,
                    bDelete = false,
                    TypeFunction = Type.GetType("Jalvavel.Forms.Plm.Ship.FormMainShippingManager"),
                    Parameter = new object[] { -1, a_vw_id, aCalendarRange },
                };

                this.childForm = this.SendRibbonDroitManager(fonction);
                // OnClosedFormToken is attached only when a form was actually returned, so it runs
                // when that form is disposed.
                if (this.childForm != null)
                {
                    this.childForm.SpDisposing += this.OnClosedFormToken;
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        #endregion

        /// <summary>
        /// Runs before a detail load: resetting packageLoaded makes anything waiting on it block
        /// until LoadedCarriageShipmentDet sets it again, and any previous PackageTotalShippingQty
        /// is taken out of SpDatabase.
        /// </summary>
        private void LoadingShipmentDet(object p_oSender, ElnoRa.BeginLoadDataAutoEventArgs e)
        {
            if (packageLoaded != null)
                packageLoaded.Reset();
            this.isBusy = true;

            if (PackageTotalShippingQty != null)
                SpDatabase.Remove(PackageTotalShippingQty);
        }
        private void LoadingShipmentDet(object sender, ElnoRa.LoadingDataAutoEventArgs e)
        {
            // Every tab other than the package tab goes to LoadShipCarriageDet, which itself
            // returns null unless the carriage or shipment tab is selected.
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab != Form.calendarShpItemComp1.tiPackage)
            {
                e.DataSource = LoadShipCarriageDet();
            }
            else
            {
                e.DataSource = LoadPackageDet();
            }
        }

        private void LoadedCarriageShipmentDet(object p_oSender, ElnoRa.LoadDataAutoCompletedEventArgs p_oE)
        {
            if (packageLoaded != default(System.Threading.ManualResetEvent))
            {
                packageLoaded.Set();
            }
            this.isBusy = false;

            var p = System.Windows.Forms.Cursor.Position;
            // The target point adds the Left and Top offsets of the calendar's first, second and
            // fourth ancestor controls; the third ancestor is not counted.
            var posx = Form.CalendarShpPlanning.Parent.Left + Form.CalendarShpPlanning.Parent.Parent.Left + Form.CalendarShpPlanning.Parent.Parent.Parent.Parent.Left;
            var posy = Form.CalendarShpPlanning.Parent.Top + Form.CalendarShpPlanning.Parent.Parent.Top + Form.CalendarShpPlanning.Parent.Parent.Parent.Parent.Top;
            // The cursor is moved to that point and a left button down and up are sent there
            // before the original position is restored.
            System.Windows.Forms.Cursor.Position = new System.Drawing.Point(posx, posy);

            //Move - Click - Unclick
            mouse_event(MouseEventLeftDown | MouseEventLeftUp, (uint)System.Windows.Forms.Cursor.Position.X, (uint)System.Windows.Forms.Cursor.Position.Y, 0, IntPtr.Zero);
            // Restores the position saved before the move, so the user's pointer appears not to
            // change.
            System.Windows.Forms.Cursor.Position = p;
        }

        #region Methods
        /// <summary>
        /// Returns null when neither the carriage nor the shipment tab is selected, or when the
        /// matching current row is null.
        /// </summary>
        private NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table LoadShipCarriageDet()
        {
            int carIdValue;
            NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Table rshtShipmentDet = null;

            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiCarriage)
            {
                if (currentCarriage != default(NormeLin.Plm.Ship.Carriage.Carriage_Row))
                {
                    carIdValue = currentCarriage.CAR_ID.ToInt32(0);
                    // The current company id and the carriage id are passed to the factory, with a
                    // missing CAR_ID converting to 0.
                    rshtShipmentDet = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetByCarIdWithFilterIds(ValvoNia.Base.CurrentCompany.ID, carIdValue, true);
                }
            }
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiShipment)
            {
                if (currentShipment != default(NormeLin.Plm.Ship.Shipment.Shipment_Row))
                {
                    int intShipmentId = currentShipment.SHP_ID.ToInt32(0);
                    rshtShipmentDet = NormeLin.Plm.Ship.ShipmentDet.ShipmentDet_Factory.GetByShpIdWithFilterIds(ValvoNia.Base.CurrentCompany.ID, intShipmentId, null, true, false);
                }
            }
            return rshtShipmentDet;
        }

        /// <summary>
        /// Returns null unless the package tab is selected and a package is current; otherwise it
        /// fetches the package details by PKG_ID and adds assembly, part and free-product tables.
        /// </summary>
        private NormeLin.Plm.Ship.PackageDet.PackageDet_Table LoadPackageDet()
        {
            int intPkgId, intWsId, intComId;
            NormeLin.Plm.Ship.PackageDet.PackageDet_Table rpktPackageDet = null;
            if (Form.calendarShpItemComp1.tabControl1.SelectedTab == Form.calendarShpItemComp1.tiPackage)
            {
                if (currentPackage != default(NormeLin.Plm.Ship.Package.Package_Row))
                {
                    intComId = currentPackage.COM_ID.ToInt32(0);
                    intWsId = currentPackage.WS_ID.ToInt32(0);
                    intPkgId = currentPackage.PKG_ID.ToInt32(0);

                    rpktPackageDet = NormeLin.Plm.Ship.Commons.PackageEltMgr.GetPackageDet(intPkgId, null, true);

                    // When a cached view table exists, its table is wrapped in a new
                    // PackageComponentView_Table; otherwise the assemblies are fetched for the
                    // package's COM_ID and WS_ID.
                    if (packageAssemblyViewTable != null)
                        rpktPackageDet.AssemblyTable = new PackageComponentView_Table(packageAssemblyViewTable.GetTable());
                    else
                        rpktPackageDet.AssemblyTable = (PackageComponentView_Table)NormeLin.Plm.Ship.Commons.PackageEltMgr.GetAssemblies(intComId, intWsId, null, 0);

                    // Parts follow the same rule as assemblies: the cached view table when
                    // present, else a fetch by COM_ID and WS_ID.
                    if (packagePartViewTable != null)
                        rpktPackageDet.PartTable = new PackageComponentView_Table(packagePartViewTable.GetTable());
                    else
                        rpktPackageDet.PartTable = (PackageComponentView_Table)NormeLin.Plm.Ship.Commons.PackageEltMgr.GetParts(intComId, intWsId, null, 0);

                    // Free products are looked up by the package id alone.
                    rpktPackageDet.ShippingFreeProductTable = NormeLin.Plm.Ship.ShippingFreeProduct.ShippingFreeProduct_Factory.GetByIdPackage(intPkgId, null);
                }
            }
            return rpktPackageDet;
        }

        /// <summary>
        /// Opens the packaging manager through the ribbon rights manager, with the given package as
        /// its only parameter and only modification rights.
        /// </summary>
        private void OnLoadingCalendarPackageRibbon(Package_Row a_Package)
        {
            try
            {
                this.SuspendBindingNormeLinBase = true;

                var function = new Function
                {
                    bCreation = false,
                    bModification = true,
                    bDelete = false,
                    TypeFunction = Type.GetType("Jalvavel.Forms.Plm.Ship.FormMainPackagingManager"),
                    Parameter = new object[] { a_Package }
                };

                this.childForm = this.SendRibbonDroitManager(function);
                if (this.childForm != null)
                {
                    this.childForm.SpDisposing += new EventHandler(this.OnClosedFormToken);
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }
        #endregion

    }
}
