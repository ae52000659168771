using System.Data;
using System.Collections.Generic;
using System.Drawing;

using Jalvavel.Forms.Data;
using ElnoRa.Data;
using ElnoRa.Data.Alridex;
using ElnoRa.Data.Alridex.LayoutGamme;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.Base.Module;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Lock;
using NormeLin.Base.Link;

using NormeLin.Plm.WorkstationView;

using NormeLin.Plm.WsCutParamset;
using NormeLin.Plm.WsUnloadingZone;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.WsParamParamset;
using NormeLin.Plm.WsTreatmentCnw;
using NormeLin.Plm.WsPaintingCnw;
using NormeLin.Plm.WsWeldingTime;
using NormeLin.Plm.WsBench;
using NormeLin.Plm.WsLink;
using NormeLin.Base.Material;
using NormeLin.Base.Treatment;
using NormeLin.Base.Painting;
using NormeLin.Base.Material_Typ;
using NormeLin.Plm.WsParamView;
using NormeLin.Plm.Trad_Ws_Alr;
using ElnoRa;
using NormeLin.Plm.WsMacro;
using NormeLin.Plm.WsParam_Profile;

using ValvoNia.Base.WorkstationType;
using Jalvavel.Processes.Plm;
using ValvoNia.Base.Enums;
using Jalvavel.Processes.Plm.Cnc;
using NormeLin.Base.Location;
using NormeLin.Plm.Ws_Storage;
using DevComponents.DotNetBar.Controls;
using NormeLin.Base.PlateBizLen;
using NormeLin.Plm.WsPlateBizLenExcl;
using NormeLin.Plm.WsPlateGap;
using DataGridView = System.Windows.Forms.DataGridView;

