using System.Windows.Forms;
using ElnoRa;
using QuavoRio.Forms;

namespace QuavoRio.ExportXML
{
    public partial class FormExportXMLOptions : FormOptions
    {
        #region Champs

        private System.ComponentModel.IContainer components;
        private DevComponents.DotNetBar.LabelX lblUdaPartComment3;
        private DevComponents.DotNetBar.LabelX lblUdaPartComment2;
        private DevComponents.DotNetBar.LabelX lblUdaPartComment1;
        private SPTextBox tbxUdaPartComment3;
        private SPTextBox tbxUdaPartComment2;
        private SPTextBox tbxUdaPartComment1;
        internal System.Windows.Forms.BindingSource bsUserOptions;
        private DevComponents.DotNetBar.SuperTabControlPanel stcFiltersPanel;
        private SPTextBox tbxDescriptionFilter;
        private DevComponents.DotNetBar.LabelX lblLengthFilter;
        private SPTextBox tbxPrefixFilter;
        private DevComponents.DotNetBar.LabelX lblPrefixFilter;
        private DevComponents.DotNetBar.LabelX lblDescriptionFilter;
        private DevComponents.DotNetBar.SuperTabItem stiFilters;
        private DevComponents.DotNetBar.SuperTabControlPanel stcUserAttributesPanel;
        private DevComponents.DotNetBar.PanelEx pnlUserAttributes;
        private DevComponents.DotNetBar.SuperTabItem stiUserAttributes;
        private DevComponents.DotNetBar.SuperTabControlPanel stcExportPanel;
        private DevComponents.DotNetBar.SuperTabControlPanel stcProfilesPanel;
        private DevComponents.DotNetBar.SuperTabItem stiProfiles;
        private DevComponents.DotNetBar.PanelEx pnlProfiles;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileI;
        private PictureBox pbxProfileI;
        private PictureBox pbxProfileSO;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileSO;
        private PictureBox pbxProfileB;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileB;
        private PictureBox pbxProfileR;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileR;
        private PictureBox pbxProfileC;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileC;
        private PictureBox pbxProfileU;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileU;
        private PictureBox pbxProfileL;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileL;
        private PictureBox pbxProfileM;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileM;
        private PictureBox pbxProfileT;
        private DevComponents.DotNetBar.Controls.CheckBoxX chkProfileT;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxScribing;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxLoads;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxGlobalOptions;
        private DevComponents.DotNetBar.PanelEx pnlExport;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxPLMOptions;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbLoadLotting;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbLoadPhase;
        private DevComponents.DotNetBar.LabelX lblMaxBoltAngle;
        private DevComponents.DotNetBar.LabelX lblMasterSpline;
        private DevComponents.DotNetBar.LabelX lblPartsDistance;
        private DevComponents.DotNetBar.LabelX lblPrecision;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxDoubleMasterSplines;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxBolts;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxUnknownMaterials;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxAddDescription;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxUnicode;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportAssemblies3D;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportWelds;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportGuid;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportPLM;
        internal DevComponents.DotNetBar.SuperTabItem stiExport;
        internal DevComponents.DotNetBar.SuperTabControl tatbControl;
        internal TexteBoxMesure tbxPrecision;
        internal TexteBoxMesure tbxMaxBoltAngle;
        internal TexteBoxMesure tbxMasterSpline;
        internal TexteBoxMesure tbxPartsDistance;
        internal UnitPicker unitPicker;
        internal DevComponents.DotNetBar.Controls.GroupPanel gbxParameters;
        internal TexteBoxMesure tbxLengthFilter2;
        internal DevComponents.DotNetBar.PanelEx pnlFilters;
        private DevComponents.DotNetBar.Controls.CheckBoxX cbxChangeFileName;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkNoWeldingCheck;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkActivateScribing;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkScribeSecondaryParts;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUdaPart;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUdaAssembly;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUdaProject;
        private SPTextBox tbxUdaPartTreatment;
        private DevComponents.DotNetBar.LabelX lblUdaPartTreatment;
        private SPTextBox tbxUdaPartPainting;
        private DevComponents.DotNetBar.LabelX lblUdaPartPainting;
        private DevComponents.DotNetBar.LabelX lblUdaPartDescription;
        private SPTextBox tbxUdaPartDescription;
        private DevComponents.DotNetBar.LabelX lblUdaPartName;
        private SPTextBox tbxUdaPartName;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyName;
        private SPTextBox tbxUdaAssemblyName;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyDescription;
        private SPTextBox tbxUdaAssemblyDescription;
        private SPTextBox tbxUdaAssemblyComment3;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyComment2;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyComment3;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyComment1;
        private SPTextBox tbxUdaAssemblyComment2;
        private SPTextBox tbxUdaAssemblyComment1;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyPhaseName;
        private SPTextBox tbxUdaAssemblyPhaseName;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyPhaseDescription;
        private SPTextBox tbxUdaAssemblyPhaseDescription;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUdaPhase;
        private DevComponents.DotNetBar.Controls.GroupPanel gpUdaContract;
        private DevComponents.DotNetBar.LabelX lblUdaProjectContractDescription;
        private DevComponents.DotNetBar.LabelX lblUdaProjectContractName;
        private SPTextBox tbxUdaProjectPhaseDescription;
        private SPTextBox tbxUdaProjectPhaseName;
        private DevComponents.DotNetBar.LabelX lblUdaProjectName;
        private SPTextBox tbxUdaProjectName;
        private DevComponents.DotNetBar.LabelX lblUdaProjectDescription;
        private SPTextBox tbxUdaProjectDescription;
        private SPTextBox tbxUdaProjectComment3;
        private DevComponents.DotNetBar.LabelX lblUdaProjectComment2;
        private DevComponents.DotNetBar.LabelX lblUdaProjectComment3;
        private DevComponents.DotNetBar.LabelX lblUdaProjectComment1;
        private SPTextBox tbxUdaProjectComment2;
        private SPTextBox tbxUdaProjectComment1;
        private SPTextBox tbxUdaProjectObject;
        private DevComponents.DotNetBar.LabelX lblUdaProjectDrawer;
        private DevComponents.DotNetBar.LabelX lblUdaProjectObject;
        private DevComponents.DotNetBar.LabelX lblUdaProjectCustomer;
        private SPTextBox tbxUdaProjectDrawer;
        private SPTextBox tbxUdaProjectCustomer;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyPhaseComment3;
        private SPTextBox tbxUdaAssemblyPhaseComment3;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyPhaseComment2;
        private SPTextBox tbxUdaAssemblyPhaseComment2;
        private DevComponents.DotNetBar.LabelX lblUdaAssemblyPhaseComment1;
        private SPTextBox tbxUdaAssemblyPhaseComment1;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxFinish;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFinishPainting;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbFinishTreatment;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkExportLots;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbDstvAllParts;
        private DevComponents.DotNetBar.Controls.CheckBoxX rdbDstvPartsInError;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkDstvExport;
        private DevComponents.DotNetBar.Controls.GroupPanel gbxDstv;
        private SPTextBox tbxUdaPartPreparationGrade;
        private DevComponents.DotNetBar.LabelX lblUdaPartPreparationGrade;
        private SPTextBox tbxUdaPartExecutionClass;
        private DevComponents.DotNetBar.LabelX lblUdaPartExecutionClass;

        #endregion Champs

        #region Constructeurs

        public FormExportXMLOptions()
        {
            InitializeComponent();
        }
        #endregion Constructeurs
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkPhasesAsProjects;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkDstvScribing;

        #region Methodes

        protected override void Dispose(bool disposing)
        {
            if (disposing) {
                if (components != null) {
                    components.Dispose();
                }
            }
            base.Dispose(disposing);
        }
        #endregion Methodes
    }
}
