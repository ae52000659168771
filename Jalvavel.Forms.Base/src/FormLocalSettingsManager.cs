/*
 * Shows two property grids, one for the general machine-local settings and one for the display
 * options, and commits their edits only when the user saves. FormVisible calls InitPreferences,
 * which clones the live settings into mCopyPreferenceGlobaleOptions and mGraphicOptions and then
 * builds one tab and one PropertyExplorer per grid from the row lists returned by
 * SecondPropertyExplorer and FirstPropertyExplorer. Every row raises PropertyChanged into
 * Changed_Property, which writes the new value into the matching clone by row name, calls
 * ModificationRow and enables or disables dependent rows. AfterSave copies the clones back to the
 * live settings and writes the file. Cancel re-clones the live settings and rebuilds both lists.
 */
using DevComponents.AdvTree;
using DevComponents.DotNetBar;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Tekla;
using NormeLin;
using Jalvavel.Forms.Data;
using System;
using System.Drawing;
using System.Windows.Forms;
using LocalSettings = ValvoNia.Base.LocalSettings;

namespace Jalvavel.Forms.Base
{
    /// <summary>
    /// Preferences dialog with two property grids. One edits the general machine-local settings and
    /// the other edits the display settings. Every edit goes to private clones, so the live
    /// settings change only when the user saves.
    /// </summary>
    public class FormLocalSettingsManager : FormStandardManager<FormLocalSettings>
    {
        /// <summary>
        /// Working copy of Variables.LocalSettings. The grids read from and write to this clone,
        /// never to the live object.
        /// </summary>
        private LocalSettings mCopyPreferenceGlobaleOptions;
        /// <summary>
        /// Working copy of the display options held in
        /// ValvoNia.Cad.LocalSettings.GraphicOptions. It follows the same clone-then-commit
        /// rule as the general settings.
        /// </summary>
        private GraphicOptions mGraphicOptions;
        /// <summary>
        /// Tab that hosts the general grid. The toggle cases of Changed_Property clear its attached
        /// control and add the explorer back to redraw it, so this must be the tab the explorer was
        /// placed in.
        /// </summary>
        private SuperTabItem RightPropertyExplorerTab;
        /// <summary>
        /// Tab that hosts the display grid. The 3D display, multi-viewport and layout cases redraw
        /// through its attached control.
        /// </summary>
        private SuperTabItem LeftPropertyExplorerTab;

        /// <summary>
        /// Explorer for the general settings. Cancel swaps its PropertyList and the toggle cases
        /// re-add it to its tab, so both rely on FormVisible having created it first.
        /// </summary>
        ElnoRa.Data.PropertyExplorer<LocalSettings_Row> RightPropertyExplorer;
        /// <summary>
        /// Explorer for the display settings. Its PropertyList is also scanned by row name in the
        /// 3D display, multi-viewport and layout cases, because that list has no sub-parameters.
        /// </summary>
        ElnoRa.Data.PropertyExplorer<LocalSettings_Row> LeftPropertyExplorer;

        /// <summary>
        /// Row ids for the general grid. The counter is never reset, so a rebuild after Cancel
        /// numbers its rows after the previous build instead of starting again at 0.
        /// </summary>
        int NumPropertyCreation = 0;
        /// <summary>
        /// Separate row-id counter for the display grid. Like the general counter, it keeps growing
        /// across rebuilds.
        /// </summary>
        int NumPropertyCreationFor3D = 0;

        /// <summary>
        /// Builds nothing beyond the base manager. The clones, tabs and explorers stay null until
        /// FormVisible runs.
        /// </summary>
        public FormLocalSettingsManager()
            : base()
        {

        }

        /// <summary>
        /// The grids are built only when the form is shown, so each opening starts from fresh
        /// clones of the current settings.
        /// </summary>
        protected override void FormVisible()
        {
            // Each call clones the settings again and runs both Fill methods, which create a new
            // tab and a new explorer for each grid and store them in the fields.
            InitPreferences();
        }

        /// <summary>
        /// Commits the working copies, then writes the settings file.
        /// </summary>
        protected override void AfterSave()
        {
            // The base manager's save steps run first, and the working copies are committed after
            // them.
            base.AfterSave();

            // The live objects receive clones rather than the working copies themselves. Edits
            // made later in this dialog therefore cannot leak into the live settings without
            // another save.
            Variables.LocalSettings = (LocalSettings)mCopyPreferenceGlobaleOptions.Clone();
            // The display options are committed the same way, into the static GraphicOptions of
            // the Cad settings, so the two live objects change together.
            ValvoNia.Cad.LocalSettings.GraphicOptions = (GraphicOptions)mGraphicOptions.Clone();
            // The file is written only after both live objects are replaced, so it holds the
            // values just committed.
            ValvoNia.Base.Configuration.LocalSettingsHelper.SaveFile();
        }

        /// <summary>
        /// Discards unsaved edits. It re-clones the live settings and rebuilds both grids so the
        /// rows show those values again.
        /// </summary>
        protected override void Cancel()
        {
            // The base manager's cancel steps run first, and the reset of the working copies
            // follows.
            base.Cancel();

            // The clones must be taken before the lists are rebuilt. The row builders read their
            // initial values and enabled states from these fields.
            mCopyPreferenceGlobaleOptions = (LocalSettings)Variables.LocalSettings.Clone();
            // The display clone is replaced as well, so a Cancel discards unsaved edits on both
            // tabs at once.
            mGraphicOptions = (GraphicOptions)ValvoNia.Cad.LocalSettings.GraphicOptions.Clone();
            // The existing explorer controls are reused and only their property lists are
            // replaced, so the tabs created in FormVisible stay in place.
            RightPropertyExplorer.PropertyList = SecondPropertyExplorer();
            // SecondPropertyExplorer creates 20 rows per call. The first build numbers them 0 to
            // 19, so this rebuild after one Cancel numbers them 20 to 39. BuildPropertyExplorer
            // comes after the list is assigned, so it uses the new rows.
            RightPropertyExplorer.BuildPropertyExplorer();
            // FirstPropertyExplorer creates 22 rows on every call, even when the engine or weld
            // row is left out of the list, so each rebuild moves the display counter on by 22.
            LeftPropertyExplorer.PropertyList = FirstPropertyExplorer();
            // Both explorers keep their docking, size and read-only state, because only their
            // lists are rebuilt.
            LeftPropertyExplorer.BuildPropertyExplorer();
        }

        /// <summary>
        /// Clones the settings before filling the grids, because the fill methods read from the
        /// clones.
        /// </summary>
        private void InitPreferences()
        {

            // Because each opening starts from fresh clones, edits from an earlier opening that
            // were neither saved nor cancelled are not carried over.
            mCopyPreferenceGlobaleOptions = (LocalSettings)Variables.LocalSettings.Clone();
            // Both clones must exist before either Fill method runs, because the row builders read
            // initial values and enabled states from them.
            mGraphicOptions = (GraphicOptions)ValvoNia.Cad.LocalSettings.GraphicOptions.Clone();
            // The general tab is created before the display tab.
            FillRightPropertyExplorer();
            FillLeftPropertyExplorer();

        }

