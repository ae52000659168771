/*
 * Main ribbon form of the PLM module. It overrides the base form's parameter, menu, startup and
 * check steps, such as library and 3D checks, ini link import, plate offcut import and macro
 * initialization. It also routes each ReportTableLoader report event to a handler that runs one
 * report process inside a FormProcess. Splash refreshes, message boxes and alerts raised off the
 * GUI thread go through _mainGuiMultiThreader, which runs them on the thread of Form. A per-user
 * RabbitMQ consumer feeds OnMessageReceived, which stores each new message in _messages under
 * _messageLocker so HandleCanclAcquittement can find it again by id when an alert is answered.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.ServiceModel;
using System.Threading.Tasks;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ElnoRa;
using ElnoRa.Data;
using ElnoRa.Messages;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Ini;
using ValvoNia.Base.Module;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Macro;
using ValvoNia.Services.Cad.Macros;
using ValvoNia.UI;
using NormeLin;
using NormeLin.Base.Company;
using NormeLin.Base.Link;
using NormeLin.Base.Material_Cod;
using NormeLin.Base.Param;
using NormeLin.Base.PlateScrap;
using NormeLin.Base.PreviewEntity;
using NormeLin.Plm.Feedback.FeedbackFbkRaw;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Nesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Plate_Offcut;
using NormeLin.Plm.WsMacro;
using NormeLin.Plm.WsPathViewView;
using Jalvavel.Edition;
using Jalvavel.Fnc;
using Jalvavel.Forms;
using Jalvavel.Forms.Base.Helper;
using Jalvavel.Forms.Data;
using Jalvavel.Forms.Plm.Feedback;
using VelviLor;
using Jalvavel.Processes.Base.AzClient;
using Jalvavel.Processes.Plm.Capture;
using Jalvavel.Processes.Plm.Macro;
using Jalvavel.Processes.Plm.MessageChecker;
using Jalvavel.Processes.Plm.Met;
using Jalvavel.Processes.Plm.ProcessingMonitor;
using Jalvavel.Processes.Plm.ReplaceProcess;
using Jalvavel.Processes.Plm.Report;
using Jalvavel.RabbitMQ.Config;
using Jalvavel.RabbitMQ.Helper;
using TeldaRia;
using TeldaRia.Clients;
using TeldaRia.ServiceParams;
using Log = ValvoNia.Base.Log;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.Base.Variables;
using Directory = System.IO.Directory;
using DirPlateOffcutFactory = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Factory;
using DirPlateOffcutRow = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Row;
using DirPlateOffcutTable = NormeLin.Plm.PlateOffcutDir.PlateOffcut_Table;

namespace PriroBex
{
    partial class SelbeRelPlm : SpFormRibbonDroitManager, IMainForm
    {
        /// <summary>
        /// Names handed out through the explicit IMainForm properties near the end of the class.
        /// </summary>
        internal const string DisplayModuleName = @"SelbeRel";
        internal const string ModuleName = @"SelbeRel PLM";
        internal const string PackageName = @"PriroBex";

        /// <summary>
        /// Import button wrapper built by function 1 in TraiteEvtFunctionSpec. It is null until
        /// then and is reset by CreateMenu, so every use checks it for null first.
        /// </summary>
        private ButtonImport _buttonImport;
        /// <summary>
        /// Form of function 9; functions 38, 39, 40 and 47 also store their forms here, so it holds
        /// whichever of these was wired last.
        /// </summary>
        private Function_Form _btnItemClickForm;
        /// <summary>
        /// Form of function 22; function 1 hands it the import button with parameter 1 when both
        /// exist.
        /// </summary>
        private Function_Form _btnItemClickFormV2;
        /// <summary>
        /// Bound to Form in the constructor; runs delegates on that form's thread for splash
        /// refreshes, message boxes and message alerts.
        /// </summary>
        private readonly MultiThreading _mainGuiMultiThreader;
        private Consumer _consumer;
        /// <summary>
        /// Guards replacement of _consumer and every access to _messages, which OnMessageReceived,
        /// HandleCanclAcquittement and DefineMessagerieUser all share.
        /// </summary>
        private readonly object _messageLocker = new object();
        /// <summary>
        /// Received messages keyed by an id built from the receive time in ticks. A new dictionary
        /// is created with each consumer, so it stays null until a consumer has been created.
        /// </summary>
        private Dictionary<long, RabbitMQMessageEvent> _messages;

        public SelbeRelPlm() : base(MenuXml, RibbonXml, FormXml)
        {
            // Binding to Form here means later InvokeMethod calls execute on the GUI thread,
            // whatever thread calls them.
            _mainGuiMultiThreader = new MultiThreading(Form);
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            // Each subscription in this method has its matching removal in UnhandleEvents; keep
            // both lists in step when a report event is added or removed.
            ReportTableLoader.GenerateReportProdProgress += ST_GenerateReportProdProgress;
            ReportTableLoader.GenerateReportFilterUser += SpScriptManager_GenerateReportFilterUser;
            ReportTableLoader.GenerateProdEntityNestdet += SelbeRelPlm_GenerateProdEntityNestdet;
            ReportTableLoader.GenerateReportDoc += SelbeRelPlm_GenerateReportDoc;
            ReportTableLoader.GenerateReportProductionTooling += SelbeRelPlm_GenerateReportProductionTooling;
            ReportTableLoader.GenerateReportBarcode += SelbeRelPlm_GenerateReportBarcode;
            ReportTableLoader.GenerateReportPreviewPlate += SelbeRelPlm_GenerateReportPreviewPlate;
            ReportTableLoader.GenerateReportPlateOffcut += SelbeRelPlm_GenerateReportPlateOffcut;
            ReportTableLoader.GenerateReportNestdetLabelDetails += SelbeRelPlm_GenerateReportPartMarkingDetails;
            ReportTableLoader.GenerateReportProcessingMonitor += SelbeRelPlm_GenerateReportProcessingMonitor;
            ReportTableLoader.GenerateReportAnalysisTraceability += SelbeRelPlm_GenerateReportAnalysisTraceability;
            ReportTableLoader.GenerateReportFabdetWay += SelbeRelPlm_GenerateReportFabdetWay;
            ReportTableLoader.GenerateReportEmployeFbkOpe += SelbeRelPlm_GenerateReportEmployeFbkOpe;
            ReportTableLoader.CaptureManagerRequired += SelbeRelPlm_CaptureManagerRequired;
            // Shown runs the late-feedback and registry checks once the form is visible;
            // InitChecker lets this form supply the message checkers for the message panel.
            Form.Shown += MainForm_Shown;
            Form.pnlMessage.InitChecker += PnlMessage_InitChecker;
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            ReportTableLoader.GenerateReportProdProgress -= ST_GenerateReportProdProgress;
            ReportTableLoader.GenerateReportFilterUser -= SpScriptManager_GenerateReportFilterUser;
            ReportTableLoader.GenerateProdEntityNestdet -= SelbeRelPlm_GenerateProdEntityNestdet;
            ReportTableLoader.GenerateReportDoc -= SelbeRelPlm_GenerateReportDoc;
            ReportTableLoader.GenerateReportProductionTooling -= SelbeRelPlm_GenerateReportProductionTooling;
            ReportTableLoader.GenerateReportBarcode -= SelbeRelPlm_GenerateReportBarcode;
            ReportTableLoader.GenerateReportPreviewPlate -= SelbeRelPlm_GenerateReportPreviewPlate;
            ReportTableLoader.GenerateReportPlateOffcut -= SelbeRelPlm_GenerateReportPlateOffcut;
            ReportTableLoader.GenerateReportNestdetLabelDetails -= SelbeRelPlm_GenerateReportPartMarkingDetails;
            ReportTableLoader.GenerateReportProcessingMonitor -= SelbeRelPlm_GenerateReportProcessingMonitor;
            ReportTableLoader.GenerateReportAnalysisTraceability -= SelbeRelPlm_GenerateReportAnalysisTraceability;
            ReportTableLoader.GenerateReportFabdetWay -= SelbeRelPlm_GenerateReportFabdetWay;
            ReportTableLoader.GenerateReportEmployeFbkOpe -= SelbeRelPlm_GenerateReportEmployeFbkOpe;
            ReportTableLoader.CaptureManagerRequired -= SelbeRelPlm_CaptureManagerRequired;
            ((Form)Form).Shown -= MainForm_Shown;
            Form.pnlMessage.InitChecker -= PnlMessage_InitChecker;
            
            // A consumer only exists after DefineMessagerieUser found a topic config; its handler
            // is detached before Dispose so OnMessageReceived is not reached through it any more.
            if (_consumer is null == false)
            {
                _consumer.MessageReceived -= OnMessageReceived;
                _consumer.Dispose();
            }
        }

        protected override void InitParam()
        {
            base.InitParam();

            // Base parameters load first; nesting parameters load only when the module manager
            // reports some nesting feature.
            Param_Factory.InitParam_Winsteel(true, true);

            if (ModuleManager.Manager.HaveModule(Features.AnyNesting))
            {
                Param_Factory.InitParam_Nesting();
            }

            Log.WriteLog(LogEventType.ApplicationAction, StartingGlobalParameters, InitializationOk);
        }

        protected override void InitParamCompany()
        {
            base.InitParamCompany();

            Param_Factory.InitParamCompany_Winsteel(true);

            Log.WriteLog(LogEventType.ApplicationAction, StartingCompanyParameters, CompanyInitializationOk);

            // The lambda reads CurrentCompany.ID each time it is invoked, so macro technologies
            // follow the company current at call time, not the one current at initialization.
            FncConverter.MacoInfosLoader = () => (IEnumerable<IMacroInfo>)WsMacro_Factory.GetMacroTechnologies(CurrentCompany.ID);
        }

        protected override void CreateMenu()
        {
            // Cleared before the base rebuilds the menu, so ActionMenu refreshes an import button
            // only after function 1 has created one again.
            _buttonImport = null;
            base.CreateMenu();
        }

        protected override void ActionMenu()
        {
            base.ActionMenu();
            if (_buttonImport is not null)
            {
                // After each base menu action the import button's local links are refreshed.
                _buttonImport.Refresh(LinkType.Local);
            }
        }

        protected override bool CheckSpecificLibraires()
        {
            try
            {
                // Explicit loading with the appropriate version of the library
                var appDomain = AppDomain.CurrentDomain;
                appDomain.Load("ProtoBuf.Net");
                appDomain.Load("System.Windows.Media.Media3D, Version=3.6.0.0, Culture=neutral, PublicKeyToken=31bf3856ad364e35");
                appDomain.Load("PropertyTools.Wpf, Version=3.3.3.45439, Culture=neutral, PublicKeyToken=e95ed04cf8dc8f0a");
                appDomain.Load("HelixToolkit.Wpf, Version=2016.8.9.1, Culture=neutral, PublicKeyToken=3decc36ac1fe0fe9");
                appDomain.Load("HelixToolkit.Wpf.SharpDX, Version=2016.8.57.1, Culture=neutral, PublicKeyToken=8225f8e251464b97");

                bool isLicenseUnlocked = EyeshotHelper.UnlockLicense();
                bool is3DEnvironmentAvailable = EyeshotHelper.Is3DEnvironmentAvailable();
                // Keeps the saved 3D setting in line with the machine. Example: engine on but
                // license not unlocked shows the message, turns off both engine and display and
                // saves; engine off while environment and license are both available turns only
                // the engine back on and saves. Any other case leaves the settings as they are.
                if (ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine &&
                    (is3DEnvironmentAvailable == false || isLicenseUnlocked == false))
                {
                    _mainGuiMultiThreader.InvokeMethod(() =>
                        ElnoRa.MessageBox.Show(
                            Traduction.TradWord(@"API 3D Issue! The ""Eyeshot"" library could not be loaded."),
                            @"Eyeshot resource error!",
                            SP_Message_Image.Info,
                            MessageBoxButtons.OK));

                    ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine = false;
                    ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DDisplay = false;
                    LocalSettingsHelper.SaveFile();
                }
                else if (!ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine & is3DEnvironmentAvailable & isLicenseUnlocked)
                {
                    ValvoNia.Cad.LocalSettings.GraphicOptions.Activate3DEngine = true;
                    LocalSettingsHelper.SaveFile();
                }

                // The macro service starts first. The saw warning appears when the start tests
                // flagged Macro on a machine with a macro saw, or flagged MacroFiles whatever the
                // machine.
                PartMacroService.InitService();
                if ((Param.StartTest.Contains(StartTestMessage.Macro) && Param.MacroSawMachine) ||
                    Param.StartTest.Contains(StartTestMessage.MacroFiles))
                {
                    _mainGuiMultiThreader.InvokeMethod(() =>
                        ElnoRa.MessageBox.Show(
                            Traduction.TradWord(@"Macro0.ini file resources could not be loaded, check if at the launcher the current machine has the macro saw and if it has one, the macro file path"),
                            @"Macro saw error!",
                            SP_Message_Image.Info,
                            MessageBoxButtons.OK));
                }    
                
                // One exporter serves three file types; each buffer is read right after its own
                // Run, so the Run then GetMacroIniFileBuffer pairing must be kept per type.
                var processFileExporter = new MacroFileExporterProcess();
                
                processFileExporter.Run(new MacroFileExporterArgs{MacroFileType = ValvoNia.Cad.MacroFileType.Robot});
                Variables.RobotIniFileBuffer = processFileExporter.GetMacroIniFileBuffer();
                
                processFileExporter.Run(new MacroFileExporterArgs{MacroFileType = ValvoNia.Cad.MacroFileType.Mill});
                Variables.MillIniFileBuffer = processFileExporter.GetMacroIniFileBuffer();
                
                processFileExporter.Run(new MacroFileExporterArgs{MacroFileType = ValvoNia.Cad.MacroFileType.Stozza});
                Variables.StozzaIniFileBuffer = processFileExporter.GetMacroIniFileBuffer();
            }
            catch (FileNotFoundException)
            {
                // Missing or unloadable assemblies are logged and rethrown, so the caller sees the
                // failure and no true result is returned in that case.
                Log.WriteLog(LogEventType.Error, ErrorFileNotFound, StackTrace);
                throw;
            }
            catch (FileLoadException)
            {
                Log.WriteLog(LogEventType.Error, ErrorFileNotFound, StackTrace);
                throw;
            }

            Log.WriteLog(LogEventType.ApplicationAction, LoadsFormsResources, StackTrace);
            return true;
        }

        protected override bool CheckParamCompany()
        {
            bool refresh = Param.Refresh3D;
            // PRC3D equal to 1 asks for a one-time check of every way of the company; the
            // parameter is written back to 0 right away so a later call skips it. The method
            // returns true in all cases.
            if (Convert.ToInt32(Param_Factory.ValeurParam(CurrentCompany.ID, @"PRC3D")) == 1)
            {
                WsPathRowViewFactory.GetByCpyId(CurrentCompany.ID).VerifyWay(true);

                Param_Factory.EcritParam(CurrentCompany.ID, @"PRC3D", @"SampleUser", 0);
            }
            return true;
        }

        protected override void TraiteEvtFunctionSpec(ButtonItem btn, int iFonction)
        {
            base.TraiteEvtFunctionSpec(btn, iFonction);
            // Wires ribbon buttons by function number. Functions 1, 9 and 22 may arrive in any
            // order: whichever arrives last links the import button to the function forms already
            // stored.
            switch (iFonction)
            {
                case 1:
                    // Import des fichiers
                    _buttonImport = new ButtonImport();
                    // The import button is tied to the company current when the menu is built.
                    _buttonImport.CompanyId = CurrentCompany.ID;
                    _buttonImport.BtnImport = btn;
                    _buttonImport.SubItemsClick += BtnItemClick;
                    SetTradControlRecursifException(btn);

                    if (_btnItemClickForm is not null)
                    {
                        // Parameter 2 is used when the part manager feature is present outside
                        // debug mode, otherwise 0; case 9 applies the same rule.
                        if (ModuleManager.Manager.HaveModule(Features.PartManager) &&
                            Variables.IsModeDebug == false)
                        {
                            _btnItemClickForm.SetParameterFunction(_buttonImport.BtnImport, 2);
                        }
                        else
                        {
                            _btnItemClickForm.SetParameterFunction(_buttonImport.BtnImport, 0);
                        }
                    }

                    if (_btnItemClickFormV2 is null == false)
                    {
                        _btnItemClickFormV2.SetParameterFunction(_buttonImport.BtnImport, 1);
                    }
                    break;

                // Case 9 stores its form and, once the import button exists, passes it with the
                // same 2-or-0 rule as case 1.
                case 9:
                    _btnItemClickForm = btn.Tag as Function_Form;
                    if (_buttonImport is not null)
                    {
                        _btnItemClickForm.SetParameterFunction(_buttonImport.BtnImport,
                            ModuleManager.Manager.HaveModule(Features.PartManager) && Variables.IsModeDebug == false ? 2 : 0);
                    }
                    break;

                // If the import button is not built yet, null is passed with parameter 1, and case
                // 1 later passes the real button.
                case 22:
                    _btnItemClickFormV2 = btn.Tag as Function_Form;
                    if (_buttonImport is not null)
                    {
                        _btnItemClickFormV2.SetParameterFunction(_buttonImport.BtnImport, 1);
                    }
                    else
                    {
                        _btnItemClickFormV2.SetParameterFunction(null, 1);
                    }
                    break;

                case 38:
                    // Remplacement profile et article stock
                    _btnItemClickForm = btn.Tag as Function_Form;
                    // Profile and stock article replacements share one function form, so both
                    // processes are passed in a single call.
                    _btnItemClickForm.SetParameterFunction(new ReplaceProfileProcess(), new ReplaceStockArticleProcess());
                    break;

                case 39:
                    // Remplacement Materiau
                    _btnItemClickForm = btn.Tag as Function_Form;
                    _btnItemClickForm.SetParameterFunction(new ReplaceMaterialProcess());
                    break;

                case 40:
                    // Remplacement Traitement
                    _btnItemClickForm = btn.Tag as Function_Form;
                    _btnItemClickForm.SetParameterFunction(new ReplaceTreatmentProcess());
                    break;

                case 47:
                    // Remplacement Peinture
                    _btnItemClickForm = btn.Tag as Function_Form;
                    _btnItemClickForm.SetParameterFunction(new ReplacePaintingProcess());
                    break;
            }
        }

        /// <summary>
        /// Left empty: message collection updates cause no action in this form.
        /// </summary>
        protected override void OnUpdateMessageCollection(UpdateMessageCollectionEventArgs e)
        {
        }

        protected override void DefineMessagerieUser(string userName)
        {
            // While messaging is disabled nothing changes, so an existing consumer is kept as it
            // is.
            if (Variables.IsMessagerieEnabled.Equals(false))
            {
                return;
            }

            if (_consumer is not null)
            {
                // The old consumer is disposed and its stored messages cleared under the lock, so
                // this does not interleave with OnMessageReceived or HandleCanclAcquittement using
                // _messages.
                lock (_messageLocker)
                {
                    _consumer?.Dispose();
                    _consumer = null;
                    _messages?.Clear();
                }
            }
            if (Variables.IsMessagerieEnabled.Equals(false))
            {
                return;
            }

            if (_consumer is null)
            {
                // A consumer is created only when a live customer topic config exists for
                // userName; with a null config the form runs without messaging.
                var topicConfig = MessageHelper.GetPlmCustomerTopicConfig(MessageCustomerCategory.Live, userName);
                if (topicConfig is not null)
                {
                    _consumer = new Consumer(topicConfig, true);
                    _messages = new Dictionary<long, RabbitMQMessageEvent>();
                    // The handler is attached before consuming starts; the message form is closed
                    // only when registration succeeds.
                    _consumer.MessageReceived += OnMessageReceived;
                    if (_consumer.RegisterConsummer())
                    {
                        frmMessage?.Close();
                    }
                }
            }
        }

        protected override bool PlateOffcutsImport(FormSplashScreen splash, SplashScreenLoadingEventArgs e)
        {
            // Each company gets its own splash progress from 0 to 100. The method returns true
            // whatever each company's import returns.
            e.StepString = PlateOffcutsImportStep;
            Company_Table companyTable = Company_Factory.GetAll();
            if (companyTable.Count > 0)
            {
                foreach (Company_Row companyRow in companyTable)
                {
                    e.ProgressValue = 0;
                    _mainGuiMultiThreader.InvokeMethod(() => splash.Refresh());
                    InitPlmPlateOffcutPath(companyRow.CPY_ID.ToInt32(), splash, e);
                    e.ProgressValue = 100;
                    _mainGuiMultiThreader.InvokeMethod(() => splash.Refresh());
                }
            }
            return true;
        }

        protected override bool IniInterfaceImport(FormSplashScreen splash, SplashScreenLoadingEventArgs e)
        {
            e.StepString = @"Method;=ExeBloc.IniInterfaceImport;";
            e.ProgressValue = 0;
            _mainGuiMultiThreader.InvokeMethod(() => splash.Refresh());

            bool result = true;
            Link_Table linkTable = Link_Factory.GetAll();
            IniFile iniFile = new IniFile();
            // The base ini file is read once; the link table is loaded before the loop and saved
            // once after all sections.
            iniFile.Open(Variables.BaseIniFile);
            foreach (var section in iniFile.GetSectionCollection())
            {
                try
                {
                    // Names are trimmed and uppercased before the prefix test, so "lnk_5" and "
                    // Link_5" both match.
                    string sectionName = section.Key.Trim().ToUpper();
                    if (sectionName.StartsWith(@"LNK_") || sectionName.StartsWith(@"LINK_"))
                    {
                        // The prefix up to the first underscore of the section name is removed and
                        // the rest is read as the link id. A result of 0 means no usable id and
                        // the section is skipped.
                        int id = sectionName.Remove(0, sectionName.IndexOf('_') + 1).ToInt32();
                        // Example: "LNK_12" has its first underscore at index 3, so Remove(0, 4)
                        // leaves "12" and id is 12; "LINK_7" likewise gives 7.
                        if (id != 0)
                        {
                            Link_Row linkRow = linkTable.FindPrimaryKey(id);
                            // Options are filled only while LNK_OPT is still null or DBNull, so
                            // options already stored in the database take precedence over the ini.
                            if (linkRow is not null && linkRow.LNK_OPT.IsNullOrDbNull())
                            {
                                linkRow.SetIniOptions(section.Value, @"LNK_OPT");
                            }
                        }
                    }
                }
                catch (Exception ex)
                {
                    // A failing section marks the whole step as failed, but the loop goes on with
                    // the remaining sections and the table is still saved.
                    result = false;
                    Log.WriteLog(ex);
                }
            }
            linkTable.FactorySave();

            e.ProgressValue = 100;
            _mainGuiMultiThreader.InvokeMethod(() => splash.Refresh());
            return result;
        }

        protected override bool InitGapCoefficientProcess(FormSplashScreen splash, SplashScreenLoadingEventArgs e)
        {
            _mainGuiMultiThreader.InvokeMethod(() => splash.Refresh());
            try
            {
                // The limit is the current time minus 90 days, handed to the gap coefficient
                // calculation; any failure is logged and makes the step return false.
                DateTime today = DateTime.Now;
                DateTime operationDateLimitGapCoefficient = today.AddDays(-90);
                new ProcessingMonitorResultsGapCoefficientCalculatorProcess().Run(operationDateLimitGapCoefficient);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex, CalculatingGapCoefficient);
                return false;
            }

            return true;
        }

        protected override void CheckActcutRegistry()
        {
            bool registryIncorrect = false;
            try
            {
                // The warning is hidden first, so it reappears only when this run finds a problem;
                // all checks apply only when the protected user name check passes.
                SetWarningSPRegistryVisibility(false);

                if (Variables.ProtectUserNameIsSelbeRel() is false)
                {
                    return;
                }

                // Only a company that is not multi, with the plate nesting feature and at least
                // one plate nesting, is checked.
                if (ModuleManager.Manager.HaveModule(Features.PlateNesting) &&
                    CurrentCompany.Multi is false &&
                    Nesting_Factory.AnyPlateNesting(CurrentCompany.ID))
                {
                    // The multi version is checked through its database manager's WPM ini
                    // configuration; other versions compare install paths in the registry.
                    if (ActcutManager.DetectedVersion == ActcutVersion.Multi)
                    {
                        // WPM Identification Keys. Is only useful for plate nesting
                        using (var databaseManager = new DatabaseManagerApplicationProxy(ActcutManager.GetDatabaseManagerApplicationInstance()))
                        {
                            if (databaseManager != null)
                            {
                                // The WPM identifier parameter stores serialized keys in PRM_X; a
                                // missing parameter, a DBNull PRM_X or a failed deserialization
                                // each mark the registry as incorrect.
                                var paramTable = Param_Factory.GetByParameterName(ParamConstants.Wpm_Identifier);
                                var param = paramTable?.FirstOrDefault();
                                if (param is not null && param.PRM_X != DBNull.Value)
                                {
                                    // Both keys start empty and are filled by Deserialize; the
                                    // filled dictionary goes to CheckWpmIniConfiguration, and a
                                    // true result flags the registry as incorrect.
                                    Dictionary<string, string> keyRequirements = new Dictionary<string, string>();
                                    keyRequirements.Add(ActcutMachineConstants.WpmInstallationKey, string.Empty);
                                    keyRequirements.Add(ActcutMachineConstants.WpmDatabaseIdentificationId, string.Empty);
                                    if (SolrozoHelper.Deserialize(param.PRM_X.ToStringValue(), keyRequirements, true))
                                    {
                                        if (databaseManager.Obj.CheckWpmIniConfiguration(false, false, keyRequirements))
                                        {
                                            registryIncorrect = true;
                                        }
                                    }
                                    else
                                    {
                                        registryIncorrect = true;
                                    }
                                }
                                else
                                {
                                    registryIncorrect = true;
                                }
                            }
                        }
                    }
                    else
                    {
                        // The key name is the base name plus the detected version's description.
                        // The stored install path must equal the company base path after
                        // AddSlashToDirectory, compared ignoring case; a missing key leaves the
                        // flag false.
                        var path = SolrozoPathHelper.GetPlmBaseMetCpyPath(-1);
                        using (var registryKey = SolrozoPathHelper.GetRegistryKey(Integrity.ActcutRegistryKeyPath, Integrity.ActcutRegistryKeyName + ActcutManager.DetectedVersion.GetDescription()))
                        {
                            if (registryKey is not null)
                            {
                                var registryPath = StringFunctions.AddSlashToDirectory(path);
                                var xmlRegistryPath = Convert.ToString(registryKey.GetValue(Integrity.ActcutInstallPathKey));

                                if (string.Compare(registryPath, xmlRegistryPath, true) != 0)
                                {
                                    registryIncorrect = true;
                                }
                            }
                        }
                    }

                    if (registryIncorrect)
                    {
                        SetWarningSPRegistryVisibility(true);
                    }
                }
            }
            catch
            {
                // On any exception the fallback shows the warning, for the protected user name
                // only, when the Actcut version from local settings is not among the installed
                // versions.
                if (Variables.ProtectUserNameIsSelbeRel())
                {
                    var actcutVersionList = SolrozoPathHelper.GetActcutVersions(false);
                    if (actcutVersionList is not null && actcutVersionList.Contains(ActcutManager.GetLocalSettingsActcutVersion()) == false)
                    {
                        SetWarningSPRegistryVisibility(true);
                    }
                }
            }
        }

        protected override void CheckFeebackLate()
        {
            // A delay of 0 or below turns the check off; the multi-company id is skipped as well.
            if (Param.FbkLateWarningDelay <= 0)
            {
                return;
            }

            if (CurrentCompany.ID == ValvoNia.Base.Configuration.Constants.IdMultiSociete)
            {
                return;
            }

            // The setting key is the method name followed by the company id, e.g.
            // "CheckFeebackLate7" for company 7, and holds the date the dialog was last shown.
            var strDate = SpConfiguration.GetAttribute(
                MethodInfo.GetCurrentMethod().Name +
                $@"{CurrentCompany.ID}");

            // A stored date that parses and is not before today counts as already shown: a stored
            // date equal to today keeps the flag true, yesterday's date sets it false. A missing
            // or unparsable value also lets the dialog show.
            bool isAlreadyDisplayed = DateTime.TryParse(strDate, out DateTime expiryDateResult);
            if (isAlreadyDisplayed && DateTime.Today > expiryDateResult)
            {
                isAlreadyDisplayed = false;
            }

            if (isAlreadyDisplayed)
            {
                return;
            }

            int countAlert = 0;
            int countWarning = 0;
            // Both counts come back through out parameters; the dialog opens only when at least
            // one is positive.
            FeedbackFbkRaw_Factory.GetFeebackLateInfos(CurrentCompany.ID, out countAlert, out countWarning);
            if (countAlert > 0 || countWarning > 0)
            {
                FormFeedbackLateManager frmFeedbackLateMgr = new FormFeedbackLateManager(countAlert, countWarning);
                try
                {
                    frmFeedbackLateMgr.Load();
                    var dialogResult = frmFeedbackLateMgr.ShowDialog(Form);
                    // The date is stored after the dialog closes, whatever its result, so later
                    // calls on the same day skip the dialog for this company.
                    SpConfiguration.SetAttribute(
                        MethodInfo.GetCurrentMethod().Name +
                        $@"{CurrentCompany.ID}", DateTime.Today.ToShortDateString());
                    // Si on lui demande de lancer le suivi.
                    if (dialogResult.Equals(DialogResult.OK) &&
                        frmFeedbackLateMgr.ScreenDemand != FeedbackScreenDemand.None)
                    {
                        // Starts the feedback function with the screen the dialog asked for, using
                        // the function form found in the tag of the feedback button.
                        Action startSuiviFunction = () =>
                        {
                            // On lance le suivi personnalisé.
                            var btnFbk = FindItem(@"metBtnItemFbk");
                            if (btnFbk is not null)
                            {
                                if (btnFbk.Tag is Function_Form funcFbk)
                                {
                                    funcFbk.SetParameterFunction(frmFeedbackLateMgr.ScreenDemand);
                                    StartFunctionForm(funcFbk, null);
                                    // The parameter is reset to null after the start, so a later
                                    // click on the button opens the function without that screen
                                    // demand.
                                    funcFbk.SetParameterFunction(null);
                                }
                            }
                        };

                        // With a managed form open, the feedback function starts only once that
                        // form raises Disposed; CloseAction asks it to close and the method
                        // returns.
                        if (currentManagedForm is not null)
                        {
                            currentManagedForm.Disposed += (sender, e) => { startSuiviFunction(); };

                            currentManagedForm.CloseAction();
                            return;
                        }

                        startSuiviFunction();
                    }
                }
                finally
                {
                    frmFeedbackLateMgr?.Dispose();
                }
            }
        }

        protected override void CheckAndUpdateMacroImageBaseFolder()
        {
            // Images are updated with company -1 and the flags as given. A failure is shown as a
            // warning holding the process's own exception message, and startup continues.
            var args = new MacroUpdateImagesArgs(-1, null, false, false, true);
            using (var process = new MacroUpdateImagesProcess())
            {
                try
                {
                    process.Run(args);
                }
                catch (Exception exception)
                {
                    ElnoRa.MessageBox.Show(Traduction.TradWord(Constants.TechnicalSupportOnMacroImage).ToString(),
                        process.Exception?.Message,
                        SP_Message_Image.Warning,
                        exception.Message);
                }
            }
        }

        protected override bool InitializeMacrosForSpecificWorkstations()
        {
            bool isMacroWorkstationsAvailable = false;
            // Initialization runs only when the workstation macro table has no records. The return
            // value tells whether it ran, not whether it succeeded.
            isMacroWorkstationsAvailable = (!WsMacro_Factory.ContainsRecords());
            if (isMacroWorkstationsAvailable)
            {
                var args = new InitializeMacrosFromWorkstationsProcessArgs(true);
                using (var initializeMacrosFromWorkstationsProcess = new InitializeMacrosFromWorkstationsProcess())
                {
                    var macroMethodArchitects = initializeMacrosFromWorkstationsProcess.Run(args);

                    // Warnings and exceptions are reported only when the run is not flagged
                    // successful; both messages can appear one after the other, each carrying its
                    // count, e.g. 3 warnings put 3 into the pattern.
                    if (macroMethodArchitects.SuccessfullyExecuted is false)
                    {
                        if (macroMethodArchitects.WarningMessages?.Count() > 0)
                        {
                            var stringBuilder = string.Join(Environment.NewLine, macroMethodArchitects.WarningMessages);
                            ElnoRa.MessageBox.Show(Traduction.TradWord(Constants.WorkstationMacroInitializedSuccessfullyWithWarnings).ToString() + string.Format(Constants.WarningsExistStringPattern, macroMethodArchitects.WarningMessages.Count()), Traduction.TradWord(Constants.TechnicalSupportOnMacroInitialization).ToString(), SP_Message_Image.Info, stringBuilder);
                        }
                        if (macroMethodArchitects.Exceptions?.Count() > 0)
                        {
                            ElnoRa.MessageBox.Show(Traduction.TradWord(Constants.ErrorWhileRetrievingMacroMethodsFromWorkstation).ToString() + string.Format(Constants.AdditionalInformationStringPattern, macroMethodArchitects.Exceptions.Count(), Traduction.TradWord(Constants.CheckSpScriptErrorLog).ToString()), Traduction.TradWord(Constants.TechnicalSupportOnMacroInitialization).ToString(), SP_Message_Image.Warning);
                        }
                    }
                }
            }
            return isMacroWorkstationsAvailable;
        }

        protected override void SnitchLicence()
        {
            // Runs only once the manager is initialized, on a pool thread via Task.Run, so the
            // form does not wait for it; every exception is logged inside the task and none
            // reaches the caller.
            if (Manager.Initialized)
            {
                Task.Run(() =>
                {
                    try
                    {
                        if (SpAzClientHelper.IsPlmLicenceNeeded() == false)
                        {
                            return;
                        }
                        // Software data is updated and saved before the licence post is sent, and
                        // nothing is done when no licence is needed.
                        using (var databaseManager = new SP_Database(null))
                        {
                            SoftwareHelper.UpdateSoftwareData(SoftwareHelper.SoftwareName.Plm, databaseManager);
                            databaseManager.Save();
                        }
                        SpAzClientHelper.PostPlmLicenceSnitch(SpAzClientHelper.CloudProgramSource.Launcher);
                    }
                    catch (Exception exception)
                    {
                        Log.WriteLog(exception, WorkerThreadExceptionCaptured);
                    }
                });
            }
        }

        private void MainForm_Shown(object sender, EventArgs e)
        {
            // The feedback check runs first, so its dialog can appear before the registry warning
            // is set.
            CheckFeebackLate();
            CheckActcutRegistry();
        }

        private void PnlMessage_InitChecker(object sender, InitMessageCheckerCollectionEventArgs e)
        {
            // A multi company passes -1, any other company its id;
            // CountServiceForCurrentDataBaseHandler is handed over as the counting callback.
            var currentCompanyId = -1;

            if (CurrentCompany.Multi is false)
            {
                currentCompanyId = CurrentCompany.ID;
            }

            e.MessageCheckers = new MessageCheckers(currentCompanyId, CountServiceForCurrentDataBaseHandler);
        }

        private void SelbeRelPlm_CaptureManagerRequired(CaptureManagerRequiredEventArgs e)
        {
            // Three parameters are checked in a fixed order: selection, fabjob, nesting. The first
            // whose table name matches sets both the capture manager and the preview type and ends
            // the method; if none matches, e is left unchanged.
            var selectionParam = e.CallingContext.GetParam(ReportTableLoader.KeyForWwDrawing);
            var fabjobParam = e.CallingContext.GetParam(ReportTableLoader.KeyForFabjob);
            var nestingParam = e.CallingContext.GetParam(ReportTableLoader.KeyForNestingMonitor);

            if (selectionParam is not null && selectionParam.TableName == WsSelectionConstants.TableName)
            {
                e.CaptureManager = new SelectionCaptureManager(selectionParam.Value.ToInt32());
                e.PreviewEntityType = PreviewEntityType.SelectionSql;
                return;
            }

            if (fabjobParam is not null && fabjobParam.TableName == FabJobConstants.TableName)
            {
                e.CaptureManager = new FabjobCaptureManager(fabjobParam.Value.ToInt32());
                e.PreviewEntityType = PreviewEntityType.SelectionSql;
                return;
            }

            if (nestingParam is not null && nestingParam.TableName == NestMonitorConstants.TableName)
            {
                e.CaptureManager = new NestingCaptureManager(nestingParam.Value.ToInt32());
                e.PreviewEntityType = PreviewEntityType.Nesting;
            }
        }

        private void SelbeRelPlm_GenerateProdEntityNestdet(GenerateReportMefEventArgs e)
        {
            // Each report handler below has this shape: the report process is wrapped in a
            // FormProcess and started, any exception is shown as a warning titled with the form
            // text, the process is disposed in finally, and the form is disposed by using at
            // method end.
            var procReport = new GenerateProdEntityNestdet(e.MefId, e.Guid);
            using var form = new FormProcess(procReport, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"Erreur lors de la lecture des pliures. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportFabdetWay(GenerateReportMefEventArgs e)
        {
            // Same pattern, with the guid passed as a string.
            var reportProc = new GenerateReportFabdetWay(e.MefId, e.Guid.ToString());
            using var process = new FormProcess(reportProc, false, true, false, false);
            try
            {
                process.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), process.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                reportProc.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportPartMarkingDetails(GenerateReportPartLabelEventArgs e)
        {
            // BarId, PcnId, the guid as text and Data all go to the constructor of the label
            // details process.
            var process = new GenerateReportNestdetLabelDetails(e.BarId, e.PcnId, e.Guid.ToString(), e.Data);
            using var form = new FormProcess(process, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                process.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportAnalysisTraceability(GenerateReportAnalysisTraceabilityEventArgs e)
        {
            // Company id, ComId and the guid as text select the traceability analysis.
            var procReport = new GenerateReportAnalysisTraceability(e.CpyId, e.ComId, e.Guid.ToString());
            using var form = new FormProcess(procReport, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportProcessingMonitor(GenerateReportPartMonitorEventArgs e)
        {
            // The guid and Data go to the part monitor report process.
            var procReport = new GenerateReportPartMonitor(e.Guid, e.Data);
            using var process = new FormProcess(procReport, false, true, false, false);
            try
            {
                process.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), process.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportPlateOffcut(string e)
        {
            // The string argument is the only input of the plate offcut report.
            var procReport = new GenerateReportPlateOffcuts(e);
            using var process = new FormProcess(procReport, false, true, false, false);
            try
            {
                process.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), process.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportPreviewPlate(string e, int logoPosition, int pageNumbering)
        {
            // Logo position and page numbering are forwarded unchanged with the string argument.
            var procReport = new GenerateReportPreviewPlate(e, logoPosition, pageNumbering);
            using var process = new FormProcess(procReport, false, true, false, false);
            try
            {
                process.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), process.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportBarcode(string e1, string e2, string e3, object e4, string e5)
        {
            // Arguments are passed at run time rather than to the constructor: e1 is the session
            // guid, e2 the key field name, e3 the key, e4 the object key and e5 the extra
            // parameters; ManageGuid comes from Param.GestionGuid.
            var rep = new GenerateReportBarcode();
            using var form = new FormProcess(rep, false, true, false, false);
            try
            {
                GenerateReportBarcodeArgs args = new GenerateReportBarcodeArgs();
                args.KeyFieldName = e2;
                args.SessionGuid = e1;
                args.Key = e3;
                args.ObjKey = e4;
                args.ManageGuid = Param.GestionGuid;
                args.ExtraParams = e5;
                form.RunWorkerAsync(args);
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                rep.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportProductionTooling(string e1, string e2, bool e3)
        {
            // The three arguments are forwarded in order to the production tooling report.
            var procReport = new GenerateReportProductionTooling(e1, e2, e3);
            using var form = new FormProcess(procReport, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportDoc(string e1, DataMonitor e2)
        {
            // The string and DataMonitor arguments are forwarded to the document report.
            var procReport = new GenerateReportDoc(e1, e2);
            using var form = new FormProcess(procReport, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void ST_GenerateReportProdProgress(string e1, DataMonitor e2)
        {
            // The string and DataMonitor arguments are forwarded to the production progress
            // report.
            var procReport = new GenerateReportProdProgress(e1, e2);
            using var form = new FormProcess(procReport, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void SpScriptManager_GenerateReportFilterUser(string e1, List<KeyValuePair<string, string>> e2)
        {
            // Same pattern, but the error text speaks of a cancelled data update before or after
            // generation instead of a preview failure.
            var proc = new GenerateReportFilterUserProcess(e1, e2);
            using var form = new FormProcess(proc, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"Mise à jour des données après/avant génération annulée - Erreur :"), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                proc.Dispose();
            }
        }

        private void SelbeRelPlm_GenerateReportEmployeFbkOpe(GenerateReportFilterEventArgs e)
        {
            // The guid and report filter from the event select the employee feedback operations.
            var procReport = new GenerateReportEmployeFbkOpe(e.Guid, e.ReportFilter);
            using var form = new FormProcess(procReport, false, true, false, false);
            try
            {
                form.RunWorkerAsync();
            }
            catch (Exception ex)
            {
                ElnoRa.MessageBox.Show(Traduction.TradWord(@"L'affichage de l'aperçu a résulté en une erreur. Contactez votre représentant Jalvavel."), form.Text, SP_Message_Image.Warning, ex.Message);
            }
            finally
            {
                procReport.Dispose();
            }
        }

        private void OnMessageReceived(object sender, EventArgs eventArgs)
        {
            var message = eventArgs as RabbitMQMessageEvent;
            var messageGuid = message.MessageGuid;
            bool alreadyReceived = false;
            long messageId = 0;

            lock (_messageLocker)
            {
                // A message whose MessageGuid matches any stored one is treated as already
                // received and dropped without an alert.
                alreadyReceived = _messages.All(x => x.Value.MessageGuid != messageGuid) == false;
                if (alreadyReceived == false)
                {
                    // The receive time in ticks, raised past any key already in use, is both the
                    // dictionary key and the id passed to the alert. The acknowledgement callback
                    // later uses this id to look the message up again.
                    messageId = DateTime.Now.Ticks;
                    while (_messages.ContainsKey(messageId))
                    {
                        messageId++;
                    }
                    _messages.Add(messageId, message);
                }
            }

            if (alreadyReceived)
            {
                return;
            }

            // The alert runs on the GUI thread with the stored id and HandleCanclAcquittement as
            // callback, so an answer can look the message up again.
            _mainGuiMultiThreader.InvokeMethod(() =>
            {
                Jalvavel.Forms.Plm.RabbitMQ.Helper.ShowMessageAlert(message, messageId, HandleCanclAcquittement);
            });

            // The dictionary is enumerated and pruned here under _messageLocker.
            lock (_messageLocker)
            if (_messages is null == false && _messages.Count > 0)
            {
                // Entries whose key is more than 6,000,000,000 ticks behind now (600 seconds at
                // 100 ns per tick) are collected. The loop stops at the first entry within that
                // span, and removal happens after the loop because a dictionary cannot change
                // while it is enumerated.
                var timeMessage = DateTime.Now;
                var timestampMax = timeMessage.Ticks;
                var clearIds = new List<long>();
                foreach (var rabbitMqMessage in _messages)
                {
                    // Example: a key from 11 minutes ago is 6,600,000,000 ticks behind and is
                    // removed; one from 9 minutes ago is 5,400,000,000 behind and ends the loop.
                    if (timestampMax - rabbitMqMessage.Key > 6000000000)
                    {
                        clearIds.Add(rabbitMqMessage.Key);
                    }
                    else
                    {
                        break;
                    }
                }

                if (clearIds.Count > 0)
                {
                    foreach (var id in clearIds)
                    {
                        _messages.Remove(id);
                    }
                }
            }
        }

        private void HandleCanclAcquittement(long messageId)
        {
            // Only the lookup is under the lock; a pruned or unknown id finds nothing and the
            // answer is ignored.
            RabbitMQMessageEvent message;
            bool found;
            lock (_messageLocker)
            {
                found = _messages.TryGetValue(messageId, out message);
            }
            if (found)
            {
                // The message creation form opens on the GUI thread titled stamp, dash, message,
                // e.g. stamp "A1" and message "Late" give "A1-Late"; the acknowledgement call
                // follows the invoke.
                _mainGuiMultiThreader.InvokeMethod(() =>
                {
                    var messageTitle = string.Format(@"{0}-{1}", message.MessageStamp, message.Message);
                    ShowPlmMessageCreation(message.MessageTypeId, message.MessageGroupId, message.ConversationId, messageTitle, message.MessageContents, message.RouteReply);
                });
                MessageHelper.MessageAcknowledge(message);
            }
        }

        private DirPlateOffcutTable GetStockOffcutList(int plmCompanyId, string plateOffcutPath)
        {
            // Reads the offcut files under plateOffcutPath with no filter and builds directory
            // rows from them, the company's plate scraps and its stock offcut infos; the reader is
            // disposed even when reading throws.
            DirPlateOffcutTable result;
            PlateScrap_Table plateScrapTable = PlateScrap_Factory.GetByCpyId(plmCompanyId);
            PlateOffcutsReader plateOffcutsReader = new PlateOffcutsReader(-1, PlateOffcutsReader.NesBonFilter.None, plateOffcutPath);
            try
            {
                plateOffcutsReader.Run();
                DataTable stockOffcutInfos = DirPlateOffcutFactory.GetStockOffcutInfos(plmCompanyId);
                result = DirPlateOffcutFactory.GetFromDprOffcutInfoList(plateOffcutsReader.OffcutInfosList, plateScrapTable, null, stockOffcutInfos);
            }
            finally
            {
                plateOffcutsReader?.Dispose();
            }

            return result;
        }

        private bool InitPlmPlateOffcutPath(int plmCompanyId, FormSplashScreen splash, SplashScreenLoadingEventArgs splashScreenLoadingEventArgs)
        {
            var plateOffcutPath = string.Empty;
            // The multi-company id is skipped and counts as success; a missing offcut folder also
            // returns true without any work.
            if (plmCompanyId == ValvoNia.Base.Configuration.Constants.IdMultiSociete)
            {
                return true;
            }

            plateOffcutPath = SolrozoPathHelper.GetMetOffcutsPath(plmCompanyId);
            if (Directory.Exists(plateOffcutPath))
            {
                var sw = new Stopwatch();
                sw.Start();
                // All plate offcuts are loaded once for the name comparisons; null from GetAll
                // stops the import with false.
                var plateAll = PlateOffcut_Factory.GetAll();
                if (plateAll is null)
                {
                    return false;
                }
                var plateOffcutInDirectory = GetStockOffcutList(plmCompanyId, plateOffcutPath);
                var fileNameErrors = new List<string>();
                // plateAll and, later, neststkTable are added to this database object before its
                // Save calls.
                using (var normeLin = new SP_Database())
                {
                    var cntProgress = 0;
                    var saveCount = 0;
                    NestBar_Table nestBarTable = null;
                    normeLin.Add(plateAll);
                    var cdsMaterials = Material_Cod_Factory.GetAll();
                    foreach (DirPlateOffcutRow plateoffcut in plateOffcutInDirectory)
                    {
                        // A file becomes a new row only when no existing offcut has a PLO_NAM
                        // equal to the file name without extension; e.g. file "P100.xml" matches
                        // offcut "P100". With an empty table every file is new.
                        if (plateAll.Count == 0 ||
                            plateAll.FirstOrDefault(plate =>
                                    plate.PLO_NAM.ToString() ==
                                    Path.GetFileNameWithoutExtension(plateoffcut.FILENAME.ToString())) is
                                null)
                        {
                            // Nest bars are loaded lazily, only when a first new offcut needs
                            // them, and then reused.
                            if (nestBarTable is null)
                            {
                                nestBarTable = NestBar_Factory.GetAll();
                            }
                            // The row gets the company id and is added to plateAll, then
                            // ToPlateOffcutRow fills it from the file data using the nest bars and
                            // material codes.
                            var plate = new PlateOffcut_Row(plateAll.GetTable());
                            try
                            {
                                plate.CPY_ID = plmCompanyId;
                                plateAll.NewRow(plate);

                                plateoffcut.ToPlateOffcutRow(plate, nestBarTable, cdsMaterials, false, true);
                            }
                            catch (Exception ex)
                            {
                                // A file that fails conversion is logged and its name kept, so it
                                // can be moved to the error folder later.
                                Log.WriteLog(ex, MailFileNameInformation);
                                fileNameErrors.Add(plateoffcut.FILENAME.ToString());
                            }

                            // New rows, failed ones included, are counted: Save runs after rows
                            // 100, 200 and so on, and the Save after the loop writes the
                            // remainder.
                            saveCount++;
                            if ((saveCount % 100) == 0)
                            {
                                normeLin.Save();
                            }
                        }

                        cntProgress++;
                        // Integer percentage of files seen: with 250 files, file 3 gives 300 / 250
                        // = 1 and file 250 gives 100. The body only runs when the table has rows,
                        // so Count is never 0 here.
                        splashScreenLoadingEventArgs.ProgressValue = cntProgress * 100 / plateOffcutInDirectory.Count;
                        _mainGuiMultiThreader.InvokeMethod(() => splash.Refresh());
                    }

                    normeLin.Save();

                    // After the Save above, so new offcuts take part, each offcut's PLO_ID is
                    // written to the first neststk row whose NST_GUID text equals its PLO_NAM.
                    var neststkTable = Neststk_Factory.GetAll();
                    normeLin.Add(neststkTable);
                    foreach (PlateOffcut_Row plateOffcut in plateAll)
                    {
                        var neststk = neststkTable.FirstOrDefault(row => row.NST_GUID.ToString() == plateOffcut.PLO_NAM.ToString());
                        if (neststk is not null)
                        {
                            neststk.PLO_ID = plateOffcut.PLO_ID;
                        }
                    }

                    normeLin.Save();
                }

                // Failed files are moved into a "plateimporterror" subfolder of the offcut path,
                // created if missing; any error while moving is logged and returns false, so the
                // performance log is skipped.
                if (fileNameErrors.Count > 0)
                {
                    var plateOffcutPathError = SolrozoPathHelper.GetMetOffcutsPath(plmCompanyId);
                    var plateOffcutPathErrorPath = Path.Combine(plateOffcutPathError, @"plateimporterror");
                    try
                    {
                        if (!Directory.Exists(plateOffcutPathErrorPath))
                        {
                            Directory.CreateDirectory(plateOffcutPathErrorPath);
                        }
                        foreach (var fileName in fileNameErrors)
                        {
                            File.Move(Path.Combine(plateOffcutPathError, fileName), Path.Combine(plateOffcutPathErrorPath, fileName));
                        }
                    }
                    catch (Exception ex)
                    {
                        Log.WriteLog(ex, ProductionExceptionCaptured);
                        return false;
                    }
                }

                sw.Stop();
                // Elapsed time is logged in whole seconds through integer division, e.g. 2,750 ms
                // is logged as 2.
                Log.WriteLog(LogEventType.Performance, string.Format(PlmPlateOffcutsInitializationPerformance, sw.ElapsedMilliseconds / 1000), string.Empty, string.Empty);
            }
            return true;
        }

        /// <summary>
        /// The module logs to the database, so no log file path is supplied.
        /// </summary>
        LogTarget IMainForm.LogTargets => LogTarget.Database;
        string IMainForm.LogFilePath => string.Empty;
        string IMainForm.DisplayModuleName => DisplayModuleName;
        string IMainForm.ModuleName => ModuleName;
        string IMainForm.PackageName => PackageName;

        /// <summary>
        /// Maps service parameters to their contract by runtime type. Any other type throws, which
        /// the per-service catch in CountServiceForCurrentDataBaseHandler logs before moving on.
        /// </summary>
        private static ServiceContractType GetServiceContractForConfig(BaseServiceParams serviceParams)
        {
            if (serviceParams is null)
            {
                throw new ArgumentNullException(nameof(serviceParams));
            }

            if (serviceParams is Refresh3DServiceParams)
            {
                return ServiceContractType.Refresh3DServicesContract;
            }

            if (serviceParams is BackgroundTasksServiceParams)
            {
                return ServiceContractType.BackgroundTasksServicesContract;
            }

            if (serviceParams is FeedbackServiceParams)
            {
                return ServiceContractType.FeedbackServicesContract;
            }

            if (serviceParams is ProdTallyWSServiceParams)
            {
                return ServiceContractType.ProdTallyServicesContract;
            }

            throw new InvalidOperationException("The service is not supported in the context of messaging alert");
        }

        /// <summary>
        /// For each requested contract, lists the server name and endpoint of services that point
        /// at the same database as this client and are not reported unavailable. Null or empty
        /// input throws; any other failure outside the per-service loop is logged and returns null.
        /// </summary>
        private static Dictionary<ServiceContractType, List<Tuple<string, EndpointAddress>>> CountServiceForCurrentDataBaseHandler(ServiceContractType[] serviceContracts, ref bool debugMode)
        {
            if (serviceContracts is null)
            {
                throw new ArgumentNullException(nameof(serviceContracts));
            }
            if (serviceContracts.Length == 0)
            {
                throw new ArgumentOutOfRangeException(nameof(serviceContracts));
            }

            try
            {
                var serviceCounter = new Dictionary<ServiceContractType, List<Tuple<string, EndpointAddress>>>();
                foreach (var serviceContract in serviceContracts)
                {
                    // Every requested contract gets a list up front, so a contract without
                    // matching services maps to an empty list. A duplicate contract makes Add
                    // throw, which the outer catch turns into null.
                    serviceCounter.Add(serviceContract, new List<Tuple<string, EndpointAddress>>());
                }

                Dictionary<ServiceIdentity, EndpointAddress> serviceConfigurations = ConfigurationClient.Search(serviceContracts);
                if (serviceConfigurations is not null)
                {
                    var serverName = Variables.RootParameters.ServerName;
                    var dataBaseName = Variables.RootParameters.DatabaseName;

                    var userName = Variables.RootParameters.UserName;
                    var password = Variables.RootParameters.UserPassword;

                    // The current database is identified by its GUID, read with the root
                    // parameters; Guid.Empty skips the loop, so every list stays empty.
                    var currentDataBaseIdentifier = SqlServerTools.GetDataBaseGuid(serverName, userName, password,
                        dataBaseName);
                    if (currentDataBaseIdentifier != Guid.Empty)
                    {
                        foreach (var serviceConfiguration in serviceConfigurations)
                        {
                            try
                            {
                                var serviceParams =
                                    ConfigurationClient.GetConfiguration(serviceConfiguration.Value);
                                // A service counts when its configured server and database
                                // resolve, with the client's credentials, to the same GUID; the
                                // diagnostic is only requested after that match, and an
                                // Unavailable status excludes it.
                                if (SqlServerTools.GetDataBaseGuid(serviceParams.DbServer, userName, password,
                                    serviceParams.DbName) == currentDataBaseIdentifier && ConfigurationClient.GetDiagnostic(
                                    serviceConfiguration.Value).OveralStatus !=
                                ServiceDiagnosticStatus.Unavailable)
                                {
                                    var serviceContractType = GetServiceContractForConfig(serviceParams);
                                    // Only requested contracts are filled; matching services of
                                    // any other contract are passed over.
                                    if (serviceCounter.ContainsKey(serviceContractType))
                                    {
                                        serviceCounter[serviceContractType].Add(new Tuple<string, EndpointAddress>(
                                            serviceConfiguration.Key.ServerName, serviceConfiguration.Value));
                                    }
                                }
                            }
                            catch (Exception ex)
                            {
                                // A failing service is logged and skipped, so the remaining
                                // services are still counted.
                                Log.WriteLog(ex, MessagingAlert);
                            }
                        }
                    }
                }
                return serviceCounter;
            }
            catch (Exception e)
            {
                Log.WriteLog(e, MessagingAlert);
                return null;
            }
        }
    }
}
