/*
 * Drives the project editing form. The constructor shows, hides, enables and fills the form's
 * controls from Param settings and licensed modules. New builds an unsaved project row, and Open
 * loads an existing one; both then call OnObjectCreated. Both work on projectTable, which comes
 * either from Project_Factory or from the table set through Projecttable. New links the project to
 * a contract in one of three ways: the selected contract, a contract id held in contractId, or a
 * contract found or created from a generated name. Open refreshes a stale row, loads its contract
 * and theoretical weight, and decides whether the phase checkbox can be changed. The selected* ids
 * use -1 to mean nothing is chosen.
 */
using DevComponents.DotNetBar.Controls;
using DevComponents.DotNetBar.SuperGrid;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ElnoRa;
using ElnoRa.Chart.Pie;
using ElnoRa.Data;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Address;
using NormeLin.Base.Project;
using NormeLin.Base.Param;
using NormeLin.Base.Project_Address;
using NormeLin.Base.Project_Contact;
using NormeLin.Base.Project_Fbk_Typ;
using NormeLin.Base.Project_Status_Evol;
using NormeLin.Base.Contract;
using NormeLin.Base.Users;
using NormeLin.Plm;
using NormeLin.Plm.Feedback;
using NormeLin.Plm.Feedback.Feedback_Type;
using NormeLin.Plm.Plan.ProjectProvisionalWeight;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.AssemblyTool;
using NormeLin.Plm.Drawing;
using NormeLin.Plm.PartLog;
using NormeLin.Plm.Work;
using NormeLin.Base.DocLink;
using NormeLin.Plm.SummaryView;
using NormeLin.Base.Equivalence;
using NormeLin.Base.Lock;
using Jalvavel.Forms.Base;
using Jalvavel.Forms.Plm.Nesting;
using Jalvavel.Forms.Data;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe de gestion des ProjectForm.
    /// </summary>
    public partial class FormProjectManager : FormStandardManager<FormProject>, ILockField
	{
		#region Private Data Members
		
        /// <summary>
        /// Table that holds the project being edited. New and Open assign it, either from
        /// Project_Factory or by reusing externalProjectTable.
        /// </summary>
        private Project_Table projectTable;
        /// <summary>
        /// Row being edited. New creates it and adds it to projectTable; Open takes it from the
        /// loaded table or finds it by primary key.
        /// </summary>
        private Project_Row projectRow;
        /// <summary>
        /// In New without contract display, holds the contracts found under the generated name; it
        /// is set to null when a contract is selected. In Open, holds the contract given by the
        /// project's CNT_ID.
        /// </summary>
        private Contract_Table contractTable;
		/// <summary>
		/// Contract row created by New when no contract matches the generated name, cleared when a
		/// contract is selected, and the first contract row in Open.
		/// </summary>
		private Contract_Row contractRow;
        /// <summary>
        /// When not null, New adds the new row to this table and Open searches it before fetching
        /// from the database.
        /// </summary>
        private Project_Table externalProjectTable;
        private Project_Address_Table projectAddressTable;
        private Feedback_Type_Table feedbackTypeTable;
        private Project_Fbk_Typ_Table projectFeedbackTypeTable;
        private FeedbackSchedulingView feedbackSchedulingView;
        /// <summary>
        /// -1 means no contract is chosen; New only reads this when afficheContract is true.
        /// </summary>
        private int selectedContract = -1;
        private int selectedProject = -1;
        /// <summary>
        /// -1 means no customer; any other value is copied into CLI_ID by New.
        /// </summary>
        private int selectedCustomer = -1;
        private int selectedDrawing = -1;
        private int selectedAssembly = -1;
        private int selectedPart = -1;
        /// <summary>
        /// Taken from Param.Contract at construction. When false, New derives the contract from the
        /// project name instead of using a selected id.
        /// </summary>
        private bool afficheContract = Param.Contract;
        private ValvoNia.Base.DpiManager dpiManager = ValvoNia.Base.DpiManager.GetDefault();
        private NormeLin.Base.Address.Address_Table addressTable;
        private ProjectProvisionalWeight_Table provisionalWeightTable;
        private PartLog_Table partLogTable;
        private Users_Table usersTable;
        private Thread loadingThread1;
        private Thread loadingThread2;
        private Thread loadingThread3;
        private Thread loadingThread4;
        private Thread loadingThread5;
        private Thread loadingThread6;
        private int lastIndex = -1;
        private MultiThreading multiThreading;
        private bool isBusy = false;
        private bool phaseLancement;
        private Lock projectLock;
        private Equivalence_Table equivalenceTable;
        private Equivalence_Table secondEquivalenceTable;
        private ValvoNia.Base.TradCombos.ProfileTypeCollection profileTypes;
        private UnitConverter unitConverter;
        private PartTool_Table partToolTable;
        private AssemblyTool_Table assemblyToolTable;
        private DocLink_Table docLinkTable;
        private SummaryView_Table summaryViewTable;
        /// <summary>
        /// Function of the current user tied to the FormProjectComposerManager type, looked up once
        /// in the constructor.
        /// </summary>
        private Function composerFunction;
        /// <summary>
        /// When true, New marks the new project as ProjectTypeStd.Standard.
        /// </summary>
        private bool buildStdProjectOnly;
        private bool fromArchive = false;
        private Project_Contact_Table projectContactTable = null;
        private NormeLin.Base.Contact.Contact_Table contactTable = null;
        /// <summary>
        /// Fallback contract id for New. It is only used when contract display is on and
        /// selectedContract is -1, and it is converted with a default of -1.
        /// </summary>
        private object contractId = null;

        /// <summary>
        /// Event raised when the selected contract has changed.
        /// </summary>
        public event ContractChangedEventHandler ContractChanged;

        private Project_Status_Evol_Table projectStatusEvolTable = null;
        private bool sortApplied = false;
        private ListSortDescriptionCollection savedSorts; // Our "fake" way of remembering sorts.
        /// <summary>
        /// The three pie charts are created with a null argument in the constructor and attached to
        /// their chart controls.
        /// </summary>
        private PieChart profileTypesChart;
        private PieChart lengthsChart;
        private PieChart weightsChart;

		#endregion //Private Data Members
		
		#region Public Data Members

        /// <summary>
        /// Drapeau : sert à indiquer si le champs PRoject_Fbk_Typ (FBK_TYP) dans le FormProjectManager a été modifié 
        /// </summary> 
        private bool flagProjectFeedbackTypeChanged;

        /// <summary>
        /// FormProjectManager.FlagProjectFeedbackTypeChange  Get & private Set Accessor 
        /// </summary> 
        public bool FlagProjectFeedbackTypeChanged
        {
            get { return flagProjectFeedbackTypeChanged; }
            private set { flagProjectFeedbackTypeChanged = value; }
        }

        /// <summary>
        /// Table des projets à utiliser
        /// </summary>
        public Project_Table Projecttable
        {
            // Returns the external table, not projectTable. Setting it before New or Open makes
            // those methods work in the caller's table.
            get
            {
                return externalProjectTable;
            }
            set
            {
                externalProjectTable = value;
            }
        }

        /// <summary>
        /// Get or Set the ID of the selected contract.
        /// </summary>
        public int SelectedContract
        {
            get
            {
                return selectedContract;
            }
            // A value other than -1 takes priority over contractId in New.
            set
            {
                selectedContract = value;
            }
        }

        /// <summary>
        /// Flag contenant l'ID de la company qui est selectionnée
        /// </summary>
        public int SelectedCustomer
        {
            get
            {
                return selectedCustomer;
            }
            set
            {
                selectedCustomer = value;
            }
        }
        /// <summary>
        /// Get or Set the ID of the selected project.
        /// </summary>
        public int SelectedProject
        {
            get
            {
                return selectedProject;
            }
            // Open overwrites this with the COM_ID of the loaded project.
            set
            {
                selectedProject = value;
            }
        }
        /// <summary>
        /// Get or Set the ID of the selected drawing. 
        /// </summary>
        public int SelectedDrawing
        {
            get
            {
                return selectedDrawing;
            }
            set
            {
                selectedDrawing = value;
            }
        }
        /// <summary>
        /// Get or Set the ID of the selected assembly. 
        /// </summary>
        public int SelectedAssembly
        {
            get
            {
                return selectedAssembly;
            }
            set
            {
                selectedAssembly = value;
            }
        }
        /// <summary>
        /// Get or Set the ID of the selected part. 
        /// </summary>
        public int SelectedPart
        {
            get
            {
                return selectedPart;
            }
            set
            {
                selectedPart = value;
            }
        }

        /// <summary>
        /// Get or set the bool value AfficheContract. 
        /// Ce flag permet d'afficher le changement de client qui est associé a un commerciale.
        /// </summary>
        public bool AfficheContract
        {
            get
            {
                return afficheContract;
            }
            // Read by New to choose between the generated-name contract and an explicit contract
            // id.
            set
            {
                afficheContract = value;
            }
        }

        /// <summary>
        /// Phase de lancement : désactive la case de phase à l'ouverture du projet
        /// </summary>
        public bool bPhaseLancement { set { phaseLancement = value; } }

        /// <summary>
        /// Only read by New; false leaves COM_STD at the row's default value.
        /// </summary>
        public bool BuildStdProjectOnly
        {
            get
            {
                return buildStdProjectOnly;
            }

            set
            {
                buildStdProjectOnly = value;
            }
        }

		public bool FromArchive
		{
            get
            {
                return fromArchive;
            }

            set
            {
                fromArchive = value;
            }
        }
		#endregion //Public Data Members
		
		#region Constructors

        /// <summary>
        /// All visibility and enablement choices below are read from Param and ModuleManager once,
        /// when the manager is built.
        /// </summary>
        public FormProjectManager()
        {
            // Init ReadOnly exceptions
            this.SetReadOnlyControlsException(new Control[] { Form.barChartLongueur, Form.barChartProfil, Form.barChartWeight });

            // Init Drawing Flag
            FlagProjectFeedbackTypeChanged = false;

            this.Form.projectAddressControl1.CountryCreationType = typeof(FormCountryManager);
            this.Form.projectAddressControl1.AddressTypeCreationType = typeof(FormAddressTypeManager);
            this.composerFunction = CurrentUser.GetFunctionByType(typeof(FormProjectComposerManager));
            // Ties the multithreading helper to the main tab strip.
            this.multiThreading = new MultiThreading(this.Form.tsPrincipal);
            // The default-unit control is editable only when Param.UniteDefaut is false.
            this.Form.upDefautUnit.Enabled = !Param.UniteDefaut;

            // With mode None, the priority label and input are hidden. With ReadOnly, the input is
            // shown but disabled. Any other mode leaves it visible and editable.
            if (Param.ProdPriorityMode == ProdPriorityMode.None)
            {
                this.Form.lblPriority.Visible = false;
                this.Form.iiPriority.Visible = false;
            }
            else
            {
                if (Param.ProdPriorityMode == ProdPriorityMode.ReadOnly)
                {
                    this.Form.iiPriority.Enabled = false;
                }
            }
            // The scheduling tab and its mode combo are only set up with the ProductionScheduling
            // module. With Param.bPhase the combo lists every PlanProjectType; otherwise it lists
            // only Scheduling and ManualScheduling.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                this.Form.tiPlanification.Visible = true;
                if (Param.bPhase)
                {
                    ((ComboBox)this.Form.cbProjectProductionSchedulingMode).DataSource = TradComboListHelper.GetAllWithTrad<PlanProjectType>();
                }
                else
                {
                    ((ComboBox)this.Form.cbProjectProductionSchedulingMode).DataSource = TradComboListHelper.GetAllWithTrad<PlanProjectType>(PlanProjectType.Scheduling, PlanProjectType.ManualScheduling);
                }
                ((ListControl)this.Form.cbProjectProductionSchedulingMode).DisplayMember = "TRA_LAN";
                ((ListControl)this.Form.cbProjectProductionSchedulingMode).ValueMember = "COM_BOO_PDSCH";
            }
            else
                this.Form.tiPlanification.Visible = false;

            // Display drawing status and status group box 
            this.Form.tiStatus.Visible = ValvoNia.Base.Param.DrawingStatus;
            // The status tab and the status group box share the same DrawingStatus switch.
            this.Form.grpPnlDrawingStatus.Visible = ValvoNia.Base.Param.DrawingStatus;

           
           
            // The designer text of each tree node is passed through the word translation and
            // written back in place.
            this.Form.nodeProfile.Text = Traduction.TradWord(this.Form.nodeProfile.Text);
            this.Form.nodeProfileCat.Text = Traduction.TradWord(this.Form.nodeProfileCat.Text);

            // Init Currents 
            this.unitConverter = new UnitConverter()
            {
                SP_Unite = Param.Unite,
                SP_Nb_Decimale = 2, // La précision du calcul doit se faire à 2 décimal après la virgule, on arondit dans approx
                SP_Type = MeasurementType.Length
            };

            // On cache les colonnes correspondantes à la référence des programme NC 
            // cette colonne est supprimé de la table partTool
            this.Form.dgvPartTool.Columns["WIN_NC_FILNAM"].Visible = false;
            this.Form.dgvPartTool.Columns["WIN_TRT_PRLNAM"].Visible = false;
            this.Form.dgvAssemblyTool.Columns["WAS_TRT_PRLNAM"].Visible = false;
            this.Form.dgvAssemblyTool.Columns["WAS_NC_FILNAM"].Visible = false;

            // The tool grids are display only; users cannot edit cells there.
            this.Form.dgvPartTool.ReadOnly = true;
            this.Form.dgvAssemblyTool.ReadOnly = true;

            // Onglet Adresses
            this.Form.tiAddresses.Visible = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ShippingManagement);
            // The coefficient group follows the same ShippingManagement module check as the
            // addresses tab.
            this.Form.gpCoef.Visible = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ShippingManagement);

            // Changement de l'onglet selectionné : on ouvre le premier onglet
            this.Form.tsSynthese.SelectedTab = this.Form.tiSyntheseProfil;

            // Gestion de l'exécution CLS
            this.Form.lblExcCls.Visible = Param.GestionNormeEN1090;
            // Label and field are shown together, only when EN 1090 handling is on.
            this.Form.dbstbExcCls.Visible = Param.GestionNormeEN1090;

            // Preparation Degree
            this.Form.lblPrepDegree.Visible = Param.PreparationDegreeManagement;
            this.Form.dbstbPrepDegree.Visible = Param.PreparationDegreeManagement;

            this.Form.tbmTheoreticalWeight.SP_Unite = Param.Unite;
            this.Form.tbmTheoreticalWeightSum.SP_Unite = Param.Unite;

            // Gestion du changement du status 
            this.Form.lblStatut.Visible = ValvoNia.Base.Param.DrawingStatus;
            this.Form.cbCOM_CAT.Visible = ValvoNia.Base.Param.DrawingStatus;
            // The COM_CAT combo only gets a data source when drawing status is on; otherwise it
            // stays hidden and unfilled.
            if (ValvoNia.Base.Param.DrawingStatus == true)
            {
                // Init COM_CAT
                DrawingStatusCollection dsc = Param_Factory.GetDrawingStatusCollection();
                ElnoRa.SP_Traduction.TradProjectStatusTypeCollection(dsc, false);
                this.Form.cbCOM_CAT.DataSource = dsc;
            }

            // Package maximum weight and its label are shown only when package management is
            // enabled.
            if (Param.PackageManagement == true)
            {
                this.Form.tbmPkgMaxWgt.Visible = true;
                this.Form.lblPkgMaxWgt.Visible = true;
            }
            else
            {
                this.Form.tbmPkgMaxWgt.Visible = false;
                this.Form.lblPkgMaxWgt.Visible = false;
            }
            // Fill Preparation degree
            if (Param.PreparationDegreeManagement)
            {
                // The preparation degree box is switched to query mode with the enum query; this
                // is only done when the feature is on.
                this.Form.dbstbPrepDegree.Requete = NormeLin.Base.EnumTable.Enum_Factory.GetPrepDegreeEnumQuery(true);
                this.Form.dbstbPrepDegree.ModeRequete = true;
                this.Form.dbstbPrepDegree.GetValRequete = true;
            }

            //Init charts
            this.profileTypesChart = new PieChart(null);
            // Each chart control receives its chart with false as the second argument. The fields
            // keep references to the charts.
            this.Form.profileTypesChartControl.SetChart(this.profileTypesChart, false);
            this.lengthsChart = new PieChart(null);
            this.Form.lengthsChartControl.SetChart(this.lengthsChart, false);
            this.weightsChart = new PieChart(null);
            this.Form.weightsChartControl.SetChart(this.weightsChart, false);
            // The chained assignment gives the product weight label and box the same visibility,
            // taken from GestionProduit.
            this.Form.lblPoidsPrd.Visible = this.Form.tbmPoidsPrd.Visible = Param.GestionProduit;

			((ComboBox)this.Form.cboStdProject).DataSource = TradComboListHelper.GetAllWithTrad<ProjectTypeStd>();
		}

		#endregion //Constructors
		
        #region Methods

        /// <summary>
        /// Selecting tab 0 after base.Initialize means the first main tab is the last selection
        /// made here.
        /// </summary>
        protected override void Initialize()
        {
            base.Initialize();

            // Open the information tab by default
            this.Form.tsPrincipal.SelectedTabIndex = 0;
        }
		
		/// <summary>
		/// Builds an unsaved project named from nom. Example without contract display: nom "A" and
		/// company ID 5 give the contract name "AProject5". If that name is longer than
		/// CNT_NAM_LENGTH, it is truncated and looked up again. No match creates a contract row;
		/// exactly one match reuses its CNT_ID; more matches leave CNT_ID unset.
		/// </summary>
		protected override void New(string nom)
        {
            // Create new project
            if (this.externalProjectTable == null)
            {
                // Without an external table, a table is fetched with id -1. It supplies the schema
                // for the new row and holds it.
                this.projectTable = Project_Factory.GetById(-1, null, false, false);
            }
            else
            {
                this.projectTable = externalProjectTable;
            }

            // The row only takes the table's schema here; it joins the table at NewRow below,
            // after all fields are set.
            this.projectRow = new Project_Row(this.projectTable.GetTable());
            string conName;
            // without contract display, a default contract is created or reused for the project
            if (!afficheContract)
            {
                // we create a new contract, and we associate them to the project
                conName = nom + "Project" + CurrentCompany.ID.ToString();
                this.contractTable = Contract_Factory.GetByNam(conName);
                if (conName.Length > this.contractTable.CNT_NAM_LENGTH)
                {
                    conName = conName.SP_Substring(0, this.contractTable.CNT_NAM_LENGTH);
                    this.contractTable = Contract_Factory.GetByNam(conName);
                }

                if (this.contractTable.Count == 0)
                {
                    this.contractRow = new Contract_Row(this.contractTable.GetTable());
                    conName = conName.SP_Substring(0, this.contractTable.CNT_NAM_LENGTH);
                    this.contractRow.CNT_NAM = conName;
                    contractTable.NewRow(this.contractRow);
                    // Subscribes ProjectRow_SPRowInsertInDatabase to the contract table's
                    // after-insert event, so it runs once the new contract reaches the database.
                    contractTable.OnAfterInsertRowInDatabase += ProjectRow_SPRowInsertInDatabase;
                }
                else if (this.contractTable.Count == 1) //In the case, we find a contract with default name. We assegned it to the current project  
                {
                    // The match found for the generated name is reused, so projects with the same
                    // name in the same company share one contract.
                    this.projectRow.CNT_ID = this.contractTable.GetFirst().CNT_ID;
                }
            }
            else
            {
                // A contract ID has been selected, we set it
                if (this.selectedContract != -1)
                {
                    // A selected contract wins over everything else. The contract fields are
                    // cleared so no contract is created or carried over from earlier.
                    this.projectRow.CNT_ID = this.selectedContract;
                    this.contractTable = null;
                    this.contractRow = null;
                }
                else
                {
                    // A contract id has been sent, we set it
                    if (contractId != null)
                    {
                        // A contractId that cannot be converted gives -1 as CNT_ID.
                        this.projectRow.CNT_ID = ObjectExtensions.ToInt32(contractId, -1);
                    }
                }
            }
            // Truncation happens after the contract name was built, so the contract name comes
            // from the full nom while COM_NAM fits COM_NAM_LENGTH.
            nom = nom.SP_Substring(0, this.projectTable.COM_NAM_LENGTH);

            // New projects take the global unit setting, stored as its integer value.
            this.projectRow.COM_UNI = (int)Param.Unite;
            // The project is linked to the signed in company
            this.projectRow.CPY_ID = CurrentCompany.ID;
            this.projectRow.COM_NAM = nom;
            // Assignemnt of a material
            this.projectRow.MAT_ID = AssignmentFunctions.SetValeur(Param.DefNuance, this.projectRow.MAT_ID, Param.DefNuance > 0);
            // Assignment of treatment 
            this.projectRow.TRT_ID = AssignmentFunctions.SetValeur(Param.DefTrt, this.projectRow.TRT_ID, Param.DefTrt > 0);
            // Assignment of finishing
            this.projectRow.PNT_ID = AssignmentFunctions.SetValeur(Param.DefFinition, this.projectRow.PNT_ID, Param.DefFinition > 0);

            // Customer is only preset when one was selected; otherwise CLI_ID keeps the row's
            // default.
            if (SelectedCustomer != -1)
            {
                this.projectRow.CLI_ID = SelectedCustomer;
            }
            if (buildStdProjectOnly)
            {
                this.projectRow.COM_STD = ProjectTypeStd.Standard;
            }

            // The planning management level is copied from Param only when the scheduling module
            // is present.
            if (ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                this.projectRow.COM_PLAN_MGT_LVL = Param.PlanProjectType;
            }
            // The row is added only after every default is set, and OnObjectCreated runs after
            // that.
            projectTable.NewRow(projectRow);
            OnObjectCreated();
        }
		
		/// <summary>
		/// Convert.ToInt32 throws if the key is not numeric. With an external table, a row that is
		/// missing there is loaded from the database into a new table, which replaces the external
		/// table for this session. A row that is found but stale is refreshed in place.
		/// </summary>
		protected override void Open(string key)
        {
            // Open project
            if (this.externalProjectTable == null)
            {
                this.projectTable = Project_Factory.GetById(Convert.ToInt32(key), null, false, false);
                // The key is a primary key, so the first row of the fetched table is the project.
                this.projectRow = this.projectTable.GetFirst();
            }
            else
            {
                this.projectTable = externalProjectTable;
                this.projectRow = this.projectTable.FindPrimaryKey(Convert.ToInt32(key));
                if (this.projectRow == null)
                {
                    this.projectTable = Project_Factory.GetById(Convert.ToInt32(key), null, false, false);
                    this.projectRow = this.projectTable.GetFirst();
                }
                else if (!this.projectRow.IsUpToDate())
                {
                    // The row is only refreshed when IsUpToDate reports it stale; fresh rows are
                    // left untouched.
                    this.projectRow.UpdateRow(true);
                }
            }

            // The id is taken from the loaded row rather than from key, so the selected id follows
            // the row actually found.
            this.SelectedProject = Convert.ToInt32(this.projectRow.COM_ID.ToString());

            // Chargement du contrat du projet
            this.contractTable = Contract_Factory.GetById(Convert.ToInt32(this.projectRow.CNT_ID));
            // contractTable and contractRow are loaded before f_ContractChanged runs below.
            this.contractRow = this.contractTable.GetFirst();

            // Calcul du poids théorique
            this.Form.tbmTheoreticalWeightSum.SP_Val = NormeLin.Plm.Drawing.Drawing_Factory.GetTheoreticalWeightForProject(SelectedProject);
            f_ContractChanged();

			// A launch phase disables the phase checkbox outright. Otherwise, when phase
			// management is on and COM_BOO_PHASE is 1, the checkbox stays enabled only while the
			// project has no launch phase. In every other case its state is left as it was.
			if (this.phaseLancement)
			{
                this.Form.chbPhase.Enabled = false;
			}
			else if (Param.bPhase && Convert.ToInt32(projectRow.COM_BOO_PHASE)==1)
			{
                this.Form.chbPhase.Enabled = !Project_Factory.bHavePhaseLancement( Convert.ToInt32(projectRow.COM_ID));
            }

            // Called last, after the project, contract, weight and phase state are all loaded.
            OnObjectCreated();
        }
		#endregion //Methods

		
    }
}
