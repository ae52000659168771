#region

using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Threading;
using System.Timers;
using System.Web;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Backup;
using ElnoRa.Data;
using ElnoRa.Data.Plc;
using ElnoRa.Data.Alridex;
using ElnoRa.Form;
using ElnoRa.Form.File;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ElnoRa.Schedule;
using ValvoNia;
using ValvoNia.App.UpdateDispatcher;
using ValvoNia.Base;
using ValvoNia.Base.Build;
using ValvoNia.Base.Build.Operation;
using ValvoNia.Base.Data.Query;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Event;
using ValvoNia.Base.Event.Catalog;
using ValvoNia.Base.Global;
using ValvoNia.Base.Global.Action;
using ValvoNia.Base.Nomenclature;
using ValvoNia.Base.Sys;
using ValvoNia.Cad;
using ValvoNia.Cad.Action;
using ValvoNia.Cad.Detachable.Library;
using ValvoNia.Cad.Library;
using ValvoNia.Material.Action;
using ValvoNia.Service.Update;
using ValvoNia.Service.Update.SetupMessage;
using ValvoNia.UI;
using ValvoNia.UI.Cad.Intern.Catalog;
using ValvoNia.UI.Cad.Intern.Catalog.Command;
using ValvoNia.UI.Cad.Intern.Catalog.Delegated;
using ValvoNia.UI.Cad.Intern.Catalog.Interface;
using ValvoNia.UI.Cad.Intern.Catalog.Standard;
using ValvoNia.UI.Cad.Preview;
using ValvoNia.UI.Standard;
using NormeLin;
using NormeLin.Base.Build;
using NormeLin.Base.Command;
using NormeLin.Base.Command.Action;
using NormeLin.Base.Command.ActionStackHistoryRecord;
using NormeLin.Base.Constraint;
using NormeLin.Base.Contract;
using NormeLin.Base.CustomizedDrawingFormat;
using NormeLin.Base.Database;
using NormeLin.Base.Job;
using NormeLin.Base.Lock;
using NormeLin.Base.Mail;
using NormeLin.Base.Nomenclature;
using NormeLin.Base.Operation;
using NormeLin.Base.Phase;
using NormeLin.Base.Project;
using NormeLin.Base.Scope;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.Assembly.Service;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.AssemblyView.Service;
using NormeLin.Plm.CarExchangeFormat;
using NormeLin.Plm.CarProject;
using NormeLin.Plm.CatalorroLor;
using NormeLin.Plm.ConnectedDxfFile;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing.Command.ActionStackHistoryRecord;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Family;
using NormeLin.Plm.FileGroup.Service;
using NormeLin.Plm.FilePath;
using NormeLin.Plm.Job;
using NormeLin.Plm.Job.Service;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.JobDet.Service;
using NormeLin.Plm.LineCategory;
using NormeLin.Plm.MachineParameters;
using NormeLin.Plm.MainFrame;
using NormeLin.Plm.Marking;
using NormeLin.Plm.OperationASGatherParent;
using NormeLin.Plm.Part;
using NormeLin.Plm.Part.Service;
using NormeLin.Plm.PartParam;
using NormeLin.Plm.PartView;
using NormeLin.Plm.PartView.Service;
using NormeLin.Plm.Phase;
using NormeLin.Plm.PhaseExEng;
using NormeLin.Plm.PhaseFileGroup;
using NormeLin.Plm.PhaseType;
using NormeLin.Plm.Planning;
using NormeLin.Plm.PlanningOptions;
using NormeLin.Plm.PLM;
using NormeLin.Plm.PLMApply;
using NormeLin.Plm.PLMApply.IsoPacking;
using NormeLin.Plm.PLMApply.IsoProcessing;
using NormeLin.Plm.PLMCommande;
using NormeLin.Plm.PLMCommandeForParcours;
using NormeLin.Plm.PLMDevis;
using NormeLin.Plm.PLMIsoAffaire;
using NormeLin.Plm.PLMIsométriqueProductionGraph;
using NormeLin.Plm.PLMIsométriqueTrace;
using NormeLin.Plm.PLMNestingGraph;
using NormeLin.Plm.PLMPhase;
using NormeLin.Plm.PLMPlan;
using NormeLin.Plm.PLMPlanHierarchyType;
using NormeLin.Plm.PLMPortantParPeaTrace;
using NormeLin.Plm.PLMType;
using NormeLin.Plm.Planning.Nesting;
using NormeLin.Plm.PlmStatut;
using NormeLin.Plm.PlmWorkMode;
using NormeLin.Plm.ProfilPart;
using NormeLin.Plm.ProfilPartEdmIn;
using NormeLin.Plm.QualityControl;
using NormeLin.Plm.ReplacementProject;
using NormeLin.Plm.ResultNestingListProject;
using NormeLin.Plm.Schedule2;
using NormeLin.Plm.Schedule2Pla;
using NormeLin.Plm.SpecialLight;
using NormeLin.Plm.State;
using NormeLin.Plm.Statistics;
using NormeLin.Plm.Sync;
using NormeLin.Plm.ToolChangeTime;
using NormeLin.Plm.Undeclared;
using NormeLin.Prod.ProductionTrace;
using NormeLin.Selection;
using NormeLin.Selection.Action;
using Jalvavel.Edition.Command;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.Assembly;
using Jalvavel.Forms.Plm.PartAction;
using Jalvavel.Forms.Plm.PartAction.Nesting;
using Jalvavel.Forms.Plm.PLMApply;
using Jalvavel.Forms.Plm.PLMPlan;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Forms.Plm.User_Option;
using Jalvavel.Forms.Plm.Validation;
using Jalvavel.Forms.UI;
using Jalvavel.Hmi;
using Jalvavel.Hmi.Cad.Action;
using VelviLor;
using Jalvavel.Pni.Scope;
using Jalvavel.Pni.Scope.Action;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Base.Nesting.Model;
using Jalvavel.Processes.Base.Nesting.Service;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.Data;
using Jalvavel.Processes.Plm.FileIO.Writer.Excel.Planning.CoatingBarList;
using Jalvavel.Processes.Plm.PartAction;
using Jalvavel.Rabbitmq;
using TeldaRia;

