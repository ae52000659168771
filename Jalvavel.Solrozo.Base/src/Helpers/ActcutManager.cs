/*
 * Finds, loads and hands out the CAM application components for a chosen version, either in this
 * process or through remoting. Each Get...Instance method checks Environment.Is64BitProcess. In a
 * 64-bit process it builds a RemotingContext from the current company, base folder and
 * DetectedVersion and asks RemotingManager for a remote object. Otherwise it calls
 * GetActcutApplication<T>, which checks the version with DetectVersion, can set up the technology
 * context, loads a per-version assembly from the executable folder and creates the first class
 * that implements the requested interface. DetectedVersion caches the chosen version and detects
 * it again when the local settings change, while both editors are cached per version and
 * registered in DisposablePool.
 */
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base.Remoting;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Remoting;
using ValvoNia.UI.Remoting;

using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Threading.Tasks;
using Directory = System.IO.Directory;
using RemotingManager = Jalvavel.Solrozo.Base.Remoting.RemotingManager;

namespace Jalvavel.Solrozo.Base.Helpers
{
    /// <summary>
    /// Helper class to manage ActCAM versions
    /// </summary>
    public static partial class ActcutManager
    {
        /// <summary>Hidden-string lookup of the context folder names (Context); it decodes nothing: the id goes to the ResourceStrings runtime linked into this project.</summary>
        internal static string Cont(int id) => ResourceStrings.Get(id);

        /// <summary>
        /// Cached plate editor, filled only on the 32-bit path of GetRscEditorInstance. It is
        /// replaced when a different explicit version is requested and released by
        /// DisposeRscEditor.
        /// </summary>
        private static IRscEditorApplication _RscEditorApplication = null;
        /// <summary>
        /// The version that DetectedVersion reported when the cached editor was created. An
        /// explicitly requested version is compared with it to decide whether to reload.
        /// </summary>
        private static ActcutVersion? _RscEditorVersion = null;
        /// <summary>
        /// Cached tube editor. GetRscTubeEditorInstance has no remoting branch, so this cache is
        /// used in 32-bit and 64-bit processes alike.
        /// </summary>
        private static IRscTubeEditorApplication _RscTubeEditorApplication = null;
        private static ActcutVersion? _RscTubeEditorVersion = null;
        /// <summary>
        /// Null until the first successful detection, and only DetectVersion writes it.
        /// DetectedVersion runs detection again for as long as it stays null.
        /// </summary>
        private static ActcutVersion? _DefaultVersion = null;
        /// <summary>
        /// Snapshot of the settings version that DetectedVersion uses to notice a changed setting.
        /// It is read once when the type loads, so it is None if LocalSettings is not loaded at
        /// that moment.
        /// </summary>
        private static ActcutVersion _LastSettingsActcutVersion = GetLocalSettingsActcutVersion();
        /// <summary>
        /// Kept from one connection check to the next, so that the next CheckConnection can close
        /// the previous Agi instance before it creates a new one.
        /// </summary>
        private static AgiApplicationProxy _AgiApplicationProxy = null;

        /// <summary>
        /// WaitRunSolrozoProcess sets this to false, and SolrozoAppUsed sets it to true when the
        /// launched application's proxy raises Exited.
        /// </summary>
        private static bool AppHasNotExited = false;

        /// <summary>
        /// Written by SolrozoAppStarted while a launch is in progress; the modal RemotingForm reads
        /// it through the getProcessId delegate.
        /// </summary>
        private static int SolrozoStartedProcessId = 0;

        /// <summary>
        /// Each background connection check clears this and ErrorHandler sets it, so at the end the
        /// check can tell whether any message was raised.
        /// </summary>
        private static bool _SolrozoCamConnectionError = false;

        /// <summary>
        /// True once the Exited event of an application launched through WaitRunSolrozoProcess has
        /// fired since that call.
        /// </summary>
        public static bool AppExited
        {
            get { return AppHasNotExited; }
        }

        /// <summary>
        /// Receives one message for each error raised during a connection check. It also receives
        /// one closing message when the check raised none.
        /// </summary>
        public delegate void CheckConnectionErrorHandler(string errorMesssage);
        /// <summary>
        /// Raised from ErrorHandler, which runs inside the Task.Run body of CheckConnection, so
        /// subscribers can be called on a thread-pool thread.
        /// </summary>
        public static event CheckConnectionErrorHandler CheckSolrozoCamConnectionErrorEvent;

