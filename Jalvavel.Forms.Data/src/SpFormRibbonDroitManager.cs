/*
 * Drives the main ribbon window of the application. The constructor builds an extra coloured tab
 * group on the ribbon, gives two buttons one shared command object, disables the language buttons,
 * prepares the import/export and custom button items, and scales the ribbon height to the screen
 * DPI. HandleEvents attaches every ribbon, tray, panel and application-wide handler, and
 * UnhandleEvents removes exactly the same set, so the two must be edited together. The click
 * handlers open web pages, start bundled executables or bring a running process to the front, and
 * report failures instead of letting them escape the UI thread.
 */
using System;
using System.IO;
using System.Diagnostics;
using System.Collections.Generic;
using System.Windows.Forms;
using ValvoNia.Base;
using DevComponents.DotNetBar;
using ValvoNia.Base.Enums;
using ElnoRa;
using ValvoNia.UI;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Core = ValvoNia;
using Controls = ElnoRa;
using Jalvavel.Forms.Data.RabbitMQ.MessageAction;
using BaseItem = DevComponents.DotNetBar.BaseItem;
using Jalvavel.Forms.Update;
using ExcludedManager = NormeLin.Base.News_Read.ExcludedManager;
using System.Drawing;
using NormeLin.Base.Lock_Licence;
using Color = System.Drawing.Color;
using NormeLin.Base.Lock;
using Jalvavel.Solrozo.Base.Helpers;
using System.Linq;
using ElnoRa.Data;

namespace Jalvavel.Forms.Data
{
    public partial class SpFormRibbonDroitManager : FormManager<SpFormRibbonDroit>
    {
        /// <summary>
        /// Read-only view of a static flag, so every instance and any caller sees the same closing
        /// state; only code inside this class can change it.
        /// </summary>
        public static bool ProgramClosing => _ProgramClosing;

        public event ManagedFormChangedEventHandler ManagedFormChanged;

        private string ThisModule = string.Empty;
        private string sPackageName = string.Empty;
        private string sDisplayModule = string.Empty;
        private string sVersion = string.Empty;

        private ExcludedManager ExcludedManager;
        public List<BaseItem> bradavanButtonItem = new List<BaseItem>();
        private RibbonTabItemGroup content = null;

        private DotNetBarManager barManager;
        private List<BaseItem> bradavanCstmMenuBaseItem = new List<BaseItem>();
        private List<ManagedForm> bradavanManagedForm;
        protected ManagedForm currentManagedForm;
        private static bool _ProgramClosing = false;

        private Lock_Licence_Table dtLock;
        private Lock_Licence_Row drLock;
        private bool Closing = false;

        private UpdateChecker _updatechecker;

        private LockedModuleManager lockedModuleManager = new LockedModuleManager();
        private BeltaZoInfoCommand BeltaZoInfoCommand = new BeltaZoInfoCommand();

        private ButtonImport ButtonImport;
        private MultiThreading MultiThreading;
        private ReleaseNoteManager releaseNoteManager;

        protected FormMessageCreationManager frmMessage;
        protected FormMessageCreationManager frmDialogMessage;
        /// <summary>
        /// Ribbon height as designed, captured before any scaling so DPI scaling always starts from
        /// the unscaled value.
        /// </summary>
        private int ribbonControlInitialHeight;
        private FormImagePainter formImagePainter;

