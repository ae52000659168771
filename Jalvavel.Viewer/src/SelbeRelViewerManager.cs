/*
 * Runs the main window of a CAD viewer: it connects ribbon buttons, tree views and form lifecycle
 * events to handlers, loads and saves user settings, and turns a chosen file or folder into a
 * graphics display. Initialize sets global variables, options, licence state and translations
 * before it configures the preview control, and HandleEvents and UnhandleEvents attach and detach
 * the same set of handlers. Opening a file first resets or rebuilds the preview viewports, then
 * wraps the path in a ViewerFile or ViewerDirectory entity for loading. Part selection loads
 * graphics on a separate thread, and every UI update from that thread goes back through
 * MultiThreading.InvokeMethod or Control.Invoke. Settings are stored as string attributes through
 * SpConfiguration.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Threading;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Options;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI;
using ValvoNia.UI.Enums;
using Jalvavel.Forms;
using Jalvavel.Forms.Update;
using Jalvavel.Graphics;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;
using Variables = ValvoNia.Base.Variables;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Directory = System.IO.Directory;
using UpdateMode = Jalvavel.Forms.Update.UpdateMode;

namespace Jalvavel.Viewer
{
    public sealed partial class SelbeRelViewerManager : FormManager<SelbeRelViewer>, IMainForm
    {
        #region variables

        /// <summary>
        /// Returned through IMainForm.ModuleName; it is separate from the text that
        /// IMainForm.DisplayModuleName returns.
        /// </summary>
        internal const string ModuleName = "SelbeRel CAD Viewer";
        /// <summary>
        /// Key for every PackageVersion lookup in Initialize, so the version, the beta flag, the
        /// beta version and the public name all come from the same package entry;
        /// IMainForm.PackageName also returns it.
        /// </summary>
        internal const string PackageName = "Jalvavel.Viewer";

        /// <summary>
        /// Created in Initialize with the form; in this class it is used only to send QuitOnError
        /// to the form thread when splash-screen initialisation fails.
        /// </summary>
        MultiThreading mtCadFileLoading;
        /// <summary>
        /// Signature that lets the part-loading thread pass a graphics object to SetGraphics
        /// through Control.Invoke on the preview, so that the assignment runs on the UI thread.
        /// </summary>
        delegate void SetGraphicsDelegate(GraphicsObject graphics);
        /// <summary>
        /// Built once in Initialize and reused for each Invoke call in LoadSelectedPart; it is null
        /// until Initialize runs, so part loading must not start before that.
        /// </summary>
        SetGraphicsDelegate SetGraphicsDelegateHandle;
        /// <summary>
        /// The file or directory entity that is currently open. FileOpened is derived from it,
        /// Dispose releases it, and the failure paths of LoadCadFile and LoadCadDirectory set it
        /// back to null. LoadSelectedPart reads its Type when a part reports an error, so it must
        /// be set whenever such a part is loaded.
        /// </summary>
        ViewerEntity ViewerFileToLoad;
        /// <summary>
        /// Progress target for background loading: GoBackGroundWorkerProgressChanged passes every
        /// progress report of the loading entity on to it, so it must be assigned before loading
        /// starts.
        /// </summary>
        BackGroundWorkerForm FormBackGroundWorker;
        /// <summary>
        /// Opened from Translations.xml under Param.sBaseFolder in Initialize and loaded by
        /// LoadTranslations for the current language code; Dispose drops the reference.
        /// </summary>
        ValvoNia.Base.Tools.TranslationsFile TranslationsFile;
        /// <summary>
        /// Created with the form before base.Initialize; InitForm runs a silent check with it only
        /// when IsUpdateEnabled returns true.
        /// </summary>
        Jalvavel.Forms.Update.UpdateChecker UpdateChecker;

        #region settings

        /// <summary>
        /// Licence flag read once in Initialize. It sets whether the CAM, CAM3D and FNC buttons and
        /// the file-open ribbon panel are visible, and OpenCadFile refuses those three types while
        /// it is false.
        /// </summary>
        bool licModuleViewerActivated;
        /// <summary>
        /// Viewer settings loaded from the config file. Preview_GotFocus reloads them, OpenOptions
        /// hands this instance to the options dialog, and DSTV loading and reading pass its
        /// DstvOptions on.
        /// </summary>
        ViewerOptions ViewerOptions;

        #endregion settings

        #endregion variables

        /// <summary>
        /// True whenever an entity is held, whether or not its load succeeded; DisableEnableGui
        /// uses it to enable Close and disable Options.
        /// </summary>
        public bool FileOpened
        {
            get
            {
                return this.ViewerFileToLoad != null;
            }
        }

        public SelbeRelViewerManager()
            : base()
        {
        }

        #region ObjectManager

        /// <summary>
        /// Calls base.Dispose first, then disposes the held entity and clears the translation and
        /// option references; because the entity field is set to null, a second call does not
        /// dispose the entity again.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            if (this.ViewerFileToLoad != null)
            {
                this.ViewerFileToLoad.Dispose();
                this.ViewerFileToLoad = null;
            }
            this.TranslationsFile = null;
            this.ViewerOptions = null;
        }

        /// <summary>
        /// Application.Run blocks until the form closes, so this call runs the whole message loop
        /// and returns only at shutdown.
        /// </summary>
        public override void Show()
        {
            Application.Run(this.Form);
        }

        /// <summary>
        /// The order of steps matters here. UpdateChecker and MultiThreading are built before
        /// base.Initialize, the global variables are set before the PackageVersion lookups, the
        /// language is read before translations are loaded, and the licence flag is known before
        /// DisableEnableGui decides which buttons to show.
        /// </summary>
        protected override void Initialize()
        {
            this.UpdateChecker = new Jalvavel.Forms.Update.UpdateChecker(this.Form);
            this.mtCadFileLoading = new MultiThreading(this.Form);
            base.Initialize();

            // These globals set the viewer's working mode: no database, no support file, local
            // file search on and WriteCustomerSnitch off. Param.sBaseFolder becomes a subfolder of
            // the executable folder, and Translations.xml is later read from it.
            Variables.IsConnectedToDatabase = false;
            Variables.HasSupportFile = false;
            Variables.SearchForLocalFiles = true;
            Variables.WriteCustomerSnitch = false;
            Param.sBaseFolder = Path.Combine(Variables.ExecutableFolder, "1");
            // Update data and info data both go to the user's roaming profile folder.
            Variables.UpdateFolder = Variables.UserRoamingProfileFolder;
            Variables.InfoFolder = Variables.UserRoamingProfileFolder;
            Variables.VersionApplication = ValvoNia.Base.PackageVersion.GetVersion(PackageName, true);
            Variables.IsBeta = ValvoNia.Base.PackageVersion.IsBeta(PackageName);
            Variables.BetaVersion = ValvoNia.Base.PackageVersion.GetBetaVersion(PackageName);
            Variables.PublicPackageVersionName = ValvoNia.Base.PackageVersion.GetPublicName(PackageName);

            // Starts the window on the File tab, then lets ControlExtender lay out the ribbon
            // controls.
            base.Form.ribbonControl.SelectedRibbonTabItem = base.Form.rtiFile;
            ControlExtender.LayoutRibbonsControl(base.Form.ribbonControl);

            #region load configuration

            // Options are loaded from the config file and then copied into global variables by
            // SetInVar, so code that reads those variables afterwards sees the saved values.
            this.ViewerOptions = new ViewerOptions();
            this.ViewerOptions.LoadFromConfigFile();
            this.ViewerOptions.SetInVar();

            // In this class the licence key is read only here, so the button visibility chosen
            // from it stays fixed for the session.
            SentinelKey key = new SentinelKey();
            key.ReadKey();
            this.licModuleViewerActivated = key.IsModuleViewerActivated();

            // LoadLangueConfigFile must run before LoadTranslations, because LoadTranslations maps
            // Variables.Langue to a language code; when no value is stored, the language falls
            // back to ANGLAIS.
            base.Form.Text = Variables.DisplayModuleName;
            this.LoadLangueConfigFile();
            // TranslationsFile is assigned before LoadTranslations runs; otherwise the null check
            // there would skip loading.
            this.TranslationsFile = new ValvoNia.Base.Tools.TranslationsFile();
            this.TranslationsFile.Open(Path.Combine(Param.sBaseFolder, "Translations.xml"));
            this.LoadTranslations();

            #endregion load configuration

            // The delegate is created before the preview is configured. After this step the
            // preview loads its options from local settings under the key Preview, turns on 3D
            // dimensioning, disables the tabs except the CAD tab, and is initialised with the
            // entity-handling manager.
            this.SetGraphicsDelegateHandle = new SetGraphicsDelegate(this.SetGraphics);

            #region preview options

            ((GraphicControl)base.Form.preview).Options.LoadFromLocalSettings("Preview", true, true, true);
            ((GraphicControl)base.Form.preview).Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.Dimensioning = true;
            ((GraphicControl)base.Form.preview).Options.ControlOptions.TabOptions.Enabled = false;
            ((GraphicControl)base.Form.preview).Options.ControlOptions.TabOptions.TabCADEnabled = true;
            ((GraphicControl)base.Form.preview).Initialize();
            ((GraphicControl)base.Form.preview).AddManager(ManagerType.HandleEntities);

            #endregion preview options

            // The GUI state is applied from the licence flag and FileOpened; the info panel update
            // and the saved dock layout come last, once every panel exists.
            this.DisableEnableGui();
            base.Form.spInfoPanel.UpdateData();
            this.LoadDockStyleConfigFile();
        }

        /// <summary>
        /// Each subscription here has a matching removal in UnhandleEvents. A handler added without
        /// its removal on static events such as SoftStyleChanged, LangueChanged, MissingWord or
        /// LocalizeString would keep this manager reachable after the form closes.
        /// </summary>
        protected override void HandleEvents()
        {
            base.HandleEvents();
            // The Click handlers are wrapped in new EventHandler instances; UnhandleEvents can
            // still remove them because delegate equality compares the target and the method, not
            // the wrapper object.
            base.Form.btnOpenCamFile.Click += new EventHandler(this.OpenCamFile);
            base.Form.btnOpenCam3DFile.Click += new EventHandler(this.OpenCam3DFile);
            base.Form.btnOpenDstvFile.Click += new EventHandler(this.OpenDstvFile);
            base.Form.btnOpenAutocadFile.Click += new EventHandler(this.OpenAutocadFile);
            base.Form.btnOpenFncFile.Click += new EventHandler(this.OpenFncFile);
            base.Form.btnCloseFile.Click += new EventHandler(this.CloseFile);
            base.Form.btnOpenManuals.Click += new EventHandler(this.OpenManuals);
            base.Form.btnOpenIfcFile.Click += new EventHandler(this.OpenIfcFile);
            base.Form.btnOpenStepFile.Click += new EventHandler(this.OpenStepFile);
            base.Form.btnOptions.Click += new EventHandler(this.OpenOptions);
            base.Form.btnLicenseTerms.Click += new EventHandler(this.OpenLicenseTerms);
            base.Form.btnInformation.Click += new EventHandler(this.OpenInformation);
            base.Form.btnSendToSelbeRel.Click += new EventHandler(this.SendCustomerMessage);
            base.Form.btnQuit.Click += new EventHandler(this.Quit);
            base.Form.btnUpdate.Click += new EventHandler(this.btnCheckUpdate_Click);
            this.Form.cadLayers.SelectedLayerCheckedChanged += this.LayerCheckedChanged;
            this.Form.cadBlocks.SelectedBlockCheckedChanged += this.BlockCheckedChanged;
            this.Form.cadEntities.SelectedEntityCheckedChanged += this.EntityCheckedChanged;
            this.Form.ribbonControl.ExpandedChanged += this.RibbonExpanded;
            this.Form.partExplorer.SelectedPartChanged += this.SelectedPartChanged;
            ValvoNia.UI.Variables.SoftStyleChanged += this.GuiStyleChange;
            ValvoNia.Base.Variables.LangueChanged += this.LangueChanged;
            ValvoNia.Base.Traduction.MissingWord += this.TranslationMissing;
            // Load runs InitForm with the splash screen, Shown opens a file passed on the command
            // line, and FormClosing saves the preview options and the dock layout.
            this.Form.Load += this.MainForm_Load;
            this.Form.FormClosing += this.MainForm_FormClosing;
            this.Form.Shown += this.MainForm_Shown;
            this.Form.FilePathLoading += this.LiveSession_FilePathLoading;
            this.Form.AppCommandClose.Executed += this.AppCommandClose_Executed;
            this.Form.toolbarDimensioning.ToolbarDimensioninOptionsButtonClicked += this.DimensioningOptions_Click;
            this.Form.preview.GotFocus += this.Preview_GotFocus;
            LocalizationKeys.LocalizeString += this.LocalizeStringHandler;
            this.Form.dotNetBarManager.SerializeItem += new SerializeItemEventHandler(this.SerializeItemHandler);
        }

        /// <summary>
        /// Runs once. On the first focus of the preview it reloads options from the config file,
        /// copies the unit and every dimensioning colour, decimal count and display setting into a
        /// new DimensioningOptions for the active viewport, refreshes that viewport, and then
        /// unsubscribes itself.
        /// </summary>
        private void Preview_GotFocus(object sender, EventArgs e)
        {
            // The active viewport is cast to IGraphicDimensioning; if the active viewport does not
            // implement that interface, the cast throws InvalidCastException here.
            var viewport = ((IGraphicDimensioning)((GraphicControl)base.Form.preview).GetActivatedViewport());
            // Reloading first picks up any options that the options dialog has saved since
            // startup.
            this.ViewerOptions.LoadFromConfigFile();
            DimensioningOptions opts = new DimensioningOptions();
            opts.Unit = this.ViewerOptions.Unit;
            opts.ColorLinear = this.ViewerOptions.DimensioningOptions.ColorLinear;
            opts.ColorAngular = this.ViewerOptions.DimensioningOptions.ColorAngular;
            opts.ColorRadial = this.ViewerOptions.DimensioningOptions.ColorRadial;
            opts.ColorLinearDark = this.ViewerOptions.DimensioningOptions.ColorLinearDark;
            opts.ColorAngularDark = this.ViewerOptions.DimensioningOptions.ColorAngularDark;
            opts.ColorRadialDark = this.ViewerOptions.DimensioningOptions.ColorRadialDark;
            opts.DecimalLinear = this.ViewerOptions.DimensioningOptions.DecimalLinear;
            opts.DecimalAngular = this.ViewerOptions.DimensioningOptions.DecimalAngular;
            opts.DecimalRadial = this.ViewerOptions.DimensioningOptions.DecimalRadial;
            opts.DisplayXyz = this.ViewerOptions.DimensioningOptions.DisplayXyz;
            opts.DisplayLocationSnap = this.ViewerOptions.DimensioningOptions.DisplayLocationSnap;
            opts.ShowPlanes = this.ViewerOptions.DimensioningOptions.ShowPlanes;
            // The colours are copied as light and dark pairs for each dimension kind, so the
            // viewport receives both sets.
            viewport.SetDimensioningOptions(opts);
            ((GraphicControl)base.Form.preview).GetActivatedViewport().RefreshViewport(false);
            // After this removal, later focus changes skip the handler, and the removal in
            // UnhandleEvents does nothing.
            base.Form.preview.GotFocus -= this.Preview_GotFocus;
        }

        /// <summary>
        /// Mirror of HandleEvents; removing a handler that is no longer attached, such as
        /// Preview_GotFocus after its first run, does nothing.
        /// </summary>
        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            base.Form.btnOpenCamFile.Click -= new EventHandler(this.OpenCamFile);
            base.Form.btnOpenCam3DFile.Click -= new EventHandler(this.OpenCam3DFile);
            base.Form.btnOpenDstvFile.Click -= new EventHandler(this.OpenDstvFile);
            base.Form.btnOpenAutocadFile.Click -= new EventHandler(this.OpenAutocadFile);
            base.Form.btnOpenFncFile.Click -= new EventHandler(this.OpenFncFile);
            base.Form.btnCloseFile.Click -= new EventHandler(this.CloseFile);
            base.Form.btnOpenManuals.Click -= new EventHandler(this.OpenManuals);
            base.Form.btnOpenIfcFile.Click -= new EventHandler(this.OpenIfcFile);
            base.Form.btnOpenStepFile.Click -= new EventHandler(this.OpenStepFile);
            base.Form.btnOptions.Click -= new EventHandler(this.OpenOptions);
            base.Form.btnLicenseTerms.Click -= new EventHandler(this.OpenLicenseTerms);
            base.Form.btnInformation.Click -= new EventHandler(this.OpenInformation);
            base.Form.btnSendToSelbeRel.Click -= new EventHandler(this.SendCustomerMessage);
            base.Form.btnQuit.Click -= new EventHandler(this.Quit);
            base.Form.btnUpdate.Click -= new EventHandler(this.btnCheckUpdate_Click);
            this.Form.cadLayers.SelectedLayerCheckedChanged -= this.LayerCheckedChanged;
            this.Form.cadBlocks.SelectedBlockCheckedChanged -= this.BlockCheckedChanged;
            this.Form.cadEntities.SelectedEntityCheckedChanged -= this.EntityCheckedChanged;
            this.Form.ribbonControl.ExpandedChanged -= this.RibbonExpanded;
            this.Form.partExplorer.SelectedPartChanged -= this.SelectedPartChanged;
            ValvoNia.UI.Variables.SoftStyleChanged -= this.GuiStyleChange;
            ValvoNia.Base.Variables.LangueChanged -= this.LangueChanged;
            ValvoNia.Base.Traduction.MissingWord -= this.TranslationMissing;
            this.Form.Load -= this.MainForm_Load;
            this.Form.FormClosing -= this.MainForm_FormClosing;
            this.Form.Shown -= this.MainForm_Shown;
            this.Form.FilePathLoading -= this.LiveSession_FilePathLoading;
            this.Form.AppCommandClose.Executed -= this.AppCommandClose_Executed;
            this.Form.toolbarDimensioning.ToolbarDimensioninOptionsButtonClicked -= this.DimensioningOptions_Click;
            this.Form.preview.GotFocus -= this.Preview_GotFocus;
            LocalizationKeys.LocalizeString -= this.LocalizeStringHandler;
            this.Form.dotNetBarManager.SerializeItem -= new SerializeItemEventHandler(this.SerializeItemHandler);
        }

        /// <summary>
        /// Shows the dimensioning options dialog centred on screen and applies the chosen options
        /// to the active viewport only when the result is OK; the finally block disposes the dialog
        /// manager even if Load or ShowDialog throws.
        /// </summary>
        private void DimensioningOptions_Click(object sender, EventArgs e)
        {
            var form = new FormDimensioningOptionManager();
            try
            {
                form.Load();
                form.Form.StartPosition = FormStartPosition.CenterScreen;
                if (form.ShowDialog() == DialogResult.OK)
                {
                    ((IGraphicDimensioning)((GraphicControl)base.Form.preview).GetActivatedViewport()).SetDimensioningOptions(form.DimensioningOptions);
                }
            }
            finally
            {
                form?.Dispose();
            }
        }

        #endregion ObjectManager

        #region IMainForm

        /// <summary>
        /// The IMainForm members return fixed values: logging to file only, an empty log path, a
        /// display name that is separate from ModuleName, and the two constants declared above.
        /// </summary>
        LogTarget IMainForm.LogTargets
        {
            get
            {
                return LogTarget.File;
            }
        }

        string IMainForm.LogFilePath
        {
            get
            {
                return string.Empty;
            }
        }

        string IMainForm.DisplayModuleName
        {
            get
            {
                return "SelbeRel Viewer";
            }
        }

        string IMainForm.ModuleName
        {
            get
            {
                return SelbeRelViewerManager.ModuleName;
            }
        }

        string IMainForm.PackageName
        {
            get
            {
                return SelbeRelViewerManager.PackageName;
            }
        }

        #endregion IMainForm

        #region private

        /// <summary>
        /// Returns false only when the executable folder is set and the named file exists in it.
        /// Any exception during the check, or an empty folder, leaves updates enabled. For example,
        /// an empty ExecutableFolder returns true without touching the disk.
        /// </summary>
        bool IsUpdateEnabled()
        {
            try
            {
                if (!string.IsNullOrEmpty(Variables.ExecutableFolder) && File.Exists(Path.Combine(Variables.ExecutableFolder, "1.exe")))
                {
                    return false;
                }
            }
            catch
            {
                return true;
            }
            return true;
        }

        /// <summary>
        /// Close is enabled only while a file is open, and Options only while none is. IFC is
        /// always hidden and DSTV, STEP and AutoCAD are always shown, while the three licensed
        /// types follow the licence flag. In this method the update button is only ever disabled,
        /// never enabled again.
        /// </summary>
        void DisableEnableGui()
        {
            base.Form.btnCloseFile.Enabled = this.FileOpened;
            base.Form.btnOptions.Enabled = !this.FileOpened;
            base.Form.btnOpenCamFile.Visible = licModuleViewerActivated;
            base.Form.btnOpenCam3DFile.Visible = licModuleViewerActivated;
            base.Form.btnOpenFncFile.Visible = licModuleViewerActivated;
            base.Form.btnOpenIfcFile.Visible = false;
            base.Form.btnOpenDstvFile.Visible = true;
            base.Form.btnOpenStepFile.Visible = true;
            base.Form.btnOpenAutocadFile.Visible = true;
            // The file-open panel is only hidden here when there is no licence; with a licence it
            // keeps its designer visibility.
            if (!licModuleViewerActivated)
            {
                base.Form.rbSPFileOpen.Visible = false;
            }
            if (!this.IsUpdateEnabled())
            {
                base.Form.btnUpdate.Enabled = false;
            }
        }

        /// <summary>
        /// Restores the saved dock layout, but only when both saved strings are non-empty. The four
        /// panel containers are taken off their items before the new Definition is applied and are
        /// put back by key afterwards, so the existing panels and their child controls live through
        /// the swap. On any exception, the previous Definition and LayoutDefinition are put back.
        /// </summary>
        void LoadDockStyleConfigFile()
        {
            string previousDef = base.Form.dotNetBarManager.Definition;
            string previousLayoutDef = base.Form.dotNetBarManager.LayoutDefinition;
            try
            {
                string newDef = SpConfiguration.GetAttribute("undockeddef.def", true);
                string newLayoutDef = SpConfiguration.GetAttribute("undockedlayout.def", true);
                if (!string.IsNullOrEmpty(newDef) && !string.IsNullOrEmpty(newLayoutDef))
                {
                    base.Form.dotNetBarManager.SuspendLayout = true;
                    // LayoutDefinition is applied before Definition, while layout is suspended.
                    base.Form.dotNetBarManager.LayoutDefinition = newLayoutDef;

                    List<string> dockContainerKeys = new List<string>();
                    dockContainerKeys.Add("wpFilesContainer");
                    dockContainerKeys.Add("wpViewSettingsContainer");
                    dockContainerKeys.Add("wpModelContainer");
                    dockContainerKeys.Add("wpViewContainer");
                    Dictionary<string, PanelDockContainer> defDockingStyle = new Dictionary<string, PanelDockContainer>();

                    // Only items that exist and already hold a control are recorded; the four keys
                    // are distinct, so Dictionary.Add never sees a duplicate key.
                    foreach (string dockContainerKey in dockContainerKeys)
                    {
                        DockContainerItem dockContainerItem = base.Form.dotNetBarManager.GetItem(dockContainerKey) as DockContainerItem;
                        if (dockContainerItem != null)
                        {
                            //we found the dock container item
                            if (dockContainerItem.Control != null)
                            {
                                PanelDockContainer panelDockingContainer = (PanelDockContainer)dockContainerItem.Control;
                                defDockingStyle.Add(dockContainerKey, panelDockingContainer);
                                dockContainerItem.Control = null;
                            }
                        }
                    }

                    // Setting Definition rebuilds the items, so each one is looked up again by key
                    // before its saved panel is assigned; a key that is missing from the new
                    // definition leaves its panel unattached.
                    base.Form.dotNetBarManager.Definition = newDef;
                    foreach (var item in defDockingStyle)
                    {
                        DockContainerItem dockContainerItem = base.Form.dotNetBarManager.GetItem(item.Key) as DockContainerItem;
                        if (dockContainerItem != null)
                        {
                            dockContainerItem.Control = item.Value;
                        }
                    }

                    // After the swap, the bars docked in the fill site hide their dock tabs and
                    // recompute their layout.
                    if (base.Form.dockSiteFill != null)
                    {
                        foreach (Bar wBar in this.Form.dockSiteFill.Controls)
                        {
                            wBar.AlwaysDisplayDockTab = false;
                            wBar.RecalcLayout();
                        }
                    }
                    base.Form.dotNetBarManager.SuspendLayout = false;
                    Log.WriteLog(LogEventType.Information, "MainForm.Property", "Input", "Display Dock Style defined");
                }
            }
            catch
            {
                base.Form.dotNetBarManager.Definition = previousDef;
                base.Form.dotNetBarManager.LayoutDefinition = previousLayoutDef;
            }
        }

        /// <summary>
        /// Writes the current DotNetBar definitions under the same two keys that
        /// LoadDockStyleConfigFile reads; FormClosing calls it.
        /// </summary>
        void SaveDockStyleConfigFile()
        {
            SpConfiguration.SetAttribute("undockeddef.def", base.Form.dotNetBarManager.Definition, true);
            SpConfiguration.SetAttribute("undockedlayout.def", base.Form.dotNetBarManager.LayoutDefinition, true);
        }

        /// <summary>
        /// Applies a stored preview configuration string when one exists. An empty value skips
        /// loading, and any failure in LoadConfiguration is swallowed, which leaves the current
        /// configuration in place.
        /// </summary>
        void LoadPreviewConfig()
        {
            if (base.Form.preview != null)
            {
                string config = SpConfiguration.GetAttribute("previewconfiguration", true);
                if (!string.IsNullOrEmpty(config))
                {
                    try
                    {
                        ((GraphicControl)base.Form.preview).LoadConfiguration(config);
                        Log.WriteLog(LogEventType.Information, "Load Preview Configuration", "Configuration File", "Configuration Loaded");
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// Deactivates the entity viewer before reading the configuration, then stores the result
        /// under the key that LoadPreviewConfig reads.
        /// </summary>
        void SavePreviewConfig()
        {
            if (base.Form.preview != null)
            {
                this.DeactiveEntityViewer();
                var s = ((GraphicControl)base.Form.preview).GetConfiguration();
                SpConfiguration.SetAttribute("previewconfiguration", s, true);
                Log.WriteLog(LogEventType.Information, "Save Preview Configuration", "Configuration File", "Configuration Saved");
            }
        }

        /// <summary>
        /// Sets the ribbon's Quick Access Toolbar and ribbon-size texts from translations. The menu
        /// label and the customise text are built from the translated caption: a caption X gives
        /// the label &lt;b&gt;X&lt;/b&gt; and the text X..., so the caption has to be set first.
        /// </summary>
        void TranslateForm()
        {
            base.Form.ribbonControl.SystemText.QatDialogCaption = Traduction.TradWord("Customize Quick Access Toolbar");
            base.Form.ribbonControl.SystemText.QatCustomizeMenuLabel = "<b>" + base.Form.ribbonControl.SystemText.QatDialogCaption + "</b>";
            base.Form.ribbonControl.SystemText.QatCustomizeText = base.Form.ribbonControl.SystemText.QatDialogCaption + "...";
            base.Form.ribbonControl.SystemText.QatAddItemText = Traduction.TradWord("Add to &Quick Access Toolbar");
            base.Form.ribbonControl.SystemText.QatDialogAddButton = Traduction.TradWord("&Add >>");
            base.Form.ribbonControl.SystemText.QatDialogCancelButton = Traduction.TradWord("Cancel");
            base.Form.ribbonControl.SystemText.QatDialogCategoriesLabel = Traduction.TradWord("&Choose commands from:");
            base.Form.ribbonControl.SystemText.QatDialogOkButton = Traduction.TradWord("OK");
            base.Form.ribbonControl.SystemText.QatDialogPlacementCheckbox = Traduction.TradWord("Place Quick Access Toolbar below the Ribbon");
            base.Form.ribbonControl.SystemText.QatDialogRemoveButton = Traduction.TradWord("&Remove");
            base.Form.ribbonControl.SystemText.QatPlaceAboveRibbonText = Traduction.TradWord("&Place Quick Access Toolbar above the Ribbon");
            base.Form.ribbonControl.SystemText.QatPlaceBelowRibbonText = Traduction.TradWord("Place Quick Access Toolbar below the Ribbon");
            base.Form.ribbonControl.SystemText.QatRemoveItemText = Traduction.TradWord("&Remove from Quick Access Toolbar");
            base.Form.ribbonControl.SystemText.MaximizeRibbonText = Traduction.TradWord("&Maximize the Ribbon");
            base.Form.ribbonControl.SystemText.MinimizeRibbonText = Traduction.TradWord("Mi&nimize the Ribbon");
            Log.WriteLog(LogEventType.Information, "TranslateForm", "Translation", "");
        }

        /// <summary>
        /// Maps Variables.Langue to a two-letter code for TranslationsFile.Load; for example,
        /// ALLEMAND gives de. An enum value that is not listed falls back to its own name as text.
        /// The method also creates the global dictionary when it is null, and loads nothing while
        /// TranslationsFile is still null.
        /// </summary>
        void LoadTranslations()
        {
            if (Variables.DicoTrad == null)
                Variables.DicoTrad = new Dictionary<string, string>();
            string langue = string.Empty;
            switch (Variables.Langue)
            {
                case Langue.FRANCAIS:
                    langue = "fr";
                    break;

                case Langue.ANGLAIS:
                    langue = "en";
                    break;

                case Langue.ALLEMAND:
                    langue = "de";
                    break;

                case Langue.ESPAGNOL:
                    langue = "es";
                    break;

                case Langue.ITALIEN:
                    langue = "it";
                    break;

                case Langue.PORTUGAIS:
                    langue = "pt";
                    break;

                case Langue.TURQUE:
                    langue = "tr";
                    break;

                case Langue.CHINOIS:
                    langue = "zh";
                    break;

                case Langue.HOLLANDAIS:
                    langue = "nl";
                    break;

                case Langue.POLONAIS:
                    langue = "pl";
                    break;

                case Langue.JAPONAIS:
                    langue = "ja";
                    break;

                default:
                    langue = Variables.Langue.ToString();
                    break;
            }
            if (this.TranslationsFile != null)
                this.TranslationsFile.Load(langue);
        }

        /// <summary>
        /// Reads the stored GUI style number. A missing or non-numeric value leaves 0, so the style
        /// becomes enum value 0, and Convert.ToInt32 failures are swallowed. GuiStyleChange writes
        /// this value.
        /// </summary>
        void LoadColorSchemeConfigFile()
        {
            string s = SpConfiguration.GetAttribute("softstyle", true);
            int color = 0;
            if (!string.IsNullOrEmpty(s))
            {
                try
                {
                    color = Convert.ToInt32(s);
                }
                catch
                {
                }
            }
            ValvoNia.UI.Variables.SoftStyle = (ColorSchemePlm)color;
        }

        /// <summary>
        /// Reads the language number that LangueChanged stores. Missing or unparsable text falls
        /// back to ANGLAIS, while a number with no named enum member is still cast and assigned.
        /// </summary>
        void LoadLangueConfigFile()
        {
            string s = SpConfiguration.GetAttribute("langue", true);
            Langue l = Langue.ANGLAIS;
            if (!string.IsNullOrEmpty(s))
            {
                try
                {
                    l = (Langue)Convert.ToInt32(s);
                }
                catch
                {
                }
            }
            Variables.Langue = l;
        }

        /// <summary>
        /// Runs from the form's Load event. It restores the ribbon expansion, shows the splash
        /// screen whose loading handler sets up the environment and the Eyeshot modules, and then
        /// starts a silent update check if updates are enabled.
        /// </summary>
        public void InitForm()
        {
            string expanded = SpConfiguration.GetAttribute("filetabexpanded", true);
            // With no stored value the ribbon starts expanded; RibbonExpanded stores the text of
            // bool.ToString, which is compared below.
            if (string.IsNullOrEmpty(expanded))
            {
                base.Form.ribbonControl.Expanded = true;
            }
            else
            {
                // Any stored value other than True after trimming, such as False, collapses the
                // ribbon.
                base.Form.ribbonControl.Expanded = expanded.Trim() == "True";
            }
            // ShowDialog blocks until the splash screen finishes, and the handler is detached
            // before the splash screen is disposed.
            using (FormSplashScreen f = new FormSplashScreen(this.Form.Text, Variables.PublicPackageVersionName))
            {
                f.SplashScreenLoading += this.InitSplashScreenLoadingHandler;
                f.ShowDialog();
                f.SplashScreenLoading -= this.InitSplashScreenLoadingHandler;
            }

            if (this.IsUpdateEnabled())
            {
                this.UpdateChecker.CheckUpdate(false);
            }
        }

        void OpenInformation(object sender, EventArgs e)
        {
            using (FormAbout f = new FormAbout())
            {
                f.ShowDialog();
            }
        }

        /// <summary>
        /// Opens the mail client with a prepared message to the support mailbox. Body keeps any
        /// value it already has and otherwise becomes an empty string. Any exception is shown to
        /// the user.
        /// </summary>
        void SendCustomerMessage(object sender, EventArgs e)
        {
            try
            {
                MailMessage mm = new MailMessage();
                mm.To(new string[] { "support@viewer-support.example" });
                mm.Subject = "CAD Viewer Error";
                mm.Body = mm.Body ?? "";
                mm.OpenClientMail();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Quit, AppCommandClose_Executed and QuitOnError all close through the base manager;
        /// QuitOnError is sent to the form thread when splash initialisation fails.
        /// </summary>
        void Quit(object sender, EventArgs e)
        {
            base.Close();
        }

        void AppCommandClose_Executed(object sender, EventArgs e)
        {
            base.Close();
        }

        void QuitOnError()
        {
            base.Close();
        }

        /// <summary>
        /// Opens the update manager dialog; an exception from Load or ShowDialog is shown in a
        /// message box and does not reach the click event.
        /// </summary>
        void btnCheckUpdate_Click(object sender, EventArgs e)
        {
            try
            {
                // Another version's Manual mode: this version's manual update (FormUpdateLoader) starts with no mode set.
                using (FormUpdateManager form = new FormUpdateManager(UpdateMode.Null))
                {
                    form.Load();
                    form.ShowDialog();
                }
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Clears the layer, block and entity lists first, so that data from the previous part is
        /// not shown while LoadCadPart loads the new part on a worker thread; ModelerCompleted
        /// fills the lists again.
        /// </summary>
        void SelectedPartChanged(object sender, EventArgs e)
        {
            base.Form.partInfo.SelectedPart = base.Form.partExplorer.SelectedPart;
            base.Form.cadLayers.Layers = null;
            base.Form.cadBlocks.Blocks = null;
            base.Form.cadEntities.Entities = null;
            this.LoadCadPart(base.Form.partExplorer.SelectedPart);
        }

        /// <summary>
        /// Shows or hides the layer in the 3D modeler to match the node's check state; a node
        /// without a layer, or a missing modeler, is ignored.
        /// </summary>
        void LayerCheckedChanged(object sender, LayerNodeEventArgs e)
        {
            if (e.Node != null && e.Node.Layer != null)
            {
                IGraphicEyeshotModeler modeler = ((GraphicControl)base.Form.preview).Get3DModeler();
                if (modeler != null)
                {
                    if (!e.Node.Checked)
                        modeler.HideLayer(e.Node.Layer);
                    else
                        modeler.ShowLayer(e.Node.Layer);
                }
            }
        }

        /// <summary>
        /// Blocks are shown and hidden by node key, not by object; a null node or a missing modeler
        /// does nothing.
        /// </summary>
        void BlockCheckedChanged(object sender, BlockNodeEventArgs e)
        {
            if (e.Node != null)
            {
                IGraphicEyeshotModeler modeler = ((GraphicControl)base.Form.preview).Get3DModeler();
                if (modeler != null)
                {
                    if (!e.Node.Checked)
                        modeler.HideBlock(e.Node.Key);
                    else
                        modeler.ShowBlock(e.Node.Key);
                }
            }
        }

        /// <summary>
        /// Entities are shown or hidden by object reference; a null node or entity, or a missing 3D
        /// modeler, does nothing.
        /// </summary>
        void EntityCheckedChanged(object sender, EntityNodeEventArgs e)
        {
            if (e.Node != null && e.Node.Entity != null)
            {
                IGraphicEyeshotModeler modeler = ((GraphicControl)base.Form.preview).Get3DModeler();
                if (modeler != null)
                {
                    if (!e.Node.Checked)
                        modeler.HideEntity(e.Node.Entity);
                    else
                        modeler.ShowEntity(e.Node.Entity);
                }
            }
        }

        /// <summary>
        /// Stores Expanded as the text True or False, which InitForm compares against.
        /// </summary>
        void RibbonExpanded(object sender, EventArgs e)
        {
            SpConfiguration.SetAttribute("filetabexpanded", base.Form.ribbonControl.Expanded.ToString(), true);
        }

        /// <summary>
        /// Stores the language as its integer value for LoadLangueConfigFile, loads the translation
        /// file for the new code, translates the form and the ribbon texts again, then forces the
        /// ribbon and the form to lay out and repaint so the new strings appear.
        /// </summary>
        void LangueChanged(object sender, EventArgs e)
        {
            string langue = "langue";
            int il = (int)Variables.Langue;
            SpConfiguration.SetAttribute(langue, il.ToString(), true);
            this.LoadTranslations();
            this.Trad();
            this.TranslateForm();
            base.Form.ribbonControl.RecalcLayout();
            base.Form.ribbonControl.Refresh();
            base.Form.Refresh();
        }

        /// <summary>
        /// Stores the style as its integer value for LoadColorSchemeConfigFile.
        /// </summary>
        void GuiStyleChange(object sender, EventArgs e)
        {
            int i = (int)ValvoNia.UI.Variables.SoftStyle;
            SpConfiguration.SetAttribute("softstyle", i.ToString(), true);
        }

        /// <summary>
        /// Asks the user about each missing translation word. Traced: OK sets Added, and the else
        /// branch of the second check sets Added again; Cancel sets Cancel. An OKCancel box returns
        /// only these two results.
        /// </summary>
        void TranslationMissing(MissingWordEventArgs e)
        {
            DialogResult result = System.Windows.Forms.MessageBox.Show(e.MissingWord, "Traduction Missing", MessageBoxButtons.OKCancel,
                MessageBoxIcon.Question, MessageBoxDefaultButton.Button1);
            if (result == DialogResult.OK)
            {
                e.Action = MissingWordAction.Added;
            }
            if (result == DialogResult.Cancel)
            {
                e.Action = MissingWordAction.Cancel;
            }
            else
            {
                e.Action = MissingWordAction.Added;
            }
        }

        /// <summary>
        /// Supplies translated text for DotNetBar's built-in strings. Each recognised key sets
        /// Handled and a translated value, and keys that are not recognised leave Handled unset.
        /// Some keys share one source word; for example, TryAgain and Retry both use Retry.
        /// </summary>
        void LocalizeStringHandler(object sender, LocalizeEventArgs e)
        {
            if (e.Key == LocalizationKeys.QatCustomizeTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Customize Quick Access Toolbar");
            }
            else if (e.Key == LocalizationKeys.ColorPickerCaption)
            {
                e.LocalizedValue = Traduction.TradWord("Choose Color");
                e.Handled = true;
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogColorModelLabel)
            {
                e.Handled = true;
                // The colon is appended after translation, so the word looked up is Color mod&el
                // with its mnemonic ampersand, and the colon is not part of the translation key.
                e.LocalizedValue = Traduction.TradWord("Color mod&el") + ":";
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogCurrentColorLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Current");
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogNewColorLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("New:");
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogCustomColorsLabel)
            {
                e.Handled = true;
                // The custom-colours label and the standard-colours dialog label both reuse Choose
                // Color and only add a trailing colon.
                e.LocalizedValue = Traduction.TradWord("Choose Color") + " :";
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogRgbLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Custom");
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogRedLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Red") + " :";
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogGreenLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Green") + " :";
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogBlueLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Blue") + " :";
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogOKButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("OK");
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogCancelButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Cancel");
            }
            else if (e.Key == LocalizationKeys.ColorPickerDialogStandardColorsLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Choose Color") + " :";
            }
            else if (e.Key == LocalizationKeys.ColorPickerMoreColorsMenuItem)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("More Colors") + "...";
            }
            else if (e.Key == LocalizationKeys.ColorPickerStandardColorsLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Standard Colors");
            }
            else if (e.Key == LocalizationKeys.ColorPickerTabCustom)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Custom");
            }
            else if (e.Key == LocalizationKeys.ColorPickerTabStandard)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Standard");
            }
            else if (e.Key == LocalizationKeys.ColorPickerThemeColorsLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Theme Colors");
            }
            else if (e.Key == LocalizationKeys.MonthCalendarTodayButtonText)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Today");
            }
            else if (e.Key == LocalizationKeys.MonthCalendarClearButtonText)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Clear");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMinimizeTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Minimize");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemRestoreTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Restore");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemCloseTooltip)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Close");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMenuMaximize)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("&Maximize");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMenuMinimize)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Minimize");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMenuSize)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("&Size");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMenuRestore)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Restore");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMenuMove)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("&Move");
            }
            else if (e.Key == LocalizationKeys.MdiSystemItemMenuNext)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("&Next");
            }
            else if (e.Key == LocalizationKeys.MessageBoxAbortButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Abort");
            }
            else if (e.Key == LocalizationKeys.MessageBoxCancelButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Cancel");
            }
            else if (e.Key == LocalizationKeys.MessageBoxCloseButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Close");
            }
            else if (e.Key == LocalizationKeys.MessageBoxContinueButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Continue");
            }
            else if (e.Key == LocalizationKeys.MessageBoxHelpButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Help");
            }
            else if (e.Key == LocalizationKeys.MessageBoxIgnoreButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Ignore");
            }
            else if (e.Key == LocalizationKeys.MessageBoxNoButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("No");
            }
            else if (e.Key == LocalizationKeys.MessageBoxOkButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("OK");
            }
            else if (e.Key == LocalizationKeys.MessageBoxRetryButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Retry");
            }
            else if (e.Key == LocalizationKeys.MessageBoxTryAgainButton)
            {
                // The TryAgain button reuses the Retry translation.
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Retry");
            }
            else if (e.Key == LocalizationKeys.MessageBoxYesButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Yes");
            }
            else if (e.Key == LocalizationKeys.TimeSelectorClearButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Clear");
            }
            else if (e.Key == LocalizationKeys.TimeSelectorHourLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Hour");
            }
            else if (e.Key == LocalizationKeys.TimeSelectorMinuteLabel)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("Minute");
            }
            else if (e.Key == LocalizationKeys.TimeSelectorOkButton)
            {
                e.Handled = true;
                e.LocalizedValue = Traduction.TradWord("OK");
            }
        }

        /// <summary>
        /// While DotNetBar writes out the layout, each item found in tradListControl that has a
        /// tab.text entry gets its tabname attribute replaced with that text; an element without
        /// the attribute throws inside the try, and the error is ignored.
        /// </summary>
        void SerializeItemHandler(object sender, SerializeItemEventArgs e)
        {
            if (this.tradListControl.ContainsKey(e.Item))
            {
                TradListProperty values = this.tradListControl[e.Item];
                if (values.ContainsKey("tab.text"))
                {
                    try
                    {
                        e.ItemXmlElement.Attributes["tabname"].Value = values["tab.text"];
                    }
                    catch
                    { }
                }
            }
        }

        /// <summary>
        /// InitForm runs from Load, before the form is first shown.
        /// </summary>
        void MainForm_Load(object sender, EventArgs e)
        {
            this.InitForm();
        }

        /// <summary>
        /// Saves the preview options under Preview only if the control exists and is not disposed,
        /// then always saves the dock layout; the handler never cancels the closing.
        /// </summary>
        void MainForm_FormClosing(object sender, FormClosingEventArgs e)
        {
            Log.WriteLog(LogEventType.Information, "MainForm.FormClosing", "FormClosing", "");
            if (base.Form.preview != null && !base.Form.preview.IsDisposed)
            {
                Log.WriteLog(LogEventType.Information, "saving log File", "FormClosing", "");
                base.Form.preview.Options.SaveToLocalSettings("Preview", true, true, true);
                Log.WriteLog(LogEventType.Information, "log File Saved", "FormClosing", "Done");
            }
            Log.WriteLog(LogEventType.Information, "Saving dock style", "FormClosing", "");
            this.SaveDockStyleConfigFile();
            Log.WriteLog(LogEventType.Information, "MainForm.Closing.End", "FormClosing", "Done");
        }

        /// <summary>
        /// Joins all command-line arguments into one path, each preceded by a space, so a path
        /// split across several arguments is rebuilt. For example, the arguments a and b give the
        /// text " a b", which is then tested with File.Exists.
        /// </summary>
        void MainForm_Shown(object sender, EventArgs e)
        {
            string cmd = string.Empty;
            if (Variables.MainArgs != null && Variables.MainArgs.Count > 0)
            {
                Log.WriteLog(LogEventType.Information, "main Args loading", "MainForm_Shown", "");
                foreach (string a in Variables.MainArgs)
                {
                    cmd += " " + a;
                }
                Log.WriteLog(LogEventType.Information, "main Args", "MainForm_Shown", cmd);
                if (!string.IsNullOrEmpty(cmd))
                {
                    if (File.Exists(cmd))
                    {
                        // The type is detected from the file name, and a type of Unknown is
                        // skipped without a message.
                        CadFileType type = CadFile.GetFileTypeFromFileName(cmd);
                        Log.WriteLog(LogEventType.Information, "File Type", "MainForm_Shown", type.ToString());
                        if (type != CadFileType.Unknown)
                        {
                            this.OpenCadFile(type, cmd);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Opens a file path passed to the running form, using the same type detection as
        /// MainForm_Shown; null arguments, empty or missing paths and Unknown types only produce
        /// log entries.
        /// </summary>
        void LiveSession_FilePathLoading(object sender, FilePathLoadingEventArgs e)
        {
            CadFileType type = CadFileType.Unknown;
            Log.WriteLog(LogEventType.Information, "LoadingFilePath", "FilePathLoading", "");
            if (e != null)
            {
                if (!string.IsNullOrEmpty(e.FilePath))
                {
                    Log.WriteLog(LogEventType.Information, "FilePathLoaded", "FilePathLoading", e.FilePath);
                    if (!string.IsNullOrEmpty(e.FilePath))
                    {
                        if (File.Exists(e.FilePath))
                        {
                            type = CadFile.GetFileTypeFromFileName(e.FilePath);
                            Log.WriteLog(LogEventType.Information, "Preloaded FileType", "FilePathLoading", type.ToString());
                            if (type != CadFileType.Unknown)
                            {
                                this.OpenCadFile(type, e.FilePath);
                                if (this.ViewerFileToLoad != null)
                                {
                                    // Reads Count after OpenCadFile and discards the value.
                                    _ = this.ViewerFileToLoad.Count;
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Init Environnement
        /// </summary>
        public void InitEnvironnement()
        {
            // Clears the ribbon's Quick Access Toolbar and ribbon-size texts, which TranslateForm
            // later sets from translations, and binds Ctrl+Q to the Quit button; the splash-screen
            // handler calls it.
            base.Form.ribbonControl.SystemText.QatCustomizeMenuLabel = "";
            base.Form.ribbonControl.SystemText.QatAddItemText = "";
            base.Form.ribbonControl.SystemText.QatCustomizeText = "";
            base.Form.ribbonControl.SystemText.QatDialogAddButton = "";
            base.Form.ribbonControl.SystemText.QatDialogCancelButton = "";
            base.Form.ribbonControl.SystemText.QatDialogCaption = "";
            base.Form.ribbonControl.SystemText.QatDialogCategoriesLabel = "";
            base.Form.ribbonControl.SystemText.QatDialogOkButton = "";
            base.Form.ribbonControl.SystemText.QatDialogPlacementCheckbox = "";
            base.Form.ribbonControl.SystemText.QatDialogRemoveButton = "";
            base.Form.ribbonControl.SystemText.QatPlaceAboveRibbonText = "";
            base.Form.ribbonControl.SystemText.QatPlaceBelowRibbonText = "";
            base.Form.ribbonControl.SystemText.QatRemoveItemText = "";
            base.Form.ribbonControl.SystemText.MaximizeRibbonText = "";
            base.Form.ribbonControl.SystemText.MinimizeRibbonText = "";
            base.Form.btnQuit.Shortcuts.Add(eShortcut.CtrlQ);
            Log.WriteLog(LogEventType.Information, "InitEnvironnement", "Environnement", "Done");
        }

        /// <summary>
        /// Prepares the preview for a part-based file. When viewports exist and a CAD modeler is
        /// present, it clears the explorer, the part info, the CAD lists and the file text, closes
        /// the viewports and creates the multiple-viewport layout again. With no viewports it only
        /// creates them, and with viewports but no CAD modeler it changes nothing. Exceptions are
        /// logged, not shown.
        /// </summary>
        void ResetForm()
        {
            try
            {
                if (base.Form.preview != null && !base.Form.preview.IsDisposed)
                {
                    Log.WriteLog(LogEventType.Information, "ResetForm", "Viewports", "");
                    if (((GraphicControl)base.Form.preview).NbAllViewports > 0)
                    {
                        if (((GraphicControl)base.Form.preview).GetCADModeler() != null)
                        {
                            Log.WriteLog(LogEventType.Information, "ResetForm Resetting", "Viewports", "");
                            base.Form.partExplorer.File = null;
                            base.Form.partInfo.SelectedPart = null;
                            base.Form.cadLayers.Layers = null;
                            base.Form.cadBlocks.Blocks = null;
                            base.Form.cadEntities.Entities = null;
                            base.Form.SetFileText(null);
                            this.CleanDataLayoutDoc();
                            Log.WriteLog(LogEventType.Information, "ResetForm CreateViewports", "Viewports", "");
                            ((GraphicControl)base.Form.preview).CreateViewports(ViewportType.MultipleViewports, ManagerType.All, "", DataType.Unknown, "", "");
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, "ResetForm CreateViewports", "Viewports", "");
                        ((GraphicControl)base.Form.preview).CreateViewports(ViewportType.MultipleViewports, ManagerType.All, "", DataType.Unknown, "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SelbeRelViewerManager.ResetForm", "Viewports", false);
            }
        }

        /// <summary>
        /// Prepares a single preview viewport for the given data type. Existing viewports are kept
        /// only when the 3D modeler is a CAD modeler already set to that type; otherwise the panels
        /// are cleared and one viewport is rebuilt. For example, moving from a DSTV folder to a
        /// STEP folder fails the check and rebuilds, while a second STEP folder keeps the viewport.
        /// With no 3D modeler nothing changes.
        /// </summary>
        void EnabledForm(ElnoRa.Graphics.DataType type = ElnoRa.Graphics.DataType.Unknown)
        {
            try
            {
                IGraphicEyeshotModeler modeler;
                if (base.Form.preview != null && !base.Form.preview.IsDisposed)
                {
                    Log.WriteLog(LogEventType.Information, "EnabledForm", "Viewports", "");
                    if (((GraphicControl)base.Form.preview).NbAllViewports > 0)
                    {
                        modeler = ((GraphicControl)base.Form.preview).Get3DModeler();
                        if (modeler != null
                            && !(modeler is IGraphicEyeshotCADModeler && ((IGraphicModeler)modeler).DataType == type))
                        {
                            Log.WriteLog(LogEventType.Information, "EnabledForm Resetting", "Viewports", "");
                            base.Form.partExplorer.File = null;
                            base.Form.partInfo.SelectedPart = null;
                            base.Form.cadLayers.Layers = null;
                            base.Form.cadBlocks.Blocks = null;
                            base.Form.cadEntities.Entities = null;
                            base.Form.SetFileText(null);
                            this.CleanDataLayoutDoc();
                            Log.WriteLog(LogEventType.Information, "EnabledForm CreateViewports", "Viewports", "");
                            ((GraphicControl)base.Form.preview).CreateViewports(ViewportType.OneViewport, ManagerType.HandleEntities, Traduction.TradWord("Preview"), type, "", "");
                        }
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, "EnabledForm CreateViewports", "Viewports", "");
                        ((GraphicControl)base.Form.preview).CreateViewports(ViewportType.OneViewport, ManagerType.HandleEntities, Traduction.TradWord("Preview"), type, "", "");
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, "SelbeRelViewerManager.EnabledForm", "Viewports", false);
            }
        }

        /// <summary>
        /// Background worker body that receives the entity as its argument. It passes load progress
        /// on while loading and detaches afterwards. Only DSTV loads receive the viewer's
        /// DstvOptions; other types get null. A null argument, or one that is not a ViewerEntity,
        /// leaves cadFileLoaded null, so the subscription throws.
        /// </summary>
        void BackgroundWorker_DoWork(object sender, DoWorkEventArgs e)
        {
            ViewerEntity cadFileLoaded = e.Argument as ViewerEntity;
            cadFileLoaded.LoadProgressChanged += this.GoBackGroundWorkerProgressChanged;
            Log.WriteLog(LogEventType.Information, "BackgroundWorker loading", "BackgroundWorker_DoWork", "");
            if (cadFileLoaded.Type == CadFileType.DSTV)
                cadFileLoaded.Load(this.ViewerOptions.DstvOptions);
            else
                cadFileLoaded.Load(null);
            cadFileLoaded.LoadProgressChanged -= this.GoBackGroundWorkerProgressChanged;
        }

        /// <summary>
        /// Passes on the percentage and a string state; a UserState that is not a string arrives as
        /// null.
        /// </summary>
        void GoBackGroundWorkerProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            this.FormBackGroundWorker.ReportProgress(e.ProgressPercentage, e.UserState as string);
        }

        /// <summary>
        /// Splash steps: progress 0 and the kernel check through InitEnvironnement, 75 before the
        /// Eyeshot modules are loaded, and 100 at the end. An exception is shown through the splash
        /// arguments, and QuitOnError is sent to the form thread to close the application; the
        /// completion log line is written in both cases.
        /// </summary>
        void InitSplashScreenLoadingHandler(object sender, SplashScreenLoadingEventArgs e)
        {
            FormSplashScreen fss = (FormSplashScreen)sender;
            try
            {
                e.StepString = "Init";
                e.ProgressBarVisible = true;
                e.ProgressValue = 0;
                e.StepString = "Verify kernel module";
                this.InitEnvironnement();
                e.ProgressValue = 75;
                e.StepString = "CAD drivers loading";
                this.LoadEyeshotModules();
                e.ProgressValue = 100;
            }
            catch (Exception ex)
            {
                Log.WriteLog(LogEventType.Fatal, "Main - InitSplashScreenLoadingHandler error", "SplashScreen", "");
                e.ShowExceptionMessage(ex, false, null);
                this.mtCadFileLoading.InvokeMethod(new MethodInvoker(this.QuitOnError));
            }
            Log.WriteLog(LogEventType.Information, "Main - InitSplashScreenLoadingHandler", "SplashScreen", "");
        }

        /// <summary>
        /// Loads two Eyeshot assemblies by name; a missing or unloadable assembly is logged and
        /// thrown again, which ends in the splash handler closing the app. It then reconciles the
        /// saved 3D engine setting, saves any change it makes, and returns true whenever it does
        /// not throw.
        /// </summary>
        bool LoadEyeshotModules()
        {
            try
            {
                AppDomain currentDomain = AppDomain.CurrentDomain;
                currentDomain.Load("devDept.Eyeshot.v2023");
                currentDomain.Load("devDept.Eyeshot.Prep.v2023");
            }
            catch (System.IO.FileNotFoundException ef)
            {
                Log.WriteLog(ef, "MainForm.LoadEyeshotModules", "LoadEyeshotModules", false);
                throw ef;
            }
            catch (System.IO.FileLoadException ep)
            {
                Log.WriteLog(ep, "MainForm.LoadEyeshotModules load", "LoadEyeshotModules", false);
                throw ep;
            }
            bool licensed = EyeshotHelper.UnlockLicense();
            bool graphics3DAvailable = EyeshotHelper.Is3DEnvironmentAvailable();
            // If the engine is on but 3D is unavailable or unlicensed, the user is warned and both
            // engine and display are turned off; if the engine is off while both checks pass, only
            // the engine is turned on and the display setting is left as it is.
            if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine && (!graphics3DAvailable || !licensed))
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord("3D Display Environment not available."), "3D Display",
                    SP_Message_Image.Warning, System.Windows.Forms.MessageBoxButtons.OK);
                ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine = false;
                ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DDisplay = false;
                LocalSettingsHelper.SaveFile();
            }
            else if (!ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine & graphics3DAvailable & licensed)
            {
                ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine = true;
                LocalSettingsHelper.SaveFile();
            }

            Log.WriteLog(LogEventType.Information, "MainForm.LoadAssembly", "LoadEyeshotModules", "ok");
            return true;
        }

        /// <summary>
        /// Activates the entity-handling manager only when no manager is current; activation and
        /// the attaching of modeler events run together on the preview's thread. The manager check
        /// itself runs on the calling thread, which is the part-loading thread when
        /// LoadSelectedPart calls it.
        /// </summary>
        void ActiveEntityViewer()
        {
            if (((GraphicControl)base.Form.preview).GetCurrentManager() == null)
            {
                MultiThreading.InvokeMethod(base.Form.preview, new MethodInvoker(
                    delegate
                    {
                        ((GraphicControl)base.Form.preview).Activate(ManagerType.HandleEntities, false);
                        this.ActiveHandleEntities();
                    }));
                Log.WriteLog(LogEventType.Information, "ActiveEntityViewer", "EntityViewer", "Done");
            }
        }

        /// <summary>
        /// Reverse of ActiveEntityViewer: the modeler events are detached before the control is
        /// deactivated, while the modelers can still be reached.
        /// </summary>
        void DeactiveEntityViewer()
        {
            if (((GraphicControl)base.Form.preview).GetCurrentManager() != null)
            {
                MultiThreading.InvokeMethod(base.Form.preview, new MethodInvoker(
                    delegate
                    {
                        this.DeactiveHandleEntities();
                        ((GraphicControl)base.Form.preview).Deactivate();
                    }));
            }
        }

        /// <summary>
        /// Subscribes to the CAD modeler's read and loaded events and to ModelerCompleted on every
        /// 3D and 2D modeler; a null list is skipped.
        /// </summary>
        void ActiveHandleEntities()
        {
            IGraphicEyeshotCADModeler modeler = ((GraphicControl)base.Form.preview).GetCADModeler();
            if (modeler != null)
            {
                modeler.CadFileRead += this.EyeshotCADModeler_CadFileRead;
                modeler.CadFileLoaded += this.EyeshotCADModeler_CadFileLoaded;
            }
            List<IGraphicEyeshotModeler> g3dmodelers = ((GraphicControl)base.Form.preview).Get3DModelers();
            if (g3dmodelers != null)
            {
                foreach (IGraphicEyeshotModeler g3dm in g3dmodelers)
                {
                    g3dm.ModelerCompleted += this.EyeshotModeler_ModelerCompleted;
                }
            }
            List<IGraphicEyeshotModeler> g2dmodelers = ((GraphicControl)base.Form.preview).Get2DModelers();
            if (g2dmodelers != null)
            {
                foreach (IGraphicEyeshotModeler g2dm in g2dmodelers)
                {
                    g2dm.ModelerCompleted += this.EyeshotModeler_ModelerCompleted;
                }
            }
        }

        /// <summary>
        /// Removes the CAD modeler handlers and the ModelerCompleted handlers of the 3D modelers.
        /// </summary>
        void DeactiveHandleEntities()
        {
            IGraphicEyeshotCADModeler modeler = ((GraphicControl)base.Form.preview).GetCADModeler();
            if (modeler != null)
            {
                modeler.CadFileRead -= this.EyeshotCADModeler_CadFileRead;
                modeler.CadFileLoaded -= this.EyeshotCADModeler_CadFileLoaded;
            }
            List<IGraphicEyeshotModeler> g3dmodelers = ((GraphicControl)base.Form.preview).Get3DModelers();
            if (g3dmodelers != null)
            {
                foreach (IGraphicEyeshotModeler g3dm in g3dmodelers)
                {
                    g3dm.ModelerCompleted -= this.EyeshotModeler_ModelerCompleted;
                }
            }
        }

        /// <summary>
        /// After a file is read, a DSTV file gets the scribing settings and the top flange radius
        /// from the viewer's DstvOptions; other types, or missing options, are left as they were
        /// read.
        /// </summary>
        void EyeshotCADModeler_CadFileRead(object sender, EventArgs e)
        {
            IGraphicEyeshotCADModeler modeler = ((GraphicControl)base.Form.preview).GetCADModeler();
            if (modeler != null)
            {
                ICadFile cadFile = modeler.CadFile;
                if (cadFile != null && ((ICadObject)cadFile).FileType == CadFileType.DSTV)
                {
                    if (this.ViewerOptions.DstvOptions != null)
                    {
                        ((IDstvFile)cadFile).SetOptions(this.ViewerOptions.DstvOptions.Scribing, this.ViewerOptions.DstvOptions.ScribingKo, this.ViewerOptions.DstvOptions.TopFlangeClockwiseRadius);
                    }
                }
            }
        }

        /// <summary>
        /// Reads the modeler's CadFile and discards it.
        /// </summary>
        void EyeshotCADModeler_CadFileLoaded(object sender, EventArgs e)
        {
            IGraphicEyeshotCADModeler modeler = ((GraphicControl)base.Form.preview).GetCADModeler();
            if (modeler != null)
            {
                _ = modeler.CadFile;
            }
        }

        /// <summary>
        /// Whenever any modeler completes, the three lists are filled from the current 3D modeler,
        /// not from the sender; each setter moves its work to the preview's thread.
        /// </summary>
        void EyeshotModeler_ModelerCompleted(object sender, EventArgs e)
        {
            IGraphicEyeshotModeler modeler = ((GraphicControl)base.Form.preview).Get3DModeler();
            if (modeler != null)
            {
                this.SetCadEntitiesLayers(modeler.GetLayers());
                this.SetCadEntitiesBlocks(modeler.GetBlocks());
                this.SetCadEntitiesEntities(modeler.GetEntities());
            }
        }

        /// <summary>
        /// The file openers for CAM3D, CAM and FNC reset the preview with ResetForm before loading,
        /// while OpenIfcFile prepares a single IFC viewport instead. Each opener reads its starting
        /// folder from its own configuration key. The CAM3D dialog opens without an owner window,
        /// unlike the CAM and FNC dialogs.
        /// </summary>
        void OpenCam3DFile(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CadFile.GetFileDialogFilterForType(CadFileType.CAM3D);
            dialog.InitialDirectory = SpConfiguration.GetAttribute("folderbrowsercad3d", true);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.ResetForm();
                this.LoadCadFile(CadFileType.CAM3D, dialog.FileName);
            }
        }

        void OpenCamFile(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CadFile.GetFileDialogFilterForType(CadFileType.CAM);
            dialog.InitialDirectory = SpConfiguration.GetAttribute("folderbrowsercam", true);
            if (dialog.ShowDialog(base.Form) == DialogResult.OK)
            {
                this.ResetForm();
                this.LoadCadFile(CadFileType.CAM, dialog.FileName);
            }
        }

        /// <summary>
        /// AutoCAD, STEP and DSTV pick a folder instead of a file, prepare a single viewport of the
        /// matching data type, and load the whole directory as one ViewerDirectory.
        /// </summary>
        void OpenAutocadFile(object sender, EventArgs e)
        {
            SpFolderBrowser dialog = new SpFolderBrowser();
            dialog.SelectedPath = SpConfiguration.GetAttribute("folderbrowserautocad", true);
            if (dialog.ShowDialog(this.Form.Handle) == DialogResult.OK)
            {
                this.EnabledForm(DataType.Autocad);
                this.LoadCadDirectory(CadFileType.Autocad, dialog.SelectedPath);
            }
        }

        void OpenFncFile(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CadFile.GetFileDialogFilterForType(CadFileType.FNC);
            dialog.InitialDirectory = SpConfiguration.GetAttribute("folderbrowsercamfnc", true);
            if (dialog.ShowDialog(base.Form) == DialogResult.OK)
            {
                this.ResetForm();
                this.LoadCadFile(CadFileType.FNC, dialog.FileName);
            }
        }

        void OpenIfcFile(object sender, EventArgs e)
        {
            OpenFileDialog dialog = new OpenFileDialog();
            dialog.Filter = CadFile.GetFileDialogFilterForType(CadFileType.IFC);
            dialog.InitialDirectory = SpConfiguration.GetAttribute("folderbrowsercamifc", true);
            if (dialog.ShowDialog() == DialogResult.OK)
            {
                this.EnabledForm(DataType.Ifc);
                this.LoadCadFile(CadFileType.IFC, dialog.FileName);
            }
        }

        void OpenStepFile(object sender, EventArgs e)
        {
            SpFolderBrowser dialog = new SpFolderBrowser();
            dialog.SelectedPath = SpConfiguration.GetAttribute("folderbrowserstep", true);
            if (dialog.ShowDialog(this.Form.Handle) == DialogResult.OK)
            {
                this.EnabledForm(DataType.Step);
                this.LoadCadDirectory(CadFileType.STEP, dialog.SelectedPath);
            }
        }

        void OpenDstvFile(object sender, EventArgs e)
        {
            SpFolderBrowser dialog = new SpFolderBrowser();
            dialog.SelectedPath = SpConfiguration.GetAttribute("folderbrowserdstv", true);
            if (dialog.ShowDialog(this.Form.Handle) == DialogResult.OK)
            {
                this.EnabledForm(DataType.Dstv);
                this.LoadCadDirectory(CadFileType.DSTV, dialog.SelectedPath);
            }
        }

        void CloseFile(object sender, EventArgs e)
        {
            this.CloseCadFile();
        }

        void OpenManuals(object sender, EventArgs e)
        {
            this.OpenHelpFile();
        }

        /// <summary>
        /// The dialog works on this ViewerOptions instance. After it closes, the preview reloads
        /// its options from local settings whatever the dialog result was.
        /// </summary>
        void OpenOptions(object sender, EventArgs e)
        {
            using (FormOptionsManager form = new FormOptionsManager(this.ViewerOptions))
            {
                form.Load();
                form.ShowDialog();
            }
            this.Form.preview.Options.LoadFromLocalSettings("Preview", true, true, true);
        }

        void OpenLicenseTerms(object sender, EventArgs e)
        {
            using (FormLicenseTermsManager form = new FormLicenseTermsManager(true))
            {
                form.Load();
                form.ShowDialog();
            }
        }

        /// <summary>
        /// A file is closed by loading a null entity through the same overload that opening uses.
        /// </summary>
        void CloseCadFile()
        {
            Log.WriteLog(LogEventType.Information, "File Closing", "CloseCadFile", "");
            this.LoadCadFile((ViewerEntity)null);
        }

        void OpenHelpFile()
        {
            HelpFileManager helpFileManager = new HelpFileManager(this.Form);
            try
            {
                helpFileManager.OpenHelpFile();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Sends a detected type to the right preparation. STEP, DSTV, AutoCAD and IFC prepare one
        /// viewport of their data type, while CAM, CAM3D and FNC reset to multiple viewports only
        /// when licensed and otherwise show an error. Any other type, Unknown included, does
        /// nothing. Unlike the folder buttons, STEP, DSTV and AutoCAD load a single file here.
        /// </summary>
        void OpenCadFile(CadFileType type, string filepath)
        {
            switch (type)
            {
                case CadFileType.STEP:
                    Log.WriteLog(LogEventType.Information, "OpenCadFile", "Open", "");
                    this.EnabledForm(DataType.Step);
                    this.LoadCadFile(type, filepath);
                    break;

                case CadFileType.DSTV:
                    Log.WriteLog(LogEventType.Information, "OpenCadFile", "Open", "");
                    this.EnabledForm(DataType.Dstv);
                    this.LoadCadFile(type, filepath);
                    break;

                case CadFileType.Autocad:
                    Log.WriteLog(LogEventType.Information, "OpenCadFile", "Open", "");
                    this.EnabledForm(DataType.Autocad);
                    this.LoadCadFile(type, filepath);
                    break;

                case CadFileType.IFC:
                    Log.WriteLog(LogEventType.Information, "OpenCadFile", "Open", "");
                    this.EnabledForm(DataType.Ifc);
                    this.LoadCadFile(type, filepath);
                    break;

                case CadFileType.CAM:
                case CadFileType.CAM3D:
                case CadFileType.FNC:
                    if (this.licModuleViewerActivated)
                    {
                        Log.WriteLog(LogEventType.Information, "OpenCadFile Part", "Open", "");
                        this.ResetForm();
                        this.LoadCadFile(type, filepath);
                    }
                    else
                    {
                        Log.WriteLog(LogEventType.Information, "OpenCadFile Module not activated", "Open", "");
                        ElnoRa.MessageBox.Show(Traduction.TradWord("Module not activated"), "License",
                            SP_Message_Image.Error, System.Windows.Forms.MessageBoxButtons.OK);
                    }
                    break;
            }
        }

        /// <summary>
        /// Wraps an existing file path in a ViewerFile and passes it to the entity overload, after
        /// storing the file's folder under folderbrowsercam whatever the type. An empty or missing
        /// path throws FileNotFoundException; that and any exception from loading are caught here,
        /// the entity is cleared and the error is shown.
        /// </summary>
        void LoadCadFile(CadFileType type, string filepath)
        {
            try
            {
                if (!string.IsNullOrEmpty(filepath))
                {
                    if (File.Exists(filepath))
                    {
                        SpConfiguration.SetAttribute("folderbrowsercam", Path.GetDirectoryName(filepath), true);
                        Log.WriteLog(LogEventType.Information, "CadFile.LoadCadFile", "LoadCadFile", "Type: " + type.ToString() + " Path: " + filepath);
                        ViewerEntity item = new ViewerFile(type, filepath);
                        this.LoadCadFile(item);
                        return;
                    }
                }
                Log.WriteLog(LogEventType.Exception, "File not found", "LoadCadFile", filepath);
                throw new FileNotFoundException("File not found");
            }
            catch (Exception ex)
            {
                this.ViewerFileToLoad = null;
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Same flow for folders: an existing directory becomes a ViewerDirectory, anything else
        /// raises DirectoryNotFoundException, which is caught and shown after the entity is
        /// cleared.
        /// </summary>
        void LoadCadDirectory(CadFileType type, string directoryPath)
        {
            try
            {
                if (!string.IsNullOrEmpty(directoryPath))
                {
                    if (Directory.Exists(directoryPath))
                    {
                        SpConfiguration.SetAttribute("folderbrowsercam", directoryPath, true);
                        Log.WriteLog(LogEventType.Information, "CadFile.LoadCadDirectory", "LoadCadDirectory", "Type: " + type.ToString() + " Path: " + directoryPath);
                        ViewerEntity item = new ViewerDirectory(type, directoryPath);
                        this.LoadCadFile(item);
                        return;
                    }
                }
                Log.WriteLog(LogEventType.Exception, "Directory not found", "Directory", directoryPath);
                throw new DirectoryNotFoundException("Directory not found");
            }
            catch (Exception ex)
            {
                this.ViewerFileToLoad = null;
                ElnoRa.MessageBox.Show(ex);
            }
        }

        /// <summary>
        /// Logs the part name and starts a new thread running LoadSelectedPart with the part, null
        /// included; a null part makes that thread deactivate the entity viewer. Exceptions from
        /// Start are swallowed.
        /// </summary>
        void LoadCadPart(Part part)
        {
            if (part != null)
            {
                Log.WriteLog(LogEventType.Information, "Statistics.LoadCadPart", "Part", part.Name);
            }
            else
            {
                Log.WriteLog(LogEventType.Information, "Statistics.LoadCadPart null", "Part", "");
            }
            // A new Thread is a foreground thread unless IsBackground is set, so a load that is
            // still running keeps the process alive.
            System.Threading.Thread startPartLoading = new System.Threading.Thread(this.LoadSelectedPart);
            try
            {
                startPartLoading.Start(part);
            }
            catch
            {
            }
        }

        /// <summary>
        /// Sets the explorer and info selection on the preview's thread, so it may be called from
        /// the loading thread.
        /// </summary>
        void SetPartObject(Part part)
        {
            MultiThreading.InvokeMethod(base.Form.preview, new MethodInvoker(
                delegate
                {
                    this.Form.partExplorer.SelectedPart = part;
                    this.Form.partInfo.SelectedPart = part;
                }));
        }

        /// <summary>
        /// Each of the three setters assigns its collection on the preview's thread, so it may be
        /// called from any thread.
        /// </summary>
        void SetCadEntitiesLayers(List<devDept.Eyeshot.Layer> layers)
        {
            MultiThreading.InvokeMethod(base.Form.preview, new MethodInvoker(
                delegate
                {
                    this.Form.cadLayers.Layers = layers;
                }));
        }

        void SetCadEntitiesBlocks(Dictionary<string, devDept.Eyeshot.Block> blocks)
        {
            MultiThreading.InvokeMethod(base.Form.preview, new MethodInvoker(
                delegate
                {
                    this.Form.cadBlocks.Blocks = blocks;
                }));
        }

        void SetCadEntitiesEntities(List<devDept.Eyeshot.Entities.Entity> entities)
        {
            MultiThreading.InvokeMethod(base.Form.preview, new MethodInvoker(
                delegate
                {
                    this.Form.cadEntities.Entities = entities;
                }));
        }

        /// <summary>
        /// Worker-thread body. It sets the culture, shows the wait cursor, activates the entity
        /// viewer and builds the part graphics. It logs missing graphics, and logs part errors only
        /// for CAM, CAM3D and FNC files, then restores the cursor and hands the graphics to
        /// SetGraphics on the UI thread. On an exception it logs, clears the graphics and restores
        /// the cursor.
        /// </summary>
        void LoadSelectedPart(object part)
        {
            // The new thread does not take the UI culture by default, so parsing and formatting
            // here follow Variables.Culture.
            Thread.CurrentThread.CurrentCulture = Variables.Culture;
            if (part is Part)
            {
                MultiThreading.InvokeMethod(base.Form, new MethodInvoker(this.SetWaitCursor));
                Part selectedPart = (Part)part;
                this.ActiveEntityViewer();
                try
                {
                    // GetGraphics runs on this worker thread, so the UI stays responsive while the
                    // graphics are built.
                    PartObject selectedPartObject = selectedPart.GetGraphics(false);
                    Log.WriteLog(LogEventType.Information, "Part graphic load start", "Part", "Graphics");
                    if (selectedPartObject == null || selectedPartObject.Part == null)
                    {
                        Log.WriteLog(LogEventType.Exception, "Part graphic load for selection ", "Part", "Unknow Type");
                    }
                    else
                    {
                        if (selectedPartObject.Part.ErrorType != EntityErrorType.None)
                        {
                            // Reads ViewerFileToLoad.Type, so an open entity must exist whenever a
                            // part with an error is loaded.
                            if (this.ViewerFileToLoad.Type == CadFileType.CAM || this.ViewerFileToLoad.Type == CadFileType.CAM3D || this.ViewerFileToLoad.Type == CadFileType.FNC)
                                Log.WriteLog(LogEventType.Exception, "Part graphic error for selection ", "Part", selectedPartObject.Part.ErrorType.ToString());
                        }
                    }
                    MultiThreading.InvokeMethod(base.Form, new MethodInvoker(this.SetDefaultCursor));
                    if (this.Form.preview != null)
                        this.Form.preview.Invoke(this.SetGraphicsDelegateHandle, selectedPartObject);
                    Log.WriteLog(LogEventType.Information, "Part graphic load done", "Part", "Graphics");
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex, "Part graphic load for selection error", "Part", false);
                    ((GraphicControl)base.Form.preview).ClearGraphics();
                    MultiThreading.InvokeMethod(base.Form, new MethodInvoker(this.SetDefaultCursor));
                }
            }
            else
            {
                // An argument that is not null but is not a Part is logged as an unknown type; in
                // both cases the entity viewer is deactivated.
                if (part != null)
                    Log.WriteLog(LogEventType.Exception, "Part graphic load ", "Part", "Unknow Type");
                this.DeactiveEntityViewer();
            }
        }

        void SetWaitCursor()
        {
            this.Form.Cursor = Cursors.WaitCursor;
        }

        void SetDefaultCursor()
        {
            this.Form.Cursor = Cursors.Default;
        }

        /// <summary>
        /// Deactivates the entity viewer before closing every viewport, so the modeler handlers are
        /// detached while the modelers still exist.
        /// </summary>
        void CleanDataLayoutDoc()
        {
            if (this.Form.preview != null && !this.Form.preview.IsDisposed)
            {
                this.DeactiveEntityViewer();
                this.Form.preview.CloseAllViewports();
            }
        }

        /// <summary>
        /// Assigns the graphics to the preview; null is ignored, and any exception from the
        /// assignment is swallowed.
        /// </summary>
        void SetGraphics(GraphicsObject graphics)
        {
            try
            {
                if (graphics != null)
                {
                    ((GraphicControl)this.Form.preview).Graphics = graphics;
                }
            }
            catch
            { }
        }

        #endregion private
    }
}