        /// <summary>
        /// Creates the general tab and its property grid.
        /// </summary>
        private void FillRightPropertyExplorer()
        {
            // The tab title is translated, while the explorer's Name and Text below use the
            // untranslated key.
            string tabTitle = Traduction.TradWord("Preferences_General");

            // CreateTab returns the tab item whose AttachedControl hosts the explorer.
            // Changed_Property later clears and refills that control.
            RightPropertyExplorerTab = form.TabCtrl.CreateTab(tabTitle);
            // The row list is built before the explorer exists. Building it also advances
            // NumPropertyCreation by 20.
            LocalSettings_Table ParameterList = SecondPropertyExplorer();
            // A new explorer instance replaces any earlier one held in the field. Cancel and
            // Changed_Property then work on this instance.
            RightPropertyExplorer = new ElnoRa.Data.PropertyExplorer<LocalSettings_Row>();
            // The read-only state comes from the base manager and is applied before the rows are
            // built.
            RightPropertyExplorer.SetReadOnly(isReadOnly);
            // Name and Text use the same untranslated key as the translated tab title.
            RightPropertyExplorer.Name = "Preferences_General";
            RightPropertyExplorer.Text = "Preferences_General";
            RightPropertyExplorer.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            RightPropertyExplorer.Dock = DockStyle.Left;
            // The width of 730 is scaled for the screen DPI. The height of 0 is left to the Left
            // docking, which stretches the control to the tab's height.
            RightPropertyExplorer.Size = DpiManager.GetDefault().Get(new Size(730, 0));
            // The list is assigned before BuildPropertyExplorer, which creates the grid from these
            // rows.
            RightPropertyExplorer.PropertyList = ParameterList;
            RightPropertyExplorer.BuildPropertyExplorer();
            // The explorer is placed inside the tab's attached control. The toggle cases later
            // remove and re-add it there.
            RightPropertyExplorerTab.AttachedControl.Controls.Add(RightPropertyExplorer);
            // Forces creation of the window handles of the attached container, so the grid is
            // ready before the tab is first selected.
            RightPropertyExplorerTab.AttachedControl.CreateControl();
        }