        public SpFormRibbonDroitManager(string module, string package, string displayModule)
        {
            Form.pnlLeft.Visible = false;
            // Must be read before ScaleRibbonControl runs at the end of the constructor, otherwise
            // the baseline would already include the scale factor.
            ribbonControlInitialHeight = Form.ribbonControl.Height;
            releaseNoteManager = new ReleaseNoteManager();

            // Extra tab group styled with a vertical two-colour gradient (angle 90), a one-pixel
            // solid border on all four sides and black shadowed text, then added to the ribbon's
            // tab groups.
            content = new RibbonTabItemGroup();
            content.Color = eRibbonTabGroupColor.Orange;
            // Takes its name from the designer's tabGroup1.
            content.Name = Form.tabGroup1.Name;
            content.Style.BackColor = Color.FromArgb(174, 109, 148);
            content.Style.BackColor2 = Color.FromArgb(144, 72, 123);

            content.Style.BackColorGradientAngle = 90;
            content.Style.BorderBottom = eStyleBorderType.Solid;
            content.Style.BorderBottomWidth = 1;
            content.Style.BorderColor = Color.FromArgb(154, 58, 59);
            content.Style.BorderLeft = eStyleBorderType.Solid;
            content.Style.BorderLeftWidth = 1;
            content.Style.BorderRight = eStyleBorderType.Solid;
            content.Style.BorderRightWidth = 1;
            content.Style.BorderTop = eStyleBorderType.Solid;
            content.Style.BorderTopWidth = 1;
            content.Style.Class = "";
            content.Style.CornerType = eCornerType.Square;
            content.Style.TextAlignment = eStyleTextAlignment.Center;
            content.Style.TextColor = Color.Black;
            content.Style.TextLineAlignment = eStyleTextAlignment.Near;
            content.Style.TextShadowColor = Color.Black;
            content.Style.TextShadowOffset = new System.Drawing.Point(1, 1);

            Form.ribbonControl.TabGroups.Add(content);

            // The same BeltaZoInfoCommand instance serves both the button and its icon variant, so
            // both trigger identical behaviour.
            Form.btnBeltaZo.Command = BeltaZoInfoCommand;
            Form.btnBeltaZoIcon.Command = BeltaZoInfoCommand;

            sDisplayModule = displayModule;

            ThisModule = module;

            Form.notifyIcon1.Text = sDisplayModule;
            Form.Text = sDisplayModule;
            // These status labels, the quick-access customize item and the brand buttons are
            // passed as exceptions to the translation helper; the customize item's children are
            // then handled recursively by the next call.
            this.SetTradControlException(Form.lblDate,
										Form.lblSociete,
										Form.lblUtilisateur,
										Form.lblStatus,
										Form.lblDivers,
										Form.qatCustomizeItem1,
										Form.btnLinkedIn,
									    Form.btnYouTube,
										Form.btnBeltaZo,
										Form.btnBeltaZoIcon,
										Form.lbWarningSPRegistry);
			this.SetTradControlRecursifException(Form.qatCustomizeItem1);

			// Both language switches, ribbon and tray, start disabled.
			Form.btnLangue.Enabled = false;
            Form.btnLangueNotifyIcon.Enabled = false;

            MultiThreading = new MultiThreading(form);

            // Starts empty; the list of managed forms is filled later, outside the constructor.
            bradavanManagedForm = new List<ManagedForm>();

            SetButtonImportAndExport();
            CreateBradavanButtonItem();

            ScaleRibbonControl();
		}

		/// <summary>
		/// Scales only the ribbon height by the vertical DPI divided by the 96 DPI baseline; width
		/// is kept. At 144 DPI the factor is 1.5, so a designed height of 100 becomes 150. At 96
		/// DPI nothing changes. Since the result is always computed from
		/// ribbonControlInitialHeight, calling it twice gives the same height rather than
		/// compounding.
		/// </summary>
		private void ScaleRibbonControl()
		{
			float dpiY;
			// The Graphics object is only needed to read DpiY and is disposed right after.
			using (System.Drawing.Graphics graphics = ((Control)Form).CreateGraphics())
			{
				dpiY = graphics.DpiY;
			}
			double num = dpiY / 96d;
			if (num != 1d)
			{
				// The cast truncates, so a scaled height of 150.9 becomes 150.
				Form.ribbonControl.Size = new Size(Form.ribbonControl.Size.Width, (int)(ribbonControlInitialHeight * num));
			}
		}