        /// <summary>
        /// Detects again when nothing is cached or when the settings version differs from the
        /// snapshot, and passes forceSolrozoCam as true only when the setting is OPEN.
        /// </summary>
        public static ActcutVersion DetectedVersion
        {
            get
            {
                try
                {
                    // Example: cached version A, settings changed from A to B. The snapshot
                    // becomes B and DetectVersion checks B. If that throws, the catch returns
                    // None, the cached A stays, and no retry happens until the setting changes
                    // again because the snapshot already holds B.
                    if (_DefaultVersion == null || GetLocalSettingsActcutVersion() != _LastSettingsActcutVersion)
                    {
                        _LastSettingsActcutVersion = Variables.LocalSettings?.GlobalOptions.ActcutVersion ?? ActcutVersion.None;
                        // The one-argument overload passes the settings version and application
                        // None, so with a settings value of None it falls back to the latest
                        // installed version.
                        DetectVersion(GetLocalSettingsActcutVersion() == ActcutVersion.OPEN);
                    }
                    // Reached only with a value, because DetectVersion either assigns
                    // _DefaultVersion or throws into the catch below.
                    return _DefaultVersion.Value;
                }
                catch
                {
                    return ActcutVersion.None;
                }
            }
        }

        /// <summary>
        /// Walks every type of the loaded assembly in order and creates the first class whose
        /// interfaces include one with T's full name. Abstract classes also pass the IsClass test,
        /// and Activator.CreateInstance throws for them or for classes without a parameterless
        /// constructor. When no type matches, the result is default(T), which is null for the
        /// interface types used here.
        /// </summary>
        private static T GetActcutApplication<T>(Assembly assembly) where T: IActcutBaseApplication
        {
            T activator = default(T);
            Type[] types = assembly.GetTypes();

            for (var index = 0; index < types.Length; ++index)
            {
                Type type = types[index];

                if (type.IsClass && type.GetInterface(typeof(T).FullName) != null)
                {
                    T? t = (T?)Activator.CreateInstance(type);
                    if (t != null)
                    {
                        activator = t;
                        Log.WriteLog(LogEventType.Message, bw.bbk(28768) + activator.Name + bw.bbk(28740));
                        // Stops at the first instance created, so any later implementations in the
                        // same assembly are ignored.
                        break;
                    }
                }
            }

            return activator;
        }

        /// <summary>
        /// None when no local settings are loaded. It feeds both the detection input and the change
        /// test in DetectedVersion.
        /// </summary>
        public static ActcutVersion GetLocalSettingsActcutVersion() => Variables.LocalSettings?.GlobalOptions.ActcutVersion ?? ActcutVersion.None;

        /// <summary>
        /// Maps the requested interface to the application kind that DetectVersion puts into its
        /// not-found exception. For example, INesterApplication gives Nester. Interfaces not
        /// listed, such as IRscTubeEditorApplication, IDatabaseManagerApplication and
        /// ITubeApplication, give None.
        /// </summary>
        private static ActcutApplication GetActcutApplicationType<T>() where T: IActcutBaseApplication
        {
            ActcutApplication result = ActcutApplication.None;
            var dataType = typeof(T);
            if (dataType == typeof(IAgiApplication))
            {
                result = ActcutApplication.Agi;
            }
            else if (dataType == typeof(IRscEditorApplication))
            {
                result = ActcutApplication.RscEditor;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(INesterApplication))
            {
                result = ActcutApplication.Nester;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(IDrafterApplication))
            {
                result = ActcutApplication.Drafter;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(IPathFinderApplication))
            {
                result = ActcutApplication.PathFinder;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(IDocViewerApplication))
            {
                result = ActcutApplication.DocViewer;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(IRunBasicApplication))
            {
                result = ActcutApplication.Generic;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(IActcutApplication))
            {
                result = ActcutApplication.Actcut;
                if (result != ActcutApplication.None)
                {
                    return result;
                }
            }
            else if (dataType == typeof(IProtectionManagerApi))
            {
                result = ActcutApplication.ProtectionManager;
            }
            return result;
        }

