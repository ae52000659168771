/*
 * Declares the user-interface fields of a form, along with its constructor and disposal logic. The
 * constructor runs InitializeComponent, which is expected to create these controls and assign them
 * to the fields; until it returns, every field below is still null. Disposal releases the
 * components container only during explicit disposal and then always passes the call on to
 * FormStandard. DesignTimeVisible(false) hides the form from the designer's toolbox without
 * changing how it runs.
 */
using System.ComponentModel;
using System.Windows.Forms;

using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using DevComponents.DotNetBar.SuperGrid;

using ElnoRa;
using ElnoRa.Data;
using ValvoNia;
using ValvoNia.Single;
using ValvoNia.UI;
using NormeLin;
using Jalvavel.Forms.Properties;
using ZalneBex.Enums;
using TeldaRia;


namespace Jalvavel.Forms.Data {
    [DesignTimeVisible(false)]
    public partial class FormServices : FormStandard {

        /// <summary>
        /// The parameterless constructor is also the one the Windows Forms designer uses to
        /// instantiate the form when it opens it for editing.
        /// </summary>
        public FormServices() {
            // Must stay the first step, because any code that touches a control field before this
            // call returns gets a null reference.
            InitializeComponent();
        }

        #region Designer fields
        /// <summary>
        /// Container that the designer pattern uses for non-visual components such as image lists
        /// and binding sources, so they can be released together in Dispose. It can remain null if
        /// nothing is ever assigned to it, which is why Dispose checks it.
        /// </summary>
        private System.ComponentModel.IContainer components;
        /// <summary>
        /// The internal fields can be reached by any code in this assembly, while the private ones,
        /// mostly captions, can be reached only inside this class.
        /// </summary>
        internal ElnoRa.SpListView slvServices;
        private DevComponents.DotNetBar.LabelX labelX1;
        private DevComponents.DotNetBar.LabelX labelX2;
        private DevComponents.DotNetBar.LabelX labelX3;
        internal DevComponents.DotNetBar.PanelEx pnlConfigBase;
        internal DevComponents.DotNetBar.ButtonX btnSendParams;
        internal ElnoRa.SpIntegerInput iiRecIntv;
        /// <summary>
        /// An ImageList only stores images. Controls that take their icons from it refer to them by
        /// index or key, so reordering its images changes what those controls show.
        /// </summary>
        internal System.Windows.Forms.ImageList statusImages;
        internal DevComponents.DotNetBar.PanelEx pnlRefresh3DBG;
        internal DevComponents.DotNetBar.PanelEx pnlRefresh3DTitle;
        internal DevComponents.DotNetBar.ButtonX btnGetR3DStatus;
        internal DevComponents.DotNetBar.ButtonX btnRunR3D;
        /// <summary>
        /// A BindingSource sits between a data object and the controls bound to it. Setting its
        /// DataSource, rather than binding each control directly, lets all bound controls update
        /// together.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsR3DStatusResp;
        private DevComponents.DotNetBar.LabelX labelX14;
        private DevComponents.DotNetBar.LabelX labelX13;
        private DevComponents.DotNetBar.LabelX labelX12;
        private DevComponents.DotNetBar.LabelX labelX11;
        private DevComponents.DotNetBar.LabelX labelX10;
        private DevComponents.DotNetBar.LabelX labelX9;
        private DevComponents.DotNetBar.LabelX labelX8;
        private DevComponents.DotNetBar.LabelX labelX7;
        private DevComponents.DotNetBar.LabelX labelX5;
        internal ValvoNia.UI.SpDateTimeInput diEnd;
        internal ValvoNia.UI.SpDateTimeInput diStart;
        internal ElnoRa.SPTextBox textBoxX5;
        internal ElnoRa.SPTextBox textBoxX4;
        internal ElnoRa.SPTextBox textBoxX3;
        internal ElnoRa.SPTextBox textBoxX2;
        internal ElnoRa.SPTextBox textBoxX1;
        internal ElnoRa.SPTextBox textBoxX6;
        internal ElnoRa.SPTextBox textBoxX7;
        private DevComponents.DotNetBar.LabelX labelX6;
        internal DevComponents.DotNetBar.Controls.ProgressBarX progressBarX1;
        internal DevComponents.DotNetBar.ButtonX btnLogR3D;
        internal ValvoNia.UI.DBChooserControl dbChooserControl;
        internal DevComponents.DotNetBar.ButtonX btnCopyPlmValues;
        internal ElnoRa.SpComboBox cbProtKeySrv;
        private DevComponents.DotNetBar.LabelX labelX15;
        internal DevComponents.DotNetBar.PanelEx pnlGeneral;
        internal DevComponents.DotNetBar.TabStrip tsServicesMain;
        internal DevComponents.DotNetBar.TabItem tiServicesLocal;
        internal DevComponents.DotNetBar.TabItem tiServicesGeneral;
        internal DevComponents.DotNetBar.PanelEx pnlLocal;
        internal DevComponents.DotNetBar.SuperGrid.SuperGridControl sgServiceApps;
        /// <summary>
        /// Second BindingSource, kept separate from bsR3DStatusResp so the two data sets can be
        /// bound and replaced independently.
        /// </summary>
        internal System.Windows.Forms.BindingSource bsServiceAppList;
        internal System.Windows.Forms.ImageList ilColHeaders;
        internal DevComponents.DotNetBar.ButtonX btnRefreshLocal;
        private System.Windows.Forms.Splitter splitter1;
        internal DevComponents.DotNetBar.PanelEx pnlConfigMaintenancePlan;
        private DevComponents.DotNetBar.LabelX labelX16;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem1;
        private DevComponents.DotNetBar.ControlContainerItem controlContainerItem2;
        private DevComponents.DotNetBar.SuperTabControlPanel superTabControlPanel1;
        internal ElnoRa.SpIntegerInput iiMaxBackupDays;
        private DevComponents.DotNetBar.LabelX labelX17;
        internal ElnoRa.PathTextBox ptbBackupPath;
        internal DevComponents.DotNetBar.PanelEx pnlConfigTop;
        internal DevComponents.DotNetBar.SuperTabControl stcServiceDetails;
        internal DevComponents.DotNetBar.ItemPanel ipDiag;
        internal DevComponents.DotNetBar.SuperTabItem tiDiag;
        private DevComponents.DotNetBar.LabelX labelX18;
        private DevComponents.DotNetBar.LabelX labelX19;
        private DevComponents.DotNetBar.LabelX labelX20;
        private DevComponents.DotNetBar.LabelX labelX21;
        private DevComponents.DotNetBar.LabelX labelX22;
        private DevComponents.DotNetBar.LabelX labelX23;
        private DevComponents.DotNetBar.LabelX labelX24;
        private DevComponents.DotNetBar.LabelX labelX25;
        private DevComponents.DotNetBar.LabelX labelX26;
        private DevComponents.DotNetBar.PanelEx panelEx1;
        private DevComponents.DotNetBar.LabelX labelX27;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbSunday;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbMonday;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbSaturday;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbTuesday;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbFriday;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbWednesday;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbThursday;
        internal ValvoNia.UI.SpDateTimeInput dtiWeekRecurrenceHour;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbRecurrenceTypeDisable;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbRecurrenceTypeWeeks;
        internal DevComponents.DotNetBar.Controls.CheckBoxX chbRecurrenceTypeMinutes;
        internal DevComponents.DotNetBar.PanelEx pnlMinutesRecurrence;
        internal DevComponents.DotNetBar.PanelEx pnlRecurrenceType;
        internal DevComponents.DotNetBar.PanelEx pnlWeekRecurrence;
        internal DevComponents.DotNetBar.TabStrip tsConfigService;
        internal DevComponents.DotNetBar.TabItem tiConfigMaintenancePlan;
        internal DevComponents.DotNetBar.TabItem tiEmpty;
        /// <summary>
        /// Unlike its neighbours this TabStrip is public, so code outside this assembly can also
        /// reach it through a form instance.
        /// </summary>
        public DevComponents.DotNetBar.TabStrip tsBG;
        internal DevComponents.DotNetBar.TabItem tiRefresh3DBG;
        internal DevComponents.DotNetBar.TabItem tiEmptyBG;
        internal DevComponents.DotNetBar.LabelX lblProtKeySrv;
        internal DevComponents.DotNetBar.PanelEx pnlRecurrence;
        internal DevComponents.DotNetBar.PanelEx pnlDataBase;
        internal DevComponents.DotNetBar.PanelEx pnlLicenceServer;
        internal DevComponents.DotNetBar.PanelEx pnlPlmValue;
        internal DevComponents.DotNetBar.SuperTabControlPanel stcpConfig;
        internal DevComponents.DotNetBar.PanelEx pnlConfigFeedback;
        internal DevComponents.DotNetBar.TabItem tiFeedbackContract;
        private DevComponents.DotNetBar.LabelX labelX28;
        private DevComponents.DotNetBar.LabelX labelX29;
        internal ElnoRa.SPTextBox tbProxyPassword;
        internal ElnoRa.SPTextBox tbProxyUser;
        internal DevComponents.DotNetBar.TabItem tiConfigInterfaceService;
        internal DevComponents.DotNetBar.PanelEx pnlItfService;
        internal ElnoRa.SpTreeView advInterfaceServiceTree;
        private DevComponents.AdvTree.Node node1;
        private DevComponents.AdvTree.NodeConnector nodeConnector1;
        private DevComponents.DotNetBar.ElementStyle elementStyle1;
        internal DevComponents.AdvTree.ColumnHeader chLink;
        internal DevComponents.AdvTree.ColumnHeader chOptions;
        internal DevComponents.DotNetBar.TabItem tiMessagerie;
        internal DevComponents.DotNetBar.PanelEx pnMessagerie;
        internal DevComponents.DotNetBar.LabelX lblRabbitOptionEnabled;
        internal DevComponents.DotNetBar.ButtonX btnRabbitDeploy;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpMessagerieConfig;
        internal DevComponents.DotNetBar.LabelX lblServerName;
        internal DevComponents.DotNetBar.LabelX lblRabbitVersion;
        internal DevComponents.DotNetBar.LabelX lblRabbitUsersReady;
        internal DevComponents.DotNetBar.LabelX lblServerEdition;
        internal DevComponents.DotNetBar.LabelX lblRabbitServiceRunning;
        internal DevComponents.DotNetBar.ButtonItem btnApiConfig;
        internal DevComponents.DotNetBar.ButtonX btnAdmin;
        internal DevComponents.DotNetBar.LabelX lblRabbitOptionInstalled;
        internal DevComponents.DotNetBar.ButtonX btnRabbitInstall;
        internal DevComponents.DotNetBar.Controls.GroupPanel gpActiver;
        internal ElnoRa.SPTextBox txRabbitServerName;
        internal DevComponents.DotNetBar.LabelX lblRabbitUsersReadyValue;
        internal DevComponents.DotNetBar.LabelX lblRabbitServiceRunningValue;
        internal DevComponents.DotNetBar.LabelX lblRabbitVersionValue;
        internal DevComponents.DotNetBar.LabelX lblServerEditionValue;
        internal DevComponents.DotNetBar.LabelX lblServerNameValue;
        internal DevComponents.DotNetBar.TabItem tiConfigCncServiceContract;
        internal DevComponents.DotNetBar.PanelEx pnlCncService;
        /// <summary>
        /// The two DBSearchTextBox fields come from ElnoRa.Data rather than ElnoRa, so that
        /// namespace must stay imported or the types must stay fully qualified as they are here.
        /// </summary>
        internal ElnoRa.Data.DBSearchTextBox dbstbWs;
        internal ElnoRa.Data.DBSearchTextBox dbstbEmployee;
        internal DevComponents.DotNetBar.LabelX lblWs;
        internal DevComponents.DotNetBar.LabelX lblEmployee;
        internal DevComponents.DotNetBar.ButtonX btnResetServerName;
        internal DevComponents.DotNetBar.ButtonX btnResetRabbit;
        internal DevComponents.DotNetBar.SuperTabControlPanel stcpNewConfig;
        internal DevComponents.DotNetBar.SuperTabItem tiNewConfig;
        internal DevComponents.DotNetBar.PanelEx pnlBtnsNewConfig;
        internal DevComponents.DotNetBar.ButtonX btnNewCopyPlmValues;
        internal DevComponents.DotNetBar.PanelEx pnlLicNewConfig;
        internal DevComponents.DotNetBar.LabelX labelX4;
        internal ElnoRa.SpComboBox spcbNewLicServer;
        internal DevComponents.DotNetBar.PanelEx pnlDbParamsNewConfig;
        private DevComponents.DotNetBar.LabelX labelX30;
        private DevComponents.DotNetBar.LabelX labelX31;
        private DevComponents.DotNetBar.LabelX labelX32;
        internal ValvoNia.UI.DBChooserControl dbccNew;
        private DevComponents.DotNetBar.LabelX labelX33;
        internal ElnoRa.SPTextBox sptbNewDbPassword;
        internal ElnoRa.SPTextBox sptbNewDbUser;
        internal DevComponents.DotNetBar.SuperTabItem tiConfig;
        internal DevComponents.DotNetBar.PanelEx pnlMainNewConfig;
        internal DevComponents.DotNetBar.ButtonX btnNewSendParam;
        internal DevComponents.DotNetBar.ButtonX btnUseThisBE;
        internal DevComponents.DotNetBar.ButtonItem btnUseThisBECustom;
        internal DevComponents.DotNetBar.ButtonItem btnBuildCertificate;
        #endregion Designer fields


        #region Protected members

        /// <summary>
        /// Follows the standard dispose pattern: disposing is true when Dispose() is called
        /// explicitly and false when the runtime finalizes the object. Managed objects must only be
        /// touched in the first case.
        /// </summary>
        protected override void Dispose(bool disposing) {
            // Skipped during finalization because the container and its members may already have
            // been finalized, and touching them then is not safe to rely on.
            if (disposing) {
                // Guards against the container never having been assigned. Without the check,
                // disposing such a form would throw NullReferenceException.
                if (components != null) {
                    // Disposing the container also disposes every component registered with it, so
                    // those components need no separate Dispose calls here.
                    components.Dispose();
                }
            }
            // Runs whether or not disposing is true, so FormStandard always gets to do its own
            // cleanup. Moving it before the container cleanup would dispose the base form while
            // components still referred to it.
            base.Dispose(disposing);
        }
        #endregion Protected members
    }
}
