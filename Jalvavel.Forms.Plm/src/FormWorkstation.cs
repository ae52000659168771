/*
 * A workstation parameters form that derives from FormStandard and is a partial class, so its
 * controls exist here only as fields. The constructor runs InitializeComponent first and then
 * changes settings on the export grid and the tooling image lists. SearchTextInViewTable is static
 * and uses no form state: it walks a tree of WsParamView rows and adds a text line for each match
 * to a running message. Two properties wrap the wsParamViewTable and txtBox fields. Dispose
 * releases the component container before handing off to the base form.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using NormeLin.Plm;
using WsParamView = NormeLin.Plm.WsParamView;
using Jalvavel.Forms.Data;
using ValvoNia.Base;
using ValvoNia.UI;
using ElnoRa.Data;

namespace Jalvavel.Forms.Plm
{
    /// <summary>
    /// Form affichant les paramètres d'un poste de travail
    /// </summary>
    [DesignTimeVisible(false)]
    public partial class FormWorkstation : FormStandard
    {
        /// <summary>
        /// Backing field for the wsParamViewRow property; it holds a whole WsParamView_Table even
        /// though the property name says row.
        /// </summary>
        private WsParamView.WsParamView_Table wsParamViewTable;
        /// <summary>
        /// Backing field for the TxtBox property, which reads and writes it directly.
        /// </summary>
        private DevComponents.DotNetBar.Controls.TextBoxX txtBox;
        /// <summary>
        /// Container for the form's components; Dispose checks it for null, so it may be left unset
        /// when the form has no such components.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// These controls are internal, so any class in the same assembly can use them directly;
        /// renaming or retyping one can break those callers, while the private fields can only be
        /// reached from inside this class.
        /// </summary>
        internal DevComponents.DotNetBar.TabStrip tsGeneral;
        internal DevComponents.DotNetBar.TabItem tiGeneral;
        internal System.Windows.Forms.BindingSource bsWsRow;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlTooling;
        internal DevComponents.DotNetBar.TabItem tiTooling;
        internal DevComponents.DotNetBar.PanelEx pnlDDX;
        internal DevComponents.DotNetBar.TabItem tiDDX;
        internal DevComponents.DotNetBar.PanelEx pnlAutomark;
        internal DevComponents.DotNetBar.TabItem tiAutomark;
        internal System.Windows.Forms.BindingSource bsWorkstationTypeCollection;
        /// <summary>
        /// Its SmallImageList is set in the constructor to ilStateImage, not to ilListViewWsTool.
        /// </summary>
        internal DevComponents.DotNetBar.Controls.ListViewEx lvTooling;
        internal DevComponents.DotNetBar.Controls.ListViewEx lvWorkstationTooling;
        internal DevComponents.DotNetBar.ButtonX btnInsert;
        internal DevComponents.DotNetBar.ButtonX btnRemove;
        /// <summary>
        /// Resized in the constructor to the size DpiManager returns for its image size.
        /// </summary>
        internal System.Windows.Forms.ImageList ilListViewWsTool;
        internal DevComponents.DotNetBar.Bar bar1;
        internal DevComponents.DotNetBar.Bar bar2;
        internal DevComponents.DotNetBar.ButtonItem btnFunction;
        /// <summary>
        /// Assigned as lvTooling's small image list in the constructor, after InitializeComponent
        /// has created both objects.
        /// </summary>
        internal System.Windows.Forms.ImageList ilStateImage;
        internal DevComponents.DotNetBar.ButtonItem btnDeleteXlsFile;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpTooling;
        internal DevComponents.DotNetBar.PanelEx pnlWorkstationToolingList;
        internal DevComponents.DotNetBar.PanelEx pnlToolingList;
        internal DevComponents.DotNetBar.PanelEx pnlParam;
        internal DevComponents.DotNetBar.TabItem tiParam;
        internal DevComponents.AdvTree.NodeConnector nodeConnector1;
        internal DevComponents.AdvTree.Node node1;
        internal System.Windows.Forms.BindingSource bsWsHoleParamsetTable;
        internal System.Windows.Forms.BindingSource bsWsCutParamsetTable;
        internal ElnoRa.SP_DataGridView dgvWsHoleParamset;
        internal ElnoRa.SP_DataGridView dgvWsCutParamset;
        internal System.Windows.Forms.DataGridViewColumn dataGridViewColumn1;
        internal System.Windows.Forms.OpenFileDialog ofdFncFile;
        internal DevComponents.DotNetBar.PanelEx pnlWsHoleParamset;
        internal DevComponents.DotNetBar.PanelEx pnlWsCutParamset;
        internal DevComponents.DotNetBar.TabItem tiWsHoleParamset;
        internal DevComponents.DotNetBar.TabItem tiWsCutParamset;
        internal DevComponents.DotNetBar.ButtonItem btnImportParamset;
        internal DevComponents.DotNetBar.TabItem tiExport;
        internal System.Windows.Forms.BindingSource bsWsLinkTable;
        private DevComponents.DotNetBar.PanelEx pnlProfile;
        internal DevComponents.DotNetBar.TabItem tiProfile;
        private System.Windows.Forms.Panel pnlProfileButtons;
        internal DevComponents.DotNetBar.LabelX lblError;
        internal DevComponents.DotNetBar.ButtonX btnAdd;
        internal DevComponents.DotNetBar.ButtonX btnAll;
        internal DevComponents.DotNetBar.ButtonX btnDelete;
        internal DevComponents.DotNetBar.PanelEx pnlMaximum;
        internal DevComponents.DotNetBar.PanelEx pnlMinimum;
        private DevComponents.DotNetBar.PanelEx pnlProfileGrid;
        internal ElnoRa.SP_DataGridViewX dgvParamProfile;
        internal System.Windows.Forms.BindingSource bsWsParamProfileTable;
        private ElnoRa.SPProfileCategoryColumn colCategory;
        private ElnoRa.SP_TextBoxDataGridViewColumn colName;
        private ElnoRa.SPTextBoxMesureColumn colMeasure1;
        private ElnoRa.SPTextBoxMesureColumn colMeasure2;
        private ElnoRa.SPTextBoxMesureColumn colMeasure3;
        private ElnoRa.SPTextBoxMesureColumn colMeasure4;
        private ElnoRa.SPTextBoxMesureColumn colMeasure5;
        private ElnoRa.SPTextBoxMesureColumn colMeasure6;
        private ElnoRa.SPTextBoxMesureColumn colMeasure7;
        private ElnoRa.SPTextBoxMesureColumn colMeasure8;
        private ElnoRa.SPTextBoxMesureColumn colMeasure9;
        private ElnoRa.SPTextBoxMesureColumn colMeasure10;
        private ElnoRa.SPTextBoxMesureColumn colMeasure11;
        private ElnoRa.SPTextBoxMesureColumn colMeasure12;
        internal DevComponents.DotNetBar.TabItem tiStorage;
        private DevComponents.DotNetBar.PanelEx pnlStorage;
        internal ElnoRa.Data.SourceDest sourceDestStorage;
        private DevComponents.DotNetBar.LabelX lblStorageSource;
        private DevComponents.DotNetBar.ControlContainerItem cciStorageSource;
        private DevComponents.DotNetBar.LabelX lblStorageDest;
        private DevComponents.DotNetBar.ControlContainerItem cciStorageDest;
        internal System.Windows.Forms.BindingSource bsWsCutSawParamsetTable;
        internal DevComponents.DotNetBar.PanelEx pnlPlateBizLen;
        internal DevComponents.DotNetBar.TabItem tiPlateBizLen;
        internal ElnoRa.Data.PlateBizLen.PlateBizLenEditor wsPlateBizLenEditor;
        internal DevComponents.DotNetBar.PanelEx pnlPlateGap;
        internal DevComponents.DotNetBar.TabItem tiPlateGap;
        internal ElnoRa.SP_DataGridView dgvPlateGap;
        internal System.Windows.Forms.BindingSource bsWsPlateGapTable;
        internal DevComponents.DotNetBar.ContextMenuBar cmbPlateGap;
        internal DevComponents.DotNetBar.ButtonItem btnCmbPlateGap;
        internal DevComponents.DotNetBar.ButtonItem btnRemovePlateGap;
        internal DevComponents.DotNetBar.ButtonItem btnRscEditor;
        internal DevComponents.DotNetBar.ButtonItem btnCompare;
        internal DevComponents.DotNetBar.ButtonItem btnCompareTools;
        internal DevComponents.DotNetBar.ButtonItem btnCompareTechnoParams;
        internal DevComponents.DotNetBar.ButtonItem btnImportTrad;
        internal DevComponents.DotNetBar.TabItem tiWsTrad;
        internal ElnoRa.SP_DataGridView dgvTraduction;
        internal System.Windows.Forms.BindingSource bsWsAlrTable;
        internal System.Windows.Forms.BindingSource bseMachine;
        internal DevComponents.DotNetBar.ButtonItem btnDDDExtractSnap;
        internal System.Windows.Forms.BindingSource bsUnloadingZone;
        internal DevComponents.DotNetBar.TabItem tiUnloadZone;
        internal DevComponents.DotNetBar.ButtonItem btnCutMachine;
        internal DevComponents.DotNetBar.ButtonItem btnGetRobotFiles;
        internal DevComponents.DotNetBar.ButtonItem btnGetPlateFiles;
        internal DevComponents.DotNetBar.TabItem tiRemonte;
        private ElnoRa.ImageSelector imageSelector;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ItemContainer itemContainer1;
        internal DevComponents.DotNetBar.ButtonItem btnImportPalettizingConfig;
        internal System.Windows.Forms.OpenFileDialog ofdPalletisingConfigFile;
        internal DevComponents.DotNetBar.TabItem tiWsWeldingTime;
        internal System.Windows.Forms.BindingSource bsWsWeldingTimeTable;
        /// <summary>
        /// Declared protected internal, so derived forms in other assemblies can reach it as well
        /// as code in this assembly.
        /// </summary>
        protected internal ElnoRa.ErrorProvider errorProviderFbk;
        internal DevComponents.DotNetBar.PanelEx pnlSearch;
        internal DevComponents.DotNetBar.ButtonX btnSearch;
        internal ElnoRa.SPTextBox tbSearch;
        internal DevComponents.DotNetBar.SuperTabControl TabCtrlParam;
        internal DevComponents.DotNetBar.PanelEx pnlWeldingTime;
        internal ElnoRa.SP_DataGridView dgvWsWeldingTime;
        internal DevComponents.DotNetBar.PanelEx pnlRemonte;
        private DevComponents.DotNetBar.Controls.GroupPanel gpProduction;
        private DevComponents.DotNetBar.LabelX lblProduction;
        private DevComponents.DotNetBar.LabelX lblLastProduction;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkProduction;
        private DevComponents.DotNetBar.Controls.GroupPanel gpLog;
        private DevComponents.DotNetBar.LabelX lblLog;
        private DevComponents.DotNetBar.LabelX lblLastLog;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkLog;
        private DevComponents.DotNetBar.Controls.GroupPanel gpMessage;
        private DevComponents.DotNetBar.LabelX lblMessage;
        private DevComponents.DotNetBar.LabelX lblLastMessage;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkMessage;
        private DevComponents.DotNetBar.Controls.GroupPanel gpAlarm;
        private DevComponents.DotNetBar.LabelX lblAlarm;
        private DevComponents.DotNetBar.LabelX lblLastAlarm;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chkAlarm;
        private DevComponents.DotNetBar.PanelEx pnlUnloadingZone;
        internal ElnoRa.SP_DataGridView dgvUnloadingZone;
        internal DevComponents.DotNetBar.PanelEx pnlExport;
        /// <summary>
        /// Its editing, resizing and toolbar settings are set in the constructor after
        /// InitializeComponent and override any earlier values.
        /// </summary>
        internal ElnoRa.SP_DataGridView dgvExport;
        internal DevComponents.DotNetBar.ButtonX btnChgLastProduction;
        internal DevComponents.DotNetBar.ButtonX btnChgLastLog;
        internal DevComponents.DotNetBar.ButtonX btnChgLastMessage;
        internal DevComponents.DotNetBar.ButtonX btnChgLastAlarm;
        private DevComponents.DotNetBar.PanelEx pnlWsTreatment;
        private DevComponents.DotNetBar.PanelEx pnlWsPainting;
        internal DevComponents.DotNetBar.TabItem tiWsTreatment;
        internal DevComponents.DotNetBar.TabItem tiWsPainting;
        internal ElnoRa.SP_DataGridView dgvWsTreatmentParamset;
        internal System.Windows.Forms.BindingSource bsWsTreatmentCnwTable;
        internal ElnoRa.SP_DataGridView dgvWsPaintingParamset;
        internal System.Windows.Forms.BindingSource bsWsPaintingCnwTable;
        internal DevComponents.DotNetBar.PanelEx pnlBench;
        internal ElnoRa.SP_DataGridView dgvWsBench;
        internal DevComponents.DotNetBar.TabItem tiWsBench;
        internal System.Windows.Forms.BindingSource bsWsBench;
        internal DevComponents.DotNetBar.ButtonItem btnImportMacros;
        private DevComponents.DotNetBar.PanelEx pnlMacros;
        internal ElnoRa.SP_DataGridView dgvMacros;
        internal DevComponents.DotNetBar.TabItem tiMacros;
        internal System.Windows.Forms.BindingSource bsWsMacroViewInfo;
        internal DevComponents.DotNetBar.ButtonItem cmBtnMacros;
        internal DevComponents.DotNetBar.ButtonItem cmBtnOxycutting;
        internal DevComponents.DotNetBar.ButtonItem cmBtnPlasma;
        internal DevComponents.DotNetBar.ButtonItem cmBtnMilling;
        internal DevComponents.DotNetBar.ButtonItem cmBtnNotch;
        internal DevComponents.DotNetBar.ContextMenuBar ctxMenuBarMacros;
        private DevComponents.DotNetBar.ButtonItem btnCmOxycuttingEnableGlobal;
        private DevComponents.DotNetBar.ButtonItem btnCmOxycuttingDisableGlobal;
        private DevComponents.DotNetBar.ButtonItem btnCmMillingEnableGlobal;
        private DevComponents.DotNetBar.ButtonItem btnCmMillingDisableGlobal;
        private DevComponents.DotNetBar.ButtonItem btnCmNotchEnableGlobal;
        private DevComponents.DotNetBar.ButtonItem btnCmNotchDisableGlobal;
        internal DevComponents.DotNetBar.ButtonItem btnCmOxycuttingEnableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmOxycuttingEnableMacroDefault;
        internal DevComponents.DotNetBar.ButtonItem btnCmOxycuttingDisableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmOxycuttingDisableMacroDefault;
        internal DevComponents.DotNetBar.ButtonItem btnCmPlasmaEnableGlobal;
        internal DevComponents.DotNetBar.ButtonItem btnCmPlasmaDisableGlobal;
        internal DevComponents.DotNetBar.ButtonItem btnCmPlasmaEnableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmPlasmaEnableMacroDefault;
        internal DevComponents.DotNetBar.ButtonItem btnCmPlasmaDisableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmPlasmaDisableMacroDefault;
        internal DevComponents.DotNetBar.ButtonItem btnCmMillingEnableDefaultMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmMillingEnableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmMillingDisableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmMillingDisableDefaultMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmNotchEnableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmNotchEnableDefaultMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmNotchDisableMacro;
        internal DevComponents.DotNetBar.ButtonItem btnCmNotchDisableDefaultMacro;
        internal DevComponents.DotNetBar.ButtonItem btnSection;
        internal DevComponents.DotNetBar.ButtonItem btn3DSection;
        internal DevComponents.DotNetBar.ButtonItem btn3DRscEditor;
        internal DevComponents.DotNetBar.ButtonItem btn3DCutMachine;
        internal DevComponents.DotNetBar.ButtonItem btn3DCompareTechnoParams;
        private DevComponents.DotNetBar.Controls.GroupPanel gpDateGap;
        private DevComponents.DotNetBar.LabelX lblDateGap;
        private DevComponents.DotNetBar.LabelX lbCheckDate;
        internal DevComponents.DotNetBar.ButtonX btnResetDateGap;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbGap;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpTelsazoIp;
        internal ElnoRa.SPTextBox tbMachineType;
        internal DevComponents.DotNetBar.LabelX labelX13;
        internal ElnoRa.SPTextBox tbWinCNVer;
        internal DevComponents.DotNetBar.LabelX labelX11;
        internal DevComponents.DotNetBar.ButtonX btnDumpMemory;
        internal DevComponents.DotNetBar.ButtonX btnRefresh;
        internal ElnoRa.SPTextBox tbTIPO;
        internal ElnoRa.SPTextBox tbTELSAZOType;
        internal ElnoRa.SPTextBox tbConnexion;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal DevComponents.DotNetBar.LabelX labelX2;
        internal DevComponents.DotNetBar.LabelX labelX1;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpContractor;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbFbkDet;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbContractor;
        internal DevComponents.DotNetBar.LabelX lblFbkDet;
        internal ElnoRa.Data.DBSearchTextBox dbstbContractorCompany;
        internal DevComponents.DotNetBar.LabelX lblContractor;
        internal DevComponents.DotNetBar.LabelX lblContractorCompany;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpCnc;
        internal ElnoRa.Data.DBSearchTextBox dbstbFeedbackRemainLabelReport;
        internal DevComponents.DotNetBar.LabelX lblFeedbackRemainLabelReport;
        internal ElnoRa.Data.DBSearchTextBox dbstbPackagingLabelReport;
        internal DevComponents.DotNetBar.LabelX lblPackagingLabelReport;
        internal ElnoRa.Data.DBSearchTextBox dbstbLabelReport;
        internal DevComponents.DotNetBar.LabelX lblLabelReport;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbFeedbackAuto;
        internal DevComponents.DotNetBar.LabelX lblFeedbackAuto;
        internal DevComponents.DotNetBar.ButtonX btnTransConfig;
        internal DevComponents.DotNetBar.ButtonX btnPostproConfig;
        internal DevComponents.DotNetBar.ButtonItem btnOptionImport;
        internal DevComponents.DotNetBar.ButtonItem btnOptionExport;
        internal ElnoRa.SpComboBox cbDllTrans;
        internal ElnoRa.SpComboBox cbDllPostpro;
        internal DevComponents.DotNetBar.LabelX lblTransmission;
        internal DevComponents.DotNetBar.LabelX lblPostpro;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel1;
        private DevComponents.DotNetBar.ContextMenuBar cmbImage;
        private DevComponents.DotNetBar.ButtonItem btnCmbImage;
        private DevComponents.DotNetBar.ItemContainer icImage;
        private DevComponents.DotNetBar.ControlContainerItem cciImage;
        internal DevComponents.DotNetBar.LabelX lblRubric;
        internal DevComponents.DotNetBar.LabelX lblWsAlias;
        internal ElnoRa.Data.DBSearchTextBox dbstbRubric;
        internal ElnoRa.Data.DBSearchTextBox dbstbWsAlias;
        internal ElnoRa.SpIpAddressInput ipAddressInput;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbEndCtl;
        internal DevComponents.DotNetBar.LabelX lblEndCtl;
        internal DevComponents.DotNetBar.LabelX lblIP;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbBundle;
        internal DevComponents.DotNetBar.LabelX lblMachine;
        internal DevComponents.DotNetBar.LabelX lblCN;
        internal DevComponents.DotNetBar.LabelX lblBundle;
        internal ElnoRa.Data.DbEnumComboBox dbecbMachine;
        internal ElnoRa.Data.DbEnumComboBox dbeCN;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbCuttingSheet;
        internal DevComponents.DotNetBar.LabelX lblCuttingSheet;
        internal DevComponents.DotNetBar.Controls.GroupPanel groupPanel2;
        internal System.Windows.Forms.PictureBox pbImage;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbEnd;
        internal DevComponents.DotNetBar.LabelX lblEnd;
        internal DevComponents.DotNetBar.LabelX lblExport;
        internal ElnoRa.Data.DBSearchTextBox dbstbTypeSuivi;
        internal DevComponents.DotNetBar.LabelX lblSelectType;
        internal ElnoRa.SpComboBox cbSelectType;
        internal ElnoRa.Data.DBSearchTextBox dbstbExport;
        internal DevComponents.DotNetBar.LabelX lblTypeSuivi;
        internal ElnoRa.SPTextBox tbName;
        internal DevComponents.DotNetBar.LabelX labelX3;
        internal ElnoRa.SPTextBox tbDes;
        internal DevComponents.DotNetBar.LabelX lblNom;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpTelsazo;
        internal DevComponents.DotNetBar.PanelEx pnlAjust;
        internal DevComponents.DotNetBar.PanelEx pnlTelsazo;
        internal DevComponents.DotNetBar.PanelEx pnlTelsazoSplit;
        internal DevComponents.DotNetBar.PanelEx pnlTelsazoIp;
        internal DevComponents.DotNetBar.PanelEx pnlTelsazoIpSplit;
        internal DevComponents.DotNetBar.PanelEx pnlContractor;
        internal DevComponents.DotNetBar.PanelEx pnlContractorSplit;
        internal DevComponents.DotNetBar.Controls.TextBoxX tbDateGap;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbOrdonnancement;
        internal DevComponents.DotNetBar.LabelX lblOrdonnancement;
        internal ValvoNia.UI.Cad.Controls.Export.DDX.DDXExportOptionControl dDXExportOptionControl;
        internal DevComponents.DotNetBar.LabelX lblPallet;
        internal ElnoRa.SpComboBox cbPalletModel;
        internal ElnoRa.Data.DBSearchTextBox dbstbAssemblyCategory;
        internal DevComponents.DotNetBar.LabelX labelX5;
        private DevComponents.DotNetBar.Controls.GroupPanel gpAutoMark;
        internal ValvoNia.UI.Cad.Controls.AutoMarkProfileOptions autoMarkProfileOptions;

        /// <summary>
        /// Gets or sets wsParamViewTable as a plain pass-through, with no validation, copy or
        /// change notification, so callers share the same table instance.
        /// </summary>
        public WsParamView.WsParamView_Table wsParamViewRow
        {
            get { return wsParamViewTable; }
            set { wsParamViewTable = value; }
        }

        /// <summary>
        /// Plain pass-through to the txtBox field; setting it swaps the reference only and does not
        /// add the control to the form.
        /// </summary>
        public DevComponents.DotNetBar.Controls.TextBoxX TxtBox
        {
            get { return txtBox; }
            set { txtBox = value; }
        }

        /// <summary>
        /// Permert de Rechercher un text dans les values des tvps
        /// </summary>
        internal static string SearchTextInViewTable(string msg, string searchedText, string cpyNam, IEnumerable<WsParamView.WsParamView_Row> bradavanWsParamViewRow)
        {
            // Pre-order depth-first walk: a row is tested before its sub-parameters, so for a
            // parent A with children B and C, where A and B match, the message gets A's entry and
            // then B's.
            foreach (WsParamView.WsParamView_Row wsParamViewRow in bradavanWsParamViewRow)
            {
                // Only rows with a LinkedNode can produce an entry. Matching uses ordinal Contains
                // on upper-cased Des (after translation), Nam and Cmt, so searchedText must
                // already be upper case to match. An empty searchedText matches every linked row,
                // and a null one makes Contains throw. The || stops at the first field that
                // matches, so later fields are not read for that row.
                if (wsParamViewRow.LinkedNode != null && (ValvoNia.Base.Traduction.TradWord(wsParamViewRow.Des).ToUpper().Contains(searchedText) || wsParamViewRow.Nam.ToUpper().Contains(searchedText) || wsParamViewRow.Cmt.ToUpper().Contains(searchedText)))
                {
                    // The as cast gives null when LinkedNode is some other node type, and
                    // node.FullPath is then read from it, so matching rows need linked nodes of
                    // this generic type.
                    SpPropertyNode<WsParamView.WsParamView_Row> node = wsParamViewRow.LinkedNode as SpPropertyNode<WsParamView.WsParamView_Row>;
                    // One entry is built from aps.aicm text pieces, cpyNam, the node's trimmed
                    // full path, the trimmed name, value and comment. Two newlines end each entry,
                    // which leaves a blank line between entries. Nam, Val and Cmt are all
                    // dereferenced here and must not be null.
                    msg += global::aps.aicm(90490) + cpyNam + global::aps.aicm(90452) + node.FullPath.Trim() + global::aps.aicm(90457) + wsParamViewRow.Nam.Trim() + global::aps.aicm(90516) + wsParamViewRow.Val.ToString().Trim() + global::aps.aicm(90230) + wsParamViewRow.Cmt.Trim() + Environment.NewLine + Environment.NewLine;
                }
                // Sub-parameters are searched whether or not the parent matched or had a
                // LinkedNode, so a matching child is still reported under an unlinked parent. A
                // null or empty SubParameter ends the recursion for that branch.
                if (wsParamViewRow.SubParameter != null && wsParamViewRow.SubParameter.Count > 0)
                {
                    // The recursive call gets the message built so far and returns it with the
                    // children's entries appended, so the result must be assigned back to msg or
                    // those entries are lost.
                    msg = SearchTextInViewTable(msg, searchedText, cpyNam, wsParamViewRow.SubParameter);
                }
            }
            // If nothing matches, the msg passed in comes back unchanged, which lets callers chain
            // calls over several row sets while keeping one accumulated message.
            return msg;
        }

        public FormWorkstation()
        {
            // Must run first, because it creates every control the next lines configure; touching
            // them earlier would throw on null fields.
            InitializeComponent();

            // The export grid lets users add, delete and resize columns but not resize rows, shows
            // its toolbar and has EditGrid turned off. These lines run after InitializeComponent,
            // so they win over whatever it set.
            dgvExport.AllowUserToAddRows = true;
            dgvExport.AllowUserToDeleteRows = true;
            dgvExport.AllowUserToResizeColumns = true;
            dgvExport.AllowUserToResizeRows = false;
            dgvExport.ShowToolBar = true;
            dgvExport.EditGrid = false;

            // The size returned by DpiManager for the list's current image size is applied to the
            // same list, so the tooling images follow the display scaling.
            Size imageSize = DpiManager.GetDefault().Get(ilListViewWsTool.ImageSize);
            ImageListHelper.ResizeImageList(ilListViewWsTool, imageSize);
            // lvTooling gets the state image list, while ilListViewWsTool is only resized here and
            // not attached to any list view.
            lvTooling.SmallImageList = ilStateImage;
        }

        /// <summary>
        /// Follows the usual form disposal pattern: disposing is true for an explicit Dispose and
        /// false when called from a finalizer.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            // Managed components are released only on an explicit dispose and only when the
            // container was created; a null container is skipped.
            if (disposing && components != null)
            {
                components.Dispose();
            }
            // Always called, even when components is null or disposing is false, so the base form
            // can release its own handle and resources.
            base.Dispose(disposing);
        }
    }
}