        /// <summary>
        /// If no version is passed, the version comes from local settings, and OPEN then also
        /// forces the OPEN lookup. An explicit version never sets forceSolrozoCam.
        /// </summary>
        private static T? GetActcutApplication<T>(string defaultTechnology = null, ActcutVersion? actcutVersion = null) where T: IActcutBaseApplication
        {
            T? result = default(T);
            bool forceSolrozoCam = false;
            if (actcutVersion == null)
            {
                actcutVersion = GetLocalSettingsActcutVersion();
                if (actcutVersion == ActcutVersion.OPEN)
                    forceSolrozoCam = true;
            }

            // Checks the version and caches it in _DefaultVersion. It throws
            // SolrozoApplicationNotFoundException when the version is not installed, so nothing is
            // loaded for a missing version. Because forceValue is false, version None with nothing
            // installed also throws.
            DetectVersion(GetActcutApplicationType<T>(), actcutVersion.Value, false, forceSolrozoCam);

            // The short-circuit runs CheckContext only when a technology is given. CheckContext
            // creates the context folder and throws MetBaseFolderNotFoundException if it is still
            // absent.
            if (defaultTechnology != null && CheckContext())
            {
                // DetectedVersion returns the version DetectVersion has just cached, including an
                // explicit one that differs from the settings, as long as the settings still match
                // the snapshot.
                SolrozoHelper.SetupContext(DetectedVersion, defaultTechnology);
            }

            // OPEN uses one fixed file name. Every other version formats its numeric enum value
            // into a name pattern, so each version loads its own assembly from the executable
            // folder.
            string fileName = DetectedVersion == ActcutVersion.OPEN ? bw.bbk(28944) : string.Format(bw.bbk(29054), ((int)DetectedVersion).ToString());
            string joinPath = Path.Combine(Variables.ExecutableFolder, fileName);

            if (File.Exists(joinPath))
            {
                // LoadFrom with the same path returns the assembly that is already loaded, so
                // repeated calls reuse it while GetActcutApplication still creates a new instance
                // each time.
                Assembly assembly = Assembly.LoadFrom(joinPath);
                if (assembly != null)
                {
                    result = ActcutManager.GetActcutApplication<T>(assembly);
                }
            }
            else
            {
                // A missing file is logged and thrown as a plain Exception that carries the path.
                // A missing version, by contrast, comes from DetectVersion as
                // SolrozoApplicationNotFoundException.
                Log.WriteLog(LogEventType.Error, bw.bbk(29009) + joinPath);
                throw new Exception(bw.bbk(29009) + joinPath);
            }

            return result;
        }

        /// <summary>
        /// Either returns true or throws; it never returns false. For a blank path CreateContext is
        /// skipped, and Directory.Exists is false for it, so the method throws
        /// MetBaseFolderNotFoundException.
        /// </summary>
        public static bool CheckContext()
        {
            bool result = false;
            string metPath = SolrozoPathHelper.GetPlmBaseMetCpyPath();
            if (!string.IsNullOrWhiteSpace(metPath))
            {
                // The context is created before the existence test, so a folder created here
                // counts as present.
                SolrozoHelper.CreateContext(metPath);

            }
            if (Directory.Exists(metPath))
            {
                result = true;
            }
            else
            {
                throw new MetBaseFolderNotFoundException();
            }
            return result;
        }

        public static void DetectVersion(bool forceSolrozoCam = false)
        {
            // No application kind is known here, so a not-found exception from this overload
            // carries None.
            DetectVersion(ActcutApplication.None, GetLocalSettingsActcutVersion(), false, forceSolrozoCam);
        }

