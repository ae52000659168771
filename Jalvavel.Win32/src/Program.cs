/*
 * Starts the Win32 host process: it parses the command line, may swap debug processes, picks a
 * server GUID, builds either a service context or a form-based context, loads the remoting server
 * and then runs the context. Each startup step is written to the Windows event log through
 * ProgramLogger, and any exception ends startup after being logged. The static _ApplicationContext
 * is shared by every handler and must be assigned before LoadRemotingServer, which reads its
 * ServiceMode and main form handle. Once loaded, remote clients drive the process through the
 * events wired in LoadRemotingServer: they request components, push language, log, unit and
 * drawing settings, toggle the main form, or ask it to exit.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Remoting;
using Jalvavel.Btrieve.Data;
using ValvoNia.Base;
using static ValvoNia.Base.DllImport.Btrieve;
using static ValvoNia.Base.DllImport.CncDll;
using static ValvoNia.Base.DllImport.ImportExportDll;
using static ValvoNia.Base.DllImport.VFiche;
using ValvoNia.Base.DynamicDll;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using System;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Debugger = System.Diagnostics.Debugger;
using RemotingManager = ValvoNia.Base.Remoting.RemotingManager;

namespace Jalvavel.Win32
{
    /// <summary>
    /// Holds no instance state apart from the shared context, and its event handlers run when
    /// remote clients raise the matching events.
    /// </summary>
    internal static class Program
    {
        /// <summary>
        /// Assigned once in Main before the remoting server is loaded; it holds either a
        /// ServiceApplicationContext or an ApplicationContext, and handlers that need the main form
        /// or the Invoker cast it to ApplicationContext.
        /// </summary>
        private static IApplicationContext _ApplicationContext;

        /// <summary>
        /// Point d'entrée principal de l'application.
        /// </summary>
        [STAThread]
        static void Main(string[] args)
        {
            // The logger lives for the whole of Main, so it is disposed both after Run returns and
            // after an exception has been logged.
            using (ProgramLogger EventLogApp = new ProgramLogger())
            {
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.DebugUtil_Start);
                try
                {
                    EventLogApp.WriteInfo(Main_Win32.Properties.Resources.Args_Read);
                    // Every later step reads the parsed values: debug mode, GUID, service mode and
                    // context mode.
                    var Args = CommandLineArgs.Read(args);
                    // In debug mode the matching debug executable is chosen first; a debug value
                    // other than the two handled cases throws, and the catch below logs it and
                    // stops startup.
                    if (Args.DebugMode != DebugProgram.None)
                    {
                        string DebugInd;
                        switch (Args.DebugMode)
                        {
                            case DebugProgram.SOLROZO:
                                DebugInd = Main_Win32.Properties.Resources.ProcessName_SOLROZO_Exe;
                                break;
                            case DebugProgram.SOLROZO_TUBE:
                                DebugInd = Main_Win32.Properties.Resources.ProcessName_SOLROZO_TUBE_Exe;
                                break;
                            default:
                                throw new InvalidOperationException(Main_Win32.Properties.Resources.DebugProgram_Unknown);
                        }

                        // No logger is passed, so the process swap is not written to the event
                        // log.
                        StopAndReOpenOtherDebugProcessAndReopenCurrentProcess(DebugInd);
                    }

                    EventLogApp.WriteInfo(Main_Win32.Properties.Resources.Guid_Detect);
                    // Throws when no GUID was given outside debugging, which ends startup through
                    // the catch below.
                    var serverGuid = DeterminedServerGuid(Args, EventLogApp);
                    EventLogApp.WriteInfo(Main_Win32.Properties.Resources.Setting_Create);
                    // Must come before LoadRemotingServer, because that method reads
                    // _ApplicationContext for ServiceMode and, outside service mode, for the main
                    // form handle.
                    _ApplicationContext = CreatedApplicationSettings(
                        Args.ServiceMode,
                        Args.ContextMode,
                        serverGuid,
                        EventLogApp
                     );
                    EventLogApp.WriteInfo(Main_Win32.Properties.Resources.RemotingServer_Load);
                    // The remoting events are wired here, before Run, so requests that arrive once
                    // the context runs already have handlers.
                    LoadRemotingServer(Args.ServiceMode, serverGuid, EventLogApp);
                    EventLogApp.WriteInfo(Main_Win32.Properties.Resources.App_Run);
                    // Starts the chosen context; the remoting handlers later end it through
                    // Exit(2).
                    _ApplicationContext.Run ();
                }
                catch (Exception ex)
                {
                    // Writes the exception type, message and stack trace as an error entry; Main
                    // then returns without running the context.
                    EventLogApp.WriteException(ex);
                    return;
                }
            }
        }

        /// <summary>
        /// Registers the remote interface description, loads the server with the GUID and then
        /// subscribes every handler of this class to the remoting events. The logger is optional
        /// and each log write is skipped when it is null.
        /// </summary>
        private static void LoadRemotingServer(bool serviceMode, Guid guid, ProgramLogger EventLogApp = null)
        {
            if (EventLogApp != null)
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.RemotingServer_AddRemotingDescription);
            // The SOLROZO description is added to the AddingRemotingDescription event before
            // RemotingServer.Load, so the server can include it when it is built.
            RemotingManager.AddingRemotingDescription += (args)
                => args.Add(new RemotingDescription(
                    Main_Win32.Properties.Resources.SOLROZO,
                    typeof(ISolrozoControl),
                    typeof(SolrozoControl)));

            // Outside service mode the server receives the main form's window handle; in service
            // mode it receives null. The choice comes from the context's ServiceMode, not from the
            // serviceMode argument.
            RemotingServer.Load(
                !_ApplicationContext.ServiceMode ? (IntPtr?)((ApplicationContext)_ApplicationContext).MainForm.Handle : null,
                guid
                );
            if (EventLogApp != null)
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.RemotingServer_Loaded);
            // RemotingServer.Server is read only after Load has run.
            RemotingServer.Server.CloseServer += OnCloseServer;

            // The visibility handler casts the context to ApplicationContext to reach MainForm,
            // which is the type built only when service mode is off, so it is left unsubscribed in
            // service mode.
            if (!serviceMode)
                RemotingControl.SetVisibleMainForm += OnSetVisibleMainForm;

            RemotingControl.CloseAppAsking += OnCloseAppAsking;
            RemotingControl.DynamicCncDllAsked += OnDynamicCncDllAsked;
            RemotingControl.LogSessionSetted += OnLogSessionSetted;
            RemotingControl.DicoTradSetted += OnDicoTradSetted;
            RemotingControl.DynamicVFicheDllAsked += OnDynamicVFicheDllAsked;

            RemotingControl.DynamicImportExportDllAsked += OnDynamicImportExportDllAsked;
            RemotingControl.DrawingParamSetted += OnDrawingParamSetted;
            RemotingControl.UniteSetted += RemotingControl_UniteSetted;

            if (EventLogApp != null)
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.RemotingServer_AddInterfaceAgency);
            // These requests return Solrozo application objects; each handler sets the caller's
            // remoting context on the shared context before fetching the instance.
            SolrozoControl.DynamicSolrozoDllAsked += OnDynamicSolrozoRscDllAsked;
            SolrozoControl.DynamicSolrozoTubeDllAsked += OnDynamicSolrozoTubeDllAsked;
            SolrozoControl.DynamicSolrozoActcutDllAsked += OnDynamicSolrozoActcutDllAsked;
            SolrozoControl.DynamicSolrozoDatabaseManagerDllAsked += OnDynamicSolrozoDatabaseManagerDllAsked;
            SolrozoControl.DynamicSolrozoAgiDllAsked += OnDynamicSolrozoAgiDllAsked;

            SolrozoControl.DynamicSolrozoNesterDllAsked += OnDynamicSolrozoNesterDllAsked;
            SolrozoControl.DynamicSolrozoRunBasicDllAsked += OnDynamicSolrozoRunBasicDllAsked;
            SolrozoControl.DynamicSolrozoProtectionManagerApiDllAsked += OnDynamicSolrozoProtectionManagerApiDllAsked;
            SolrozoControl.DynamicSolrozoDocViewerDllAsked += OnDynamicSolrozoDocViewerDllAsked;
            SolrozoControl.DynamicSolrozoDrafterDllAsked += OnDynamicSolrozoDrafterDllAsked;

            SolrozoControl.DynamicSolrozoRscTubeDllAsked += OnDynamicSolrozoRscTubeDllAsked;
            SolrozoControl.DynamicSolrozoPathFinderDllAsked += OnDynamicSolrozoPathFinderDllAsked;

            if (EventLogApp != null)
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.PalletizingRemote_Init);
            SolrozoControl.DynamicPalletizingDllAsked += OnDynamicPalletizingDllAsked;
            if (EventLogApp != null)
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.BtrieveRemote_Init);
            // Requests for the remote data object are answered with a new instance each time.
            RemotingControl.BtrieveRemonteAsked += OnBtrieveRemoteAsked;
        }

        /// <summary>
        /// Service mode yields a ServiceApplicationContext built from the context mode, and the
        /// GUID is ignored; otherwise an ApplicationContext is built from the GUID, and the mode is
        /// ignored.
        /// </summary>
        private static IApplicationContext CreatedApplicationSettings(bool serviceMode, Win32ApplicationContextMode mode, Guid guid, ProgramLogger EventLogApp = null)
        {
            if (serviceMode)
            {
                if (EventLogApp != null)
                    EventLogApp.WriteInfo(String.Format(Main_Win32.Properties.Resources.ServiceContext_Create, mode));
                return new ServiceApplicationContext(mode);
            }
            else
            {
                if (EventLogApp != null)
                    EventLogApp.WriteInfo(Main_Win32.Properties.Resources.DecoratorContext_Create);
                return new ApplicationContext(guid);
            }
        }

        /// <summary>
        /// Kills the first running process that has the debug program name, if one exists, and then
        /// starts exePath with the debug argument unless a process named after exePath's file name
        /// without extension is already running. With exePath "tool.exe" the lookup is for
        /// processes named "tool".
        /// </summary>
        private static void StopAndReOpenOtherDebugProcessAndReopenCurrentProcess(string exePath, ProgramLogger EventLogApp = null)
        {
            if (EventLogApp != null)
                EventLogApp.WriteInfo(Main_Win32.Properties.Resources.ProcessProgram_Detecct);
            var processToClose = Process.GetProcessesByName(Main_Win32.Properties.Resources.ProcessName_Debug_Program_Exe).FirstOrDefault();
            if (processToClose != null)
                processToClose.Kill();

            var processToOpen = Process.GetProcessesByName(Path.GetFileNameWithoutExtension(exePath)).FirstOrDefault();
            if (processToOpen == null)
            {
                Process.Start(exePath, Main_Win32.Properties.Resources.ArgDebug);
            }
        }

        /// <summary>
        /// Resolves the GUID in a fixed order: an explicit non-empty GUID from the command line
        /// wins, then the debug server GUID when a debugger is attached or a debug mode was
        /// requested, and otherwise an ArgumentException is thrown.
        /// </summary>
        private static Guid DeterminedServerGuid(CommandLineArgs args, ProgramLogger EventLogApp = null)
        {
            if (args == null)
                throw new ArgumentNullException(nameof(args));

            if (args.Guid != Guid.Empty)
            {
                if (EventLogApp != null)
                    EventLogApp.WriteInfo(String.Format(Main_Win32.Properties.Resources.Guid_Using, args.Guid));
                return args.Guid;
            }
            else
            {
                if (Debugger.IsAttached || args.DebugMode != DebugProgram.None)
                {
                    if (EventLogApp != null)
                        EventLogApp.WriteInfo(Main_Win32.Properties.Resources.Guid_Debug);
                    return RemotingClient.DebugServerGuid;
                }

                throw new ArgumentException(Main_Win32.Properties.Resources.Guid_NotSpecifed);
            }
        }

        /// <summary>
        /// Loads the import/export library from the file name the caller supplies and hands it back
        /// through the event arguments.
        /// </summary>
        private static void OnDynamicImportExportDllAsked(object sender, DynamicDllEventArgs<ValvoNia.Base.DllImport.ImportExportDll.IDynamic> e)
        {
            Log.WriteLog(LogEventType.AppRemoteControlInfo, Main_Win32.Properties.Resources.Log_ImportExportDllAsked + e.FileName);
            e.Dll = ImportExportDynamic.Load(e.FileName);
        }

        /// <summary>
        /// The file name is not used; the loader receives the ApplicationContext's Invoker, so this
        /// handler relies on the context being an ApplicationContext.
        /// </summary>
        private static void OnDynamicVFicheDllAsked(object sender, DynamicDllEventArgs<ValvoNia.Base.DllImport.VFiche.IDynamic> e)
        {
            Log.WriteLog(LogEventType.AppRemoteControlInfo, Main_Win32.Properties.Resources.Log_DynamicVFicheDllAsked);
            e.Dll = VFicheDynamic.Load(((ApplicationContext)_ApplicationContext).Invoker);
        }

        /// <summary>
        /// Loads the CNC library from the caller-supplied file name, logging the name before
        /// loading.
        /// </summary>
        private static void OnDynamicCncDllAsked(object sender, DynamicDllEventArgs<ValvoNia.Base.DllImport.CncDll.IDynamic> e)
        {
            Log.WriteLog(LogEventType.AppRemoteControlInfo, Main_Win32.Properties.Resources.Log_DynamicCncDllAsked + e.FileName);
            e.Dll = CncDynamic.Load(e.FileName);
        }

        private static void OnDynamicSolrozoRscDllAsked(object sender, DynamicDllActcutEventArgs<IRscEditorApplication> e)
        {
            // The remoting context is set before the instance is fetched, so the returned editor
            // is created under the caller's context. Every Solrozo handler below keeps this
            // order.
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetRscEditorInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        /// <summary>
        /// Same order as the editor handler: the context is set first, then the instance is fetched
        /// for the workstation and detected version.
        /// </summary>
        private static void OnDynamicSolrozoRscTubeDllAsked(object sender, DynamicDllActcutEventArgs<IRscTubeEditorApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetRscTubeEditorInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoDrafterDllAsked(object sender, Solrozo.Base.Remoting.DynamicDllActcutEventArgs<IDrafterApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetDrafterApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoRunBasicDllAsked(object sender, DynamicDllActcutEventArgs<IRunBasicApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetRunBasicApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoAgiDllAsked(object sender, DynamicDllActcutEventArgs<IAgiApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetAgiApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoNesterDllAsked(object sender, DynamicDllActcutEventArgs<INesterApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetNesterApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoPathFinderDllAsked(object sender, DynamicDllActcutEventArgs<IPathFinderApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetPathFinderApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoDocViewerDllAsked(object sender, DynamicDllActcutEventArgs<IDocViewerApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetDocViewerApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        private static void OnDynamicSolrozoActcutDllAsked(object sender, DynamicDllActcutEventArgs<IActcutApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetActcutApplicationInstance(e.Workstation, e.RemotingContext.DetectedVersion);
        }

        /// <summary>
        /// The database manager instance is fetched without workstation or version; only the
        /// context is taken from the request.
        /// </summary>
        private static void OnDynamicSolrozoDatabaseManagerDllAsked(object sender, DynamicDllActcutEventArgs<IDatabaseManagerApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetDatabaseManagerApplicationInstance();
        }

        /// <summary>
        /// Like the database manager, the tube instance is fetched with no workstation or version.
        /// </summary>
        private static void OnDynamicSolrozoTubeDllAsked(object sender, DynamicDllActcutEventArgs<ITubeApplication> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetTubeApplicationInstance();
        }

        /// <summary>
        /// Only the detected version is passed; the workstation is not used.
        /// </summary>
        private static void OnDynamicSolrozoProtectionManagerApiDllAsked(object sender, DynamicDllActcutEventArgs<IProtectionManagerApi> e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = ActcutManager.GetProtectionManagerInstance(e.RemotingContext.DetectedVersion);
        }

        /// <summary>
        /// The palletizing instance also follows the set-context-first order, and it is fetched
        /// with no arguments.
        /// </summary>
        private static void OnDynamicPalletizingDllAsked(object sender, DynamicDllPalletizingEventArgs e)
        {
            _ApplicationContext.SetContext(e.RemotingContext);
            e.Dll = PalletizingManager.GetPalletizingApplicationInstance();
        }

        private static void OnBtrieveRemoteAsked(object sender, DynamicDllEventArgs<IRemonte> e)
        {
            e.Dll = new Remonte();
        }

        /// <summary>
        /// Ends the log session before exiting, so the session is closed while the process is still
        /// running; the exit code is 2, the same as when the server closes.
        /// </summary>
        private static void OnCloseAppAsking(object sender, EventArgs e)
        {
            Log.EndSession();
            _ApplicationContext.Exit(2);
        }

        private static void OnSetVisibleMainForm(object sender, VisibleEventArgs e)
        {
            // Control.Invoke runs the show or hide on the thread that owns the form's handle,
            // because remoting calls arrive on another thread. The ServiceMode check repeats the
            // guard used when subscribing.
            if (!_ApplicationContext.ServiceMode) ((ApplicationContext)_ApplicationContext).MainForm.Invoke(new Action(() => { if (e.Visible) ((ApplicationContext)_ApplicationContext).MainForm.Show(); else ((ApplicationContext)_ApplicationContext).MainForm.Hide(); }));
        }

        private static void OnDicoTradSetted(object sender, DicoTradSetEventArgs e)
        {
            // Langue is stored before Variables.Culture is read, so the culture read on the next
            // lines follows the new language.
            Variables.Langue = e.Langue;
            Variables.DicoTrad = e.DicoTrad;
            // DefaultThreadCurrentCulture applies to threads that have not set their own culture,
            // so threads started later pick up the new language.
            CultureInfo.DefaultThreadCurrentCulture = Variables.Culture;
        }

        /// <summary>
        /// Stores the log arguments and local settings, then starts the log session at the path the
        /// caller gave or, if that path is null or empty, at a folder built from the process name
        /// and server port.
        /// </summary>
        private static void OnLogSessionSetted(object sender, LogSessionSettedEventArgs e)
        {
            string filePath;
            Variables.LogArgs = e.LogArgs;
            Variables.LocalSettings = e.LocalSettings;
            if (!string.IsNullOrEmpty(e.LogFilePath))
                filePath = e.LogFilePath;
            else
            {
                string localAppdata = Variables.GetApplicationDataFolderPath();
                // For a process named "host" and a port description "P" the folder name becomes
                // "Log_(HOST)_(P)".
                string folderName = string.Format("Log_({0})_({1})", Process.GetCurrentProcess().ProcessName.ToUpperInvariant(), RemotingServer.GetServerPortDescription());
                // The folder sits under a fixed subfolder of the application data path.
                filePath = Path.Combine(localAppdata, "PrivoVik", folderName);
            }
            Log.StartSession(e.LogTargets, filePath, Main_Win32.Properties.Resources.Log_Header);
        }

        private static void RemotingControl_UniteSetted(object sender, Unite e)
        {
            // Replaces the global unit with the value the remote caller pushed.
            Param.Unite = e;
        }

        private static void OnDrawingParamSetted(object sender, RemotingDrawingParams e)
        {
            // Passes the received drawing parameters to the shared static update.
            RemotingDrawingParams.UpdateParams(e);
        }

        /// <summary>
        /// Same shutdown as OnCloseAppAsking: the log session ends, then the context exits with
        /// code 2.
        /// </summary>
        private static void OnCloseServer(object sender, EventArgs e)
        {
            Log.EndSession();
            _ApplicationContext.Exit(2);
        }

        /// <summary>
        /// Writes startup progress and failures to the Windows event log, using the same resource
        /// value as both the log name and the event source.
        /// </summary>
        private class ProgramLogger : IDisposable
        {
            private EventLog eventLog;

            public ProgramLogger()
            {
                this.eventLog = new EventLog(Main_Win32.Properties.Resources.EventLog_Name);
                this.eventLog.Source = Main_Win32.Properties.Resources.EventLog_Name;
            }

            /// <summary>
            /// The entry holds the exception type, its message, a blank line and the stack trace;
            /// inner exceptions are not added.
            /// </summary>
            public void WriteException(Exception ex)
            {
                var entry = new System.Text.StringBuilder();
                entry.AppendLine(ex.GetType().ToString());
                entry.AppendLine(ex.Message);
                entry.AppendLine();
                entry.AppendLine(ex.StackTrace);
                this.eventLog.WriteEntry(entry.ToString(), EventLogEntryType.Error);
            }

            public void WriteInfo(string infoMessage)
            {
                this.eventLog.WriteEntry(infoMessage, EventLogEntryType.Information);
            }

            /// <summary>
            /// Clears the field after disposing, so a second Dispose call does nothing.
            /// </summary>
            public void Dispose()
            {
                if (this.eventLog != null)
                {
                    this.eventLog.Dispose();
                    this.eventLog = null;
                }
            }
        }
    }
}
