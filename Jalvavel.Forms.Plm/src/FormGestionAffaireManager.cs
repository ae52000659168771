/*
 * Holds the state of a manager for FormGestionAffaire that also acts as a part-action and
 * assembly-action context. It keeps data tables, current and previous rows and Element objects for
 * contracts, projects, drawings, assembly views and part views, plus tables for phases, jobs and
 * job details. Read-only properties expose one lock flag per grid and the project opening mode.
 * Other fields hold background workers with like-named running flags, lock requests, late-loading
 * managers, preview controls, a refresh timer and sets of pending project entities.
 */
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
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Graphics.Options;
using ElnoRa.Graphics.Preview;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.UI;
using ValvoNia.UI.Cad.Preview;
using NormeLin;
using NormeLin.Base.Contract;
using NormeLin.Base.Lock;
using NormeLin.Base.Operation;
using NormeLin.Base.Project;
using NormeLin.Base.Tooling;
using NormeLin.Plm;
using NormeLin.Plm.Assembly;
using NormeLin.Plm.AssemblyView;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.Drawing_Status_Evol;
using NormeLin.Plm.Job;
using NormeLin.Plm.JobDet;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartView;
using NormeLin.Plm.Phase;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm;
using Jalvavel.Forms.Plm.ProjectManager;
using Jalvavel.Hmi;
using VelviLor;
using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Nesting;
using Jalvavel.Processes.Plm;
using Jalvavel.Processes.Plm.PartAction;
using TeldaRia;
using Representation2DOptions = ValvoNia.Cad.Graphics.Options.Representation2DOptions;