        /// <summary>
        /// For OPEN, this returns "OPEN" at once while the check runs on a background task. The
        /// return value says nothing about whether the connection works, and exceptions inside the
        /// task are not caught by the catch below. Results arrive only through
        /// CheckSolrozoCamConnectionErrorEvent.
        /// </summary>
        public static string CheckConnection(string cnxConfig = "")
        {
            string result = string.Empty;
            try
            {
                // DetectedVersion reports detection failures as None, so a failed detection ends
                // in the empty-string branch.
                if (DetectedVersion == ActcutVersion.OPEN)
                {
                    Task.Run(() =>
                    {
                        // Logs at most the first 15 characters of the configuration. Math.Min
                        // keeps Substring in range for shorter values, so a 9-character
                        // configuration is logged in full.
                        Log.WriteLog(LogEventType.Message, bw.bbk(28823) + cnxConfig.Substring(0, Math.Min(15, cnxConfig.Length)) + bw.bbk(28884));
                        Stopwatch stopwatch = new Stopwatch();
                        Log.WriteLog(LogEventType.Message, bw.bbk(28893));
                        // Closes the Agi instance left by any earlier check before a new one is
                        // created.
                        DisposeAgiApplication();
                        // With no arguments, the instance comes from remoting in a 64-bit process,
                        // or otherwise is loaded in this process for the settings version with no
                        // technology context.
                        _AgiApplicationProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance());
                        stopwatch.Start();
                        _SolrozoCamConnectionError = false;
                        // ErrorHandler is attached only around the remote CheckConnection call, so
                        // proxy errors raised at other times do not reach the event.
                        _AgiApplicationProxy.Error += ErrorHandler;
                        _AgiApplicationProxy.Obj.CheckConnection(cnxConfig);
                        _AgiApplicationProxy.Error -= ErrorHandler;
                        stopwatch.Stop();
                        // Elapsed time is logged in whole seconds through integer division, so
                        // 2900 ms is logged as 2.
                        Log.WriteLog(LogEventType.Message, string.Format(bw.bbk(29116), stopwatch.ElapsedMilliseconds / 1000));
                        Log.WriteLog(LogEventType.Message, bw.bbk(29175));
                        // When no error was raised, the handler is still invoked with a final
                        // message. That call also sets _SolrozoCamConnectionError, which each new
                        // check clears before it starts.
                        if (!_SolrozoCamConnectionError)
                            ErrorHandler(bw.bbk(29145));
                    });
                    result = ActcutVersion.OPEN.ToString();
                }
                else
                {
                    result = string.Empty;
                }
            }
            catch
            {
                result = string.Empty;
            }
            return result;
        }

        /// <summary>
        /// Records that a message was reported, then raises CheckSolrozoCamConnectionErrorEvent.
        /// Copying the delegate into a local first means a handler removed between the null test
        /// and Invoke cannot leave a null call.
        /// </summary>
        private static void ErrorHandler(string errorMesssage)
        {
            _SolrozoCamConnectionError = true;
            CheckConnectionErrorHandler check = CheckSolrozoCamConnectionErrorEvent;
            if (check != null)
                check.Invoke(errorMesssage);
        }

        /// <summary>
        /// A version of None takes the latest installed version. An explicit version must appear in
        /// the list of installed versions, which is built with the forceSolrozoCam flag. Each path
        /// either writes _DefaultVersion or throws; the only other case is forceValue, which lets
        /// None be cached when nothing is installed.
        /// </summary>
        public static void DetectVersion(ActcutApplication actcutApplication, ActcutVersion actcutVersion, bool forceValue = false, bool forceSolrozoCam = false)
        {
            if (actcutVersion == ActcutVersion.None)
            {
                ActcutVersion? version = SolrozoPathHelper.GetLatestActcutVersion();
                if (version != null)
                {
                    _DefaultVersion = version.Value;
                    // The log text reads back through the DetectedVersion getter, which now finds
                    // a cached value.
                    Log.WriteLog(LogEventType.Information, bw.bbk(31954) + DetectedVersion.ToString());
                }
                else if (forceValue)
                {
                    // None is cached as a real result here, so DetectedVersion stops detecting
                    // until the settings change. No call in this class passes forceValue as true.
                    _DefaultVersion = ActcutVersion.None;
                    Log.WriteLog(LogEventType.Information, bw.bbk(31807) + DetectedVersion.ToString());
                }
                else
                {
                    // The exception gets a null version because none was requested.
                    throw SolrozoApplicationNotFoundException.GetException(actcutApplication, null);
                }
            }
            else
            {
                // The flag is handed on to GetActcutVersions. A null list is handled like a
                // version missing from the list: both reach the throw below.
                var result = SolrozoPathHelper.GetActcutVersions(forceSolrozoCam);
                if (result != null)
                {
                    if (result.Contains(actcutVersion))
                    {
                        // The method returns right after caching, so the throw below is reached
                        // only for a null list or a version that is not listed.
                        _DefaultVersion = actcutVersion;
                        Log.WriteLog(LogEventType.Information, bw.bbk(31844) + DetectedVersion.ToString() + bw.bbk(31860));
                        return;
                    }
                }

                throw SolrozoApplicationNotFoundException.GetException(actcutApplication, actcutVersion);
            }
        }