        /// <summary>
        /// Builds the general settings rows. Boolean settings are passed as the strings "0" or "1"
        /// from Convert.ToInt32(bool). Changed_Property turns them back with ToInt32 and then
        /// ToBoolean, where any nonzero value means true. The last constructor argument is the
        /// row's initial enabled state.
        /// </summary>
        private LocalSettings_Table SecondPropertyExplorer()
        {
            // A new table is created on every call, so Cancel can hand the explorer a fresh list
            // rather than modify the one it shows.
            LocalSettings_Table ParameterList = new LocalSettings_Table();

            #region log
            // Parent row of the log group. It is always enabled, while its sub-rows follow
            // WriteInLogFile.
            LocalSettings_Row gridParameterWriteLogFile = new LocalSettings_Row(NumPropertyCreation++, "WriteLogFile", "WriteLogFile", "ToolsSetting",
              "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.WriteInLogFile).ToString(), true);
            // Every row, whether parent or child, is wired to the same handler, which dispatches
            // on the row name.
            gridParameterWriteLogFile.PropertyChanged += Changed_Property;
            // Disabled from the start when logging is off. The WriteLogFile case of
            // Changed_Property keeps this in step afterwards.
            LocalSettings_Row gridParameterMaxLogFileSize = new LocalSettings_Row(NumPropertyCreation++, "MaxLogFileSize", "MaxLogFileSize", "ToolsSetting",
              "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.MaxLogFileSize), mCopyPreferenceGlobaleOptions.GlobalOptions.WriteInLogFile);
            // This initial value is an int, not a string like the boolean rows. The handler reads
            // both forms back with Convert.ToInt32.
            gridParameterMaxLogFileSize.PropertyChanged += Changed_Property;
            // The initial value is the integer of the stored LogLevel. The grid matches it against
            // the integer values of the list items added below.
            LocalSettings_Row gridParameterLogLevel = new LocalSettings_Row(NumPropertyCreation++, "LogLevel", "LogLevel", "ToolsSetting",
              "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.LogLevel), mCopyPreferenceGlobaleOptions.GlobalOptions.WriteInLogFile);
            // Only the listed levels can be picked. Sql is offered only in debug mode, so a stored
            // level outside the offered set may have no matching list entry.
            gridParameterLogLevel.ParamEnum = new ParamEnum();
            gridParameterLogLevel.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(LogLevel.Critical), Enum.GetName(typeof(LogLevel), LogLevel.Critical)));
            gridParameterLogLevel.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(LogLevel.Error), Enum.GetName(typeof(LogLevel), LogLevel.Error)));
            gridParameterLogLevel.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(LogLevel.Information), Enum.GetName(typeof(LogLevel), LogLevel.Information)));
            // In debug mode four levels are listed, otherwise three.
            if (Variables.IsModeDebug == true)
            {
                gridParameterLogLevel.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(LogLevel.Sql), Enum.GetName(typeof(LogLevel), LogLevel.Sql)));
            }
            gridParameterLogLevel.PropertyChanged += Changed_Property;
            #endregion

            #region proxy
            // Parent row of the proxy group. Its user name and password sub-rows are enabled only
            // while UseProxy is true.
            LocalSettings_Row gridParameterUseProxy = new LocalSettings_Row(NumPropertyCreation++, "UseProxy", "UseProxy", "ToolsSetting",
              "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.UseProxy).ToString(), true);
            gridParameterUseProxy.PropertyChanged += Changed_Property;

            // The user name row holds the stored string as it is. Its handler case writes back
            // Row.Val.ToString() with no numeric conversion.
            LocalSettings_Row gridParameterProxyUserName = new LocalSettings_Row(NumPropertyCreation++, "ProxyUserName", "ProxyUserName", "Usual",
              "Other", mCopyPreferenceGlobaleOptions.GlobalOptions.ProxyUserName, mCopyPreferenceGlobaleOptions.GlobalOptions.UseProxy);
            gridParameterProxyUserName.PropertyChanged += Changed_Property;

            // Built the same way as the user name row, with the stored string as its value and
            // UseProxy as its initial enabled state.
            LocalSettings_Row gridParameterProxyUserPassword = new LocalSettings_Row(NumPropertyCreation++, "ProxyUserPassword", "ProxyUserPassword", "Usual",
              "Other", mCopyPreferenceGlobaleOptions.GlobalOptions.ProxyUserPassword, mCopyPreferenceGlobaleOptions.GlobalOptions.UseProxy);
            gridParameterProxyUserPassword.PropertyChanged += Changed_Property;
            #endregion

            #region tekla
            // Parent row of the Tekla link. Its version sub-row is enabled only while UseTeklaLink
            // is true.
            LocalSettings_Row gridParameterUseTeklaLink = new LocalSettings_Row(NumPropertyCreation++, "UseTeklaLink", "UseTeklaLink", "Tekla",
              "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.UseTeklaLink).ToString(), true);
            // Toggling this row enables or disables the version row through SubParameter.
            gridParameterUseTeklaLink.PropertyChanged += Changed_Property;

            // The version is stored as a string, but the list items use integer values.
            // Changed_Property converts the chosen integer back to the enum name before storing
            // it.
            LocalSettings_Row gridParameterTeklaVersion = new LocalSettings_Row(NumPropertyCreation++, "TeklaVersion", "TeklaVersion", "Usual",
              "Other", mCopyPreferenceGlobaleOptions.GlobalOptions.TeklaVersion, mCopyPreferenceGlobaleOptions.GlobalOptions.UseTeklaLink);
            // The list items give the version row its choices. A picked item leaves its integer in
            // Row.Val for the handler.
            gridParameterTeklaVersion.ParamEnum = new ParamEnum();
            // Lists every TeklaVersion value, so new enum members appear here without any further
            // change.
            foreach (TeklaVersion teklaVersion in Enum.GetValues(typeof(TeklaVersion)))
            {
                // Each item pairs the member's integer with its name. The handler turns the
                // integer back into the member with Enum.ToObject.
                gridParameterTeklaVersion.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(teklaVersion), Enum.GetName(typeof(TeklaVersion), teklaVersion)));
            }
            gridParameterTeklaVersion.PropertyChanged += Changed_Property;
            #endregion

            #region simulation
            // Robot simulation can be offered only if either robot module is licensed.
            bool robotSimulationAvailable = ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.Telsazo3DRobot) || ValvoNia.Base.Module.ModuleManager.Manager.HaveModule(Features.Telsazo3DRobotNozomi);

            // Without the module the row shows 0 even when the stored flag is true, and the row is
            // disabled so the user cannot change it.
            LocalSettings_Row gridUseSimulationRobot3D = new LocalSettings_Row(NumPropertyCreation++, "UseSimulationRobot3D", "UseSimulationRobot3D", "Others",
              "Usual", Convert.ToInt32(robotSimulationAvailable && mCopyPreferenceGlobaleOptions.GlobalOptions.UseSimulationRobot3D).ToString(), robotSimulationAvailable);
            // Toggling this row enables or disables both folder sub-rows from the new flag,
            // whatever their state was at build time.
            gridUseSimulationRobot3D.PropertyChanged += Changed_Property;

            // The folder rows are enabled by the stored flag alone, not by module availability.
            LocalSettings_Row gridSimulationMinosseFolder = new LocalSettings_Row(NumPropertyCreation++, "SimulationMinosseFolder", "SimulationMinosseFolder", "Others",
              "Other", mCopyPreferenceGlobaleOptions.GlobalOptions.SimulationMinosseFolder, mCopyPreferenceGlobaleOptions.GlobalOptions.UseSimulationRobot3D);
            gridSimulationMinosseFolder.PropertyChanged += Changed_Property;

            LocalSettings_Row gridSimulationRobot3DFolder = new LocalSettings_Row(NumPropertyCreation++, "SimulationRobot3DFolder", "SimulationRobot3DFolder", "Others",
              "Other", mCopyPreferenceGlobaleOptions.GlobalOptions.SimulationRobot3DFolder, mCopyPreferenceGlobaleOptions.GlobalOptions.UseSimulationRobot3D);
            gridSimulationRobot3DFolder.PropertyChanged += Changed_Property;
            #endregion

            #region rechercheDossierPiece
            // SearchEngine has no parent row and is always enabled.
            LocalSettings_Row gridSearchEngine = new LocalSettings_Row(NumPropertyCreation++, "SearchEngine", "SearchEngine", "Research",
              "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.SearchEngine), true);
            // The choices come from the enum itself, unlike the update interval below, which lists
            // a fixed set.
            gridSearchEngine.ParamEnum = new ParamEnum();
            // Lists every SearchEngine value.
            foreach (SearchEngine searchEngine in Enum.GetValues(typeof(SearchEngine)))
            {
                gridSearchEngine.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(searchEngine), Enum.GetName(typeof(SearchEngine), searchEngine)));
            }
            gridSearchEngine.PropertyChanged += Changed_Property;
            #endregion

            #region Update
            // The initial value is the integer of the stored interval. If it is none of the three
            // offered values, no list entry matches it.
            LocalSettings_Row gridUpdateCheckingInterval = new LocalSettings_Row(NumPropertyCreation++, "UpdateIntervalChecking", "UpdateIntervalChecking", "Update",
              "Other", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.UpdateIntervalChecking), true);
            // Only the three listed intervals are offered. The labels are text keys, not enum
            // names.
            gridUpdateCheckingInterval.ParamEnum = new ParamEnum();
            gridUpdateCheckingInterval.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(UpdateIntervalChecking.Never), "verifstartup"));
            gridUpdateCheckingInterval.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(UpdateIntervalChecking.Everyday), "verifquoti"));
            gridUpdateCheckingInterval.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(UpdateIntervalChecking.Everytime), "verifchaque"));
            gridUpdateCheckingInterval.PropertyChanged += Changed_Property;

            // A boolean row with no dependants, encoded as "0" or "1" like the other toggles.
            LocalSettings_Row gridDisableWebServiceTest = new LocalSettings_Row(NumPropertyCreation++, "DisableWebServiceTest", "DisableWebServiceTest", "Update",
              "Other", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.DisableWebServiceTest).ToString(), true);
            gridDisableWebServiceTest.PropertyChanged += Changed_Property;
            #endregion

            #region Divers
            // The row's name is what Changed_Property switches on. The second argument is only a
            // display key, so it can differ from the name.
            LocalSettings_Row gridDisplayInchesOnly = new LocalSettings_Row(NumPropertyCreation++, "DisplayInchesOnly", "inchessansmillimetres", "Update",
              "Other", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.DisplayInchesOnly).ToString(), true);
            // The handler case is "DisplayInchesOnly", taken from the row name and not from the
            // description key.
            gridDisplayInchesOnly.PropertyChanged += Changed_Property;

            // Boolean row with no dependants. Its case in Changed_Property writes AskBeforeExit.
            LocalSettings_Row gridAskBeforeExit = new LocalSettings_Row(NumPropertyCreation++, "AskBeforeExit", "AskBeforeExit", "Update",
              "Other", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.AskBeforeExit).ToString(), true);
            gridAskBeforeExit.PropertyChanged += Changed_Property;

            // The description key differs from the row name. Changed_Property matches on
            // "ActcutVersion".
            LocalSettings_Row gridActcutVersion = new LocalSettings_Row(NumPropertyCreation++, "ActcutVersion", "ActcutVersion1", "Sim de dcoupe",
              "Other", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.ActcutVersion), true);

            // The choices are filled from every ActcutVersion member, and the handler maps the
            // picked integer back with Enum.ToObject.
            gridActcutVersion.ParamEnum = new ParamEnum();
            // Lists every ActcutVersion value.
            foreach (ActcutVersion version in Enum.GetValues(typeof(ActcutVersion)))
            {
                gridActcutVersion.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(version), Enum.GetName(typeof(ActcutVersion), version)));
            }

            gridActcutVersion.PropertyChanged += Changed_Property;

            // The description key ends in "Desc", while the handler matches the row name
            // "KeepProjectManagerConfig".
            LocalSettings_Row gridKeepProjectManagerConfig = new LocalSettings_Row(NumPropertyCreation++, "KeepProjectManagerConfig", "KeepProjectManagerConfigDesc", "Others",
             "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.KeepProjectManagerConfig).ToString(), true);
            gridKeepProjectManagerConfig.PropertyChanged += Changed_Property;

            // Reuses the project-manager description key, but its name is distinct, so it maps to
            // its own setting.
            LocalSettings_Row gridKeepFabjobManagerConfig = new LocalSettings_Row(NumPropertyCreation++, "KeepFabjobManagerConfig", "KeepProjectManagerConfigDesc", "Others",
             "Usual", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.KeepFabjobManagerConfig).ToString(), true);

            // Handled by its own "KeepFabjobManagerConfig" case, so it never writes the
            // project-manager flag.
            gridKeepFabjobManagerConfig.PropertyChanged += Changed_Property;

            // Boolean row with no dependants, listed last in the general grid.
            LocalSettings_Row gridReportFolderForUser = new LocalSettings_Row(NumPropertyCreation++, "ReportFolderForUser", "ReportFolderForUser", "Report",
              "Other", Convert.ToInt32(mCopyPreferenceGlobaleOptions.GlobalOptions.ReportFolderForUser).ToString(), true);
            gridReportFolderForUser.PropertyChanged += Changed_Property;
            #endregion

            // The order of the Add calls sets the display order in the grid, not the order of
            // construction.
            ParameterList.Add(gridActcutVersion);
            // These six rows are added without sub-parameters, so each appears on its own.
            ParameterList.Add(gridUpdateCheckingInterval);
            ParameterList.Add(gridDisableWebServiceTest);
            ParameterList.Add(gridDisplayInchesOnly);
            ParameterList.Add(gridAskBeforeExit);
            // The four groups that follow each have a parent with children.
            ParameterList.Add(gridSearchEngine);
            // Sub-rows must be attached before the parent is added. The toggle cases in
            // Changed_Property enable and disable children through Row.SubParameter.
            gridParameterWriteLogFile.SubParameter.Add(gridParameterMaxLogFileSize);
            gridParameterWriteLogFile.SubParameter.Add(gridParameterLogLevel);
            // Adding the parent carries its two log rows with it. They are not added to
            // ParameterList on their own, so the WriteLogFile case reaches them only through
            // Row.SubParameter.
            ParameterList.Add(gridParameterWriteLogFile);
            gridParameterUseProxy.SubParameter.Add(gridParameterProxyUserName);
            gridParameterUseProxy.SubParameter.Add(gridParameterProxyUserPassword);
            // The proxy parent carries the user name and password rows.
            ParameterList.Add(gridParameterUseProxy);
            gridParameterUseTeklaLink.SubParameter.Add(gridParameterTeklaVersion);
            // The Tekla parent carries the version row.
            ParameterList.Add(gridParameterUseTeklaLink);
            gridUseSimulationRobot3D.SubParameter.Add(gridSimulationMinosseFolder);
            gridUseSimulationRobot3D.SubParameter.Add(gridSimulationRobot3DFolder);
            // The simulation parent carries both folder rows.
            ParameterList.Add(gridUseSimulationRobot3D);
            ParameterList.Add(gridKeepProjectManagerConfig);
            ParameterList.Add(gridKeepFabjobManagerConfig);
            ParameterList.Add(gridReportFolderForUser);

            // The returned table holds 20 rows in all: 12 top-level rows plus 8 sub-rows under 4
            // parents.
            return ParameterList;
        }

        /// <summary>
        /// Creates the display tab and its grid the same way as the general tab.
        /// </summary>
        private void FillLeftPropertyExplorer()
        {
            // The display tab title is translated from its own key.
            string tabTitle = Traduction.TradWord("Preferences_3DDisplay");

            // This tab is created after the general tab.
            LeftPropertyExplorerTab = form.TabCtrl.CreateTab(tabTitle);
            LocalSettings_Table ParameterList = FirstPropertyExplorer();
            LeftPropertyExplorer = new ElnoRa.Data.PropertyExplorer<LocalSettings_Row>();
            // The same read-only state from the base manager is applied to the display grid.
            LeftPropertyExplorer.SetReadOnly(isReadOnly);
            LeftPropertyExplorer.Name = "Preferences_3DDisplay";
            LeftPropertyExplorer.Text = "Preferences_3DDisplay";
            LeftPropertyExplorer.LicenseKey = "YOUR-DOTNETBAR-LICENSE-KEY";
            LeftPropertyExplorer.Dock = DockStyle.Left;
            // Same DPI-scaled width as the general grid, with the height left to docking.
            LeftPropertyExplorer.Size = DpiManager.GetDefault().Get(new Size(730, 0));
            LeftPropertyExplorer.PropertyList = ParameterList;
            // The grid is built from the list before it is placed in the tab.
            LeftPropertyExplorer.BuildPropertyExplorer();
            LeftPropertyExplorerTab.AttachedControl.Controls.Add(LeftPropertyExplorer);
            // Creates the handles of the tab's container in advance, as for the general tab.
            LeftPropertyExplorerTab.AttachedControl.CreateControl();
        }

        /// <summary>
        /// Builds the display rows as a flat list with no sub-parameters. The master toggles for 3D
        /// display and multi-viewports therefore find their dependent rows by name in PropertyList,
        /// and a renamed row would silently stop following its toggle.
        /// </summary>
        private LocalSettings_Table FirstPropertyExplorer()
        {
            // New table on each call, as with the general list. Cancel depends on this.
            LocalSettings_Table ParameterList = new LocalSettings_Table();

            #region Views
            // The style rows start enabled. Their initial value is the integer of the stored
            // GraphicStyle and is matched against the four items below.
            LocalSettings_Row gridViewStyle2D = new LocalSettings_Row(NumPropertyCreationFor3D++, "Style2D", "Style2D",
                "Tab3D", "3DDisplay", Convert.ToInt32(mGraphicOptions.Style2D), true);
            gridViewStyle2D.ParamEnum = new ParamEnum();
            // The item labels are translated enum keys, unlike the general tab, which uses raw
            // enum names.
            gridViewStyle2D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.Realistic), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.Realistic)));
            gridViewStyle2D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.NormalShading), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.NormalShading)));
            gridViewStyle2D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.WireFrame), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.WireFrame)));
            gridViewStyle2D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.HiddenLines), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.HiddenLines)));
            gridViewStyle2D.PropertyChanged += Changed_Property;
            // The 3D style offers the same four styles as the 2D style but is stored in Style3D.
            LocalSettings_Row gridViewStyle3D = new LocalSettings_Row(NumPropertyCreationFor3D++, "Style3D", "Style3D", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.Style3D), true);
            gridViewStyle3D.ParamEnum = new ParamEnum();
            gridViewStyle3D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.Realistic), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.Realistic)));
            gridViewStyle3D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.NormalShading), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.NormalShading)));
            gridViewStyle3D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.WireFrame), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.WireFrame)));
            gridViewStyle3D.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(GraphicStyle.HiddenLines), Traduction.GetTradEnumKeyWord(typeof(GraphicStyle), GraphicStyle.HiddenLines)));
            gridViewStyle3D.PropertyChanged += Changed_Property;
            // The row name TakeScreenshotView differs from the option ScreenshotView. The handler
            // maps the name to the option.
            LocalSettings_Row gridViewScreenshotView = new LocalSettings_Row(NumPropertyCreationFor3D++, "TakeScreenshotView", "TakeScreenshotView", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.ScreenshotView), true);
            // Only two views are offered for screenshots.
            gridViewScreenshotView.ParamEnum = new ParamEnum();
            // A stored screenshot view other than these two has no matching list entry.
            gridViewScreenshotView.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.Trimetric), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.Trimetric)));
            gridViewScreenshotView.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusZ)));
            gridViewScreenshotView.PropertyChanged += Changed_Property;

            // Built on every call but listed only in technical debug mode.
            LocalSettings_Row gridViewActivate3DEngine = new LocalSettings_Row(NumPropertyCreationFor3D++, "Activate3DEngine", "Activate3DEngine", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.Activate3DEngine).ToString(), true);
            gridViewActivate3DEngine.PropertyChanged += Changed_Property;
            // Master toggle for nine rows: both hardware-acceleration rows, antialiasing and the
            // six preview rows.
            LocalSettings_Row gridViewActivate3DDisplay = new LocalSettings_Row(NumPropertyCreationFor3D++, "Activate3DDisplay", "Activate3DDisplay", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.Activate3DDisplay).ToString(), true);
            gridViewActivate3DDisplay.PropertyChanged += Changed_Property;
            // No other row depends on the 2D display flag.
            LocalSettings_Row gridViewActivate2DDisplay = new LocalSettings_Row(NumPropertyCreationFor3D++, "Activate2DDisplay", "Activate2DDisplay", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.Activate2DDisplay).ToString(), true);
            gridViewActivate2DDisplay.PropertyChanged += Changed_Property;
            // The hardware-acceleration rows, antialiasing and all preview rows start disabled
            // when 3D display is off.
            LocalSettings_Row gridViewUseHardwareAcceleration = new LocalSettings_Row(NumPropertyCreationFor3D++, "UseHardwareAcceleration", "EnableHuckleBerryAcceleration", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.UseHardwareAcceleration).ToString(), mGraphicOptions.Activate3DDisplay);
            gridViewUseHardwareAcceleration.PropertyChanged += Changed_Property;
            // Like UseHardwareAcceleration, this row starts enabled only when 3D display is on and
            // follows that toggle afterwards.
            LocalSettings_Row gridViewForceHardwareAcceleration = new LocalSettings_Row(NumPropertyCreationFor3D++, "ForceHardwareAcceleration", "ForceHardwareAcceleration", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.ForceHardwareAcceleration).ToString(), mGraphicOptions.Activate3DDisplay);
            gridViewForceHardwareAcceleration.PropertyChanged += Changed_Property;
            // Third row driven by the 3D display toggle. Its value is "0" or "1" like the other
            // boolean rows.
            LocalSettings_Row gridViewAntialiasing = new LocalSettings_Row(NumPropertyCreationFor3D++, "Antialiasing", "Antialiasing", "Tab3D",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.Antialiasing).ToString(), mGraphicOptions.Activate3DDisplay);
            gridViewAntialiasing.PropertyChanged += Changed_Property;

            LocalSettings_Row gridViewTolerance = new LocalSettings_Row(NumPropertyCreationFor3D++, "Tolerance", "Tolerance", "TabDrawing",
                "Tolerance", mGraphicOptions.Tolerance, true, true);
            gridViewTolerance.PropertyChanged += Changed_Property;

            // The row name MultiViewports differs from the option ActivateMultiViewports, and the
            // handler's case uses the row name.
            LocalSettings_Row gridViewActivateMultiViewports = new LocalSettings_Row(NumPropertyCreationFor3D++, "MultiViewports", "MultiViewports", "TabDrawing",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.ActivateMultiViewports).ToString(), true);
            gridViewActivateMultiViewports.PropertyChanged += Changed_Property;
            // The layout and View1–View4 start disabled when multi-viewports are off.
            LocalSettings_Row gridViewLayoutType = new LocalSettings_Row(NumPropertyCreationFor3D++, "LayoutType", "LayoutType", "TabDrawing",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.LayoutType), mGraphicOptions.ActivateMultiViewports);
            // Six layouts are offered. Picking one runs the view reset in the LayoutType case, and
            // the reset also handles None, which is not listed here.
            gridViewLayoutType.ParamEnum = new ParamEnum();
            gridViewLayoutType.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewportLayoutType.Single), Traduction.GetTradEnumKeyWord(typeof(ViewportLayoutType), ViewportLayoutType.Single)));
            gridViewLayoutType.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewportLayoutType.TwoVertical), Traduction.GetTradEnumKeyWord(typeof(ViewportLayoutType), ViewportLayoutType.TwoVertical)));
            gridViewLayoutType.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewportLayoutType.TwoHorizontal), Traduction.GetTradEnumKeyWord(typeof(ViewportLayoutType), ViewportLayoutType.TwoHorizontal)));
            gridViewLayoutType.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewportLayoutType.ThreeVertical), Traduction.GetTradEnumKeyWord(typeof(ViewportLayoutType), ViewportLayoutType.ThreeVertical)));
            gridViewLayoutType.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewportLayoutType.ThreeHorizontal), Traduction.GetTradEnumKeyWord(typeof(ViewportLayoutType), ViewportLayoutType.ThreeHorizontal)));
            gridViewLayoutType.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewportLayoutType.Four), Traduction.GetTradEnumKeyWord(typeof(ViewportLayoutType), ViewportLayoutType.Four)));
            gridViewLayoutType.PropertyChanged += Changed_Property;
            // The four view rows share the description key "View" but keep the distinct names
            // View1 to View4, which the handler and the layout reset match on.
            LocalSettings_Row gridViewView1 = new LocalSettings_Row(NumPropertyCreationFor3D++, "View1", "View", "TabDrawing",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.View1), mGraphicOptions.ActivateMultiViewports);
            // Every view row offers the same seven view types, in the same order.
            gridViewView1.ParamEnum = new ParamEnum();
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.Trimetric), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.Trimetric)));
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusZ)));
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusZ)));
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusY)));
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusY)));
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusX)));
            gridViewView1.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusX)));
            gridViewView1.PropertyChanged += Changed_Property;
            // View2 and View3 use the category Tab3D, while View1 and View4 use TabDrawing.
            LocalSettings_Row gridViewView2 = new LocalSettings_Row(NumPropertyCreationFor3D++, "View2", "View",
                "Tab3D", "3DDisplay", Convert.ToInt32(mGraphicOptions.View2), mGraphicOptions.ActivateMultiViewports);
            gridViewView2.ParamEnum = new ParamEnum();
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.Trimetric), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.Trimetric)));
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusZ)));
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusZ)));
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusY)));
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusY)));
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusX)));
            gridViewView2.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusX)));
            gridViewView2.PropertyChanged += Changed_Property;
            LocalSettings_Row gridViewView3 = new LocalSettings_Row(NumPropertyCreationFor3D++, "View3", "View",
                "Tab3D", "3DDisplay", Convert.ToInt32(mGraphicOptions.View3), mGraphicOptions.ActivateMultiViewports);
            gridViewView3.ParamEnum = new ParamEnum();
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.Trimetric), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.Trimetric)));
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusZ)));
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusZ)));
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusY)));
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusY)));
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusX)));
            gridViewView3.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusX)));
            gridViewView3.PropertyChanged += Changed_Property;
            // View4 is set only by the Four layout in the reset. Smaller layouts leave its row
            // value as it was.
            LocalSettings_Row gridViewView4 = new LocalSettings_Row(NumPropertyCreationFor3D++, "View4", "View", "TabDrawing",
                "3DDisplay", Convert.ToInt32(mGraphicOptions.View4), mGraphicOptions.ActivateMultiViewports);
            gridViewView4.ParamEnum = new ParamEnum();
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.Trimetric), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.Trimetric)));
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusZ)));
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusZ), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusZ)));
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusY)));
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusY), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusY)));
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.PlusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.PlusX)));
            gridViewView4.ParamEnum.Add(new ParamEnumItem(Convert.ToInt32(ViewType.MinusX), Traduction.GetTradEnumKeyWord(typeof(ViewType), ViewType.MinusX)));
            gridViewView4.PropertyChanged += Changed_Property;
            #endregion

            #region VuePartie
            // The preview rows start enabled only when 3D display is on. The Activate3DDisplay
            // case updates them later by name.
            LocalSettings_Row gridPartPreviewUseMeshes = new LocalSettings_Row(NumPropertyCreationFor3D++, "PartPreviewUseMeshes", "PartPreviewUseMeshes", "Puzzle",
                "Puzzle", Convert.ToInt32(mGraphicOptions.PartPreviewUseMeshes).ToString(), mGraphicOptions.Activate3DDisplay);
            gridPartPreviewUseMeshes.PropertyChanged += Changed_Property;
            // Row name PartPreviewPartialView maps to the option PartPreviewUsePartialView in the
            // handler.
            LocalSettings_Row gridPartPreviewPartialView = new LocalSettings_Row(NumPropertyCreationFor3D++, "PartPreviewPartialView", "PartPreviewPartialViewDesc", "Puzzle",
                "Puzzle", Convert.ToInt32(mGraphicOptions.PartPreviewUsePartialView).ToString(), mGraphicOptions.Activate3DDisplay);
            gridPartPreviewPartialView.PropertyChanged += Changed_Property;
            #endregion

            #region VueAssemblage
            // Row name AssemblyPreviewPartialView maps to the option
            // AssemblyPreviewUsePartialView.
            LocalSettings_Row gridAssemblyPreviewPartialView = new LocalSettings_Row(NumPropertyCreationFor3D++, "AssemblyPreviewPartialView", "AssemblyPreviewPartialViewDesc", "Drawing",
                "Puzzle", Convert.ToInt32(mGraphicOptions.AssemblyPreviewUsePartialView).ToString(), mGraphicOptions.Activate3DDisplay);
            gridAssemblyPreviewPartialView.PropertyChanged += Changed_Property;
            // Its value comes from AssemblyPreviewModelOriented. Like the other preview rows, it
            // is enabled only while 3D display is on.
            LocalSettings_Row gridAssemblyPreviewModelOriented = new LocalSettings_Row(NumPropertyCreationFor3D++, "AssemblyPreviewModelOriented", "AssemblyPreviewModelOrientedDesc", "Puzzle",
                "Puzzle", Convert.ToInt32(mGraphicOptions.AssemblyPreviewModelOriented).ToString(), mGraphicOptions.Activate3DDisplay);
            gridAssemblyPreviewModelOriented.PropertyChanged += Changed_Property;
            // Built on every call even though it is listed only when welds are enabled.
            LocalSettings_Row gridAssemblyPreviewShowWelds = new LocalSettings_Row(NumPropertyCreationFor3D++, "AssemblyPreviewShowWelds", "AssemblyPreviewShowWeldsDesc", "Puzzle",
                "Puzzle", Convert.ToInt32(mGraphicOptions.AssemblyPreviewShowWelds).ToString(), mGraphicOptions.Activate3DDisplay);
            gridAssemblyPreviewShowWelds.PropertyChanged += Changed_Property;
            #endregion

            #region VueBarre
            // Row name BarNestingPreviewPartialView maps to the option
            // BarNestingPreviewUsePartialView.
            LocalSettings_Row gridBarNestingPreviewPartialView = new LocalSettings_Row(NumPropertyCreationFor3D++, "BarNestingPreviewPartialView", "BarNestingPreviewPartialViewDesc", "Drawing",
                "TubeCut", Convert.ToInt32(mGraphicOptions.BarNestingPreviewUsePartialView).ToString(), mGraphicOptions.Activate3DDisplay);
            gridBarNestingPreviewPartialView.PropertyChanged += Changed_Property;
            #endregion

            // As in the general list, the add order is the display order. The assembly rows appear
            // as model-oriented, welds, then partial view, which differs from their construction
            // order.
            ParameterList.Add(gridViewStyle2D);
            ParameterList.Add(gridViewStyle3D);
            ParameterList.Add(gridViewScreenshotView);

            // The 3D engine switch is shown only in technical debug mode. Its handler case stays,
            // but it is reached only when the row exists.
            if (Variables.IsModeDebugTech == true)
                ParameterList.Add(gridViewActivate3DEngine);

            // The 3D display master toggle is listed before the rows it controls.
            ParameterList.Add(gridViewActivate3DDisplay);
            ParameterList.Add(gridViewActivate2DDisplay);
            // The three rows that follow the 3D display toggle are listed together.
            ParameterList.Add(gridViewUseHardwareAcceleration);
            ParameterList.Add(gridViewForceHardwareAcceleration);
            ParameterList.Add(gridViewAntialiasing);
            // Tolerance is listed on its own between the acceleration rows and the multi-viewport
            // group.
            ParameterList.Add(gridViewTolerance);
            ParameterList.Add(gridViewActivateMultiViewports);
            // The layout and the four view rows follow their master toggle.
            ParameterList.Add(gridViewLayoutType);
            ParameterList.Add(gridViewView1);
            ParameterList.Add(gridViewView2);
            ParameterList.Add(gridViewView3);
            ParameterList.Add(gridViewView4);
            ParameterList.Add(gridPartPreviewUseMeshes);
            ParameterList.Add(gridPartPreviewPartialView);
            ParameterList.Add(gridAssemblyPreviewModelOriented);
            // The weld preview row is listed only when welds are enabled. The 3D toggle's name
            // loop then simply finds no such row.
            if (Param.Welds == true)
            {
                ParameterList.Add(gridAssemblyPreviewShowWelds);
            }
            ParameterList.Add(gridAssemblyPreviewPartialView);
            ParameterList.Add(gridBarNestingPreviewPartialView);

            // 22 rows are created, and the list holds 20, 21 or 22 of them depending on the debug
            // and weld flags.
            return ParameterList;
        }

        /// <summary>
        /// Common handler for every row. Only changes to "Value" are handled. Each case copies the
        /// new value into the working clones and calls ModificationRow. Rows whose names have no
        /// case fall to the default and return without marking a modification.
        /// </summary>
        void Changed_Property(object sender, System.ComponentModel.PropertyChangedEventArgs e)
        {
            // Notifications for any other property name are ignored.
            if (e.PropertyName == "Value")
            {
                // Senders that are not LocalSettings_Row are ignored as well.
                if (sender is LocalSettings_Row)
                {
                    // Row.Nam, not the display key, selects the setting. It must match the name
                    // given when the row was created.
                    LocalSettings_Row Row = (LocalSettings_Row)sender;
                    // Value serves the integer and boolean-coded rows. ValueDouble is used only by
                    // Tolerance.
                    int Value;
                    double ValueDouble;
                    // Names from both grids share this one switch, so a row name must be unique
                    // across the general and display lists.
                    switch (Row.Nam)
                    {
                        case "WriteLogFile":
                            // Convert.ToInt32 turns a "1" in the row into 1, and Convert.ToBoolean
                            // then gives true. A "0" gives false.
                            Value = Convert.ToInt32(Row.Val);
                            mCopyPreferenceGlobaleOptions.GlobalOptions.WriteInLogFile = Convert.ToBoolean(Value);
                            // The change is marked before the sub-rows are updated.
                            ModificationRow();
                            // Sets the enabled state of the log sub-rows from the new flag, so the
                            // children stay in step with the parent.
                            foreach (LocalSettings_Row row in Row.SubParameter)
                            {
                                row.Enabled = mCopyPreferenceGlobaleOptions.GlobalOptions.WriteInLogFile;
                            }

                            // Removing and re-adding the grid, then refreshing, redraws it with
                            // the new enabled states.
                            RightPropertyExplorerTab.AttachedControl.Controls.Clear();
                            RightPropertyExplorerTab.AttachedControl.Controls.Add(RightPropertyExplorer);
                            RightPropertyExplorerTab.AttachedControl.Refresh();
                            break;
                        case "MaxLogFileSize":
                            // The integer read from the row is stored as the size.
                            Value = Convert.ToInt32(Row.Val);
                            mCopyPreferenceGlobaleOptions.GlobalOptions.MaxLogFileSize = Value;
                            ModificationRow();
                            break;
                        case "LogLevel":
                            // The row holds the integer of the picked list item.
                            Value = Convert.ToInt32(Row.Val);
                            // Enum.ToObject accepts any integer, including one with no named
                            // member.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.LogLevel = (LogLevel)Enum.ToObject(typeof(LogLevel), Value);
                            ModificationRow();
                            break;
                        case "UseProxy":
                            Value = Convert.ToInt32(Row.Val);
                            // Same "0"/"1" decoding as WriteLogFile. The proxy sub-rows then
                            // follow the new flag.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.UseProxy = Convert.ToBoolean(Value);
                            ModificationRow();
                            foreach (LocalSettings_Row row in Row.SubParameter)
                            {
                                // Both proxy sub-rows take the new flag, so they are disabled as
                                // soon as the proxy is turned off.
                                row.Enabled = mCopyPreferenceGlobaleOptions.GlobalOptions.UseProxy;
                            }

                            RightPropertyExplorerTab.AttachedControl.Controls.Clear();
                            RightPropertyExplorerTab.AttachedControl.Controls.Add(RightPropertyExplorer);
                            RightPropertyExplorerTab.AttachedControl.Refresh();
                            break;
                        case "ProxyUserName":
                            // Text rows store Row.Val.ToString() directly, with no integer
                            // conversion.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.ProxyUserName = Row.Val.ToString();
                            ModificationRow();
                            break;
                        case "ProxyUserPassword":
                            // Written back as text, like the user name.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.ProxyUserPassword = Row.Val.ToString();
                            ModificationRow();
                            break;
                        case "UseTeklaLink":
                            Value = Convert.ToInt32(Row.Val);
                            // The Tekla version sub-row follows this flag.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.UseTeklaLink = Convert.ToBoolean(Value);
                            ModificationRow();
                            foreach (LocalSettings_Row row in Row.SubParameter)
                            {
                                row.Enabled = mCopyPreferenceGlobaleOptions.GlobalOptions.UseTeklaLink;
                            }

                            RightPropertyExplorerTab.AttachedControl.Controls.Clear();
                            RightPropertyExplorerTab.AttachedControl.Controls.Add(RightPropertyExplorer);
                            RightPropertyExplorerTab.AttachedControl.Refresh();
                            break;
                        case "TeklaVersion":
                            // If the row held an integer matching no member, ToString would give
                            // the digits, so 99 would be stored as "99".
                            Value = Convert.ToInt32(Row.Val);
                            // Stored as the enum member name, matching the string type of
                            // TeklaVersion in the settings.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.TeklaVersion = ((TeklaVersion)Enum.ToObject(typeof(TeklaVersion), Value)).ToString();
                            ModificationRow();
                            break;
                        case "SearchEngine":
                            Value = Convert.ToInt32(Row.Val);
                            // The picked integer is mapped back to a SearchEngine member.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.SearchEngine = (SearchEngine)Enum.ToObject(typeof(SearchEngine), Value);
                            ModificationRow();
                            break;
                        case "UpdateIntervalChecking":
                            Value = Convert.ToInt32(Row.Val);
                            // One of the three offered integers is mapped back to an
                            // UpdateIntervalChecking member.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.UpdateIntervalChecking = (UpdateIntervalChecking)Enum.ToObject(typeof(UpdateIntervalChecking), Value);
                            ModificationRow();
                            break;
                        case "DisableWebServiceTest":
                            Value = Convert.ToInt32(Row.Val);
                            // Boolean flag with no dependent rows.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.DisableWebServiceTest = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "DisplayInchesOnly":
                            Value = Convert.ToInt32(Row.Val);
                            // The row name DisplayInchesOnly selects this case, although the row
                            // shows a different description key.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.DisplayInchesOnly = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "AskBeforeExit":
                            Value = Convert.ToInt32(Row.Val);
                            mCopyPreferenceGlobaleOptions.GlobalOptions.AskBeforeExit = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "ActcutVersion":
                            Value = Convert.ToInt32(Row.Val);
                            // The picked integer is mapped back to an ActcutVersion member.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.ActcutVersion = (ActcutVersion)Enum.ToObject(typeof(ActcutVersion), Value);
                            ModificationRow();
                            break;
                        case "Style2D":
                            Value = Convert.ToInt32(Row.Val);
                            // Display settings go to mGraphicOptions instead of the general clone.
                            // Both are committed together on save.
                            mGraphicOptions.Style2D = (GraphicStyle)Enum.ToObject(typeof(GraphicStyle), Value);
                            ModificationRow();
                            break;
                        case "Style3D":
                            Value = Convert.ToInt32(Row.Val);
                            // Same mapping as Style2D, into Style3D.
                            mGraphicOptions.Style3D = (GraphicStyle)Enum.ToObject(typeof(GraphicStyle), Value);
                            ModificationRow();
                            break;
                        case "TakeScreenshotView":
                            Value = Convert.ToInt32(Row.Val);
                            // The row named TakeScreenshotView writes the ScreenshotView option.
                            mGraphicOptions.ScreenshotView = (ViewType)Enum.ToObject(typeof(ViewType), Value);
                            ModificationRow();
                            break;
                        case "Activate2DDisplay":
                            Value = Convert.ToInt32(Row.Val);
                            // Changes only its own flag. No rows follow it.
                            mGraphicOptions.Activate2DDisplay = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "Activate3DDisplay":
                            Value = Convert.ToInt32(Row.Val);
                            // Stored before the loop so that every dependent row takes the new
                            // flag.
                            mGraphicOptions.Activate3DDisplay = Convert.ToBoolean(Value);
                            ModificationRow();
                            // Scans the whole display list by name because this grid has no
                            // sub-parameters. The container is redrawn for each matching row.
                            foreach (LocalSettings_Row row in LeftPropertyExplorer.PropertyList)
                            {
                                // These names must match the names given in FirstPropertyExplorer.
                                // A row whose name is missing from this list would no longer
                                // follow the toggle.
                                if (row.Nam == "UseHardwareAcceleration" || row.Nam == "ForceHardwareAcceleration" || row.Nam == "Antialiasing" || row.Nam == "PartPreviewUseMeshes" || row.Nam == "PartPreviewPartialView" ||
                                    row.Nam == "AssemblyPreviewShowWelds" || row.Nam == "AssemblyPreviewModelOriented" || row.Nam == "AssemblyPreviewPartialView" || row.Nam == "BarNestingPreviewPartialView")
                                {
                                    // With 3D display turned off, all nine listed rows become
                                    // disabled. Turning it back on enables them again.
                                    row.Enabled = mGraphicOptions.Activate3DDisplay;

                                    LeftPropertyExplorerTab.AttachedControl.Controls.Clear();
                                    LeftPropertyExplorerTab.AttachedControl.Controls.Add(LeftPropertyExplorer);
                                    LeftPropertyExplorerTab.AttachedControl.Refresh();
                                }
                            }
                            break;
                        case "Activate3DEngine":
                            Value = Convert.ToInt32(Row.Val);
                            // Changes only the engine flag. No rows follow it.
                            mGraphicOptions.Activate3DEngine = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "UseHardwareAcceleration":
                            Value = Convert.ToInt32(Row.Val);
                            // Stored only in the display clone. The 3D display toggle decides
                            // whether this row can be edited.
                            mGraphicOptions.UseHardwareAcceleration = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "ForceHardwareAcceleration":
                            Value = Convert.ToInt32(Row.Val);
                            mGraphicOptions.ForceHardwareAcceleration = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "Antialiasing":
                            Value = Convert.ToInt32(Row.Val);
                            mGraphicOptions.Antialiasing = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "Tolerance":
                            ValueDouble = Convert.ToDouble(Row.Val);
                            mGraphicOptions.Tolerance = ValueDouble;
                            ModificationRow();
                            break;
                        case "MultiViewports":
                            Value = Convert.ToInt32(Row.Val);
                            // Stored first, so the layout and view rows below take the new flag.
                            mGraphicOptions.ActivateMultiViewports = Convert.ToBoolean(Value);
                            ModificationRow();
                            // Enables or disables the layout and the four view rows together with
                            // the multi-viewport flag.
                            foreach (LocalSettings_Row row in LeftPropertyExplorer.PropertyList)
                            {
                                // These five names must match the rows built in
                                // FirstPropertyExplorer.
                                if (row.Nam == "LayoutType" || row.Nam == "View1" || row.Nam == "View2" || row.Nam == "View3" || row.Nam == "View4")
                                {
                                    row.Enabled = mGraphicOptions.ActivateMultiViewports;

                                    LeftPropertyExplorerTab.AttachedControl.Controls.Clear();
                                    LeftPropertyExplorerTab.AttachedControl.Controls.Add(LeftPropertyExplorer);
                                    LeftPropertyExplorerTab.AttachedControl.Refresh();
                                }
                            }
                            break;
                        case "LayoutType":
                            Value = Convert.ToInt32(Row.Val);
                            // The new layout is stored before the switch below reads it.
                            mGraphicOptions.LayoutType = (ViewportLayoutType)Enum.ToObject(typeof(ViewportLayoutType), Value);
                            ModificationRow();
                            // Picking a layout resets the visible views to defaults. The
                            // assignments change only the rows. mGraphicOptions.View1–View4 are
                            // updated only through the View cases of this handler. Views beyond
                            // the layout's count keep their previous values. For example, Four
                            // sets View1 to PlusY, View2 to PlusZ, View3 to PlusX and View4 to
                            // Trimetric.
                            switch (mGraphicOptions.LayoutType)
                            {
                                // None and Single both reset only View1, to Trimetric.
                                case ViewportLayoutType.None:
                                // Single shows one viewport, so only its first view is reset.
                                case ViewportLayoutType.Single:
                                    foreach (LocalSettings_Row row in LeftPropertyExplorer.PropertyList)
                                    {
                                        if (row.Nam == "View1")
                                        {
                                            // The row receives the view's integer, the same form
                                            // used by the list items.
                                            row.Val = Convert.ToInt32(ViewType.Trimetric);
                                        }
                                    }

                                    break;
                                // The two-viewport layouts put PlusY in View1 and Trimetric in
                                // View2.
                                case ViewportLayoutType.TwoVertical:
                                // Both two-viewport layouts reset the same two views.
                                case ViewportLayoutType.TwoHorizontal:
                                    foreach (LocalSettings_Row row in LeftPropertyExplorer.PropertyList)
                                    {
                                        if (row.Nam == "View1")
                                            row.Val = Convert.ToInt32(ViewType.PlusY);
                                        if (row.Nam == "View2")
                                        {
                                            row.Val = Convert.ToInt32(ViewType.Trimetric);
                                        }
                                    }

                                    break;
                                // The three-viewport layouts use PlusY, PlusZ and then Trimetric.
                                case ViewportLayoutType.ThreeVertical:
                                case ViewportLayoutType.ThreeHorizontal:
                                    // The first three rows are reset. View4 keeps its value.
                                    foreach (LocalSettings_Row row in LeftPropertyExplorer.PropertyList)
                                    {
                                        if (row.Nam == "View1")
                                            row.Val = Convert.ToInt32(ViewType.PlusY);
                                        if (row.Nam == "View2")
                                            row.Val = Convert.ToInt32(ViewType.PlusZ);
                                        if (row.Nam == "View3")
                                        {
                                            row.Val = Convert.ToInt32(ViewType.Trimetric);
                                        }
                                    }
                                    break;
                                case ViewportLayoutType.Four:
                                    // Each of the four view rows gets a value. The last one is
                                    // Trimetric, as in the smaller layouts.
                                    foreach (LocalSettings_Row row in LeftPropertyExplorer.PropertyList)
                                    {
                                        if (row.Nam == "View1")
                                            row.Val = Convert.ToInt32(ViewType.PlusY);
                                        if (row.Nam == "View2")
                                            row.Val = Convert.ToInt32(ViewType.PlusZ);
                                        if (row.Nam == "View3")
                                            row.Val = Convert.ToInt32(ViewType.PlusX);
                                        if (row.Nam == "View4")
                                        {
                                            row.Val = Convert.ToInt32(ViewType.Trimetric);
                                        }
                                    }

                                    break;
                            }

                            // Redraws once after all the view rows have been reset.
                            LeftPropertyExplorerTab.AttachedControl.Controls.Clear();
                            // The grid is re-added and refreshed even when the layout matched no
                            // case.
                            LeftPropertyExplorerTab.AttachedControl.Controls.Add(LeftPropertyExplorer);
                            LeftPropertyExplorerTab.AttachedControl.Refresh();
                            break;
                        case "View1":
                            Value = Convert.ToInt32(Row.Val);
                            // The picked integer is mapped back to a ViewType for the first
                            // viewport.
                            mGraphicOptions.View1 = (ViewType)Enum.ToObject(typeof(ViewType), Value);
                            ModificationRow();
                            break;
                        case "View2":
                            Value = Convert.ToInt32(Row.Val);
                            // Same mapping for the second viewport.
                            mGraphicOptions.View2 = (ViewType)Enum.ToObject(typeof(ViewType), Value);
                            ModificationRow();
                            break;
                        case "View3":
                            Value = Convert.ToInt32(Row.Val);
                            // Same mapping for the third viewport.
                            mGraphicOptions.View3 = (ViewType)Enum.ToObject(typeof(ViewType), Value);
                            ModificationRow();
                            break;
                        case "View4":
                            Value = Convert.ToInt32(Row.Val);
                            // Same mapping for the fourth viewport.
                            mGraphicOptions.View4 = (ViewType)Enum.ToObject(typeof(ViewType), Value);
                            ModificationRow();
                            break;
                        case "PartPreviewUseMeshes":
                            Value = Convert.ToInt32(Row.Val);
                            // Part preview flag, editable only while 3D display is on.
                            mGraphicOptions.PartPreviewUseMeshes = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "PartPreviewPartialView":
                            Value = Convert.ToInt32(Row.Val);
                            // Row name PartPreviewPartialView writes PartPreviewUsePartialView.
                            mGraphicOptions.PartPreviewUsePartialView = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "AssemblyPreviewPartialView":
                            Value = Convert.ToInt32(Row.Val);
                            // Row name AssemblyPreviewPartialView writes
                            // AssemblyPreviewUsePartialView.
                            mGraphicOptions.AssemblyPreviewUsePartialView = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "AssemblyPreviewModelOriented":
                            Value = Convert.ToInt32(Row.Val);
                            mGraphicOptions.AssemblyPreviewModelOriented = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "AssemblyPreviewShowWelds":
                            Value = Convert.ToInt32(Row.Val);
                            // Reached only when the weld row was listed.
                            mGraphicOptions.AssemblyPreviewShowWelds = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "BarNestingPreviewPartialView":
                            Value = Convert.ToInt32(Row.Val);
                            // Row name BarNestingPreviewPartialView writes
                            // BarNestingPreviewUsePartialView.
                            mGraphicOptions.BarNestingPreviewUsePartialView = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "UseSimulationRobot3D":
                            Value = Convert.ToInt32(Row.Val);
                            // The new flag also drives the folder rows, even though their initial
                            // state came from the stored flag alone.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.UseSimulationRobot3D = Convert.ToBoolean(Value);
                            ModificationRow();

                            // Sets the enabled state of the two folder sub-rows from the new flag.
                            foreach (LocalSettings_Row row in Row.SubParameter)
                            {
                                row.Enabled = mCopyPreferenceGlobaleOptions.GlobalOptions.UseSimulationRobot3D;
                            }

                            RightPropertyExplorerTab.AttachedControl.Controls.Clear();
                            RightPropertyExplorerTab.AttachedControl.Controls.Add(RightPropertyExplorer);
                            RightPropertyExplorerTab.AttachedControl.Refresh();
                            break;
                        case "SimulationMinosseFolder":
                            // Folder paths are stored as text, with no conversion.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.SimulationMinosseFolder = Row.Val.ToString();
                            ModificationRow();
                            break;
                        case "SimulationRobot3DFolder":
                            // Written back as text, like the other folder.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.SimulationRobot3DFolder = Row.Val.ToString();
                            ModificationRow();
                            break;
                        case "KeepProjectManagerConfig":
                            Value = Convert.ToInt32(Row.Val);
                            // Boolean flag with no dependent rows.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.KeepProjectManagerConfig = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "KeepFabjobManagerConfig":
                            Value = Convert.ToInt32(Row.Val);
                            // Writes the fabjob flag, separate from the project-manager flag
                            // despite the shared description key.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.KeepFabjobManagerConfig = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        case "ReportFolderForUser":
                            Value = Convert.ToInt32(Row.Val);
                            // Last general flag. Decoded from "0" or "1" like the others.
                            mCopyPreferenceGlobaleOptions.GlobalOptions.ReportFolderForUser = Convert.ToBoolean(Value);
                            ModificationRow();
                            break;
                        // Unknown names leave the clones unchanged and do not mark the form as
                        // modified.
                        default:
                            return;
                    }
                }
            }
        }
    }
}