		/// <summary>
		/// Attaches every handler this manager needs, after the base class has attached its own.
		/// Several handlers are shared: OnAboutClick, the manuals, folder, license, CAD viewer and
		/// send buttons each serve both a ribbon item and a tray-menu item, and
		/// pnlSpInfoLarge_OpenEditPanel and pnlSpInfo_CloseAsking serve both the small and the
		/// large info panels.
		/// </summary>
		protected override void HandleEvents()
        {
            base.HandleEvents();

            Form.ribbonControl.SelectedRibbonTabChanged += RefreshSelectedRibbonLayout;
            ((Form)Form).FormClosing += OnMainFormClosing;

            Form.ribbonControl.ExpandedChanged += RibbonControl_ExpandedChanged;
            Form.ribbonControl.BeforeQatCustomizeDialog += RibbonControl_BeforeQatCustomizeDialog;

            Form.AppCommandClose.Executed += appCommandClose_Executed;

            Form.btnInformation.Click += OnAboutClick;
            Form.btnAboutNotifyIcon.Click += OnAboutClick;
            ((BaseItem)Form.btnOpenManuals).Click += btnOpenManuals_Click;
            ((BaseItem)Form.btnOpenManualsNotifyIcon).Click += btnOpenManuals_Click;
            ((BaseItem)Form.btnSendToSelbeRel).Click += btnSendToSelbeRel_Click;
            ((BaseItem)Form.btnSendToSelbeRelNotifyIcon).Click += btnSendToSelbeRel_Click;
            ((BaseItem)Form.btnSpFolder).Click += btnSpFolder_Click;
            ((BaseItem)Form.btnSpFolderNotifyIcon).Click += btnSpFolder_Click;
            ((BaseItem)Form.btnLicenseTerms).Click += btnLicenseTerms_Click;
            Form.btnLicenseTermsNotifyIcon.Click += btnLicenseTerms_Click;
            ((BaseItem)Form.btnCadViewer).Click += btnCadViewer_Click;
            ((BaseItem)Form.btnCadViewerTray).Click += btnCadViewer_Click;

            Form.tUpdateDate.Tick += tUpdateDate_Tick;
            ((Form)Form).Activated += MainForm_Activated;

            ((BaseItem)Form.lblUtilisateur).DoubleClick += lblUser_DoubleClick;
            ((BaseItem)Form.lblSociete).DoubleClick += lblCompagny_DoubleClick;

            ((BaseItem)Form.btnLinkedIn).Click += btnLinkedIn_Click;
            ((BaseItem)Form.btnYouTube).Click += BtnYouTube_Click;
            ((BaseItem)Form.btnSolrozoCam).Click += BtnSolrozoCam_Click;
            // The painter is created here rather than in the constructor; it is given a width
            // ratio of 0.4 bounded by 100 and 700, and UnhandleEvents does not recreate or remove
            // it.
            formImagePainter = new FormImagePainter(Form, Form.panel1, Form.ribbonControl, Properties.Resources.LogoVersion)
            {
                WidthRatio = 0.4,
                Minidth = 100,
                MaxWidth = 700
            };
            ((BaseItem)Form.btnReleaseNote).Click += btnReleaseNote_Click;

            ((Form)Form).Load += SpFormRibbonDroitManager_Load;
            ((Form)Form).Shown += SpFormRibbonDroitManager_Shown;

            // These subscriptions go through type names rather than the form's controls, so they
            // stay attached beyond this form's controls until UnhandleEvents removes them.
            LockFonction.ActionAsking += LockFonction_ActionAsking;

            Core.Base.Variables.LangueChanged += OnLangueChanged;
            Core.UI.Variables.SoftStyleChanged += OnSoftStyleChanged;

            Form.btnMessage.Click += btnMessage_Click;
            Form.pnlSpInfo.Loaded += pnlSpInfo_Loaded;
            Form.pnlSpInfo.UpdateSpInfoVersion += pnlSpInfo_UpdateSpInfoVersion;
            Form.pnlSpInfo.ImageLoading += pnlSpInfo_ImageLoading;
            Form.pnlSpInfo.CloseAsking += pnlSpInfo_CloseAsking;
            Form.pnlSpInfo.OpenEditPanel += pnlSpInfoLarge_OpenEditPanel;

            Form.pnlMessage.UpdateMessageCollection += pnlMessage_UpdateMessageCollection;
            Form.pnlMessage.MessagesUpdated += pnlMessage_MessagesUpdated;

            Form.pnlSpInfoLarge.OpenEditPanel += pnlSpInfoLarge_OpenEditPanel;
            Form.pnlSpInfoLarge.CloseCurrentImage += pnlSpInfoLarge_CloseCurrentImage;
            Form.pnlSpInfoLarge.CloseAsking += pnlSpInfo_CloseAsking;

            Traduction.MissingWord += OnMissingWord;
            Updater.GetDbVersion += GetDbVersion;
        }

