// Designer part of SpFormRibbonDroit (in no part; written from its manager's uses, see SpFormRibbonDroit.cs).
namespace Jalvavel.Forms.Data
{
    partial class SpFormRibbonDroit
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.ribbonControl = new DevComponents.DotNetBar.RibbonControl();
            this.office2007StartButton1 = new DevComponents.DotNetBar.Office2007StartButton();
            this.qatCustomizeItem1 = new DevComponents.DotNetBar.QatCustomizeItem();
            this.tabGroup1 = new DevComponents.DotNetBar.RibbonTabItemGroup();
            this.buttonStyle = new DevComponents.DotNetBar.ButtonItem();
            this.btnInformation = new DevComponents.DotNetBar.ButtonItem();
            this.btnLangue = new DevComponents.DotNetBar.ButtonItem();
            this.btnLicenseTerms = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenManuals = new DevComponents.DotNetBar.ButtonItem();
            this.btnSpFolder = new DevComponents.DotNetBar.ButtonItem();
            this.btnSendToSelbeRel = new DevComponents.DotNetBar.ButtonItem();
            this.btnCadViewer = new DevComponents.DotNetBar.ButtonItem();
            this.btnSolrozoCam = new DevComponents.DotNetBar.ButtonItem();
            this.btnReleaseNote = new DevComponents.DotNetBar.ButtonItem();
            this.btnMessage = new DevComponents.DotNetBar.ButtonItem();
            this.btnQuit = new DevComponents.DotNetBar.ButtonItem();
            this.AppCommandClose = new DevComponents.DotNetBar.Command(this.components);
            this.bar1 = new DevComponents.DotNetBar.Bar();
            this.lblSociete = new DevComponents.DotNetBar.LabelItem();
            this.lblUtilisateur = new DevComponents.DotNetBar.LabelItem();
            this.lblDate = new DevComponents.DotNetBar.LabelItem();
            this.lblDivers = new DevComponents.DotNetBar.LabelItem();
            this.lblStatus = new DevComponents.DotNetBar.LabelItem();
            this.lbWarningSPRegistry = new DevComponents.DotNetBar.LabelItem();
            this.pgbGeneral = new ElnoRa.ProgressBarItem();
            this.btnBeltaZoIcon = new DevComponents.DotNetBar.ButtonItem();
            this.barCom = new DevComponents.DotNetBar.Bar();
            this.btnLinkedIn = new DevComponents.DotNetBar.ButtonItem();
            this.btnYouTube = new DevComponents.DotNetBar.ButtonItem();
            this.btnBeltaZo = new DevComponents.DotNetBar.ButtonItem();
            this.panel1 = new System.Windows.Forms.Panel();
            this.pnlLeft = new System.Windows.Forms.Panel();
            this.pnlSpInfoLarge = new ElnoRa.SpInfo.SpInfoPanel();
            this.pnlRight = new System.Windows.Forms.Panel();
            this.pnlSpInfo = new ElnoRa.SpInfo.SpInfoPanel();
            this.pnlMessage = new ElnoRa.Messages.MessagePanel();
            this.notifyIcon1 = new System.Windows.Forms.NotifyIcon(this.components);
            this.contextMenuNotifyIcon = new DevComponents.DotNetBar.ContextMenuBar();
            this.mnuNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnAboutNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnLangueNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnLicenseTermsNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnOpenManualsNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnSpFolderNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnSendToSelbeRelNotifyIcon = new DevComponents.DotNetBar.ButtonItem();
            this.btnCadViewerTray = new DevComponents.DotNetBar.ButtonItem();
            this.tUpdateDate = new System.Windows.Forms.Timer(this.components);
            this.fbdChangeBaseFolder = new System.Windows.Forms.FolderBrowserDialog();
            this.panel1.SuspendLayout();
            this.pnlLeft.SuspendLayout();
            this.pnlRight.SuspendLayout();
            this.SuspendLayout();
            //
            // ribbonControl: the application button with its menu, the style button, the quick access toolbar
            //
            this.ribbonControl.Dock = System.Windows.Forms.DockStyle.Top;
            this.ribbonControl.Name = "ribbonControl";
            this.ribbonControl.Size = new System.Drawing.Size(1024, 150);
            this.ribbonControl.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.office2007StartButton1, this.buttonStyle });
            this.ribbonControl.QuickToolbarItems.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.qatCustomizeItem1 });
            this.ribbonControl.TabGroups.AddRange(new DevComponents.DotNetBar.RibbonTabItemGroup[] { this.tabGroup1 });
            this.office2007StartButton1.Name = "office2007StartButton1";
            this.office2007StartButton1.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btnInformation, this.btnLangue, this.btnLicenseTerms, this.btnOpenManuals, this.btnSpFolder,
                this.btnSendToSelbeRel, this.btnCadViewer, this.btnSolrozoCam, this.btnReleaseNote, this.btnMessage, this.btnQuit });
            this.qatCustomizeItem1.Name = "qatCustomizeItem1";
            this.tabGroup1.Name = "tabGroup1";
            this.buttonStyle.Name = "buttonStyle";
            this.btnInformation.Name = "btnInformation";
            this.btnLangue.Name = "btnLangue";
            this.btnLicenseTerms.Name = "btnLicenseTerms";
            this.btnOpenManuals.Name = "btnOpenManuals";
            this.btnSpFolder.Name = "btnSpFolder";
            this.btnSendToSelbeRel.Name = "btnSendToSelbeRel";
            this.btnCadViewer.Name = "btnCadViewer";
            this.btnSolrozoCam.Name = "btnSolrozoCam";
            this.btnReleaseNote.Name = "btnReleaseNote";
            this.btnMessage.Name = "btnMessage";
            this.btnQuit.Name = "btnQuit";
            this.btnQuit.Command = this.AppCommandClose;
            this.AppCommandClose.Name = "AppCommandClose";
            //
            // bar1: the status bar
            //
            this.bar1.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.bar1.Name = "bar1";
            this.bar1.Size = new System.Drawing.Size(1024, 25);
            this.bar1.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.lblSociete, this.lblUtilisateur, this.lblDate, this.lblDivers, this.lblStatus,
                this.lbWarningSPRegistry, this.pgbGeneral, this.btnBeltaZoIcon });
            this.lblSociete.Name = "lblSociete";
            this.lblUtilisateur.Name = "lblUtilisateur";
            this.lblDate.Name = "lblDate";
            this.lblDivers.Name = "lblDivers";
            this.lblStatus.Name = "lblStatus";
            this.lbWarningSPRegistry.Name = "lbWarningSPRegistry";
            this.lbWarningSPRegistry.Visible = false;
            this.pgbGeneral.Name = "pgbGeneral";
            this.pgbGeneral.Visible = false;
            this.btnBeltaZoIcon.Name = "btnBeltaZoIcon";
            //
            // barCom: the links shown on the home screen
            //
            this.barCom.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.barCom.Name = "barCom";
            this.barCom.Size = new System.Drawing.Size(1024, 25);
            this.barCom.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.btnLinkedIn, this.btnYouTube, this.btnBeltaZo });
            this.btnLinkedIn.Name = "btnLinkedIn";
            this.btnYouTube.Name = "btnYouTube";
            this.btnBeltaZo.Name = "btnBeltaZo";
            //
            // panel1: the client area, with the SpInfo image panel on the left and SpInfo and messages on the right
            //
            this.panel1.Controls.Add(this.pnlRight);
            this.panel1.Controls.Add(this.pnlLeft);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Name = "panel1";
            this.pnlLeft.Controls.Add(this.pnlSpInfoLarge);
            this.pnlLeft.Dock = System.Windows.Forms.DockStyle.Left;
            this.pnlLeft.Name = "pnlLeft";
            this.pnlLeft.Size = new System.Drawing.Size(400, 500);
            this.pnlSpInfoLarge.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlSpInfoLarge.Name = "pnlSpInfoLarge";
            this.pnlSpInfoLarge.IsLarge = true;
            this.pnlRight.Controls.Add(this.pnlMessage);
            this.pnlRight.Controls.Add(this.pnlSpInfo);
            this.pnlRight.Dock = System.Windows.Forms.DockStyle.Right;
            this.pnlRight.Name = "pnlRight";
            this.pnlRight.Size = new System.Drawing.Size(300, 500);
            this.pnlSpInfo.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlSpInfo.Name = "pnlSpInfo";
            this.pnlSpInfo.Size = new System.Drawing.Size(300, 250);
            this.pnlMessage.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pnlMessage.Name = "pnlMessage";
            //
            // notifyIcon1 and its menu
            //
            this.notifyIcon1.Visible = true;
            this.contextMenuNotifyIcon.Name = "contextMenuNotifyIcon";
            this.contextMenuNotifyIcon.Items.AddRange(new DevComponents.DotNetBar.BaseItem[] { this.mnuNotifyIcon });
            this.mnuNotifyIcon.Name = "mnuNotifyIcon";
            this.mnuNotifyIcon.SubItems.AddRange(new DevComponents.DotNetBar.BaseItem[] {
                this.btnAboutNotifyIcon, this.btnLangueNotifyIcon, this.btnLicenseTermsNotifyIcon, this.btnOpenManualsNotifyIcon,
                this.btnSpFolderNotifyIcon, this.btnSendToSelbeRelNotifyIcon, this.btnCadViewerTray });
            this.btnAboutNotifyIcon.Name = "btnAboutNotifyIcon";
            this.btnLangueNotifyIcon.Name = "btnLangueNotifyIcon";
            this.btnLicenseTermsNotifyIcon.Name = "btnLicenseTermsNotifyIcon";
            this.btnOpenManualsNotifyIcon.Name = "btnOpenManualsNotifyIcon";
            this.btnSpFolderNotifyIcon.Name = "btnSpFolderNotifyIcon";
            this.btnSendToSelbeRelNotifyIcon.Name = "btnSendToSelbeRelNotifyIcon";
            this.btnCadViewerTray.Name = "btnCadViewerTray";
            //
            // tUpdateDate: refreshes the date in the status bar
            //
            this.tUpdateDate.Interval = 60000;
            this.tUpdateDate.Enabled = true;
            //
            // SpFormRibbonDroit
            //
            this.ClientSize = new System.Drawing.Size(1024, 700);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.barCom);
            this.Controls.Add(this.bar1);
            this.Controls.Add(this.contextMenuNotifyIcon);
            this.Controls.Add(this.ribbonControl);
            this.Name = "SpFormRibbonDroit";
            this.panel1.ResumeLayout(false);
            this.pnlLeft.ResumeLayout(false);
            this.pnlRight.ResumeLayout(false);
            this.ResumeLayout(false);
        }

        public DevComponents.DotNetBar.RibbonControl ribbonControl;
        public DevComponents.DotNetBar.Office2007StartButton office2007StartButton1;
        public DevComponents.DotNetBar.QatCustomizeItem qatCustomizeItem1;
        public DevComponents.DotNetBar.RibbonTabItemGroup tabGroup1;
        public DevComponents.DotNetBar.ButtonItem buttonStyle;
        public DevComponents.DotNetBar.ButtonItem btnInformation;
        public DevComponents.DotNetBar.ButtonItem btnLangue;
        public DevComponents.DotNetBar.ButtonItem btnLicenseTerms;
        public DevComponents.DotNetBar.ButtonItem btnOpenManuals;
        public DevComponents.DotNetBar.ButtonItem btnSpFolder;
        public DevComponents.DotNetBar.ButtonItem btnSendToSelbeRel;
        public DevComponents.DotNetBar.ButtonItem btnCadViewer;
        public DevComponents.DotNetBar.ButtonItem btnSolrozoCam;
        public DevComponents.DotNetBar.ButtonItem btnReleaseNote;
        public DevComponents.DotNetBar.ButtonItem btnMessage;
        public DevComponents.DotNetBar.ButtonItem btnQuit;
        public DevComponents.DotNetBar.Command AppCommandClose;
        public DevComponents.DotNetBar.Bar bar1;
        public DevComponents.DotNetBar.LabelItem lblSociete;
        public DevComponents.DotNetBar.LabelItem lblUtilisateur;
        public DevComponents.DotNetBar.LabelItem lblDate;
        public DevComponents.DotNetBar.LabelItem lblDivers;
        public DevComponents.DotNetBar.LabelItem lblStatus;
        public DevComponents.DotNetBar.LabelItem lbWarningSPRegistry;
        public ElnoRa.ProgressBarItem pgbGeneral;
        public DevComponents.DotNetBar.ButtonItem btnBeltaZoIcon;
        public DevComponents.DotNetBar.Bar barCom;
        public DevComponents.DotNetBar.ButtonItem btnLinkedIn;
        public DevComponents.DotNetBar.ButtonItem btnYouTube;
        public DevComponents.DotNetBar.ButtonItem btnBeltaZo;
        public System.Windows.Forms.Panel panel1;
        public System.Windows.Forms.Panel pnlLeft;
        public ElnoRa.SpInfo.SpInfoPanel pnlSpInfoLarge;
        public System.Windows.Forms.Panel pnlRight;
        public ElnoRa.SpInfo.SpInfoPanel pnlSpInfo;
        public ElnoRa.Messages.MessagePanel pnlMessage;
        public System.Windows.Forms.NotifyIcon notifyIcon1;
        private DevComponents.DotNetBar.ContextMenuBar contextMenuNotifyIcon;
        private DevComponents.DotNetBar.ButtonItem mnuNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnAboutNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnLangueNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnLicenseTermsNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnOpenManualsNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnSpFolderNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnSendToSelbeRelNotifyIcon;
        public DevComponents.DotNetBar.ButtonItem btnCadViewerTray;
        public System.Windows.Forms.Timer tUpdateDate;
        public System.Windows.Forms.FolderBrowserDialog fbdChangeBaseFolder;
    }
}