        public static GenericTechnoParamsList GetTechnoParametersList(ActcutVersion actcutVersion, string defaultTechnology)
        {
            GenericTechnoParamsList result = null;

            // In a 64-bit process the version argument is not passed on, and the remote editor is
            // given DetectedVersion instead. In a 32-bit process a version different from the
            // cached editor's reloads the editor.
            var rscEditor = GetRscEditorInstance(defaultTechnology, actcutVersion);
            if (rscEditor != null)
            {
                Log.WriteLog(LogEventType.Information, bw.bbk(32508));
                result = rscEditor.GetTechnoParametersList();
            }

            return result;
        }

        // Other-version routine that 053's Actcut tool compare screen reads a workstation's tools by; written from its caller
        // as its sibling GetTechnoParametersList: the tool list of the editor opened for the technology, every tool type.
        public static GenericToolList GetToolList(ActcutVersion actcutVersion, string defaultTechnology)
        {
            GenericToolList result = null;

            // Same editor lookup and version handling as GetTechnoParametersList, without the log
            // line. The result is null when no editor is returned.
            var rscEditor = GetRscEditorInstance(defaultTechnology, actcutVersion);
            if (rscEditor != null)
                result = rscEditor.GetToolList();

            return result;
        }

        public static GenericTechnoParamsList GetTubeTechnoParametersList(ActcutVersion actcutVersion, string defaultTechnology)
        {
            GenericTechnoParamsList result = null;

            // The tube editor is always loaded in this process, so the explicit version is applied
            // in both 32-bit and 64-bit processes.
            var rscTubeEditor = GetRscTubeEditorInstance(defaultTechnology, actcutVersion);
            if (rscTubeEditor != null)
            {
                Log.WriteLog(LogEventType.Information, bw.bbk(32289));
                result = rscTubeEditor.GetTechnoParametersList();
            }

            return result;
        }

        public static TechnoStyleList GetTechnoStyleList(ActcutVersion actcutVersion, string defaultTechnology)
        {
            TechnoStyleList result = null;

            // Same editor lookup as GetTechnoParametersList; the style list is null when no editor
            // is returned.
            var rscEditor = GetRscEditorInstance(defaultTechnology, actcutVersion);
            if (rscEditor != null)
            {
                Log.WriteLog(LogEventType.Information, bw.bbk(32678));
                result = rscEditor.GetTechnoStyleList();
            }

            return result;
        }

        public static T Run<T>(string defaultTechnology = null, string arguments = null, int waitForExitMs = 0, bool visible = true) where T: IActcutBaseApplication
        {
            T result = default;

            // The plate editor goes through GetRscEditorInstance, so it reuses the cached or
            // remote editor. Every other T gets a new in-process instance from
            // GetActcutApplication, whatever the process bitness.
            if (typeof(T) == typeof(IRscEditorApplication))
            {
                result = (T)(object)ActcutManager.GetRscEditorInstance(defaultTechnology);
            }
            else
            {
                result = ActcutManager.GetActcutApplication<T>(defaultTechnology);
            }

            // Null only when the loaded assembly has no class for T. A missing assembly or version
            // has already thrown, so Run is not reached.
            if (result != null)
            {
                Log.WriteLog(LogEventType.Message, bw.bbk(32626) + result.GetFullPath() + (arguments != null ? bw.bbk(32635) + arguments : ""));

                // For OPEN, a drafter is first pointed at the machine named by defaultTechnology.
                // Other versions and other application types skip this step.
                if (DetectedVersion == ActcutVersion.OPEN)
                {
                    if (result is IDrafterApplication)
                    {
                        ((IDrafterApplication)result).SetCurrentMachine(defaultTechnology);
                    }
                }

                ((IActcutBaseApplication)result).Run(arguments, waitForExitMs, visible);
            }

            return result;
        }

