using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.ComponentModel;
using System.Threading;

using ValvoNia.Base;
using NormeLin.Base;
using ElnoRa.Data;
using ElnoRa;
using ValvoNia;
using NormeLin;
using Jalvavel.Forms.Data;
using Jalvavel.Processes;
using TeldaRia;

namespace Jalvavel.Forms.Data
{
    public partial class FormStandardManager<T> : UserControlManager<T>
        , SOLVEVAN_SPForms
        , ManagedForm

        where T : FormStandard
    {


        #region Properties
              
        /// <summary>
        /// The sp database.
        /// </summary>
        protected NormeLin.SP_Database SpDatabase;

        /// <summary>
        /// The retour.
        /// </summary>
        protected FormRetour Retour;

        /// <summary>
        /// Gets a value indicating whether this instance is loaded.
        /// </summary>
        /// <value><c>true</c> if this instance is loaded; otherwise, <c>false</c>.</value>
        public bool IsLoaded { get; private set; }
        
        private bool m_IsLoadedFromFile; 
        /// <summary>
        /// The property has no setter, so only code inside this class can change
        /// m_IsLoadedFromFile, and it reads false until that code does.
        /// </summary>
        public bool IsLoadedFromFile { get { return m_IsLoadedFromFile; } }

        /// <summary>
        /// Gets a value indicating whether this instance is updated.
        /// </summary>
        /// <value><c>true</c> if this instance is updated; otherwise, <c>false</c>.</value>
        public bool updated { get; private set; }
        

        #region Thread
        /// <summary>
        /// The threading.
        /// </summary>
        protected ValvoNia.UI.MultiThreading threading;      
        #endregion

        #region Lock
        

        /// <summary>
        /// Subclasses share m_Lock and LockStandard directly, so any code that replaces either one
        /// must keep both in step with the screen's own lock handling.
        /// </summary>
        protected NormeLin.Base.Lock.Lock m_Lock;

        protected NormeLin.Base.Lock.LockStandard LockStandard;


        #endregion


        ElnoRa.ManagedForm _managedFormParent;
        /// <summary>
        /// Gets the managed form parent.
        /// </summary>
        /// <value>The managed form parent.</value>
        public ElnoRa.ManagedForm ManagedFormParent
        {
            // This is read-only from outside, so callers cannot reparent the screen through this
            // property. It returns null until this class assigns _managedFormParent.
            get
            {
                return this._managedFormParent;
            }
        }

        #endregion

        #region Events

        /// <summary>
        /// Occurs when [closed].
        /// </summary>
        public event EventHandler Closed;


        #region SOLVEVAN_SPForms Membres

        /// <summary>
        /// Occurs when [state string changed].
        /// </summary>
        public event StateStringChangedEventHandler StateStringChanged;       
        
        
        //
        // Résumé :
        //     Occurs when asynchrone start progress bar.
        public event StartProgressBarHandler StartProgressBar;

        //
        // Résumé :
        //     Occurs when asynchrone progress end.
        public event EventHandler EndProgressBar;

        //
        // Résumé :
        //     Occurs when asynchrone progress perform step.
        public event EventHandler PerformStep;

        #endregion
        #endregion

        #region Variables

        /// <summary>
        /// These flags all start false, and each reference field below starts null. Code that reads
        /// a list or manager here before the screen has initialised must allow for null.
        /// </summary>
        private bool _loading;
        private ValvoNia.Base.DpiManager _dpiManager;
        private bool _closing;
        private bool _saving;
        private bool _refreshing;
        private bool _hasChanges;
        private List<BindingSource> _bindingSources;
        private ChampObligatoire _champObligatoire;
        private ValvoNia.Base.Enums.Verrou _verrou;
        private bool _verrouChecked;
        private List<DevComponents.DotNetBar.BaseItem> _ribbonItems;
        private List<DevComponents.DotNetBar.BaseItem> _mergedItems;
        private string _formTitle;
        private bool _autoSave;
        private bool _askSave;
        private bool _allowClose;
        private bool _ribbonVisible;
        private bool _ribbonMerged;
        private ElnoRa.RibbonToolPanel _ribbonToolPanel;
        private string _stateString;
        private ValvoNia.Base.Function _function;
        private int _savedWidth;
        private int _savedHeight;
        private int _savedSplitterDistance;
        private bool _layoutRestored;
        private ElnoRa.ManagedForm _ownerManagedForm;
        /// <summary>
        /// The manager's type argument is fixed to SpForm, whatever T this screen uses.
        /// </summary>
        private SpFormManager<SpForm> _spFormManager;

        /// <summary>
        /// This is protected so that subclasses can mark a delete in progress. It starts false for
        /// every new instance.
        /// </summary>
        protected bool deleting = false;

        //
        // Summary:
        //     Represents if the form is in readonly mode.
        protected bool isReadOnly = false;

        //
        // Summary:
        //     Represents if thread loading is active.
        protected bool threadLoadingEnabled = true;
        /// <summary>
        /// Other classes in the same assembly can change the docking mode directly, without going
        /// through this class. It starts at DockMode.None.
        /// </summary>
        internal DockMode dockingMode = DockMode.None;

        private bool hasDbContext;

        FormFullScreenManager _formFullScreenManager;
        private bool _initialized;
        private ControlReadOnlyManager _controlReadOnlyManager;
        private bool _chkLayoutAutosaveRegistred;

        /// <summary>
        /// With no access modifier, this property is private to this class and cannot be seen by
        /// subclasses.
        /// </summary>
        NormeLin.Base.Users.Users_Row UserConnected { get; set; }

        private EventHandler _loadedHandler;
        private System.ComponentModel.ProgressChangedEventHandler _progressChangedHandler;
        private EventHandler _savedHandler;
        private bool _isNew;
        private bool _isModified;
        private bool _isValidating;
        private bool _isCancelling;
        private bool _isLayoutLoaded;
        private bool _isLayoutSaved;
        private bool _isFullScreen;
        private bool _isDocked;
        private bool _isActivated;
        /// <summary>
        /// Each entry pairs an object with a string and a DateTime. The list is null until it is
        /// created.
        /// </summary>
        private List<Tuple<object, string, DateTime>> _changeLog;


        #endregion

    }    
}
