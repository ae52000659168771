/*
 * Manages the main shipping form: it captures filter ids passed at construction, tears the form
 * down before closing, and queues extra database commands before a save. BeforeClose replays the
 * remembered filter button when the form was opened for a fabjob or project. It then releases
 * locks, cancels background work, disposes helper managers, persists configuration and finally
 * resets the tables. BeforeSave clears the two SpDatabase command lists and refills them according
 * to the active view: the detail grid, the shipment tab, the status view or the carriage grid.
 * SpDatabase_BeforeSave covers only the carriage-grid case, attaching a feedback table when one
 * modified carriage moves to CARE_TYPE 2.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using Jalvavel.Logic;
using Jalvavel.Hmi;
using NormeLin.Base.Project;
using NormeLin.Base.Customer;
using NormeLin.Plm.Ship.VehicleClass;
using NormeLin.Plm.Ship.Vehicle;
using NormeLin.Plm.Ship.Carriage;
using NormeLin.Plm.Ship.CarriageVehicle;
using NormeLin.Plm.Ship.CarriageStatus;
using NormeLin.Plm.Ship.CarriageShp;
using NormeLin.Plm.Ship.Shipment;
using NormeLin.Plm.Ship.ShipmentDet;
using NormeLin.Plm.Ship.ShipmentComponentView;
using NormeLin.Plm.Fabjob;
using NormeLin.Base.Country;
using NormeLin.Base.Supplier;
using System.Windows.Forms;
using ElnoRa.Data.Alridex;
using ValvoNia.Base;
using ElnoRa;
using System.ComponentModel;
using ValvoNia.Base.Enums;
using DevComponents.DotNetBar;
using System.Threading;
using NormeLin.Base.Lock;
using ValvoNia.Base.Tools;
using ElnoRa.Data.Alridex.Subcontracting;
using NormeLin.Plm.Feedback.View_Feedback_Man;
using ElnoRa.Graphics.Preview;
using Jalvavel.Processes;
using System.Diagnostics.CodeAnalysis;
using DevComponents.DotNetBar.Rendering;
using System.Windows.Forms.PropertyGridInternal;
using ValvoNia.Base.Configuration;
using ElnoRa.Graphics.Options;
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms.Plm.Ship.Search;
using NormeLin.Plm.Ship.Commons;
using NormeLin.Plm.Plan;
using System.ServiceModel;
using NormeLin.Plm.Ship;
using NormeLin.Plm.Ws;
using TeldaRia;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using Jalvavel.Forms.Data;
using ElnoRa.Graphics;
using Jalvavel.Forms.Plm.Stock.Contexts;
using ElnoRa.Data.Alridex.Ship;
using Jalvavel.Processes.Base.BackendApi;

using Log = ValvoNia.Base.Log;
using Variables = ValvoNia.Base.Variables;
namespace Jalvavel.Forms.Plm.Ship {
    public partial class FormMainShippingManager : FormStandardManager<FormMainShipping> {

        #region ... Variables ...
        private Element slv;
        private UnitConverter unitConverter;
        private ButtonItem selectedFilterButton;
        private MainShippingFilter selectedFilter;
        private Element filterElement;
        private Boolean dataLoading;
        private Boolean packagesLoading;
        private Boolean shipmentComponentsLoading;
        private Boolean smd;
        private Boolean sme;
        private Boolean hasSelectedCarriages;
        private Function Details;
        private Project_Table shippingProjectTable;
        private Customer_Table customerTable;
        private Fabjob_Table fabjobTable;
        private Country_Table countryTable;
        private Supplier_Table supplierTable;
        private Carriage_Table carriageTable;
        private CarriageShp_Table carriageShpTable;
        private CarriageStatus_Table carriageStatusTable;
        private Vehicle_Table vehicleTable;
        private VehicleClass_Table vehicleClassTable;
        private Shipment_Table shipmentTable;
        private ShipmentDet_Table shipmentDetTable;

        private Shipment_Table sms;
        private ShipmentAssemblyView_Table shipmentAssemblyViewTable;
        private ShipmentComponentView_Table smv;
        private ShipmentPartView_Table smw;
        private ShipmentComponentView_Table smx;
        private ShipmentComponentView_Table smy;
        private NormeLin.Plm.Ship.ShipmentStatus.ShipmentStatus_Table selectedShipmentStatusTable;
        private ShipmentComponentView_Table sna;
        private NormeLin.Plm.Ship.PackageView.PackageView_Table packageViewTable;
        private NormeLin.Plm.Ship.PackageType.PackageType_Table packageTypeTable;
        private Carriage_Row currentCarriage;
        private Shipment_Row currentShipment;
        private ShipmentDet_Row currentShipmentDet;
        private List<Shipment_Row> snh;
        private List<Shipment_Row> sni;
        private FormPackagingSearchManager packagingSearchManager;

        private bool snk;
        private bool snl;

        private int pendingCarriageId;
        private int pendingShipmentId;
        private IDetRow currentDetRow;
        private bool snp;
        private bool snq;

        private ManagedForm functionForm;
        private Function sns;
        private ManualResetEvent snt;
        private ManualResetEvent snu;
        private ManualResetEvent snv;
        private ManualResetEvent snw;
        private ManualResetEvent snx;
        private ManualResetEvent sny;
        private ShippingProgressMonitorManager progressMonitorManager;
        private LateLoadingManager lateLoadingManager;
        /// <summary>
        /// Set by the constructors. BeforeClose checks filterMefId and filterProjectId, and a
        /// positive value in either enables the filter-button replay there.
        /// </summary>
        private Int32 filterMefId;
        private Int32 filterProjectId;
        private Thread mainLoaderThread;
        private DataView soe;
        private LockRequete carriageLock;
        private LockRequete shipmentLock;
        private LockManager soh;
        private LockManager soi;
        private LockManager soj;
        private List<LockRequete> sok;
        private List<Int32> editLockIds;
        Boolean som;
        private String son;
        private Function soo;
        private CityInfo companyCity;
        /// <summary>
        /// Feedback table that SpDatabase_BeforeSave registers with SpDatabase. It is kept here so
        /// the instance added by an earlier save can be removed before a new one is added.
        /// </summary>
        private View_Feedback_Man_Table soq;
        private DockPanel treeDockPanel;
        private Boolean sos;
        private PreviewControl previewShp2D;
        private Control sou;
        private MultiThreading sov;

        private Action<Jalvavel.Graphics.GraphicsObject> sow;
        private Boolean sox;
        private ValvoNia.Cad.Graphics.Options.Representation2DOptions representationOptions;
        private Boolean optionChecked;
        private Boolean spa;
        private Int32 spb;
        private int spc;
        private SpDockingExtenderProperties packagesDockProperties;
        private SpDockingExtenderProperties assembliesDockProperties;
        private SpDockingExtenderProperties partsDockProperties;
        private SpDockingExtenderProperties availableShipmentsDockProperties;
        private SpDockingExtenderProperties barsDockProperties;
        private VentilationRowClicEventArgs ventilationRowArgs;
        /// <summary>
        /// BeforeClose compares this value against the names of four filter buttons and invokes the
        /// click handler of the button that matches.
        /// </summary>
        private string spj;
        private int filterCarriageId;
        /// <summary>
        /// Taken from the shpId constructor argument when that argument is not null.
        /// </summary>
        private System.Tuple<int, int> spl;


        private readonly bool spm = false;
        private readonly bool spn = false;

        private HashSet<int> spp;
        private int unfilteredPackageCount;
        private int unfilteredAssemblyCount;
        private int unfilteredPartCount;
        private Ws_Table managedAssemblyWsTable;

        #endregion ... Variables ...

        #region ... Getters & Setters ...
        private Boolean aiin {
            get {
                return spm;
            }
        }

        private Boolean aiio {
            get {
                return spn;
            }
        }

        private Forms.Plm.Stock.Contexts.StockContext stockContext;
        /// <summary>
        /// The context is created on first access and cached, so every later read returns the same
        /// instance built from the PlmContext company and user ids.
        /// </summary>
        private Forms.Plm.Stock.Contexts.StockContext aiip {
            get {
                if (stockContext == null) {
                    stockContext = new Forms.Plm.Stock.Contexts.StockContext(
                        GetNewBackendApiCallerBaseInfo(),
                        new BackendApiCallerStockMgr(this.PlmContext, ContributorRole.User),
                        this.PlmContext.CpyId,
                        this.PlmContext.UserId
                    );
                }

                return stockContext;
            }
        }
        #endregion ... Getters & Setters ...

        #region ... Constructors ...
        /// <summary>
        /// The parameterless constructor runs first, so each argument only overrides what it set.
        /// An id is applied only when positive and the tuple only when non-null. For example, carId
        /// 0 or -1 leaves filterCarriageId unchanged.
        /// </summary>
        public FormMainShippingManager(Int32 mefId = -1, Int32 carId = -1, System.Tuple<Int32, Int32> shpId = null) : this() {
            this.filterMefId = mefId > 0 ? mefId : this.filterMefId;
            this.filterCarriageId = carId > 0 ? carId : this.filterCarriageId;
            spl = shpId != null ? shpId : spl;
        }

        /// <summary>
        /// Only the Fabjob and Project values store the id; any other filter value leaves both
        /// filter ids as the parameterless constructor left them.
        /// </summary>
        public FormMainShippingManager(SubcontractingFilter filter, int id) : this() {
            switch (filter) {
                case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Fabjob:
                    this.filterMefId = id;
                    break;
                case ElnoRa.Data.Alridex.Subcontracting.SubcontractingFilter.Project:
                    this.filterProjectId = id;
                    break;
            }
            
        }

        public FormMainShippingManager(VentilationRowClicEventArgs ventilationArgs) : this() {
            this.ventilationRowArgs = ventilationArgs;
        }

        /// <summary>
        /// A call with a single integer binds to this overload rather than the three-parameter one,
        /// because this overload needs no default arguments for it.
        /// </summary>
        public FormMainShippingManager(Int32 mefId = -1) : this() => this.filterMefId = mefId > 0 ? mefId : this.filterMefId;
        #endregion ... Constructors ...


        protected override void BeforeClose() {
            try {

                // Replaying the click sends the remembered selection through the normal filter
                // handler before PersistCheckedFilters runs further down.
                if (this.filterMefId > 0 || this.filterProjectId > 0) {

                    if (this.spj.Length > 0) {

                        if (this.spj == this.form.btnAnyFilter.Name) {
                            this.OnFilterButton_Click(this.form.btnAnyFilter, new EventArgs());
                        } else if (this.spj == this.form.btnProjectFilter.Name) {
                            this.OnFilterButton_Click(this.form.btnProjectFilter, new EventArgs());
                        } else if (this.spj == this.form.btnCustomerFilter.Name) {
                            this.OnFilterButton_Click(this.form.btnCustomerFilter, new EventArgs());
                        } else if (this.spj == this.form.btnSubcontractorFilter.Name) {
                            this.OnFilterButton_Click(this.form.btnSubcontractorFilter, new EventArgs());
                        }
                    }
                }

                // Locks are released early in the teardown, before background work is stopped and
                // configuration is written.
                this.ClearAllLocks();


                PackageEltMgr.Clear();

                // CancelAsync only requests cancellation and does not wait, so closing continues
                // while the workers finish on their own.
                if (this.form.bgwTreeSelection.IsBusy) {
                    this.form.bgwTreeSelection.CancelAsync();
                }

                if (this.form.bgwStateString.IsBusy) {
                    this.form.bgwStateString.CancelAsync();
                }

                if (this.form.shipExplorer.IsLoading) {
                    this.form.shipExplorer.CancelLoading();
                }
                if (this.progressMonitorManager != null) {
                    this.progressMonitorManager.Dispose();
                }

                if (this.lateLoadingManager != null) {
                    this.lateLoadingManager.Dispose();
                }

                if (this.treeDockPanel != null) {
                    this.treeDockPanel.VisibilityChanged -= this.OnExplorerPanelVisibleChanged;
                }


                // The preview settings, the checked filters and the project state selection are
                // written between BeginMassUpdate and EndMassUpdate, together with the loader
                // abort and the worker deletion.
                SpConfiguration.BeginMassUpdate(true);
                this.savePreviewConfiguration();
                this.PersistCheckedFilters();
                this.form.projectMgrStateFilterSelector.SaveLastSelectionUser(this.form.Name + "_ProjectMgrStateFilter", false);
                this.AbortLoaders();
                this.DeleteWorker();
                SpConfiguration.EndMassUpdate();
            }
            catch (Exception e) {
                // A failure is only logged. The finally block still resets the tables and
                // base.BeforeClose still runs, so the form can close.
                Log.WriteLog(LogEventType.Error, "Jalvavel.Forms.Plm.Ship.FormMainShippingManager.BeforeClose : " + e.Message, "", "");
            }
            finally {
                this.ResetTables();
            }

            base.BeforeClose();
        }

        protected override void BeforeSave(CancelEventArgs e) {
            base.BeforeSave(e);
            // Both lists are emptied first so that commands queued by an earlier save are not
            // executed again with this one.
            SpDatabase.dbcExecBeforeFirstTable.Clear();
            SpDatabase.dbcExecAfterLastTable.Clear();
            if (this.IsDetailGridAllowed()) {
                // For each shipment row deleted in the grid, the link row keyed by the current
                // carriage id and that shipment's SHP_ID is removed. The shipment table is then
                // fetched again and its pending changes are rejected, so only the link removals
                // remain to be saved.
                if (this.carriageShpTable != null) {
                    DataView deletedShipments = new DataView(this.shipmentTable.GetTable());
                    deletedShipments.RowStateFilter = DataViewRowState.Deleted;
                    if (deletedShipments.Count > 0) {
                        foreach (DataRowView shipmentView in deletedShipments) {
                            CarriageShp_Row carriageShp = this.carriageShpTable.FindPrimaryKey(new object[] { this.currentCarriage.CAR_ID.ToInt32(0), shipmentView["SHP_ID"].ToInt32(0) });
                            this.carriageShpTable.Remove(carriageShp);
                        }

                        this.GetShipmentTable();
                        this.shipmentTable.RejectChanges();
                    }

                    deletedShipments.Dispose();
                }

                // Rows deleted from sms also get delete commands queued.
                if (this.sms != null) {
                    this.AddDeleteCommandsForDeletedShipments(this.sms);
                }

                // Runs after the deletion handling in both the detail-grid and the shipment-tab
                // branches.
                this.tby();
            }
            else if (this.IsShipmentTabSelected()) {
                this.AddDeleteCommandsForDeletedShipments(this.shipmentTable);
                this.tby();
            }
            else {
                // This case is the status view with a filter other than AnyFilter and no carriage
                // selected. If any shipment detail rows were added, a weight update for the
                // current shipment is queued to run after the last table. The method then returns,
                // skipping the carriage handling below.
                if (this.IsStatusAllowed() && selectedFilter != MainShippingFilter.AnyFilter && this.currentCarriage == null) {
                    DataView view = new DataView(this.shipmentDetTable.GetTable());
                    view.RowStateFilter = DataViewRowState.Added;
                    if (view.Count > 0) {
                        SpDatabase.dbcExecAfterLastTable.Add(NormeLin.Plm.Ship.Carriage.Carriage_Factory.GetCommandUpdateWeightsByShpId(this.currentShipment.SHP_ID.ToInt32(0)));
                    }

                    view.Dispose();
                    return;
                }

                // Carriage-grid case. The view is reused with different row-state filters, first
                // for deleted rows and then for modified ones.
                var view2 =
                    new DataView(this.carriageTable.GetTable());
                try {
                    view2.RowStateFilter = DataViewRowState.Deleted;
                    if (view2.Count > 0) {
                        var src = new List<int>();
                        var sentOrDeliveredCarList = new List<int>();

                        foreach (DataRowView view3 in view2) {
                            // Deleted carriages are split by their CARE_TYPE. For example, deleted
                            // ids 10, 11 and 12 with CARE_TYPE 1, 2 and 4 give src [10] and
                            // sentOrDeliveredCarList [11, 12].
                            bool condition = view3["CARE_TYPE"].ToInt32(0) == 2 || view3["CARE_TYPE"].ToInt32(0) == 4;

                            if (!condition) {
                                src.Add(view3["CAR_ID"].ToInt32(0));
                            } else {
                                sentOrDeliveredCarList.Add(view3["CAR_ID"].ToInt32(0));
                            }
                                
                        }

                        // For the ordinary ids, delete commands for the CarriageVehicle,
                        // CarriageStatus and CarriageShp rows run before the first table is saved.
                        if (src.Count > 0) {
                            SpDatabase.dbcExecBeforeFirstTable.Add(CarriageVehicle_Factory.GetCommandDeleteByCarIds(src));
                            SpDatabase.dbcExecBeforeFirstTable.Add(CarriageStatus_Factory.GetCommandDeleteByCarIds(src));
                            SpDatabase.dbcExecBeforeFirstTable.Add(CarriageShp_Factory.GetCommandDeleteByCarIds(src));
                        }

                        if(sentOrDeliveredCarList.Count > 0) {
                            // Ids with CARE_TYPE 2 or 4 get their own command set, added in full
                            // with AddRange.
                            SpDatabase.dbcExecBeforeFirstTable.AddRange(NormeLin.Plm.Ship.Carriage.Carriage_Factory.GetCommandDeleteByCarIdsSentOrDelivered(sentOrDeliveredCarList));
                        }
                    }

                    view2.RowStateFilter = DataViewRowState.ModifiedCurrent;
                    // This check applies only when exactly one carriage is modified and its
                    // CARE_TYPE differs between the original and current versions. With the
                    // ProductionManager module present and a new value of 2, the association
                    // dialog is shown, and choosing Cancel cancels the whole save.
                    if((view2.Count == 1) && !object.Equals(view2[0].Row["CARE_TYPE", DataRowVersion.Original], view2[0].Row["CARE_TYPE", DataRowVersion.Current])) {
                        if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager)) {
                            if (view2[0].Row["CARE_TYPE", DataRowVersion.Current].ToInt32(0) == 2) {
                                DialogResult result = this.ShowCarriageMefAssociation((int)view2[0]["CAR_ID"].ToInt32(0));
                                e.Cancel = result == DialogResult.Cancel;
                            }
                        }
                    }

                    if(ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionManager)) {
                        if ((view2.Count == 1) && !object.Equals(view2[0].Row["CARE_TYPE", DataRowVersion.Original], view2[0].Row["CARE_TYPE", DataRowVersion.Current])) {
                            // A change from 2 or 4 back to 0 queues the production-removal command
                            // for that carriage. For example, original 4 and current 0 queues it,
                            // while original 1 and current 0 does not. ToInt32(0) turns a null
                            // value into 0.
                            if (view2[0].Row["CARE_TYPE", DataRowVersion.Current].ToInt32(0) == 0 && (view2[0].Row["CARE_TYPE", DataRowVersion.Original].ToInt32(0) == 2 || view2[0].Row["CARE_TYPE", DataRowVersion.Original].ToInt32(0) == 4)) {
                                SpDatabase.dbcExecBeforeFirstTable.Add(Carriage_Factory.GetCommandToRemoveProduction(view2[0].Row["CAR_ID", DataRowVersion.Current].ToInt32(0)));
                            }
                        }
                    }
                }
                finally {
                    // Disposed in the finally block so the view is released even if the dialog or
                    // a factory call throws.
                    view2.Dispose();
                }
            }
        }

        private void SpDatabase_BeforeSave(object sender, System.EventArgs e) {
            // The early return uses the same conditions that route BeforeSave to its detail,
            // shipment or status branches, so the rest of this handler runs only for the carriage
            // grid.
            if((this.IsDetailGridAllowed() || (this.IsShipmentTabSelected() || (this.IsStatusAllowed() && ((this.currentCarriage == null) && (selectedFilter != MainShippingFilter.AnyFilter)))))) {
                return;
            }
            var view = new DataView(this.carriageTable.GetTable());
            
            view.RowStateFilter = DataViewRowState.ModifiedCurrent;
            // The same single-modified-carriage rule as BeforeSave applies, but only for a change
            // to CARE_TYPE 2. Any previously added feedback table is removed first, so SpDatabase
            // never holds two copies.
            if((view.Count == 1) && !object.Equals(view[0].Row["CARE_TYPE", DataRowVersion.Original], view[0].Row["CARE_TYPE", DataRowVersion.Current]) && (view[0].Row["CARE_TYPE", DataRowVersion.Current].ToInt32(0) == 2)) {
                if (this.soq != null && SpDatabase.Contains(this.soq)) {
                    SpDatabase.Remove(this.soq);
                }

                // The table is built from the carriage's CAR_COSACARE_ID and CAR_FABID, the EMP_ID
                // of the first carriage status row and the local CNC mode setting. When the result
                // is null, nothing is added.
                this.soq = NormeLin.Plm.Ship.Commons.ShippingFeedbackManager.GetUpdatedFeedbackManPceTable(view[0]["CAR_COSACARE_ID"].ToInt32(0), view[0]["CAR_FABID"].ToInt32(0), this.carriageStatusTable[0].EMP_ID, null, Variables.LocalSettings.ProductionFeedbackOptions.CncMode);
                if (this.soq != null) {
                    SpDatabase.Add(this.soq);
                }
            }
        }
    }
}