        public static IRscEditorApplication GetRscEditorInstance(string defaultTechnology = null, ActcutVersion? actcutVersion = null)
        {
            // The 64-bit path neither caches the editor nor compares it with actcutVersion; each
            // call asks remoting for the editor.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };

                return RemotingManager.RemotingControl.GetRemotingSolrozo(remotingContext, defaultTechnology);
            }
            else
            {
                // Only the first call for a version loads the editor. Later calls for the same
                // version only reapply the context for a new technology.
                if (_RscEditorApplication != null && actcutVersion != null && actcutVersion != _RscEditorVersion)
                {
                    // Example: an editor is cached for version A. A request for B disposes it and
                    // loads B, while a request with a null version reuses A whatever the settings
                    // say.
                    DisposablePool.Remove(_RscEditorApplication);
                    _RscEditorApplication.Dispose();
                    _RscEditorApplication = null;
                }

                if (_RscEditorApplication == null)
                {
                    _RscEditorApplication = ActcutManager.GetActcutApplication<IRscEditorApplication>(defaultTechnology, actcutVersion);
                    // Stores DetectedVersion, which GetActcutApplication has just checked, so a
                    // call with a null argument records the version derived from the settings.
                    _RscEditorVersion = DetectedVersion;
                    if (_RscEditorApplication != null)
                    {
                        DisposablePool.Add(_RscEditorApplication);
                    }
                }
                else if (defaultTechnology != null)
                {
                    // Unlike the first load, this path does not call CheckContext before it sets
                    // the context.
                    SolrozoHelper.SetupContext(DetectedVersion, defaultTechnology);
                }

                return _RscEditorApplication;
            }
        }

        public static IDrafterApplication GetDrafterApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            // On the 32-bit path the workstation name is passed as the technology name, so the
            // context is set up for it. A new drafter is created on every call.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingSolrozoDrafter(remotingContext, wsName);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IDrafterApplication>(wsName, actcutVersion);
            }
        }

        public static IRunBasicApplication GetRunBasicApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            // Same split as the drafter lookup. On the 32-bit path each call creates a new
            // instance and sets up the context for wsName when it is given.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingRunBasicSolrozo(remotingContext, wsName);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IRunBasicApplication>(wsName, actcutVersion);
            }
        }

        public static IAgiApplication GetAgiApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            if (Environment.Is64BitProcess)
            {
                // The two paths write different log messages, each with the workstation name
                // appended; a null name adds nothing to the text.
                Log.WriteLog(LogEventType.Message, bw.bbk(30927) + wsName);
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };

                return RemotingManager.RemotingControl.GetRemotingAgiSolrozo(remotingContext, wsName);
            }
            else
            {
                Log.WriteLog(LogEventType.Message, bw.bbk(30721) + wsName);
                return ActcutManager.GetActcutApplication<IAgiApplication>(wsName, actcutVersion);
            }
        }

        public static INesterApplication GetNesterApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            // Same remoting or in-process split. On the 32-bit path a new nester instance is
            // created for each call.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingNesterSolrozo(remotingContext, wsName);
            }
            else
            {
                return ActcutManager.GetActcutApplication<INesterApplication>(wsName, actcutVersion);
            }
        }

        public static IPathFinderApplication GetPathFinderApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            // On the 64-bit path actcutVersion is not used; the remote side gets DetectedVersion
            // in the context.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingPathFinderSolrozo(remotingContext, wsName);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IPathFinderApplication>(wsName, actcutVersion);
            }
        }

        public static IDocViewerApplication GetDocViewerApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            // The document viewer follows the same split. On the 32-bit path wsName also triggers
            // the context setup in GetActcutApplication.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingDocViewerSolrozo(remotingContext, wsName);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IDocViewerApplication>(wsName, actcutVersion);
            }
        }

        public static IActcutApplication GetActcutApplicationInstance(string wsName = null, ActcutVersion? actcutVersion = null)
        {
            // The same split applies to the main application, and the 32-bit path creates a new
            // instance on each call.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingActcutSolrozo(remotingContext, wsName);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IActcutApplication>(wsName, actcutVersion);
            }
        }

        public static IDrafterApplication RunSolrozoDrafter(string defaultTechnology = null, string arguments = null, int waitForExitMs = 0, bool visible = true)
        {
            IDrafterApplication result = null;
            DrafterApplicationProxy proxy = null;
            // On the 64-bit path the remote drafter is wrapped in an event proxy and launched
            // through the modal wait. On the 32-bit path it is loaded in this process and run
            // directly with the caller's exit wait.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                // The exit wait is passed as 0 because waiting is handled by the modal form in
                // WaitRunSolrozoProcess.
                result = RemotingManager.RemotingControl.RemotingRunSolrozoDrafter(remotingContext, defaultTechnology, arguments, 0, visible, maximize: false);
                proxy = new DrafterApplicationProxy(result);
                proxy.Exited += SolrozoAppUsed;
            }
            else
            {
                // The technology name is used as the workstation name, so the context is set up
                // for it.
                result = ActcutManager.GetDrafterApplicationInstance(defaultTechnology);
            }

            if (result != null)
            {
                Log.WriteLog(LogEventType.Message, bw.bbk(31102) + result.GetFullPath() + (arguments != null ? bw.bbk(31711) + arguments : ""));
                if (DetectedVersion == ActcutVersion.OPEN)
                {
                    // The machine is set before the launch in both paths, since both launches come
                    // after this step.
                    result.SetCurrentMachine(defaultTechnology);
                }

                if (Environment.Is64BitProcess)
                {
                    // The caller's waitForExitMs is not used on this path; the modal form decides
                    // when control returns.
                    WaitRunSolrozoProcess<IDrafterApplication>(arguments, visible, proxy);
                }
                else
                {
                    // No proxy exists on this path, so AppExited is not updated by this launch.
                    result.Run(arguments, waitForExitMs, visible);
                }
            }

            return result;
        }

        public static void WaitRunSolrozoProcess<T>(string arguments, bool visible, EventProxy<T> proxy) where T: IActcutBaseApplication, IDisposable
        {
            // Cleared before the dialog opens, so AppExited reflects only this launch.
            AppHasNotExited = false;
            if (proxy != null)
            {
                proxy.Exited += SolrozoAppUsed;
            }

            // The launch runs inside the modal RemotingForm through this delegate, while
            // getProcessId lets the form read the id reported by the Started event.
            RemotingFormInvok getOtherCall = new RemotingFormInvok(() =>
            {
                // Started is attached only around Run, so only this launch writes
                // SolrozoStartedProcessId.
                proxy.Started += SolrozoAppStarted;
                // Exit wait 0 returns from Run at once; the dialog does the waiting.
                proxy.Obj.Run(arguments, 0, visible);
                proxy.Started -= SolrozoAppStarted;
            });
            RemotingFormProcessStarted getProcessId = () => { return SolrozoStartedProcessId; };

            using (RemotingForm remotingForm = new RemotingForm())
            {
                // ShowDialog blocks until the form closes, and the using block then disposes the
                // form.
                remotingForm.ShowDialog(getOtherCall, getProcessId);
            }
        }

        private static void SolrozoAppStarted(int processId)
        {
            // Only this stored id reaches the form, through getProcessId.
            SolrozoStartedProcessId = processId;
        }

        private static void SolrozoAppUsed(int obj)
        {
            // The exit argument is ignored; only the flag behind AppExited changes.
            AppHasNotExited = true;
        }

        public static IRunBasicApplication RunSolrozoRunBasic(string defaultTechnology = null, string arguments = null, int waitForExitMs = 0, bool visible = true)
        {
            IRunBasicApplication result = null;
            RemotingContext remotingContext;

            // Unlike the drafter launch, neither path uses a proxy or a modal form. On the 64-bit
            // path the remoting call already receives the arguments and exit wait, and Run is then
            // called on the returned object as well.
            if (Environment.Is64BitProcess)
            {
                remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                result = RemotingManager.RemotingControl.RemotingRunSolrozoRunBasic(remotingContext, defaultTechnology, arguments, waitForExitMs, visible, maximize: false);
            }
            else
            {
                result = ActcutManager.GetRunBasicApplicationInstance(defaultTechnology);
            }

            if (result != null)
            {
                Log.WriteLog(LogEventType.Message, bw.bbk(26004) + result.GetFullPath() + (arguments != null ? bw.bbk(26013) + arguments : ""));
                ((IActcutBaseApplication)result).Run(arguments, waitForExitMs, visible);
            }

            return result;
        }

        /// <summary>
        /// Releases both cached editors, so the next editor request loads a new one. The cached
        /// version fields are left as they are; they are read only while an editor is cached.
        /// </summary>
        public static void DisposeRscEditor()
        {
            if (_RscEditorApplication != null)
            {
                DisposablePool.Remove(_RscEditorApplication);
                _RscEditorApplication.Dispose();
                _RscEditorApplication = null;
            }

            if (_RscTubeEditorApplication != null)
            {
                DisposablePool.Remove(_RscTubeEditorApplication);
                _RscTubeEditorApplication.Dispose();
                _RscTubeEditorApplication = null;
            }
        }

        public static void DisposeAgiApplication()
        {
            if (_AgiApplicationProxy != null)
            {
                // A failure to close is only logged, and the reference is dropped either way, so
                // the next connection check creates a new instance.
                try
                {
                    _AgiApplicationProxy.Obj.Close();
                }
                catch (Exception ex)
                {
                    Log.WriteLog(ex);
                }

                _AgiApplicationProxy = null;
            }
        }

        public static IDatabaseManagerApplication GetDatabaseManagerApplicationInstance()
        {
            // There is no version parameter. The 32-bit path uses the settings version with no
            // technology, and since this interface is not in the type map, a not-found error
            // carries None.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingDatabaseManagerSolrozo(remotingContext);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IDatabaseManagerApplication>();
            }
        }

        public static IProtectionManagerApi GetProtectionManagerInstance(ActcutVersion? actcutVersion = null)
        {
            // On the 64-bit path actcutVersion is not used. On the 32-bit path a null version
            // falls back to the settings version.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingProtectionManager(remotingContext);
            }
            else
            {
                return ActcutManager.GetActcutApplication<IProtectionManagerApi>(null, actcutVersion);
            }
        }

        public static IRscTubeEditorApplication GetRscTubeEditorInstance(string defaultTechnology = null, ActcutVersion? actcutVersion = null)
        {
            // Same rule as the plate editor: a different explicit version disposes and reloads the
            // editor, while a null version reuses any cached one. There is no 64-bit remoting
            // branch.
            if (_RscTubeEditorApplication != null && actcutVersion != null && actcutVersion != _RscTubeEditorVersion)
            {
                DisposablePool.Remove(_RscTubeEditorApplication);
                _RscTubeEditorApplication.Dispose();
                _RscTubeEditorApplication = null;
            }

            if (_RscTubeEditorApplication == null)
            {
                _RscTubeEditorApplication = ActcutManager.GetActcutApplication<IRscTubeEditorApplication>(defaultTechnology, actcutVersion);
                // Stores the version that was just checked, so that a later explicit version can
                // be compared with it.
                _RscTubeEditorVersion = DetectedVersion;
                if (_RscTubeEditorApplication != null)
                {
                    DisposablePool.Add(_RscTubeEditorApplication);
                }
            }
            else if (defaultTechnology != null)
            {
                // Reuses the cached tube editor and only applies the new technology's context,
                // without calling CheckContext.
                SolrozoHelper.SetupContext(DetectedVersion, defaultTechnology);
            }

            return _RscTubeEditorApplication;
        }

        public static ITubeApplication GetTubeApplicationInstance(ActcutVersion? actcutVersion = null)
        {
            // On the 32-bit path no technology is passed, so no context is set up and CheckContext
            // is not called.
            if (Environment.Is64BitProcess)
            {
                RemotingContext remotingContext = new RemotingContext()
                {
                    CompanyId = ValvoNia.Base.CurrentCompany.ID,
                    BaseFolder = ValvoNia.Base.Param.sBaseFolder,
                    DetectedVersion = ActcutManager.DetectedVersion
                };
                return RemotingManager.RemotingControl.GetRemotingTubeSolrozo(remotingContext);
            }
            else
            {
                return ActcutManager.GetActcutApplication<ITubeApplication>(null, actcutVersion);
            }
        }
    }
}
