/*
 * Builds the manager behind the project and production management form, turning a constructor mode
 * number and an optional import menu button into a configured form. The user's function rights are
 * read first, because later steps decide which buttons are enabled from them. The mode is fixed
 * next, and many production-only buttons read it later. After that the grids, filter events,
 * context menus, element holders, late-loading managers and licence-dependent buttons are set up
 * from module, licence and parameter checks. A lock-free event accessor lets handlers subscribe to
 * contract selection changes.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Module;
using NormeLin.Plm;
using NormeLin.Plm.Enums;
using NormeLin.Plm.GrpFab;
using NormeLin.Plm.Production;
using Jalvavel.Forms.Data;
using ZalneBex;
using Jalvavel.Processes.Plm.AssemblyAction;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Processes.Plm.Production;
using Jalvavel.Logic;
using ElnoRa.Data.Alridex;
using DevComponents.DotNetBar;
using ZalneBex.Enums;

namespace Jalvavel.Forms.Plm
{
    public sealed partial class FormGestionAffaireManager :
        FormStandardManager<Jalvavel.Forms.Plm.FormGestionAffaire>,
        IPartActionContext,
        IAssemblyActionContext
    {
        #region Colors

        private Color redColor = Color.Red;
        private Color greenColor = Color.Green;
        private Color blueColor = Color.Blue;
        private Color blackColor = Color.Black;

        #endregion

        /// <summary>
        /// Both project GUIDs start as ProjectGuid.Null, so nothing counts as current or last until
        /// a project is assigned elsewhere in the class.
        /// </summary>
        private ProjectGuid currentProjectGuid = ProjectGuid.Null;
        private ProjectGuid lastProjectGuid = ProjectGuid.Null;
        /// <summary>
        /// Starts with every PRS part included and with the selected and edited ids both set to -1.
        /// </summary>
        private PartsOfPRS partsOfPrs = PartsOfPRS.All;
        private int selectedId = -1;
        private int editedId = -1;

        private List<int> partNumbers = new List<int>();

        #region Préférences dock supérieur de l'éditeur
        /// <summary>
        /// The editor's top dock starts visible and expanded.
        /// </summary>
        private bool editorTopDockVisible = true;
        private bool editorTopDockExpanded = true;
        #endregion

        /// <summary>
        /// The last row index starts at -1 and the last filter starts empty.
        /// </summary>
        private int lastRowIndex = -1;
        private string lastFilter = "";

        /// <summary>
        /// btn may be null, which hides the import button. mode must be 0, 1 or 2; any other value
        /// throws before any grid is configured.
        /// </summary>
        public FormGestionAffaireManager(
            DevComponents.DotNetBar.ButtonItem btn, 
            int mode
        ) {
            #region Enregistrement des actions
            #region ProjectManager
            // Rights are looked up before the rest of the setup because the enable checks further
            // down test partFunction and projectFunction. Those checks treat a null result as "no
            // rights".
            projectFunction = CurrentUser.GetFunctionByType(typeof(FormProjectManager));
            drawingFunction = CurrentUser.GetFunctionByType(typeof(FormDrawingManager));
            assemblyFunction = CurrentUser.GetFunctionByType(typeof(FormAssemblyManager));
            partFunction = CurrentUser.GetFunctionByType(typeof(FormPartManager));
            // Composer rights are only looked up in debug mode or when the part manager module is
            // absent. Otherwise projectComposerFunction keeps its default value, so code reading it must handle that
            // case.
            if (Variables.IsModeDebug || !ModuleManager.Manager.HaveModule(Features.PartManager)) {
                projectComposerFunction = CurrentUser.GetFunctionByType(typeof(FormProjectComposerManager));
            }
            #endregion

            drafterFunction = CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Drafter.FormDrafterManager));
            dimensioningFunction = CurrentUser.GetFunctionByType(typeof(Jalvavel.Forms.Plm.Dimensioning.FormDimensioningManager));
            #endregion

            // Maps the number to a mode. 0 gives the project manager with the form's own title. 1
            // gives the production manager with its own title and help id 40. 2 gives the project
            // manager again, differing from 0 only in the title it sets. For example, mode 3 falls
            // through to the exception.
            if (mode == 0) {
                #region ProjectManager
                this.mode = ProjectManagerMode.ProjectManager;
                #endregion
            } else if (mode == 1) {
                #region ProductionManager
                this.mode = ProjectManagerMode.ProductionManager;
                Form.Titre = R.ProjectProducation;
                this.Form.HelpId = 40;
                #endregion
            } else if(mode == 2) {
                #region ProjectManager
                this.mode = ProjectManagerMode.ProjectManager;
                Form.Titre = R.ProjectProject;
                #endregion
            } else {
                throw new InvalidOperationException();
            }

            // The import button is shown only when a source menu button was passed in.
            this.Form.btnImport.Visible = btn != null;

            if (btn != null) {
                Form.btnImport.Text = btn.Text;

                #region ButtonItem<->Import
                // Each sub-item of btn is copied into a new ButtonItem that keeps the original's
                // text and Tag, so btn keeps its own items. Every copy is wired to the same click
                // handler, and the copied Tag is what reaches that handler. With three sub-items,
                // three entries are added, one AddRange call per loop pass.
                foreach (ButtonItem subItem in btn.SubItems) {
                    var importItem = new ButtonItem();
                    importItem.Text = subItem.Text;
                    importItem.CanCustomize = false;
                    importItem.Tag = subItem.Tag;
                    this.Form.btnImport.SubItems.AddRange(new[] { importItem });

                    importItem.Click += this.bar2ItemProfilArchive;
                }
                #endregion
                // This list and the one in the else branch are identical except for btnImport. It
                // is included only when its text has just been copied from btn.
                this.SetTradControlException(
                    this.Form.btnAssemblyExportCam3D,
                    this.Form.btnPartExportCam3D,
                    this.Form.btnImport,
                    this.Form.btnPartExportDDX,
                    this.Form.btnPartExportGxf,
                    this.Form.btnPartCreatePRS,
                    this.Form.btnPartEditPRS
                );
            } else {
                this.SetTradControlException(
                    this.Form.btnAssemblyExportCam3D,
                    this.Form.btnPartExportCam3D,
                    this.Form.btnPartExportDDX,
                    this.Form.btnPartExportGxf,
                    this.Form.btnPartCreatePRS,
                    this.Form.btnPartEditPRS
                );
            }

            // This licence check is stored before the 3D cutting buttons further down read it.
            refreshSuspended = VelviLor.Manager.HaveAutorisation(Features._3DCutting);

            // Each caption joins two translated words with a separator: "create new" followed by
            // "standard", then "modify the" followed by "standard".
            this.Form.btnPartCreatePRS.Text =
                T.St(R.CreateNew) + P.Sp + T.St(R.Standard);
            this.Form.btnPartEditPRS.Text =
                T.St(R.ModifierLe) + P.Sp + T.St(R.Standard);

            // The phase tab is hidden whatever the mode.
            this.Form.PhaseTabItem.Visible = false;

            // The nesting quantity button needs a nesting module, plus either debug mode or no
            // part manager module. For example, with nesting and part manager both installed
            // outside debug mode, it stays hidden. The same debug-or-no-part-manager test gates
            // the composer rights above.
            this.Form.btnNestingQuantity.Visible =
                ModuleManager.Manager.HaveModule(Features.AnyNesting) &&
                (Variables.IsModeDebug ||
                !ModuleManager.Manager.HaveModule(Features.PartManager));

            #region Gestion des preferences utilisateur
            // Shown only when archive management is enabled.
            this.Form.btnArcdProjects.Visible = Param.ArcManagement == ArchiveManagement.Enabled;
            #endregion

            #region dgvContract
            // The contract and project grids are read-only, while the drawing grid can be edited.
            // The assembly and part grids leave CanEditGrid as they already were.
            this.Form.dgvContract.AllowUserToResizeRows = false;
            this.Form.dgvContract.AllowUserToResizeColumns = true;
            this.Form.dgvContract.CanEditGrid = false;
            #endregion

            #region dgvProject
            this.Form.dgvProject.AllowUserToResizeRows = false;
            this.Form.dgvProject.AllowUserToResizeColumns = true;
            this.Form.dgvProject.CanEditGrid = false;
            #endregion

            #region dgvDrawing
            this.Form.dgvDrawing.AllowUserToResizeRows = false;
            this.Form.dgvDrawing.AllowUserToResizeColumns = true;
            this.Form.dgvDrawing.CanEditGrid = true;
            #endregion

            #region dgvAssembly
            this.Form.dgvAssembly.AllowUserToResizeRows = false;
            this.Form.dgvAssembly.AllowUserToResizeColumns = true;
            #endregion

            #region dgvPart
            this.Form.dgvPart.AllowUserToResizeRows = false;
            this.Form.dgvPart.AllowUserToResizeColumns = true;

            // Expand buttons are only ever switched on here, when pre-assembly is enabled.
            // Otherwise the grid keeps its existing setting.
            if (Param.bPreAssemblage) {
                this.Form.dgvPart.AllowExpandButtons = true;
            }
            #endregion

            #region Phase
            // The contract and project phase grids also block adding and deleting rows. The other
            // phase grids change only sizing and editing.
            this.Form.dgvPhaseContract.AllowUserToResizeRows = false;
            this.Form.dgvPhaseContract.AllowUserToResizeColumns = true;
            this.Form.dgvPhaseContract.AllowUserToAddRows = false;
            this.Form.dgvPhaseContract.AllowUserToDeleteRows = false;
            this.Form.dgvPhaseContract.CanEditGrid = false;

            this.Form.dgvPhaseProject.AllowUserToResizeRows = false;
            this.Form.dgvPhaseProject.AllowUserToResizeColumns = true;
            this.Form.dgvPhaseProject.AllowUserToAddRows = false;
            this.Form.dgvPhaseProject.AllowUserToDeleteRows = false;
            this.Form.dgvPhaseProject.CanEditGrid = false;

            this.Form.dgvPhasePhase.AllowUserToResizeRows = false;
            this.Form.dgvPhasePhase.AllowUserToResizeColumns = true;
            this.Form.dgvPhasePhase.CanEditGrid = false;

            this.Form.dgvPhaseJob.AllowUserToResizeRows = false;
            this.Form.dgvPhaseJob.AllowUserToResizeColumns = true;
            this.Form.dgvPhaseJob.CanEditGrid = false;

            this.Form.dgvPhaseJobDet.AllowUserToResizeRows = false;
            this.Form.dgvPhaseJobDet.AllowUserToResizeColumns = true;
            #endregion

            // Follows the same pre-assembly parameter as the part grid's expand buttons.
            this.Form.btnDeleteSubAssemblyComponents.Visible =
                Param.bPreAssemblage;

            // Resources are loaded for the FormGestionAffaire type. Explorers, part selection and
            // previews start null because none of them is created in the constructor.
            this.resources = new System.ComponentModel.ComponentResourceManager(typeof(FormGestionAffaire));
            this.contractExplorer = null;
            this.secondaryContractExplorer = null;
            this.partSelection = null;
            this.preview = null;
            this.cadPreview = null;

            // The two delegates are created once here, so later code can pass the same handler
            // instances around.
            this.setPreviewGraphicsHandler = new ct(this.SetPreviewGraphics);

            this.setCadPreviewDataSourceHandler = new cu(this.SetCadPreviewDataSource);

            // Each of the five main grids sends both the filter toggle and the filter popup
            // closing to OnApplyFilterChanged, so either action runs the shared handler.
            this.Form.dgvContract.SupportFiltering = true;
            this.Form.dgvContract.btnApplyFilter.CheckedChanged += this.OnApplyFilterChanged;
            this.Form.dgvContract.btnApplyFilter.PopupClose += this.OnApplyFilterChanged;

            this.Form.dgvProject.SupportFiltering = true;
            this.Form.dgvProject.btnApplyFilter.CheckedChanged += this.OnApplyFilterChanged;
            this.Form.dgvProject.btnApplyFilter.PopupClose += this.OnApplyFilterChanged;

            this.Form.dgvDrawing.SupportFiltering = true;
            this.Form.dgvDrawing.btnApplyFilter.CheckedChanged += this.OnApplyFilterChanged;
            this.Form.dgvDrawing.btnApplyFilter.PopupClose += this.OnApplyFilterChanged;

            this.Form.dgvAssembly.SupportFiltering = true;
            this.Form.dgvAssembly.btnApplyFilter.CheckedChanged += this.OnApplyFilterChanged;
            this.Form.dgvAssembly.btnApplyFilter.PopupClose += this.OnApplyFilterChanged;

            this.Form.dgvPart.SupportFiltering = true;
            this.Form.dgvPart.btnApplyFilter.CheckedChanged += this.OnApplyFilterChanged;
            this.Form.dgvPart.btnApplyFilter.PopupClose += this.OnApplyFilterChanged;

            // The project phase grid uses its own handler pair instead of the shared one. The
            // remaining phase grids get filtering enabled, but no filter handler is attached here.
            this.Form.dgvPhaseProject.SupportFiltering = true;
            this.Form.dgvPhaseProject.btnApplyFilter.CheckedChanged += this.dgvPhaseProjecvisibilitychanged;
            this.Form.dgvPhaseProject.btnApplyFilter.PopupClose += this.PhaseProjectApplyFilter_PopupClose;

            this.Form.dgvPhaseContract.SupportFiltering = true;
            this.Form.dgvPhasePhase.SupportFiltering = true;
            this.Form.dgvPhaseJob.SupportFiltering = true;
            this.Form.dgvPhaseJobDet.SupportFiltering = true;

            #region Gestion du docspace de l'éditeur
            // The editor dock panels start null and are not created in the constructor.
            this.explorerDockPanel = null;
            this.propertiesDockPanel = null;
            this.historyDockPanel = null;
            this.previewDockPanel = null;
            #endregion

            // The contract tab is selected at start. Each grid is then paired with its context
            // menu bar and a translated menu name.
            this.Form.tabStripGeneral.SelectedTab = this.Form.ContratTabItem;
            this.Form.dgvContract.SP_ContextMenuBar = this.Form.CmbContract;
            this.Form.dgvContract.SP_ContextMenuName = R.Contract;
            this.Form.dgvProject.SP_ContextMenuBar = this.Form.CmbProject;
            this.Form.dgvProject.SP_ContextMenuName = R.Project;
            this.Form.dgvDrawing.SP_ContextMenuBar = this.Form.CmbDrawing;
            this.Form.dgvDrawing.SP_ContextMenuName = R.Drawing;
            this.Form.dgvAssembly.SP_ContextMenuBar = this.Form.CmbAssembly;
            this.Form.dgvAssembly.SP_ContextMenuName = R.Assembly;
            this.Form.dgvPart.SP_ContextMenuBar = this.Form.CmbPart;
            this.Form.dgvPart.SP_ContextMenuName = R.Part;
            this.Form.dgvProduct.SP_ContextMenuBar = this.Form.CmbProduct;
            this.Form.dgvProduct.SP_ContextMenuName = R.Product;
            this.Form.dgvPhaseContract.SP_ContextMenuBar = this.Form.CmbPhaseContract;
            this.Form.dgvPhaseContract.SP_ContextMenuName = R.Planning_OF;
            this.Form.dgvPhaseProject.SP_ContextMenuBar = this.Form.CmbPhaseProject;
            this.Form.dgvPhaseProject.SP_ContextMenuName = R.Planning_Projet;
            this.Form.dgvPhasePhase.SP_ContextMenuBar = this.Form.CmbPhasePhase;
            this.Form.dgvPhasePhase.SP_ContextMenuName = R.PlanningSQL;
            this.Form.dgvPhaseJob.SP_ContextMenuBar = this.Form.CmbPhaseJob;
            this.Form.dgvPhaseJob.SP_ContextMenuName = R.Job;
            this.Form.dgvPhaseJobDet.SP_ContextMenuBar = this.Form.CmbPhaseJobDet;
            this.Form.dgvPhaseJobDet.SP_ContextMenuName = R.Detail;
            // The lock manager starts null.
            this.lockManager = null;

            this.lastSearch = "";
            // lastSearch is cleared before dnh runs so that dnh starts from an empty value.
            this.BuildColumns();

            #region Initialisation des Valeurs par defaut du PartView
            // Part view editing starts off and has no defaults yet.
            this.gridEditing = false;
            this.partViewDefaults = null;
            #endregion

            // Param.Contract picks the starting pair of grids. When true, the contract grid is
            // active and the contract phase grid is the last one. When false, the project grid and
            // the project phase grid are used. The same flag shows or hides both contract buttons.
            this.previewLoaded = Param.Contract;
            if (this.previewLoaded) {
                this.activeGrid = this.Form.dgvContract;
                this.lastGrid = this.Form.dgvPhaseContract;
            } else {
                this.activeGrid = this.Form.dgvProject;
                this.lastGrid = this.Form.dgvPhaseProject;
            }

            this.Form.btnContract.Visible = this.previewLoaded;

            this.Form.btnPhaseContract.Visible = this.previewLoaded;

            // Every element holder, covering current rows, filters, views and menus, is created
            // empty, so none of these fields is null once the constructor returns.
            this.contractElement = new Element();
            this.projectElement = new Element();
            this.drawingElement = new Element();
            this.assemblyElement = new Element();
            this.partElement = new Element();
            this.currentProductElement = new Element();
            this.contractFilterElement = new Element();
            this.projectFilterElement = new Element();
            this.drawingFilterElement = new Element();
            this.assemblyFilterElement = new Element();
            this.partFilterElement = new Element();
            this.phaseViewElement = new Element();
            this.jobViewElement = new Element();
            this.jobDetViewElement = new Element();
            this.toolingElement = new Element();
            this.statusViewElement = new Element();
            this.menuContractElement = new Element();
            this.menuProjectElement = new Element();
            this.menuDrawingElement = new Element();
            this.menuAssemblyElement = new Element();
            this.menuPartElement = new Element();

            #region Recherche du type de niveau
            // The current level starts at Part and the open level at Project.
            this.currentLevel = Level.Part;
            this.openLevel = Level.Project;
            #endregion

            #region drawing processing
            // Loads the company's fabrication groups. dataSetLoaded records whether at least one exists. An
            // empty table leaves dataSetLoaded false.
            dataSet = GrpFab_Factory.GetDataSetGrpFab(
                GrpFab_Factory.GetForCompany_OrderByNam(CurrentCompany.ID)
                    .GetTable(),
                CurrentCompany.ID
            );
            dataSetLoaded = dataSet.Tables[0].Rows.Count > 0;
            #endregion

            #region Traduction des contrôls non traduits
            // Lists the import button and the three ventilation error buttons as recursive
            // exceptions. The bar manager then takes its images from the form's image list.
            this.SetTradControlRecursifException(
                this.Form.btnImport,
                this.Form.btnProjectVentilationError,
                this.Form.btnDrawingVentilationError,
                this.Form.btnAssemblyVentilationError
            );

            this.GetBarManager().Images = this.Form.imageList1;
            #endregion
            // Applies ChampObligatoire to the part grid.
            this.ChampObligatoire(this.Form.dgvPart);
            
            // The chained assignment gives both profile group buttons the same value. They, and
            // the weight and surface button, are enabled only when part rights exist and allow
            // modification.
            this.Form.btnGrpProfils.Enabled =
                this.Form.btnGrpProfilsProject.Enabled =
                partFunction != null && partFunction.bModification;
            
            this.Form.btnPoidsSurface.Enabled =
                partFunction != null && partFunction.bModification;

            // These buttons appear only in production mode. The tooling button, unlike them, is
            // always hidden.
            this.Form.btnMEFBuilder.Visible =
                this.mode == ProjectManagerMode.ProductionManager;

            this.Form.btnStartManFeedback.Visible =
                this.mode == ProjectManagerMode.ProductionManager;
            this.Form.btnProjectSubcontracting.Visible =
                this.mode == ProjectManagerMode.ProductionManager;
            this.Form.btnProjectProduction.Visible =
                this.mode == ProjectManagerMode.ProductionManager;

            this.Form.btnDrawingProduction.Visible =
                this.mode == ProjectManagerMode.ProductionManager;

            this.Form.btnAssemblyProduction.Visible =
                this.mode == ProjectManagerMode.ProductionManager;

            this.Form.btnPartProduction.Visible =
                this.mode == ProjectManagerMode.ProductionManager;

            this.Form.btnPartProductionTooling.Visible = false;

            this.Form.btnProductionPartDetails.Visible =
                this.mode == ProjectManagerMode.ProductionManager;

            // Visibility depends on the priority mode and enabling depends on project rights.
            // These are separate checks, so the button can be visible but disabled.
            this.Form.btnEditerPriorites.Visible =
                Param.ProdPriorityMode != ProdPriorityMode.None;

            this.Form.btnEditerPriorites.Enabled =
                projectFunction != null && projectFunction.bModification;

            // The progress monitor is created only in production mode. In project mode progressMonitor is
            // never assigned here, so its use must be guarded.
            if (this.mode == ProjectManagerMode.ProductionManager) {
                this.progressMonitor = new ElnoRa.Data.Alridex.ProgressMonitorManager(
                    this.Form
                );
                this.progressMonitor.DataReqired += this.OpenFormLoad;
            }

            // This writes to global local settings rather than to the form. With the part manager
            // module installed outside debug mode, the link option is forced off for any other
            // code that reads those settings.
            if (!Variables.IsModeDebug && ModuleManager.Manager.HaveModule(Features.PartManager)) {
                Variables.LocalSettings.GlobalOptions.UseTeklaLink = false;
            }

            // The part ventilation button shows nesting only in production mode. Shipping is
            // hidden on both the part and assembly ventilation buttons.
            this.Form.btnVentilationPart.ShowNesting =
                this.mode == ProjectManagerMode.ProductionManager;
            this.Form.btnVentilationPart.ShowShipping = false;
            this.Form.btnVentilationAssembly.ShowShipping = false;

            // ShowShipping comes from the installed module, while HaveShippingLicence comes from a
            // separate authorization check. The two can therefore disagree, for example module
            // present but not licensed.
            this.Form.btnVentilationAssembly.HaveShippingLicence =
                VelviLor.Manager.HaveAutorisation(Features.ShippingManagement);

            // The project and drawing status buttons and the state filter selector all follow the
            // drawing status parameter.
            this.Form.btnProjectStatus.Visible =
            this.Form.btnDrawingStatus.Visible =
                Param.DrawingStatus;

            this.Form.ProjectManagerStateFilterSelector.Visible =
                Param.DrawingStatus;

            this.Form.btnVentilationShippingPart.ShowShipping =
                ModuleManager.Manager.HaveModule(Features.ShippingManagement);
            this.Form.btnVentilationShippingPart.HaveShippingLicence =
                VelviLor.Manager.HaveAutorisation(Features.ShippingManagement);

            this.Form.btnExpeditionVentilationAssembly.ShowShipping =
                ModuleManager.Manager.HaveModule(Features.ShippingManagement);
            this.Form.btnExpeditionVentilationAssembly.HaveShippingLicence =
                VelviLor.Manager.HaveAutorisation(Features.ShippingManagement);

            this.Form.btnVentilationProductShipping.ShowShipping =
                ModuleManager.Manager.HaveModule(Features.ShippingManagement);
            this.Form.btnVentilationProductShipping.HaveShippingLicence =
                VelviLor.Manager.HaveAutorisation(Features.ShippingManagement);

            // All 3D cutting add/remove buttons follow the single licence check made earlier into
            // refreshSuspended.
            this.Form.btnProject3DCuttingAdd.Visible = this.refreshSuspended;
            this.Form.btnProject3DCuttingRemove.Visible = this.refreshSuspended;

            this.Form.btnDrawing3DCuttingAdd.Visible = this.refreshSuspended;
            this.Form.btnDrawing3DCuttingRemove.Visible = this.refreshSuspended;

            this.Form.btnAssembly3DCuttingAdd.Visible = this.refreshSuspended;
            this.Form.btnAssembly3DCuttingRemove.Visible = this.refreshSuspended;

            this.Form.btnPart3DCuttingAdd.Visible = this.refreshSuspended;
            this.Form.btnPart3DCuttingRemove.Visible = this.refreshSuspended;

            // Drawing, assembly and part each get their own late-loading manager, all built with
            // the form and false.
            this.drawingLateLoading = new LateLoadingManager(this.Form, false);
            this.assemblyLateLoading = new LateLoadingManager(this.Form, false);
            this.partLateLoading = new LateLoadingManager(this.Form, false);

            #region Optionnal Phase Status
            // The parameter is converted to DefaultPhaseStatus, and any nonzero value shows the
            // job phase status button.
            this.Form.btnStatusPhaseJob.Visible = Param.DefaultPhaseStatus.ToEnumType<DefaultPhaseStatus>() != 0;
            #endregion

            #region Module raffinage
            // Scheduling is shown only in production mode, and only with the scheduling module or
            // in debug mode. It always starts unchecked.
            this.Form.btnScheduling.Icon = Jalvavel.Forms.Data.Properties.Resources.Function_Icon_164;
            
            this.Form.btnScheduling.Visible =
                this.mode == ProjectManagerMode.ProductionManager &&
                (ModuleManager.Manager.HaveModule(Features.ProductionScheduling) || Variables.IsModeDebug);
            this.Form.btnScheduling.Checked = false;
            #endregion
        }

        /// <summary>
        /// Handlers are stored in contractChangedHandler, and this accessor updates that field
        /// without a lock.
        /// </summary>
        public event EventHandler SelectedContractChanged {
            add {
                EventHandler current;
                // Takes a snapshot of the current delegate list. Each pass then builds a new
                // combined list from that snapshot.
                EventHandler selectedContractChanged = this.contractChangedHandler;
                do {
                    current = selectedContractChanged;
                    EventHandler combined = (EventHandler)Delegate.Combine(current, value);
                    // CompareExchange stores combined only if the field still holds current, and
                    // in every case returns the value it found. For example, suppose another
                    // thread adds a handler between the read and the exchange. The returned value
                    // then differs from current, nothing is stored, and the loop retries with the
                    // newer list, so neither handler is lost.
                    selectedContractChanged = Interlocked.CompareExchange(ref this.contractChangedHandler, combined, current);
                } while (selectedContractChanged != current);
            }
            remove {
                EventHandler current;
                EventHandler selectedContractChanged = this.contractChangedHandler;
                do {
                    current = selectedContractChanged;
                    // Removing a handler that is not in the list leaves it unchanged. Removing the
                    // only handler yields null, which is written back the same way as in add.
                    EventHandler reduced = (EventHandler)Delegate.Remove(current, value);
                    selectedContractChanged = Interlocked.CompareExchange(ref this.contractChangedHandler, reduced, current);
                } while (selectedContractChanged != current);
            }
        }
    }
}