        /// <summary>
        /// Mirror of HandleEvents: each handler attached there is removed here with the same target
        /// method. Any subscription added to HandleEvents needs its matching removal added here, or
        /// the handler keeps firing.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();

            Form.ribbonControl.SelectedRibbonTabChanged -= RefreshSelectedRibbonLayout;
            ((Form)Form).FormClosing -= OnMainFormClosing;

            Form.ribbonControl.ExpandedChanged -= RibbonControl_ExpandedChanged;
            Form.ribbonControl.BeforeQatCustomizeDialog -= RibbonControl_BeforeQatCustomizeDialog;

            Form.AppCommandClose.Executed -= appCommandClose_Executed;
            
            Form.btnInformation.Click -= OnAboutClick;
            Form.btnAboutNotifyIcon.Click -= OnAboutClick;
            ((BaseItem)Form.btnOpenManuals).Click -= btnOpenManuals_Click;
            ((BaseItem)Form.btnOpenManualsNotifyIcon).Click -= btnOpenManuals_Click;
            ((BaseItem)Form.btnSendToSelbeRel).Click -= btnSendToSelbeRel_Click;
            ((BaseItem)Form.btnSendToSelbeRelNotifyIcon).Click -= btnSendToSelbeRel_Click;
            ((BaseItem)Form.btnSpFolder).Click -= btnSpFolder_Click;
            ((BaseItem)Form.btnSpFolderNotifyIcon).Click -= btnSpFolder_Click;
            ((BaseItem)Form.btnLicenseTerms).Click -= btnLicenseTerms_Click;
            Form.btnLicenseTermsNotifyIcon.Click -= btnLicenseTerms_Click;
            ((BaseItem)Form.btnCadViewer).Click -= btnCadViewer_Click;
            ((BaseItem)Form.btnCadViewerTray).Click -= btnCadViewer_Click;

            Form.tUpdateDate.Tick -= tUpdateDate_Tick;
            ((Form)Form).Activated -= MainForm_Activated;

            ((BaseItem)Form.lblUtilisateur).DoubleClick -= lblUser_DoubleClick;
            ((BaseItem)Form.lblSociete).DoubleClick -= lblCompagny_DoubleClick;

            ((BaseItem)Form.btnLinkedIn).Click -= btnLinkedIn_Click;
            ((BaseItem)Form.btnYouTube).Click -= BtnYouTube_Click;
            ((BaseItem)Form.btnSolrozoCam).Click -= BtnSolrozoCam_Click;
            ((BaseItem)Form.btnReleaseNote).Click -= btnReleaseNote_Click;

            ((Form)Form).Load -= SpFormRibbonDroitManager_Load;
            ((Form)Form).Shown -= SpFormRibbonDroitManager_Shown;

            LockFonction.ActionAsking -= LockFonction_ActionAsking;

            Core.Base.Variables.LangueChanged -= OnLangueChanged;
            Core.UI.Variables.SoftStyleChanged -= OnSoftStyleChanged;

            Form.btnMessage.Click -= btnMessage_Click;
            Form.pnlSpInfo.Loaded -= pnlSpInfo_Loaded;
            Form.pnlSpInfo.UpdateSpInfoVersion -= pnlSpInfo_UpdateSpInfoVersion;
            Form.pnlSpInfo.ImageLoading -= pnlSpInfo_ImageLoading;
            Form.pnlSpInfo.CloseAsking -= pnlSpInfo_CloseAsking;
            Form.pnlSpInfo.OpenEditPanel -= pnlSpInfoLarge_OpenEditPanel;

            Form.pnlMessage.UpdateMessageCollection -= pnlMessage_UpdateMessageCollection;
            Form.pnlMessage.MessagesUpdated -= pnlMessage_MessagesUpdated;

            Form.pnlSpInfoLarge.OpenEditPanel -= pnlSpInfoLarge_OpenEditPanel;
            Form.pnlSpInfoLarge.CloseCurrentImage -= pnlSpInfoLarge_CloseCurrentImage;
            Form.pnlSpInfoLarge.CloseAsking -= pnlSpInfo_CloseAsking;