#endregion

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Form gestion affaire manager. This class cannot be inherited.
    /// </summary>
    /// <seealso cref="T:Jalvavel.Forms.Data.FormStandardManager{Jalvavel.Forms.Plm.FormGestionAffaire}" />
    /// <seealso cref="T:Jalvavel.Processes.Plm.PartAction.IPartActionContext" />
    /// <seealso cref="T:Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext" />
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, AssemblyAction.IAssemblyActionContext
    {
        /// <summary>
        /// Separate from the loading flag below; this one holds the finished state and the other
        /// holds the in-progress state.
        /// </summary>
        private bool loaded;

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool DrawingGridLocked
        {
            // Read-only view of the lock flag; it can only be changed from inside this class.
            get { return drawingGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool AssemblyGridLocked
        {
            get { return assemblyGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool PartGridLocked
        {
            get { return partGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool PhaseGridLocked
        {
            get { return phaseGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool JobGridLocked
        {
            get { return jobGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool JobDetGridLocked
        {
            get { return jobDetGridLocked; }
        }

        private System.Windows.Forms.Control activeControl;
        private ProjectManagerMode mode;

        /// <summary>
        /// Obtient le mode d'ouverture du projet
        /// </summary>
        public ProjectManagerMode Mode
        {
            get { return mode; }
        }

        /// <summary>
        /// Joins levels of the displayed path, for example "C1" and "P2" give "C1  /  P2", with two
        /// spaces on each side.
        /// </summary>
        private const string PathSeparator = "  /  ";
        /// <summary>
        /// Placed between a label and its value, for example "Project :  P2".
        /// </summary>
        private const string LabelSeparator = " :  ";
        /// <summary>
        /// Three plain dots rather than the single ellipsis character.
        /// </summary>
        private const string Ellipsis = "...";
        private bool loading;
        private bool refreshing;
        private TopLevel topLevel;
        private int selectedIndex;

        /// <summary>
        /// Explicit interface implementation, so this member is only reachable through an
        /// IPartActionContext reference.
        /// </summary>
        int? IPartActionContext.NoImport
        {
            // This context never supplies an import number, so part actions run from this form
            // always see null here.
            get { return null; }
        }

        private FormProductSelect productSelectForm;
        /// <summary>
        /// Tracks whether the product select form is open; it starts false.
        /// </summary>
        private bool productSelectOpen = false;
        private Level currentLevel;
        private Level previousLevel;
        private Contract_Table contractTable;
        private Project_Table projectTable;
        private Drawing_Table drawingTable;
        private AssemblyView_Table assemblyViewTable;
        private PartView_Table partViewTable;
        /// <summary>
        /// The explicit null matches the default a field would get anyway; fields without it, such
        /// as the current project, also start null.
        /// </summary>
        private Contract_Row currentContract = null;
        private Project_Row currentProject;
        private Drawing_Row currentDrawing = null;
        private AssemblyView_Row currentAssemblyView = null;
        private PartView_Row currentPartView = null;
        private PartView_Row previousPartView = null;
        private JobDet_Row currentJobDet = null;
        private Element contractElement, projectElement, drawingElement, assemblyElement, partElement, phaseElement, jobElement;
        private PartView_DefaultValues partViewDefaults;
        private AssemblyView_DefaultValues assemblyViewDefaults;
        private Element contractFilterElement, projectFilterElement, drawingFilterElement, assemblyFilterElement, partFilterElement;
        private string filterText, sortText;
        private SP_DataGridView activeGrid;
        private bool gridEditing = false;

        private DataSet dataSet;
        private bool dataSetLoaded = false;
        private string lastSearch;
        private bool searchPending = false;
        /// <summary>
        /// The drawing, assembly and part grids start locked, while the phase, job and job detail
        /// flags further down start unlocked because they take the bool default of false.
        /// </summary>
        private bool drawingGridLocked = true;
        private bool assemblyGridLocked = true;
        private bool partGridLocked = true;

        private DbSearchTextBoxColumn searchColumn;

        /// <summary>
        /// The cast to ButtonItem is needed because a bare null would not tell the compiler which
        /// constructor overload to chain to.
        /// </summary>
        public FormGestionAffaireManager() : this((ButtonItem)null, 0)
        {
        }

        private bool statusHistoryLoaded;
        private Drawing_Status_Evol_Table drawingStatusEvolTable;

        private Level openLevel;

        private Contract_Table contractLookupTable;

        private Project_Table projectLookupTable;
        private Phase_Table phaseTable;
        private Job_Table jobTable;
        private JobDet_Table jobDetTable;

        private Element phaseViewElement;

        private Element jobViewElement;
        private Element jobDetViewElement;
        private Element toolingElement;
        private Element statusViewElement;
        private Project_Row openedProject = null;

        private Element menuContractElement;
        private Element menuProjectElement;
        private Element menuDrawingElement;
        private Element menuAssemblyElement;
        private Element menuPartElement;
        private string currentTitle;

        private string currentPath;

        private SP_DataGridView lastGrid;
        private Function contractFunction;
        private Function projectFunction;
        private Function drawingFunction;
        private Function assemblyFunction;
        private Function partFunction;
        private Function phaseFunction;
        private Function jobFunction;
        private Function jobDetFunction;
        private Function planningFunction;
        /// <summary>
        /// These three are not initialised, so they start false (unlocked), unlike the drawing,
        /// assembly and part flags.
        /// </summary>
        private bool phaseGridLocked;
        private bool jobGridLocked;
        private bool jobDetGridLocked;

        private FormFullScreenManager fullScreenManager;

        private bool fullScreen;
        private bool explorerVisible;
        private DBtvContractExplorer contractExplorer;

        private DBtvContractExplorer secondaryContractExplorer;

        private SelectionPart partSelection;
        /// <summary>
        /// Full type name required; see the CAD preview field below for the clashing type.
        /// </summary>
        private ElnoRa.Graphics.Preview.PreviewControl preview;
        private PreviewState previewState;
        /// <summary>
        /// Both preview namespaces are imported and each defines a PreviewControl, so both fields
        /// must use the full type name to compile.
        /// </summary>
        private ValvoNia.UI.Cad.Preview.PreviewControl cadPreview;
        private Representation2DOptions representationOptions;
        private RepresentationState representationState;
        /// <summary>
        /// Fully qualified because System.Threading and System.Windows.Forms are also imported and
        /// each has its own Timer type. Elapsed fires on a thread-pool thread unless
        /// SynchronizingObject is set, so any handler that touches controls must marshal to the UI
        /// thread.
        /// </summary>
        private System.Timers.Timer refreshTimer;
        private RefreshState refreshState;
        private DockPanel explorerDockPanel;
        private DockPanel previewDockPanel;
        private DockPanel propertiesDockPanel;
        private DockPanel historyDockPanel;
        private bool docking;
        private LockManager lockManager;
        /// <summary>
        /// Resources are looked up against the FormGestionAffaire type, not this manager type, so
        /// resource names must match that form.
        /// </summary>
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGestionAffaire));

        private bool previewLoaded;
        private bool closingRequested;

        private bool saving;

        private BackGroundWorkerForm exportWorker;

        private BackGroundWorkerForm importWorker;

        private BackGroundWorkerForm nestingWorker;

        private BackGroundWorkerForm planningWorker;
        private BackGroundWorkerForm duplicateWorker;

        private MultiThreading multiThreading;

        /// <summary>
        /// One running flag per background worker declared above: export, import, nesting, planning
        /// and duplicate.
        /// </summary>
        private bool exportRunning;
        private bool importRunning;

        private bool nestingRunning;

        private bool planningRunning;

        private bool duplicateRunning;
        private LockRequete contractLock;

        private ProgressMonitorManager progressMonitor;
        private LockRequete projectLock;

        private LockRequete drawingLock;
        private List<Project_Row> selectedProjects;
        private List<Drawing_Row> selectedDrawings;
        private LateLoadingManager drawingLateLoading;
        private LateLoadingManager assemblyLateLoading;
        private LateLoadingManager partLateLoading;

        private DataView filterView;
        private ManagedForm managedForm;
        private Tooling_Table toolingTable;
        private bool toolingLoaded;

        private Jalvavel.Forms.Plm.ProjectManager.FormComponentSearchManager componentSearchManager;

        /// <summary>
        /// A HashSet, so adding the same entity twice keeps only one pending entry.
        /// </summary>
        private HashSet<ProjectEntity> pendingContracts;

        private HashSet<ProjectEntity> pendingProjects;

        private Part_Table partTable;

        private HashSet<ProjectEntity> pendingDrawings;

        private HashSet<ProjectEntity> pendingAssemblies;
        private HashSet<ProjectEntity> pendingParts;
        private HashSet<ProjectEntity> pendingPhases;

        /// <summary>
        /// No modifier is written, but class members default to private, so this has the same
        /// access as the sets around it.
        /// </summary>
        HashSet<ProjectEntity> pendingJobs;

        private Assembly_Table assemblyTable;
        private HashSet<ProjectEntity> pendingJobDets;
        private HashSet<ProjectEntity> pendingStatuses;
        private Drawing_Table drawingLookupTable;
        private bool refreshPending = false;

        private bool refreshSuspended = false;

        private EventHandler contractChangedHandler;

        private EventHandler projectChangedHandler;
        private EventHandler drawingChangedHandler;
        private EventHandler assemblyChangedHandler;
        private EventHandler partChangedHandler;
        private EventHandler phaseChangedHandler;
        private MefActionEventArgs lastMefAction;
        private SelectionActionEventArgs lastSelectionAction;
        private MefActionEventArgs pendingMefAction;
    }
}