#endregion

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Form gestion affaire manager. This class cannot be inherited.
    /// </summary>
    /// <seealso cref="T:Jalvavel.Forms.Data.FormStandardManager{Jalvavel.Forms.Plm.FormGestionAffaire}" />
    /// <seealso cref="T:Jalvavel.Processes.Plm.PartAction.IPartActionContext" />
    /// <seealso cref="T:Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext" />
    public sealed partial class FormGestionAffaireManager : FormStandardManager<FormGestionAffaire>, IPartActionContext, Jalvavel.Processes.Plm.AssemblyAction.IAssemblyActionContext
    {
        private bool loaded;

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool DrawingGridLocked
        {
            // The backing field is initialised to true, so this reports a locked drawing grid
            // until something clears it.
            get { return drawingGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool AssemblyGridLocked
        {
            // Like the drawing flag, the backing field starts as true, so the assembly grid reads
            // as locked from construction.
            get { return assemblyGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool PartGridLocked
        {
            // The backing field starts as true, matching the drawing and assembly flags.
            get { return partGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool PhaseGridLocked
        {
            // Unlike the drawing, assembly and part flags, the backing field has no initializer,
            // so it starts as false and the phase grid reads as unlocked.
            get { return phaseGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool JobGridLocked
        {
            // The backing field has no initializer, so it starts as false.
            get { return jobGridLocked; }
        }

        /// <summary>
        /// Que la grille soit on non vérouillée
        /// </summary>
        public bool JobDetGridLocked
        {
            // The backing field has no initializer, so it starts as false, the same as the phase
            // and job flags.
            get { return jobDetGridLocked; }
        }

        /// <summary>
        /// The fully qualified name fixes this field to the Windows Forms control type.
        /// </summary>
        private System.Windows.Forms.Control activeControl;
        private ProjectManagerMode mode;

        /// <summary>
        /// Obtient le mode d'ouverture du projet
        /// </summary>
        public ProjectManagerMode Mode
        {
            // Only a getter is declared, so outside callers can read the opening mode but cannot
            // change it through this property.
            get { return mode; }
        }

        private const string PathSeparator = "  /  ";
        private const string LabelSeparator = " :  ";
        private const string Ellipsis = "...";
        private bool loading;
        private bool refreshing;
        private TopLevel topLevel;
        private int selectedIndex;

        /// <summary>
        /// This is an explicit interface implementation, so it is reachable only through an
        /// IPartActionContext reference. For every caller it reports no import number, because the
        /// getter always returns null.
        /// </summary>
        int? IPartActionContext.NoImport
        {
            get { return null; }
        }

        private FormProductSelect productSelectForm;
        private bool productSelectOpen = false;
        private Level currentLevel;
        private Level previousLevel;
        private Contract_Table contractTable;
        private Project_Table projectTable;
        private Drawing_Table drawingTable;
        private AssemblyView_Table assemblyViewTable;
        private PartView_Table partViewTable;
        /// <summary>
        /// The explicit null initializers here and below match the default for reference fields;
        /// currentProject, which has no initializer, also starts as null.
        /// </summary>
        private Contract_Row currentContract = null;
        private Project_Row currentProject;
        private Drawing_Row currentDrawing = null;
        private AssemblyView_Row currentAssemblyView = null;
        private PartView_Row currentPartView = null;
        private PartView_Row previousPartView = null;
        private JobDet_Row currentJobDet = null;
        /// <summary>
        /// All seven Element fields are declared in one statement and all start as null.
        /// </summary>
        private Element contractElement, projectElement, drawingElement, assemblyElement, partElement, phaseElement, jobElement;
        private PartView_DefaultValues partViewDefaults;
        private AssemblyView_DefaultValues assemblyViewDefaults;
        /// <summary>
        /// These five filter elements start as null, like the view elements above.
        /// </summary>
        private Element contractFilterElement, projectFilterElement, drawingFilterElement, assemblyFilterElement, partFilterElement;
        private string filterText, sortText;
        private SP_DataGridView activeGrid;
        private bool gridEditing = false;

        private DataSet dataSet;
        private bool dataSetLoaded = false;
        private string lastSearch;
        private bool searchPending = false;
        private bool drawingGridLocked = true;
        private bool assemblyGridLocked = true;
        private bool partGridLocked = true;

        private DbSearchTextBoxColumn searchColumn;

        /// <summary>
        /// The cast on null selects the overload that takes a ButtonItem, which a bare null might
        /// not resolve unambiguously; zero is passed as the second argument.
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
        /// These three lock flags default to false, while the drawing, assembly and part flags are
        /// explicitly set to true.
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
        /// The fully qualified name is required because two imported namespaces each declare a
        /// PreviewControl; the CAD variant is declared the same way below.
        /// </summary>
        private ElnoRa.Graphics.Preview.PreviewControl preview;
        private PreviewState previewState;
        private ValvoNia.UI.Cad.Preview.PreviewControl cadPreview;
        /// <summary>
        /// Because of the using alias, this is the ValvoNia.Cad.Graphics.Options type, not the one
        /// in the imported ElnoRa.Graphics.Options namespace.
        /// </summary>
        private Representation2DOptions representationOptions;
        private RepresentationState representationState;
        /// <summary>
        /// Full qualification avoids the ambiguity between the Timer types in the imported
        /// System.Threading, System.Timers and System.Windows.Forms namespaces.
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
        /// The manager is built from the form's type rather than the manager's own type, so
        /// resource lookups resolve against FormGestionAffaire's resources. Being readonly, it is
        /// created once per instance.
        /// </summary>
        private readonly ComponentResourceManager resources = new ComponentResourceManager(typeof(FormGestionAffaire));

        private bool previewLoaded;
        private bool closingRequested;

        private bool saving;

        /// <summary>
        /// Each background worker here has a like-named bool declared further down, such as
        /// exportWorker and exportRunning.
        /// </summary>
        private BackGroundWorkerForm exportWorker;

        private BackGroundWorkerForm importWorker;

        private BackGroundWorkerForm nestingWorker;

        private BackGroundWorkerForm planningWorker;
        private BackGroundWorkerForm duplicateWorker;

        private MultiThreading multiThreading;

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
        /// As HashSets, the pending collections hold each entity at most once, and ProjectEntity's
        /// equality decides what counts as a duplicate.
        /// </summary>
        private HashSet<ProjectEntity> pendingContracts;

        private HashSet<ProjectEntity> pendingProjects;

        private Part_Table partTable;

        private HashSet<ProjectEntity> pendingDrawings;

        private HashSet<ProjectEntity> pendingAssemblies;
        private HashSet<ProjectEntity> pendingParts;
        private HashSet<ProjectEntity> pendingPhases;

        /// <summary>
        /// With no access modifier, this class member defaults to private, like the neighbouring
        /// sets.
        /// </summary>
        HashSet<ProjectEntity> pendingJobs;

        private Assembly_Table assemblyTable;
        private HashSet<ProjectEntity> pendingJobDets;
        private HashSet<ProjectEntity> pendingStatuses;
        private Drawing_Table drawingLookupTable;
        /// <summary>
        /// Both refresh flags start as false, the same as the default for bool.
        /// </summary>
        private bool refreshPending = false;

        private bool refreshSuspended = false;

        /// <summary>
        /// Removing a handler with -= needs a delegate equal to the one that was added, so
        /// detaching code must pass these stored instances rather than new ones.
        /// </summary>
        private EventHandler contractChangedHandler;

        private EventHandler projectChangedHandler;
        private EventHandler drawingChangedHandler;
        private EventHandler assemblyChangedHandler;
        private EventHandler partChangedHandler;
        private EventHandler phaseChangedHandler;
        /// <summary>
        /// Event arguments of the last MEF action and the last selection action are stored as they
        /// are received, and a separate field holds one MEF action that is still pending.
        /// </summary>
        private MefActionEventArgs lastMefAction;
        private SelectionActionEventArgs lastSelectionAction;
        private MefActionEventArgs pendingMefAction;
    }
}