            Traduction.MissingWord -= OnMissingWord;
            Updater.GetDbVersion -= GetDbVersion;
        }

		/// <summary>
		/// Hook with no default behaviour; derived managers override it to act on the macro image
		/// folder.
		/// </summary>
		protected virtual void CheckAndUpdateMacroImageBaseFolder()
		{
		}

		/// <summary>
		/// Default reports false; derived managers override it and return their own result.
		/// </summary>
		protected virtual bool InitializeMacrosForSpecificWorkstations()
        {
            return false;
        }

        #region Boutons Généraux

        /// <summary>
        /// Logs the click, then asks the shell to open the page; any exception from the launch is
        /// shown in a message box instead of propagating.
        /// </summary>
        private void btnLinkedIn_Click(object sender, EventArgs e)
        {
            Core.UI.Log.WriteLogClickButton(Form.btnLinkedIn);

            try
            {
                Process.Start("https://www.linkedin.com/company/st%C3%A9phanoise-de-presse");
            }
            catch (Exception ex)
            {
                Controls.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Same pattern as the LinkedIn button: log the click, open the link, show any launch
        /// error.
        /// </summary>
        private void BtnYouTube_Click(object sender, EventArgs e)
        {
            Core.UI.Log.WriteLogClickButton(Form.btnYouTube);

            try
            {
                Process.Start("https://www.youtube.com/watch?v=pfPhOXRMRHw&list=PLFWj1c2iDCZLwuo-Ru_h-aIlRXOuSiFa6");
            }
            catch (Exception ex)
            {
                Controls.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// When no release note is available the click is logged and nothing else happens; errors
        /// from showing the note are displayed.
        /// </summary>
        private void btnReleaseNote_Click(object sender, EventArgs e)
        {
            Core.UI.Log.WriteLogClickButton(Form.btnReleaseNote);

            try
            {
                if (releaseNoteManager.ReleaseNoteAvailable)
                {
                    releaseNoteManager.ShowReleaseNote();
                }
            }
            catch (Exception ex)
            {
                Controls.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Starts the bundled CAD viewer from a path relative to the executable folder; unlike the
        /// other buttons this click is not logged. A missing file surfaces as an exception shown in
        /// a message box.
        /// </summary>
        private void btnCadViewer_Click(object sender, EventArgs e)
        {
            try
            {
                Process.Start(Path.Combine(Core.Base.Variables.ExecutableFolder, @"Common\Plans\SolrozoCad_(x32)\SolrozoCad.exe"));
            }
            catch (Exception ex)
            {
                Controls.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Brings an already running CAM process to the front instead of starting a second one;
        /// only if none is found is the executable launched. Failures here are written to the log
        /// rather than shown to the user.
        /// </summary>
        private void BtnSolrozoCam_Click(object sender, EventArgs e)
        {
            try
            {
                // GetProcessesByName expects a name without extension, so the file name is
                // stripped to CAM first.
                Process[] processesByName = Process.GetProcessesByName(Path.GetFileNameWithoutExtension("CAM.exe"));
                if (processesByName.FirstOrDefault() != null)
                {
                    // When several CAM processes run, the first one returned is the one activated.
                    var workingWindow = processesByName.FirstOrDefault().MainWindowHandle;

                    // The window is shown first and then given the foreground, so a minimized
                    // window is brought back before it is activated.
                    NativeMethods.ShowWindow(workingWindow, 9);
                    NativeMethods.SetForegroundWindow(workingWindow);
                }
                else
                {
                    // The executable path comes from the bin folder that SolrozoPathHelper
                    // resolves for the CAM product.
                    Process.Start(Path.Combine(SolrozoPathHelper.GetBinPath(ActcutVersion.SolrozoCam, true), @"CAM.exe"));
                }
            }
            catch (Exception ex)
            {
                Core.Base.Log.WriteLog(LogEventType.Error, $@"Erreur dans le lancement d'Solrozo CAM:" + ex.Message, "", "");
            }
        }

        #endregion

		/// <summary>
		/// Delegates directly to ShowPlmMessageCreation; no logging or error handling is added at
		/// this level.
		/// </summary>
		private void btnMessage_Click(object sender, EventArgs e)
        {
            ShowPlmMessageCreation();
        }
    }
}