using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.RabbitMQ.Model.Feedback;
using System.Threading.Tasks;
using System.Threading;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Classe class du formulaire des workstations
    /// </summary>
    public partial class FormWorkstationManager : FormStandardManager<FormWorkstation>
    {
		//------------------------------------------------------------- Variables ---------------------------------------------------------------
        /// <see cref="DpiManager"/>
        private DpiManager m_dpiManager = null;
		
		private RscEditorApplicationProxy m_rscEditorProxy = null;
		
        /// <summary>
        /// Gère les dll de code posant
        /// </summary>
        private CncDllLoader m_cncDllLoader;
        /// <summary>
        /// Fait le lien entre une colonne et un paramètre de la table paramviewText
        /// </summary>
        private Link_Table m_linkTable;
        /// <summary>
        /// DataTable des workstations
        /// </summary>
        private WorkstationViewTable m_workstationTable = null;
        /// <summary>
        /// Point glissé lors du MouseMove
        /// </summary>
        private Point m_dragPoint = Point.Empty;
        /// <summary>
        /// ImageList des workstations
        /// </summary>
        private ImageList m_workstationImages = new ImageList();

        //----- Table Fille FR -----//

        /// <summary>
        /// Description
        /// </summary>
        private PropertyExplorer<WsParamView_Row> m_paramExplorer;
        /// <summary>
        /// Table des codes de coupes
        /// </summary>
        private WsCutParamset_Table m_wsCutParamsetTable = null;
        /// <summary>
        /// Table des codes de déchargement
        /// </summary>
        private WsUnloadingZone_Table m_wsUnloadingZoneTable = null;
        /// <summary>
        /// Table des codes de perçage
        /// </summary>
        private WsHoleParamset_Table m_wsHoleParamsetTable = null;
        /// <summary>
        /// Table des Paramséts de la machine 
        /// </summary>
        private WsParamParamset_Table m_wsParamParamsetTable = null;
        /// <summary>
        /// Table des codes de traitements
        /// </summary>
        private WsTreatmentCnw_Table m_wsTreatmentCnwTable = null;
        /// <summary>
        /// Table des codes de peinture
        /// </summary>
        private WsPaintingCnw_Table m_wsPaintingCnwTable = null;
        /// <summary>
        /// Table des codes des postes de soudure 
        /// </summary>
        private WsWeldingTime_Table m_wsWeldingTimeTable = null;
        /// <summary>
        /// Table des bancs de la machine 
        /// </summary>
        private WsBench_Table m_wsBenchTable = null;
        /// <summary>
        /// Table des Liens
        /// </summary>
        private WsLink_Table m_wsLinkTable = null;
        /// <summary>
        /// Table des matières
        /// </summary>
        private Material_Table m_materialTable = null;
        /// <summary>
        /// Table des traitements
        /// </summary>
        private Treatment_Table m_treatmentTable = null;
        /// <summary>
        /// Table des peintures
        /// </summary>
        private Painting_Table m_paintingTable = null;
        /// <summary>
        /// Table des typolgoies de matieres
        /// </summary>
        private Material_Typ_Table m_materialTypTable = null;
        /// <summary>
        /// Table des alarmes traduites pour la machine 
        /// </summary>
        private Trad_Ws_Alr_Table m_tradWsAlrTable = null;
        /// <summary>
        /// Table des paramètres de workstation
        /// </summary>
        private WsParamView_Table m_wsParamViewTable = null;
        /// <summary>
        /// Table des workstation pleines
        /// </summary>
        private WorkstationViewTable m_workstationTableEnter = null;
        /// <summary>
        /// Workstations courante en edition
        /// </summary>
        private WorkstationViewRow m_currentWorkstation = null;
        /// <summary>
        /// Table des macros
        /// </summary>
        private WsMacroViewInfo_Table m_wsMacroTable = null;
        /// <summary>
        /// Tableau des type de workstation au format célibataire ou départemental enfin cmoe on le souhaite
        /// </summary>
        private WorkstationTypeCollection m_workstationTypes = null;
        /// <summary>
        /// Constante numérique correspondant à l'onglet général correspondant
        /// </summary>
        private string m_generalTabKey;
        /// <summary>
        /// Function qui remplace le GetAll des workstation
        /// </summary>
        private Function m_getAllFunction = null;
        /// <summary>
        /// Mode sous lequel est rentré le management des postes
        /// </summary>
        private FormWorkstationMode m_formMode;
        /// <summary>
        /// Mode workflow pour la gestion des material flow dans les zones
        /// </summary>
        private WorkflowMode m_workflowMode;

        /// <summary>
        /// Table des lieux trié pour les droits
        /// </summary>
        private DataTable m_siteRight;

        /// <summary>
        /// table d'alias de workstation
        /// </summary>
        private DbSearchTextBoxColumn m_wsAliasSearchColumn;

        /// <summary>
        /// colonne d'alias de workstation
        /// </summary>
        private DataGridViewTextBoxColumn m_wsAliasColumn;

        /// <summary>
        /// table du profil de parametre de decoupe
        /// </summary>
        private WsParam_Profile_Table m_wsParamProfileTable = null;

        /// <summary>
        /// variable pour savoir si on ajout des cnw du tableau typ_cnw_grp dans le tableau des paramset du poste en cours d'édition
        /// </summary>
        private bool m_addTypCnwGrp = false;
        /// <summary>
        /// Table des magasins possibles pour poubelles interne
        /// </summary>
        private Location_Table m_trashLocationTable = null;
        /// <summary>
        /// Table des magasins utilisé dans cn workstation
        /// </summary>
        private Ws_Storage_Table m_wsStorageTable = null;

        /// <summary>
        /// Defini si on peut ajouter des inserts dynamiquement
        /// </summary>
        private DataGridViewCheckBoxXColumn m_dynamicInsertColumn;

        /// <summary>
        /// Liste des businessLenght, dont l'index statique = l'uidKey
        /// </summary>
        private PlateBizLenList m_plateBizLenList;

        /// <summary>
        /// Table des businessLenght
        /// </summary>
        private PlateBizLen_Table m_plateBizLenTable;
        /// <summary>
        /// Table des exclusions de businessLenght
        /// </summary>
        private WsPlateBizLenExcl_Table m_wsPlateBizLenExclTable;

        /// <summary>
        /// Tableau pour l'ecart entre les plaques en coupe laser
        /// </summary>
        private WsPlateGap_Table m_wsPlateGapTable;
        /// <summary>
        /// Enregistrement de la table des ecarts entre les plaques en coupe laser sans les lignes en AddNew
        /// </summary>
        private WsPlateGap_Table m_wsPlateGapSavedTable;

        /// <summary>
        /// Act Cut editor
        /// </summary>
        

        private bool m_actcutEditorActive;

        private bool m_actcutEditorActive3D;

        /// <summary>
        /// Act Cut editor 3D
        /// </summary>
        

        private bool m_hasPlateNesting;

        /// <summary>
        /// Active le bouton pour pouvoir ouvrir l'editeur de ressource 2.0
        /// </summary>
        

        private bool m_has3DCuttingRight;
        /// <summary>
        /// Active le bouton pour pouvoir ouvrir l'editeur de ressource 3D
        /// </summary>
        

        private bool m_rscEditor3DEnabled;

        /// <summary>
        /// Log type de configuration pour machine
        /// </summary>
        private Dictionary<FeedBackLogTypeConfig.LogTypeConfig, LogTypeConfigInit> m_logTypeConfigs;
        /// <summary>
        /// colonne dchamp lid_machine de la table material 
        /// </summary>
        private DbSearchTextBoxColumn m_lidMachineColumn;

        /// <summary>
        /// colonne dchamp lid_machine de la table material 
        /// </summary>
        private DbSearchTextBoxColumn m_lidMachineColumn2;

        /// <summary>
        /// Tache pour gerer le scenario de transfert de droit
        /// </summary>
        private Task m_rightTransferTask = null;

        /// <summary>
        /// La source qui notifiera l'interruption du scenario de transfert de droit
        /// </summary>
        private CancellationTokenSource m_rightTransferCancelSource = null;

        /// <summary>
        /// Le jeton d'interruption du scenario de transfert de droit
        /// </summary>
        private CancellationToken m_rightTransferCancelToken;

        //Onglet Profil//
        /// <summary>
        /// Colonne qui accueil les catégories de profil du poste avec la possiblité de sélectionner soit une ligne ou bien un tableau
        /// </summary>
        private SPProfileCategoryColumn m_profileCategoryColumn;
        /// <summary>
        /// Colonne qui contient les catégories du profil a traduire
        /// </summary>
        private ElnoRa.SP_TextBoxDataGridViewColumn m_profileCategoryTradColumn;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn1;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn2;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn3;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn4;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn5;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn6;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn7;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn8;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn9;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn10;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn11;
        /// <summary>
        /// Colonnes pour le mésurage des découpes
        /// </summary>
        private SPTextBoxMesureColumn m_cutMeasureColumn12;
        /// <summary>
        /// Colonne pour le type du dechet ou chute
        /// </summary>
        private DataGridViewComboBoxExColumn m_remnantTypeColumn;
        /// <summary>
        /// Colonne pour definir l'epaisseur maximum d'une plaque pouvant etre utilisé pour la chute/dechet
        /// </summary>
        private NullableIntegerInputColumn m_remnantMaxThicknessColumn;

        /// <summary>
        /// Gets Workstation View Table
        /// </summary>
        public WorkstationViewTable WorkstationViewTableEnter
        {
            get
            {
                return m_workstationTableEnter;
            }
            set
            {
                m_workstationTableEnter = value;
            }
        }

        /// <summary>
        /// table des droits en site et site department
        /// </summary>
        public DataTable SiteRight
        {
            get
            {
                return m_siteRight;
            }
            set
            {
                m_siteRight = value;
            }
        }

        /// <summary>
        /// Workflow mode machine
        /// </summary>
        public WorkflowMode WorkflowMode
        {
            get { return m_workflowMode; }
            set { m_workflowMode = value; }
        }



        #region Constructeur, initialisation FormWorkstationManager
        /// <see cref="FormWorkstationManager" />
        public FormWorkstationManager()
            : this(FormWorkstationMode.Workstation)
        {
        }

        /// <summary>
        /// -1 means no row has been selected yet.
        /// </summary>
        private int m_previousIndex = -1;
        /// <summary>
        /// Stays true until the first load has completed, so first-load work can be told apart from
        /// later reloads.
        /// </summary>
        private bool m_firstLoad = true;
        /// <summary>
        /// A set, so an id marked changed twice is stored only once.
        /// </summary>
        private HashSet<int> m_changedIds = new HashSet<int>();

        /// <see cref="Jalvavel.Forms.Data.FormStandardManager`1" />
        public FormWorkstationManager(FormWorkstationMode mode)
        {
            // The plate gap grid gets its context menu before anything else is set up.
            Form.dgvPlateGap.SP_ContextMenuBar = Form.cmbPlateGap;
            Form.dgvPlateGap.SP_ContextMenuName = "a93000";

            // The DPI manager and the CNC driver loader must exist before the combo boxes below
            // are bound, and the alias column widths later rely on the DPI manager.
            m_dpiManager = DpiManager.GetDefault();
            // The loader supplies both the post-processor and transmission driver lists. These are
            // bound once here, so the lists do not refresh while the screen stays open.
            m_cncDllLoader = new CncDllLoader(true);

            // Assigning a DataSource selects the first driver in the list. A new record starts
            // with that driver unless the value is overwritten on load.
            Form.cbDllPostpro.DataSource = m_cncDllLoader.GetPostProDllList();
            Form.cbDllTrans.DataSource = m_cncDllLoader.GetTransmissionDllList();
            // The mode is kept because later steps, such as the paramset import button and the
            // site creation check, branch on it after construction.
            m_formMode = mode;
            // Each non-workstation mode reads m_workstationTypes[0] for the icon, so the type
            // collection for that mode must hold at least one entry. In workstation mode the
            // default icon and title of the form are kept.
            switch (mode)
            {
                case FormWorkstationMode.Site:
                    m_workstationTypes = WorkstationTypeCollection.GetAllSite();
                    Form.Icon = m_workstationTypes[0].Icon16;
                    Form.Titre = "a92502";
                    Form.lblCle1.Text = "a92502";
                    Form.ecCle1.Titre = "a92502";
                    // The translation context differs per mode (1 site, 2 department, 3 stock), so
                    // the same key control translates its values in the matching context.
                    Form.ecCle1.TradContext = 1;
                    break;
                case FormWorkstationMode.Departement:
                    m_workstationTypes = WorkstationTypeCollection.GetAllDepartement();
                    Form.Icon = m_workstationTypes[0].Icon16;
                    Form.Titre = "a92507";
                    Form.lblCle1.Text = "a92507";
                    Form.ecCle1.Titre = "a92507";
                    Form.ecCle1.TradContext = 2;
                    break;
                case FormWorkstationMode.Stock:
                    m_workstationTypes = WorkstationTypeCollection.GetAllStock();
                    Form.Icon = m_workstationTypes[0].Icon16;
                    Form.Titre = "a92583";
                    Form.lblCle1.Text = "a92583";
                    Form.ecCle1.Titre = "a92583";
                    Form.ecCle1.TradContext = 3;
                    break;
                case FormWorkstationMode.Workstation:
                    // Workstation mode lists every type except end workstations, so they cannot be
                    // chosen in this screen.
                    m_workstationTypes = WorkstationTypeCollection.GetAllWithoutEndWs();
                    break;
            }
            // Paramset import applies to machines only, so sites, departments and stock areas
            // never show the button.
            Form.btnImportParamset.Visible = m_formMode == FormWorkstationMode.Workstation;
            ChampObligatoire(new Control[] { Form.tbName, Form.dgvWsTreatmentParamset, Form.dgvWsPaintingParamset });

            // Clearing the selection keeps a type from being preselected before a record is loaded
            // or created.
            Form.cbSelectType.SelectedIndex = -1;

            Form.cbSelectType.Images = m_workstationImages;
          

            // Traduction des libellés des types de workstation
            SP_Traduction.TradWorkstationTypeCollection(m_workstationTypes);
            // The labels are translated before binding, so the type combo shows translated text
            // from the first display.
            Form.bsWorkstationTypeCollection.DataSource = m_workstationTypes;

            Form.dbstbExport.SetUserControlCreationParameter(1, true);

            // --- Paramètres de la workstation
            m_paramExplorer = new PropertyExplorer<WsParamView_Row>
            {
                Name = "a92589",
                Text = "a92589",
                LicenseKey = "a92598",
                Location = new Point(15, 15),
                Size = DpiManager.GetDefault().Get(new Size(660, 230)),
                Dock = DockStyle.Left
            };
            // The lock is keyed on this form's name, so two users cannot edit the same resource
            // record at once.
            LockStandard = new LockStandard(Form.Name, "a92393");

            // Module and licence checks are read once at construction. A licence change only takes
            // effect after the form is reopened.
            var hasProductionModule = ModuleManager.Manager.HaveModule(Features.ProductionManager);
            var hasPlateNestingModule = ModuleManager.Manager.HaveModule(Features.PlateNesting);
            m_has3DCuttingRight = VelviLor.Manager.HaveAutorisation(Features._3DCutting);
            // Without the production module, the CNC group and all production fields below are
            // hidden together.
            Form.gpCnc.Visible = hasProductionModule;
            Form.lblTypeSuivi.Visible = Form.dbstbTypeSuivi.Visible = hasProductionModule;
            Form.lblExport.Visible = Form.dbstbExport.Visible = hasProductionModule;
            Form.lblWsAlias.Visible = Form.dbstbWsAlias.Visible = hasProductionModule;
            Form.lblEnd.Visible = Form.chbEnd.Visible = hasProductionModule;
            Form.lblCuttingSheet.Visible = Form.chbCuttingSheet.Visible = hasProductionModule;
            // The export tab needs both the production module and the multi-export parameter.
            // Either one alone keeps the tab hidden.
            Form.tiExport.Visible = hasProductionModule && Param.GestionWsMultiExport;
            Form.chbEndCtl.Visible = Form.lblEndCtl.Visible = hasProductionModule;
            Form.chbBundle.Visible = Form.lblBundle.Visible = hasProductionModule;
            // The business length tab is always hidden at this point, whatever the modules.
            Form.tiPlateBizLen.Visible = false;

            // The resource editor button depends on the detected nesting engine version, and only
            // one of the two buttons is configured. In both branches it is shown with plate
            // nesting or 3D cutting, but enabled only with the 3D cutting right. A plate nesting
            // user without that right sees a disabled button.
            if(ActcutManager.DetectedVersion == ActcutVersion.Von2000)
            {
                Form.btn3DRscEditor.Visible = hasPlateNestingModule || m_has3DCuttingRight;
                Form.btn3DRscEditor.Enabled = m_has3DCuttingRight;
            }
            else
            {
                Form.btnRscEditor.Visible = hasPlateNestingModule || m_has3DCuttingRight;
                Form.btnRscEditor.Enabled = m_has3DCuttingRight;
            }

            Form.btnCompare.Visible = hasPlateNestingModule;
            // Compare and snapshot extraction start disabled even when visible. They only become
            // usable through a later state change.
            Form.btnCompare.Enabled = false;
            Form.btnDDDExtractSnap.Visible = hasPlateNestingModule;
            Form.btnDDDExtractSnap.Enabled = false;
            
            // A new screen starts as not contracted out, so the contractor company field stays
            // locked and detailed feedback cannot be set.
            Form.chbContractor.Checked = false;
            Form.dbstbContractorCompany.Enabled = false;
            Form.chbFbkDet.Enabled = false;

            // Licence/Module
            if (!ModuleManager.Manager.HaveModule(Features.ProductionScheduling))
            {
                Form.lblOrdonnancement.Visible = false;
                Form.chbOrdonnancement.Visible = false;
            }
            // The handler runs only once the window handle exists. Work that needs a real window
            // belongs there, not in this constructor.
            Form.HandleCreated += Form_HandleCreated;

            // Reading the detected engine version can throw ActcutNotFoundException when the
            // engine is absent. In that case the error is logged, the cut machine button keeps its
            // designer visibility, and m_hasPlateNesting stays false even if the module is
            // licensed.
            try
            {
                Form.btnCutMachine.Visible = hasPlateNestingModule && ActcutManager.DetectedVersion == ActcutVersion.Von2000;
                m_hasPlateNesting = hasPlateNestingModule;
            }
            catch (ActcutNotFoundException e)
            {
                Log.WriteLog(e, "a92409", "a96041", false);
            }
            // The cut machine button is disabled in every case at construction, whatever its
            // visibility.
            Form.btnCutMachine.Enabled = false;

            // Ajout de la column alias de workstation
            m_wsAliasSearchColumn = new DbSearchTextBoxColumn
            {
                DataPropertyName = "a96009",
                Name = "a96016",
                HeaderText = Traduction.TradWord("a96099"),
                ChampAffiche = "a96064",
                ChampCle = "a96009",
                Table = "a96163",
                ModeRequete = true,
                AutoCreation = false
            };
            // The designer width is given at 96 DPI and scaled here, so the column keeps its
            // proportion on high-DPI screens.
            m_wsAliasSearchColumn.Width = m_dpiManager.GetX(m_wsAliasSearchColumn.Width);
            // The alias search column is added before the free-text alias column, which fixes
            // their order in the export grid.
            Form.dgvExport.Columns.Add(m_wsAliasSearchColumn);
            #region Ajout des colonnes du format des paramset
            // Ajout colonne traduction pour catégorie du profile
            m_profileCategoryTradColumn = (SP_TextBoxDataGridViewColumn)Form.dgvParamProfile.Columns["a96146"];


            // Ajout colonne catégorie du profile
            m_profileCategoryColumn = (SPProfileCategoryColumn)Form.dgvParamProfile.Columns["a96168"];


            // Ajout colonnes des mésurage de découpe
            m_cutMeasureColumn1 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a96251"];

            m_cutMeasureColumn2 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a96219"];

            m_cutMeasureColumn3 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95803"];

            m_cutMeasureColumn4 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95867"];

            m_cutMeasureColumn5 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95919"];

            m_cutMeasureColumn6 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95971"];

            m_cutMeasureColumn7 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95963"];

            m_cutMeasureColumn8 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95547"];

            m_cutMeasureColumn9 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95515"];

            m_cutMeasureColumn10 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95611"];

            m_cutMeasureColumn11 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a95653"];

            m_cutMeasureColumn12 = (SPTextBoxMesureColumn)Form.dgvParamProfile.Columns["a72714"];

            // Positions are translated before they are bound, because a DropDownList column shows
            // DisplayMember as it stands.
            RemnantPositionCollection remnantPositions = RemnantPositionCollection.GetAll();
            remnantPositions.DoTrad();
            // DropDownList allows only listed remnant positions, so the cell value always matches
            // ValueMember of an entry or stays empty.
            m_remnantTypeColumn = new DataGridViewComboBoxExColumn()
            {
                DataPropertyName = "a72779",
                Name = "a72779",
                DataSource = remnantPositions,
                ValueMember = "a72568",
                DisplayMember = "a72574",
                SortMode = DataGridViewColumnSortMode.Automatic,
                HeaderText = "a72519",
                DropDownStyle = ComboBoxStyle.DropDownList,
                Width = 120
            };
            Form.dgvParamProfile.Columns.Add(m_remnantTypeColumn);

            // The nullable integer column lets the maximum thickness stay empty, so no limit is
            // stored rather than a zero.
            m_remnantMaxThicknessColumn = new NullableIntegerInputColumn()
            {
                DataPropertyName = "a72525",
                HeaderText = "a72611",
                Name = "a72627",
                Width = 120,
            };
            Form.dgvParamProfile.Columns.Add(m_remnantMaxThicknessColumn);
            #endregion

            // Ajout de la column alias de workstation
            m_wsAliasColumn = new DataGridViewTextBoxColumn
            {
                DataPropertyName = "a72605",
                Name = "a72067",
                HeaderText = Traduction.TradWord("a72092"),
                Width = m_dpiManager.GetX(250)
            };
            Form.dgvExport.Columns.Add(m_wsAliasColumn);
            #region Tab personnalisé
            // With the production module missing, the end checkbox is hidden. It is forced
            // unchecked so a hidden value cannot remain set.
            if (!Form.chbEnd.Visible)
            {
                Form.chbEnd.Checked = false;
            }

            // The general tab is selected explicitly, so the form never opens on a tab that a
            // module check has hidden.
            Form.tsGeneral.SelectedTab = Form.tiGeneral;
            Form.dbstbRubric.UserControlCreationType = typeof (Jalvavel.Forms.Base.FormRubricManager);

            // Scaling runs after the remnant columns are added, so those columns are resized along
            // with the designer ones.
            Form.dgvParamProfile.ScaleCoumnsAndRows();

            CreatecmMacColumn();
            #endregion

            // The macros grid gets its context menu last, after the rest of the setup.
            Form.dgvMacros.SP_ContextMenuBar = form.ctxMenuBarMacros;
            Form.dgvMacros.SP_ContextMenuName = "a72190";
        }
        #endregion

        #region Gestion des événements du formulaire
        /// <see cref="this.FormStandardManager`1.BeforeOpenAndNew" />
        protected override void BeforeOpenAndNew()
        {
            // The base preparation runs first, so the creation flag and key values are set before
            // the site check reads them.
            base.BeforeOpenAndNew();

            // Only sites are checked before creation. Departments, stock areas and workstations
            // skip this guard.
            if (m_formMode == FormWorkstationMode.Site)
            {
                if (bEnCreation)
                {
                    // A key that does not convert gives 0, which is then passed to the site check
                    // as it stands.
                    int siteId = Form.ecCle0.ValeurCleInt.ToInt32(0);
                    if (!CanCreateSite(siteId))
                    {
                        // The warning is shown before the exception, so the user learns why
                        // creation stopped.
                        ElnoRa.MessageBox.Show(Traduction.TradWord("a75550"), Traduction.TradWord("a75584"), SP_Message_Image.Warning);
                        // CancelNewException aborts the new record. The resets below are then
                        // skipped for that attempt.
                        throw new CancelNewException("");
                    }
                }
            }
            // Drag and drop and the tooling lists are re-enabled on every open or new, as a
            // previous record may have left them locked.
            Form.lvTooling.AllowDrop = true;
            Form.lvWorkstationTooling.AllowDrop = true;
            Form.lvTooling.Enabled = true;
            Form.lvWorkstationTooling.Enabled = true;
            Form.dgvParamProfile.Enabled = true;
            // Both panels are hidden on each open or new, so a panel from the previous record does
            // not stay shown before the new one is evaluated.
            Form.pnlTelsazoIp.Visible = false;
            Form.pnlTelsazo.Visible = false;

            // The editor flag is cleared for each record, so editor state from the previous record
            // is not carried over.
            m_actcutEditorActive = false;
        }
        #endregion
    }
}
