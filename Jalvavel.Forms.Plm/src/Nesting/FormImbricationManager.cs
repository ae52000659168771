/*
 * Manages an imbrication form and keeps its tables, elements, filters, stock columns and loading
 * flags as fields shared across the partial class. The constructor that takes an id chains to the
 * parameterless one and marks the form as opened with that id. Load adds a part-code column to
 * both ventilation-error buttons. FormVisible runs the base step and the helper setup calls, then
 * enables, shows and shares controls based on function rights, modules and stock settings.
 * BeforeClose cancels pending work and releases the progress monitor. Two events use lock-free
 * accessors on their own backing delegates.
 */
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Module;
using ValvoNia.UI;
using NormeLin.Base.Customer;
using NormeLin.Base.Link;
using NormeLin.Base.Location;
using NormeLin.Base.Lock;
using NormeLin.Base.Material;
using NormeLin.Base.PlateBizLen;
using NormeLin.Base.Profile;
using NormeLin.Base.ProfileBizLength;
using NormeLin.Base.Project;
using NormeLin.Base.Storage;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Fabdet;
using NormeLin.Plm.Fabjob;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestdetFile;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WSPARAM;
using Jalvavel.Forms.Data;
using Jalvavel.Processes.Base.Link;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Forms;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm.Nesting
{
    public sealed partial class FormImbricationManager : FormStandardManager<FormImbrication>
    {
        private DateTime? lastRefreshDate;
        private MultiThreading multiThreading;
        private Element companyElement;
        private LockManager lockManager;
        private BackGroundWorkerForm backgroundWorkerForm;
        private bool isUpdating;
        private Function barFunction;
        private Function plateFunction;
        private Function fabjobFunction;
        private Function nestingFunction;
        private Fabjob_Table fabjobTable;
        private Fabjob_Row currentFabjob;
        private Element fabjobElement;
        private Nestdet_Table nestdetTable;
        private Fabdet_Table fabdetTable;
        private Nestdet_Row currentNestdet;
        private Element projectElement;
        private Element customerElement;
        private Element profileElement;
        private Element statusElement;
        private Element nestdetElement;
        private Element fabdetElement;
        private ManagedForm childForm;
        /// <summary>
        /// Set only by the constructor that takes an id; it is paired with openedFromMef.
        /// </summary>
        private int mefId;
        private bool openedFromMef;
        private NodeBarreTole currentBarNode;
        private NodeItemBarreTole currentBarItemNode;
        private Profile_Table repeatedProfileTable;
        private Project_Table projectTable;
        private Customer_Table customerTable;
        private ButtonItem selectedButton;
        private Element filterElement;
        private TvMefFilter mefFilter;
        private Profile_Table filterProfileTable;
        private Material_Table materialTable;
        private Treatment_Table treatmentTable;
        private Ws_Table wsTable;
        private WsCutParamset_Table wsCutParamsetTable;
        private WsHoleParamset_Table wsHoleParamsetTable;
        private WSPARAM_Table wsParamTable;
        private ProfileBizLength_Table profileBizLengthTable;
        private PlateBizLen_Table plateBizLenTable;
        private Nesting_Table nestingTable;
        protected NestdetFile_Table nestdetFileTable;
        private List<Tuple<int, int>> idPairs;
        private ButtonImport repeatedButtonImport;
        private acp helper;
        private PreviewControl repeatedPreviewControl;
        private DbTvMefExplorer mefExplorer;
        private ElnoRa.DockPanel mainDockPanel;
        private ElnoRa.DockPanel secondaryDockPanel;
        private bool isLoading;
        private bool isRefreshing;
        private bool isSelecting;
        private bool isEditing;
        private int selectedIndex;
        private ElnoRa.Data.Alridex.ProgressMonitorManager repeatedProgressMonitorManager;
        private int stockLinkCount;
        private IGetDataInterface getDataInterface;
        private Link_Row linkRow;
        private DataGridViewColumn stockColumn;
        private DataGridViewColumn storageColumn;
        private DataGridViewColumn locationColumn;
        private DataGridViewColumn stockQuantityColumn;
        private Storage_Table storageTable;
        private Location_Table locationTable;
        private int refreshCounter;
        private Task loadingTask;
        private bool isTaskRunning;
        private DrawingStatusCollection drawingStatuses;
        private List<Fabjob_Row> selectedFabjobs;
        private LockRequete lockRequest;
        private bool isLocked;
        private ValvoNia.Cad.Graphics.Options.Representation2DOptions representation2DOptions;
        private LateLoadingManager lateLoadingManager;
        /// <summary>
        /// Readonly, so it can only be assigned in a constructor. FormVisible reads it through
        /// UseStockControl to choose which stock button to show.
        /// </summary>
        private readonly bool useStockControl;
        private bool isInitialized;
        private bool isDirty;
        /// <summary>
        /// Backing delegate for CurrentMefIdChanged. It is written only through the
        /// compare-exchange loops in the event accessors.
        /// </summary>
        private EventHandler currentMefIdChanged;
        /// <summary>
        /// Backing delegate for CurrentLmfIdChanged, written the same way as currentMefIdChanged.
        /// </summary>
        private EventHandler currentLmfIdChanged;
        private Control repeatedFocusedControl;

        private bool UseStockControl
        {
            get
            {
                return this.useStockControl;
            }
        }

        /// <summary>
        /// Both conditions must hold. A checked button that is disabled gives false, and so does an
        /// enabled button that is unchecked. Visibility is not tested.
        /// </summary>
        private bool IsStockControlChecked
        {
            get
            {
                return base.Form.btnStockControl.Enabled && base.Form.btnStockControl.Checked;
            }
        }

        /// <summary>
        /// Subscribing and unsubscribing work without a lock. Each pass reads the current delegate,
        /// builds a new combined or reduced delegate from it, and publishes the result only if the
        /// field still holds what was read.
        /// </summary>
        public event EventHandler CurrentMefIdChanged
        {
            add
            {
                EventHandler handler = null;
                EventHandler handler2 = this.currentMefIdChanged;
                while (true)
                {
                    EventHandler source = handler2;
                    handler = (EventHandler)Delegate.Combine(source, value);
                    // CompareExchange returns the value the field held before the call. If another
                    // thread changed the field after the read, that value differs from source,
                    // nothing is written, and the loop retries with the newer delegate. This way
                    // no concurrent subscription is lost.
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.currentMefIdChanged, handler, source);
                    if (ReferenceEquals(handler2, source))
                        break;
                }
            }
            remove
            {
                EventHandler handler = null;
                EventHandler handler2 = this.currentMefIdChanged;
                while (true)
                {
                    EventHandler source = handler2;
                    // Delegate.Remove returns the source unchanged when value is not in its
                    // invocation list. Removing a handler that was never added just republishes
                    // the same delegate.
                    handler = (EventHandler)Delegate.Remove(source, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.currentMefIdChanged, handler, source);
                    if (ReferenceEquals(handler2, source))
                        break;
                }
            }
        }

        /// <summary>
        /// Same lock-free pattern as CurrentMefIdChanged, applied to currentLmfIdChanged.
        /// </summary>
        public event EventHandler CurrentLmfIdChanged
        {
            add
            {
                EventHandler handler = null;
                EventHandler handler2 = this.currentLmfIdChanged;
                while (true)
                {
                    EventHandler source = handler2;
                    handler = (EventHandler)Delegate.Combine(source, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.currentLmfIdChanged, handler, source);
                    if (ReferenceEquals(handler2, source))
                        break;
                }
            }
            remove
            {
                EventHandler handler = null;
                EventHandler handler2 = this.currentLmfIdChanged;
                while (true)
                {
                    EventHandler source = handler2;
                    handler = (EventHandler)Delegate.Remove(source, value);
                    handler2 = Interlocked.CompareExchange<EventHandler>(ref this.currentLmfIdChanged, handler, source);
                    if (ReferenceEquals(handler2, source))
                        break;
                }
            }
        }

        /// <summary>
        /// Runs the parameterless constructor first, then stores the id and sets openedFromMef. The
        /// flag is therefore true for every instance built through this overload.
        /// </summary>
        public FormImbricationManager(int mefId) : this()
        {
            this.mefId = mefId;
            this.openedFromMef = true;
        }

        /// <summary>
        /// base.Load runs before the columns are added, so the ventilation-error buttons are used
        /// only after the base loading step.
        /// </summary>
        public override void Load()
        {
            base.Load();
            List<SPVentilationButton> source = new List<SPVentilationButton>();
            source.Add(base.Form.btnFabJobVentilationError);
            source.Add(base.Form.btnCompositionVentilationError);
            // A new column object is created on each pass, so each of the two buttons gets its own
            // instance bound to PART_CODE: 130 wide, with a translated title and no total row.
            foreach (SPVentilationButton button in source)
            {
                SPVentilationColumn tDataColumn = new SPVentilationColumn();
                tDataColumn.DataColumn = "PART_CODE";
                tDataColumn.AutoTrad = true;
                tDataColumn.Width = 130;
                tDataColumn.Titre = Traduction.TradWord("Pièce");
                tDataColumn.CalcTotal = false;
                button.AddColumn(tDataColumn);
            }
        }

        protected override void FormVisible()
        {
            Function functionFromFiltre = null;
            base.FormVisible();
            this.aaax();
            // Wraps the current company's name and id in an Element that the rest of the manager
            // can reuse.
            this.companyElement = new Element(CurrentCompany.Name, CurrentCompany.ID);
            this.zzd(true);
            this.aaah();
            this.aabk();
            // Dereferences barFunction and plateFunction. Both must already be assigned by the
            // setup calls above, or this line throws. Each button is enabled only when its
            // function grants creation.
            base.Form.btnMiseBarre.Enabled = this.barFunction.bCreation;
            base.Form.btnMiseTole.Enabled = this.plateFunction.bCreation;
            base.Form.btnCheckPart.Visible = Param.PartChecking;
            // The four stock columns follow the state of btnStock at the moment the form becomes
            // visible. Each column field must be non-null by now.
            this.stockColumn.Visible = base.Form.btnStock.Checked;
            this.storageColumn.Visible = base.Form.btnStock.Checked;
            this.locationColumn.Visible = base.Form.btnStock.Checked;
            this.stockQuantityColumn.Visible = base.Form.btnStock.Checked;
            // One Function instance is assigned to all four filter grids, so they all hold the
            // same object.
            functionFromFiltre = new Function();
            base.Form.dgvStatusFilter.Function = functionFromFiltre;
            base.Form.dgvProjectFilter.Function = functionFromFiltre;
            base.Form.dgvProfileFilter.Function = functionFromFiltre;
            base.Form.dgvCustomerFilter.Function = functionFromFiltre;
            // In stock-control mode, the refresh button is hidden and the stock-control button is
            // shown. Otherwise the stock-control button is hidden, and refresh shows if there is
            // at least one stock link or if both required modules are present. For example, a
            // stockLinkCount of 0 with only PlateNesting keeps refresh hidden, while a
            // stockLinkCount of 2 shows it whatever the modules.
            if (this.UseStockControl)
            {
                base.Form.btnRefreshStock.Visible = false;
                base.Form.btnStockControl.Visible = true;
            }
            else
            {
                base.Form.btnRefreshStock.Visible = ((this.stockLinkCount > 0) || (ModuleManager.Manager.HaveModule(Features.PlateNesting) && ModuleManager.Manager.HaveModule(Features.ProductionManager)));
                base.Form.btnStockControl.Visible = false;
            }
            // Runs last, after every button and column visibility above has been set.
            this.aacf();
        }

        protected override void BeforeClose()
        {
            // The explorer may never have been created, so it is cancelled only when present.
            if (this.mefExplorer != null)
            {
                this.mefExplorer.Cancel();
            }
            // The handler is detached before Dispose, so the monitor stops calling into this
            // manager once it is released.
            if (this.progressMonitorManager != null)
            {
                // A freshly built delegate can unsubscribe the earlier one because delegate
                // equality compares the target and the method, not the instance.
                this.progressMonitorManager.DataReqired -= new DataReqiredEventHandler(this.SdtFabjobTable_DataRequired);
                this.progressMonitorManager.Dispose();
            }
            // Tree loading is cancelled after the explorer and the monitor are stopped, and before
            // the final cleanup call.
            base.Form.tvImbrication.CancelLoading();
            this.aaay();
        }
    }
}
