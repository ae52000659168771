/*
 * Keeps the process-wide licensing state in one static class. The static constructor picks an
 * enforcement helper from the command line and the environment. InitLicensing then has that helper
 * read every feature's license details into CompleteFeatureInfoList, checks the allowed version
 * against the application version, and narrows the features to the running module. GetLicense,
 * GetLicenseLease and the release methods add LicenseLease objects to the shared m_Leases list and
 * remove them, every time under m_LocalLock. The first ref-counted lease starts a background
 * thread that polls session info every 30 seconds; after repeated failures it sets KeyUnplugged,
 * after which most calls here return at once.
 */
using System;
using Core = ValvoNia;
using System.Collections.Generic;
using System.Linq;

namespace VelviLor
{

    public static class Manager
    {
        /// <summary>
        /// Server the helper is pointed at. It is copied from Variables.ServerKey at initialization
        /// and replaced by a ProtectKeyNotFound handler's SelectedServer when reaching the current
        /// one fails.
        /// </summary>
        internal static string LicenseServer { get; private set; }
        /// <summary>
        /// Highest version the license allows, taken from the helper's technical info.
        /// InitLicensingInternal throws when it is below the application's major.minor.build.
        /// </summary>
        public static Version Version { get; private set; }
        /// <summary>
        /// Filled with the license server name once a read succeeds, not with a number read from
        /// the license.
        /// </summary>
        public static string SerialNumber { get; private set; }
        public static string CustomerName { get; private set; }
        /// <summary>
        /// Read from the technical info; InitLicensingInternal uses it to choose
        /// Variables.DebugLevel.
        /// </summary>
        public static bool HasDebugMode { get; private set; }
        /// <summary>
        /// Set true by a successful ReadLicenseDetailsFromRMS, before module checks, and again at
        /// the end of InitLicensingInternal.
        /// </summary>
        public static bool Initialized { get; private set; }
        /// <summary>
        /// Holds one entry per feature whose category lacks "S4", looked up by feature through the
        /// indexer; it stays null until a license read succeeds.
        /// </summary>
        public static FeatureInfoList CompleteFeatureInfoList { get; private set; }
        /// <summary>
        /// Features that GetValidFeature reports as valid in the list built by the last successful
        /// read.
        /// </summary>
        public static HashSet<Core.Base.Feature> ActiveModuleList { get; private set; }
        /// <summary>
        /// Set only by the monitor thread once its retries run out, and never reset in this class.
        /// While true, GetLicense and GetLicenseLease fail, and the release methods do nothing.
        /// </summary>
        public static bool KeyUnplugged { get; private set; }

        /// <summary>
        /// Chosen once in the static constructor; every license call in this class goes through it.
        /// </summary>
        static IEnforcementHelper m_EnforcementHelper;
        /// <summary>
        /// Every live lease: ref-counted ones from GetLicense and plain ones from GetLicenseLease,
        /// so one feature can appear more than once. Only touched under m_LocalLock.
        /// </summary>
        static List<LicenseLease> m_Leases;
        static object m_LocalLock;
        static System.Threading.Thread m_MonitorThread;
        /// <summary>
        /// Auto-reset event that ReleaseAll sets to make the monitor thread's 30-second wait return
        /// true and end its loop.
        /// </summary>
        static System.Threading.EventWaitHandle m_MonitorWaitHandle;
        static bool m_RmsLocalServer;
        /// <summary>
        /// When true, InitLicensingInternal skips reading license details and relies on the values
        /// already stored.
        /// </summary>
        static bool m_LicensingInited;
        /// <summary>
        /// Kept in a static field so that its finalizer, which calls ReleaseAll, runs only when the
        /// runtime finalizes it.
        /// </summary>
        static StaticFinalizer m_StaticFinalizer;
        /// <summary>
        /// Failures the monitor thread tolerates before declaring the key unplugged; starts at 3,
        /// goes back to 3 after each clean poll, and drops by one each time OnRenewFailed raises
        /// the event.
        /// </summary>
        static int m_RetryCount;
        static UnableToRenewLockedLicenseEventHandler m_RenewFailed;
        static LicenseServerNotFoundEventHandler m_KeyServerUnavailable;
        internal static IEnforcementHelper EnforcementHelper { get { return m_EnforcementHelper; } }

        #region events
        /// <summary>
        /// The accessors update the delegate field without a lock. Each builds a new invocation
        /// list from a snapshot and stores it only if the field still holds that snapshot.
        /// </summary>
        public static event UnableToRenewLockedLicenseEventHandler ProtectKeyunplugged
        {
            add
            {
                UnableToRenewLockedLicenseEventHandler handler2;
                UnableToRenewLockedLicenseEventHandler m_RenewFailed = Manager.m_RenewFailed;
                UnableToRenewLockedLicenseEventHandler handler = m_RenewFailed;
                do
                {
                    handler2 = handler;
                    UnableToRenewLockedLicenseEventHandler handler3 = (UnableToRenewLockedLicenseEventHandler)Delegate.Combine(handler2, value);
                    // CompareExchange returns the value that was in the field; if it is not
                    // handler2, another thread changed the list first, and the loop repeats on
                    // that newer value.
                    handler = System.Threading.Interlocked.CompareExchange<UnableToRenewLockedLicenseEventHandler>(ref Manager.m_RenewFailed, handler3, handler2);
                }
                while (handler != handler2);
            }
            // Delegate.Remove drops the last occurrence of value from the list; removing a handler
            // that is absent leaves the list as it was.
            remove
            {
                UnableToRenewLockedLicenseEventHandler handler2;
                UnableToRenewLockedLicenseEventHandler m_RenewFailed = Manager.m_RenewFailed;
                UnableToRenewLockedLicenseEventHandler handler = m_RenewFailed;
                do
                {
                    handler2 = handler;
                    // Uses the same snapshot-and-swap loop as add, so concurrent adds and removes
                    // are not lost.
                    UnableToRenewLockedLicenseEventHandler handler3 = (UnableToRenewLockedLicenseEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<UnableToRenewLockedLicenseEventHandler>(ref Manager.m_RenewFailed, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Raised by ReadLicenseDetailsFromRMS when reading fails and the read is not restricted;
        /// handlers either set Cancel or supply SelectedServer through the args.
        /// </summary>
        public static event LicenseServerNotFoundEventHandler ProtectKeyNotFound
        {
            add
            {
                LicenseServerNotFoundEventHandler handler2;
                LicenseServerNotFoundEventHandler m_KeyServerUnavailable = Manager.m_KeyServerUnavailable;
                LicenseServerNotFoundEventHandler handler = m_KeyServerUnavailable;
                do
                {
                    handler2 = handler;
                    LicenseServerNotFoundEventHandler handler3 = (LicenseServerNotFoundEventHandler)Delegate.Combine(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<LicenseServerNotFoundEventHandler>(ref Manager.m_KeyServerUnavailable, handler3, handler2);
                }
                while (handler != handler2);
            }
            remove
            {
                LicenseServerNotFoundEventHandler handler2;
                LicenseServerNotFoundEventHandler m_KeyServerUnavailable = Manager.m_KeyServerUnavailable;
                LicenseServerNotFoundEventHandler handler = m_KeyServerUnavailable;
                do
                {
                    handler2 = handler;
                    LicenseServerNotFoundEventHandler handler3 = (LicenseServerNotFoundEventHandler)Delegate.Remove(handler2, value);
                    handler = System.Threading.Interlocked.CompareExchange<LicenseServerNotFoundEventHandler>(ref Manager.m_KeyServerUnavailable, handler3, handler2);
                }
                while (handler != handler2);
            }
        }

        /// <summary>
        /// Passes the current retry count and then decrements it, so successive failures report 3,
        /// 2, 1, 0. With no subscribers nothing is raised and the count does not change.
        /// </summary>
        private static void OnRenewFailed()
        {
            if (m_RenewFailed != null) m_RenewFailed(null, new UnableToRenewLockedLicenseEventArg() { RetryCount = m_RetryCount-- });
        }

        /// <summary>
        /// Handlers run synchronously on the calling thread, so Cancel and SelectedServer are
        /// already set in args when this returns to the read loop.
        /// </summary>
        internal static void OnKeyServerNotFound(LicenseServerNotFoundEventArgs args)
        {
            if (m_KeyServerUnavailable != null) m_KeyServerUnavailable(null, args);
        }
        #endregion

        #region Static Constructor/Initializer
        /// <summary>
        /// Runs once, before any member of Manager is used. It creates the list, lock and wait
        /// handle that every other method needs. The monitor thread is only created here;
        /// GetLicense starts it.
        /// </summary>
        static Manager()
        {
            m_RmsLocalServer = true;

            m_StaticFinalizer = new StaticFinalizer();

            m_Leases = new List<LicenseLease>();
            m_LocalLock = new object();
            m_MonitorWaitHandle = new System.Threading.EventWaitHandle(false, System.Threading.EventResetMode.AutoReset);
            m_RetryCount = 3;
            m_LicensingInited = false;
            Initialized = false;
            KeyUnplugged = false;

            // The lowercased command line is checked by substring, so any argument containing
            // "-devel" in any letter case selects LDKHelper.
            if (System.Environment.CommandLine.ToLower().Contains("-devel"))
            {
                m_EnforcementHelper = new LDKHelper();
            }
            else if (System.Environment.CommandLine.ToLower().Contains("-donttouch") || System.Environment.GetEnvironmentVariable("SPID") == "0")
            {
                m_EnforcementHelper = new LDKHelper();
            }
            else
            {
                m_EnforcementHelper = new RMSUnifiedHelper();
            }


            // A background thread does not keep the process alive on exit; it starts on the first
            // successful GetLicense.
            m_MonitorThread = new System.Threading.Thread(new System.Threading.ThreadStart(MonitorKeyPresence))
            { Name = "RMS Monitoring thread", IsBackground = true };
        }
        #endregion

        #region Manager For Local Usage
        /// <summary>
        /// Resolves the server key, registers the caller's protection event, and then initializes
        /// without the RMS restriction, so a failed read can raise ProtectKeyNotFound and let
        /// handlers pick another server.
        /// </summary>
        internal static void InitLicensing(AddOrRemoveProtectManagerEvent AddEventProtectManager, AddOrRemoveProtectManagerEvent RemoveEventProtectManager, bool restrictForWA)
        {
            // reading server from variables ( could have been set from args ) :
            if (Core.Base.Variables.ServerKey == string.Empty)
            {
                string spenv = System.Environment.GetEnvironmentVariable("SPENV");
                // A missing SPENV variable becomes an empty string, so later ToLower calls on the
                // key do not fail on null.
                Core.Base.Variables.ServerKey = (spenv ?? "");

                //si ProtectManager.sp en local, on force la valeur a local
                if (EnforcementHelper.GetEnforcementType() == VelviLor.Enforcers.EnforcementType.LDK)
                {
                    string value = Core.Base.Configuration.SpConfiguration.GetAttribute(Core.Base.SP_CFG_BASE.SOFTWARE_CONFIGURATION, Core.Base.Variables.ServerKey, true).ToString().Trim();
                    Core.Base.Variables.ServerKey = Core.Base.Configuration.SpConfiguration.GetAttribute(Core.Base.SP_CFG_BASE.SOFTWARE_CONFIG_SERVER_KEY, value, true).ToString().Trim();
                }
            }

            // "local" in any letter case is swapped for the helper's LocalLS name, which is also
            // written back to the configuration.
            if (Core.Base.Variables.ServerKey.ToLower() == "local")
            {
                Core.Base.Variables.ServerKey = RMSUnifiedHelper.LocalLS;
                Core.Base.Configuration.SpConfiguration.SetAttribute(Core.Base.SP_CFG_BASE.SOFTWARE_CONFIG_SERVER_KEY, RMSUnifiedHelper.LocalLS, true);
            }

            // adding protection event 
            AddEventProtectManager();

            InitLicensingInternal(false, restrictForWA);
        }
        #endregion

        #region Manager For SPWA
        /// <summary>
        /// Sets the server key directly and initializes with restrictToRMS true, so a failed read
        /// raises no event and ends in an exception.
        /// </summary>
        public static void InitLicensing(string keyServer)
        {
            Core.Base.Variables.ServerKey = keyServer;
            InitLicensingInternal(true);
        }
        #endregion

        #region Initial Configuration
        /// <summary>
        /// Reads license details, checks the version, sets the protection variables and picks the
        /// features of the running module. Every failure is logged and thrown as System.Exception
        /// with a user-facing message.
        /// </summary>
        private static void InitLicensingInternal(bool restrictToRMS, bool restrictForWA = false)
        {
            m_RmsLocalServer = restrictToRMS;

            LicenseServer = Core.Base.Variables.ServerKey;

            ReadFailureReason try_read_result;

            //try allocating license
            if (!m_LicensingInited && !ReadLicenseDetailsFromRMS(restrictToRMS, out try_read_result, restrictForWA))
            {
                string message = string.Empty;
                // User and NoFailure have no case of their own and fall through to the generic
                // message.
                switch (try_read_result)
                {
                    case ReadFailureReason.Unreachable: message = "Unable to reach the license server !"; break;
                    case ReadFailureReason.Alien: message = "No license or unable to get license information, please verify your licensing server!"; break;
                    case ReadFailureReason.Aborted: message = "No license, process aborted.";  break;
                    default: message = "Unexpected Internal Error !"; break;
                }

                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.ErrorMessage, message, "", "");
                throw new System.Exception(message);
            }

            // Only the first three parts of the application version are compared. A license
            // allowing 5.1.0 makes an application at 5.1.2 throw, while 5.2.0 passes because minor
            // outranks build.
            if (Version < new Version(Core.Base.Variables.VersionApplication.Major, Core.Base.Variables.VersionApplication.Minor, Core.Base.Variables.VersionApplication.Build))
            {
                string strMessage = "Your license has expired or is not valid, please contact your partner or Seltetor Support.";

                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.ErrorMessage, strMessage, "", "");

                throw new System.Exception(strMessage);
            }

            //setup Protect variables
            try
            {
                Core.Base.Variables.ProtectSerialNumber = SerialNumber;
                Core.Base.Variables.ProtectUserName = CustomerName;
                if (HasDebugMode)
                {
                    // With debug rights, debug output is on unless the main arguments contain
                    // "/pp.flags"; RootParameters.Tech then chooses DebugTech over Debug.
                    if (Core.Base.Variables.MainArgs == null || Core.Base.Variables.MainArgs.IndexOf("/pp.flags") == -1)
                    {
                        if (Core.Base.Variables.RootParameters.Tech)
                            Core.Base.Variables.DebugLevel = Core.Base.Enums.DebugLevel.DebugTech;
                        else
                            Core.Base.Variables.DebugLevel = Core.Base.Enums.DebugLevel.Debug;
                    }
                    else
                        Core.Base.Variables.DebugLevel = Core.Base.Enums.DebugLevel.None;
                }
                else
                    Core.Base.Variables.DebugLevel = Core.Base.Enums.DebugLevel.None;

            }
            catch { }

            // Module names are compared exactly and case-sensitively, and an unrecognised name
            // throws after logging.
            FeatureInfoList featureInfoList = new FeatureInfoList();
            if (Core.Base.Variables.ModuleName == "ProjectManager")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ProjectManager]);
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.SectionNesting]);
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ProductionScheduling]);
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ShippingManagement]);
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ManualSectionNesting]);
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ProductionViewer]);
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.PartManager]);
            }
            else if (Core.Base.Variables.ModuleName == "SuppliesManagement")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.SuppliesManagement]);
            }
            else if (Core.Base.Variables.ModuleName == "ProductionFeedback")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ProductionFeedback]);
            }
            else if (Core.Base.Variables.ModuleName == "ProjectManager")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ProjectManager]);
            }
            else if (Core.Base.Variables.ModuleName == "ProductionFeedback")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.ProductionFeedback]);
            }
            else if (Core.Base.Variables.ModuleName == "CADViewer")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.CADViewer]);
            }
            else if (Core.Base.Variables.ModuleName == "WorkshopDisplay")
            {
                featureInfoList.Add(CompleteFeatureInfoList[Core.Base.Features.WorkshopDisplay]);
            }
            else if (Core.Base.Variables.ModuleName == "SeltetorSteel")
            {
                // This branch assigns the complete list itself, so the call below works on
                // CompleteFeatureInfoList and not on a copy.
                featureInfoList = CompleteFeatureInfoList;
            }
            else
            {
                string strMessage = "Module Name is unknown ! please check Close this software and contact your Seltetor Support for more information.";
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.ErrorMessage, strMessage, "", "");

                throw new System.Exception(strMessage);
            }

            featureInfoList.HaveOneModuleActif();         
            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Message, "Protection initialized ", "", featureInfoList.ToString());
            Initialized = true;

            return;
        }
        #endregion

        #region LicenseManager

        /// <summary>
        /// Returns true when a ref-counted lease for the feature exists, after raising its count,
        /// or when a new one is created. Returns false when the key is unplugged, when creation
        /// returns null, or when it throws; exceptions are logged, not rethrown.
        /// </summary>
        public static bool GetLicense(Core.Base.Feature feature)
        {
            bool result;

            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, "GetLicense(" + feature.ID + ")" , "", "");
            
            //early return for better readeability -> invert if then else
            if (KeyUnplugged)
            {
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "unable to take license, m_keyUnplugged is true", "", "");
                return false;
            }
            //try retrieving license serial ID, else allocating one
            lock (m_LocalLock)
            {
                Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, string.Format("m_Leases has {0} entries!", m_Leases?.Count), "", "");

                // Only ref-counted leases are reused, so plain leases from GetLicenseLease never
                // satisfy this lookup.
                LicenseLease lease = m_Leases.Where(ll => ( ll.Feature == feature ) && ( ll.UseRefCount )).FirstOrDefault();
                if (lease != null)
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, string.Format("Found a licensed for {0}, use {1}, increasing its ref count!", feature.ID, lease.UseRefCount), "", "");
                }
                else
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, string.Format("No lease found, m_Leases has {0} entries!", m_Leases?.Count), "", "");
                }


                /// If the lease already exist, we simply return that the practical value is true
                /// and we increase the number of use of that license
                if (lease != null && lease.UseRefCount)
                {
                    Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, $"Increasing use count: {lease.RefCount} -> {lease.RefCount + 1}", "", "");
                    lease.IncRefCount();
                    result = true;
                }

                else
                {
                    try
                    {
                        Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Info, "Lease does not already exist, create a new license for " + feature.ID, "", "");
                        // Passing useRefCount true makes the new lease reusable by later
                        // GetLicense calls and releasable through ReleaseLicense's counting path.
                        lease = LicenseLease.NewLicenceLease(EnforcementHelper, feature, useRefCount: true);
                        if (lease != null)
                        {
                            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Debug, "getLicense : " + feature.ID + " --> success", "", "");
                            m_Leases.Add(lease);

                            // This runs under the lock, so only one caller can start the thread. A
                            // thread that has already ended is not Unstarted and is not started
                            // again.
                            if (m_MonitorThread.ThreadState.HasFlag(System.Threading.ThreadState.Unstarted)) m_MonitorThread.Start();

                            result = true;
                        }
                        else
                        {
                            Core.Base.Log.WriteLog(Core.Base.Enums.LogEventType.Warning, "getLicense : " + feature.ID + " --> failed", "", "");
                            result = false;
                        }
                    }
                    catch (Exception ex)
                    {
                        Core.Base.Log.WriteLog(ex, "", "", false);
                        result = false;
                    }
                }
            }

            return result;
        }
        #endregion

        #region Module manager

        /// <summary>
        /// retrieves lease attached to one module
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        internal static LicenseLease GetLicenseLease(Core.Base.Feature feature)
        {
            LicenseLease resultLease = null;

            if (KeyUnplugged)
            {
                return null;
            }

            //try retrieving license serial ID, else allocating one
            lock (m_LocalLock)
            {
                LicenseLease lease = LicenseLease.NewLicenceLease(EnforcementHelper, feature, false);
                if (lease != null)
                {
                    resultLease = lease;
                    m_Leases.Add(lease);
                   
                }
            }
            return resultLease;
        }

        /// <summary>
        /// release lease lock
        /// </summary>
        /// <param name="feature">the Module/product hold by the lease</param>
        /// <param name="useRefCount">determines if lease in global manager list Memory is removed</param>
        /// <returns></returns>
        public static bool ReleaseLicense(Core.Base.Feature feature, bool useRefCount = true)
        {
            if (KeyUnplugged)
            {
                return true;
            }

            bool result;
            lock (m_LocalLock)
            {
                LicenseLease lease = m_Leases.Where(ll => ll.Feature == feature && ll.UseRefCount == useRefCount).FirstOrDefault();
                bool removeLease;
                if (lease != null)
                {
                    //we only remove the license if we can rely on the lease use counter
                    if (lease.UseRefCount && useRefCount)
                    {
                        removeLease = lease.DecRefCount();
                    }
                    else
                    {
                        // A non-counted lease is logged out and dropped at once.
                        lease.Logout();
                        removeLease = true;
                    }

                    if (removeLease) m_Leases.Remove(lease);
                }

                result = true;
            }
            return result;
        }

        /// <summary>
        /// release a lease
        /// </summary>
        /// <param name="lease"></param>
        internal static void ReleaseLicenseLease(LicenseLease lease)
        {
            if (KeyUnplugged) return;
            lock (m_LocalLock)
            {
                lease.Logout();
                m_Leases.Remove(lease);
            }
        }

        /// <summary>
        /// Return the critical section reference count for current feature and 0 if the feature is not found
        /// </summary>
        /// <param name="feature"></param>
        /// <returns></returns>
        public static int NbRemainingRef(Core.Base.Feature feature)
        {
            lock (m_LocalLock)
            {
                LicenseLease lease = m_Leases.Where(ll => ll.Feature == feature && ll.UseRefCount).FirstOrDefault();
                return lease != null && lease.UseRefCount ? lease.RefCount : 0;
            }
        }
        #endregion

        #region Legacy
        /// <summary>
        /// Logs out every lease and clears the list, then signals the wait handle outside the lock
        /// so the monitor thread ends its loop. When the key is unplugged it returns before either
        /// step.
        /// </summary>
        internal static void ReleaseAll()
        {
            if (KeyUnplugged) return;
            lock (m_LocalLock)
            {
                foreach (LicenseLease lease in m_Leases)
                {
                    lease.Logout();
                }
                m_Leases.Clear();
            }

            m_MonitorWaitHandle.Set();
        }
        #endregion

        #region Within feature info list
        /// <summary>
        /// False before any successful read, because the list is null, and false when the feature
        /// has no entry.
        /// </summary>
        public static bool HaveAutorisation(Core.Base.Feature feature)
        {
            return CompleteFeatureInfoList?[feature]?.IsValid ?? false;
        }

        public static int GetMaxSeat(Core.Base.Feature feature)
        {
            // The ?? binds tighter than ?:, so a missing entry counts as invalid and yields 0.
            // Counts above 100000 come back as 1: 150000 gives 1, while 5 gives 5.
            int seatCount = CompleteFeatureInfoList[feature]?.IsValid ?? false ? CompleteFeatureInfoList[feature].SeatCount : 0;

            if (seatCount > 100000)
            {
                seatCount = 1;
            }

            return seatCount;
        }
        #endregion
        
        #region Summary methods
        /// <summary>
        /// Returns null instead of throwing when no helper is set.
        /// </summary>
        public static VelviLor.Enforcers.Model.TechnicalLicensingInfo GetTechnicalInfo()
        {
            return EnforcementHelper?.GetTechnicalInfo();
        }

        /// <summary>
        /// Provides info on used features
        /// </summary>
        /// <returns>List of licenses being consumed</returns>
        internal static List<UsedLicenseInfo> UsedLicenceSummary()
        {
            if (KeyUnplugged) return null;

            List<UsedLicenseInfo> result = new List<UsedLicenseInfo>();

            lock (m_LocalLock)
            {
                foreach (LicenseLease lease in m_Leases)
                {
                    VelviLor.Enforcers.Model.SessionInfo session = EnforcementHelper.GetSessionInfo(lease);
                    VelviLor.Enforcers.Model.FeatureInfo featureInfo = null;
                    //retrieving SeatsInUse/SeatCount ( or total license capacity ) may crash in a grid/shared based configuration
                    try
                    {
                        // Detail lookup errors are swallowed here, so the entry gets -1 values
                        // rather than failing the whole summary.
                        featureInfo = EnforcementHelper.GetFeatureFullDetails(lease.Feature.ID, "", false).FirstOrDefault();
                    }
                    catch { }

                    result.Add(new UsedLicenseInfo(lease.Feature, lease.RefCount, featureInfo?.SeatsInUse ?? -1, featureInfo?.SeatCount ?? -1, session.keyTimeLeftInSecs, session.refreshStatus));
                }
            }
            return result;
        }
        #endregion

        #region Internal Functions
        /// <summary>
        /// fetches every license information including active seat count
        /// </summary>
        /// <param name="restrictToRMS"></param>
        /// <param name="failureReason"></param>
        /// <param name="userRelated"></param>
        /// <returns>false if any failure occurs</returns>
        static bool ReadLicenseDetailsFromRMS(bool restrictToRMS, out ReadFailureReason failureReason, bool userRelated = false)

        {

            if (KeyUnplugged)

            {

                failureReason = ReadFailureReason.Aborted;

                return false;

            }



            m_RmsLocalServer = restrictToRMS;



            VelviLor.Enforcers.Model.TechnicalLicensingInfo tech = null;

            bool tryAgain = true;

            bool error = false;

            bool hasAccessToRms = true;



            failureReason = ReadFailureReason.NoFailure;



            while (tryAgain && !error)

            {

                try
                {

                    // Preset so any exception from the helper calls below, other than those thrown
                    // here with their own reason, is reported as Unreachable.
                    failureReason = ReadFailureReason.Unreachable;



                    // On the first pass only, a positive SelectLicense in unrestricted mode fails
                    // at once with reason User, so handlers can choose a server before any
                    // contact. For example, with SelectLicense 2 the handler receives 2; if it
                    // doesn't cancel, the second pass contacts the chosen server.
                    if (Core.Base.Variables.RootParameters.SelectLicense > 0 && hasAccessToRms)

                    {



                        if (!restrictToRMS)

                        {

                            failureReason = ReadFailureReason.User;

                            throw new RmsReadFailureException(failureReason);

                        }



                    }



                    // Points the helper at LicenseServer on every pass, since a handler may have
                    // changed it on the previous one.
                    EnforcementHelper.SetContactServer(LicenseServer, -1);



                    if (!EnforcementHelper.IsKeyServerReachable())

                    {

                        failureReason = ReadFailureReason.Unreachable;

                        throw new RmsReadFailureException(failureReason);

                    }



                    tech = EnforcementHelper.GetTechnicalInfo();

                    // Technical info without a customer name counts as no usable license, reported
                    // as Alien.
                    if (tech == null || tech.CustomerName == null)

                    {

                        failureReason = ReadFailureReason.Alien;

                        throw new RmsReadFailureException(failureReason);

                    }



                    tryAgain = false;

                    error = false;

                    failureReason = ReadFailureReason.NoFailure;



                }

                catch (Exception)

                {

                    // In unrestricted mode, handlers receive the known server list, or an empty
                    // one when the lookup throws, plus the failure reason.
                    if (!restrictToRMS)

                    {

                        List<string> server_list = null;

                        try

                        {

                            server_list = EnforcementHelper.GetLicenseServerList();

                        }

                        catch

                        {

                            server_list = new List<string>();

                        }



                        // SelectLicense is passed only on the first failure; hasAccessToRms is
                        // false afterwards, so later events carry 0.
                        var args = new LicenseServerNotFoundEventArgs(server_list, restrictToRMS, (hasAccessToRms ? Core.Base.Variables.RootParameters.SelectLicense : 0), failureReason);

                        OnKeyServerNotFound(args);

                        // Cancel ends the loop with Aborted. Otherwise the selected server is
                        // tried next, with no limit on the number of rounds.
                        if (args.Cancel)

                        {

                            failureReason = ReadFailureReason.Aborted;

                            error = true;

                        }

                        else

                        {

                            LicenseServer = args.SelectedServer;

                            error = false;

                            tryAgain = true;

                        }

                    }

                    else

                    {

                        // Restricted reads stop here with the reason set in the try block.
                        error = true;

                        tryAgain = false;

                    }



                    hasAccessToRms = false;

                }

            }



            // Success needs the loop to have ended cleanly and technical info to be present;
            // anything else returns false without touching the stored state.
            if (!(tryAgain || error) && tech != null)

            {

                HasDebugMode = tech.HasDebugMode;

                SerialNumber = LicenseServer;

                FeatureInfoList result = new FeatureInfoList();

                Version = tech.HighestVersionAllowed;

                CustomerName = tech.CustomerName;



                // Every feature outside the "S4" category starts as invalid with
                // DateTime.MinValue, so features the helper doesn't mention stay unlicensed.
                foreach (Core.Base.Feature feature in Core.Base.Features.AllFeatures)

                {

                    if (!feature.Category.Contains("S4"))

                    {

                        result.Add(new FeatureInfo()

                        {

                            Feature = feature,

                            Version = Version,

                            IsValid = false,

                            ValidityDate = DateTime.MinValue

                        });

                    }

                }



                List<VelviLor.Enforcers.Model.FeatureInfo> licenses = null;



                // User-related reads ask only for these four features; other entries keep their
                // invalid defaults.
                if (userRelated)

                {

                    List<Core.Base.Feature> to_fetch = new List<Core.Base.Feature>()

                    {

                        Core.Base.Features.ProductionFeedback,

                        Core.Base.Features.ProductionWaCnc,

                        Core.Base.Features.ShippingManagement,

                        Core.Base.Features.SuppliesManagement

                    };



                    licenses = EnforcementHelper.GetFeatureFullDetails(to_fetch, true);

                }

                else

                {

                    licenses = EnforcementHelper.GetFeatureFullDetails("" /*all*/, "" /*empty*/, true);

                }



                foreach (var license in licenses)

                {

                    if (license.Feature != Core.Base.Features.NoFeature && !license.Feature.Category.Contains("S4"))

                    {

                        var featureInfo = result[license.Feature];

                        if (featureInfo != null)

                        {

                            // A feature is valid if any of its licenses is active. One license
                            // without an expiry makes the validity date null; otherwise the latest
                            // expiry is kept, and validity also requires HasExpired to be false.
                            featureInfo.IsValid = license.LicenseInfoList.Any(li => li.IsActive);

                            featureInfo.SeatCount = (int)license.SeatCount.Value;



                            if (license.LicenseInfoList.Any(li => li.Expiry.HasValue == false))

                            {

                                featureInfo.ValidityDate = null;

                            }

                            else

                            {

                                featureInfo.ValidityDate = license.LicenseInfoList.Max(li => li.Expiry.Value);

                                if (featureInfo.IsValid)

                                {

                                    featureInfo.IsValid = !EnforcementHelper.HasExpired(featureInfo.Feature);

                                }

                            }

                        }



                        // Only the four nesting features feed the aggregate entries; every other
                        // feature stops here.
                        if (license.Feature != Core.Base.Features.SectionNesting &&

                            license.Feature != Core.Base.Features.ManualSectionNesting &&

                            license.Feature != Core.Base.Features.SectionNestingLight &&

                            license.Feature != Core.Base.Features.PlateNesting)

                        {

                            continue;

                        }



                        // AnyNesting becomes valid once any of the four appears, even if that
                        // feature's own IsValid is false. Its date starts at MinValue, so the
                        // first merge takes the feature's date, later merges keep the later date,
                        // and a null on either side makes it null.
                        FeatureInfo all = result[Core.Base.Features.AnyNesting];

                        all.IsValid = true;



                        if (featureInfo.ValidityDate != null && all.ValidityDate != null)

                        {

                            all.ValidityDate = (all.ValidityDate > featureInfo.ValidityDate) ? all.ValidityDate : featureInfo.ValidityDate;

                        }

                        else

                        {

                            all.ValidityDate = null;

                        }



                        // PlateNesting feeds only AnyNesting; the three section kinds also feed
                        // AllSectionNesting.
                        if (license.Feature != Core.Base.Features.PlateNesting)

                        {

                            FeatureInfo anySection = result[Core.Base.Features.AllSectionNesting];

                            anySection.IsValid = true;



                            // A feature without expiry makes the section aggregate null; once
                            // null, the later-date branch never runs again, so it stays null.
                            if (featureInfo.ValidityDate == null)

                            {

                                anySection.ValidityDate = null;

                            }

                            else if (anySection.ValidityDate != null && featureInfo.ValidityDate != null)

                            {

                                anySection.ValidityDate = (anySection.ValidityDate > featureInfo.ValidityDate) ? anySection.ValidityDate : featureInfo.ValidityDate;

                            }

                        }

                    }

                }



                // Results are published only on success, so a failed read leaves earlier values
                // untouched.
                CompleteFeatureInfoList = result;

                ActiveModuleList = result.GetValidFeature();

                Initialized = true;

                return true;

            }



            return false;

        }

        /// <summary>
        /// Monitor thread to handle ref counting and unplug
        /// </summary>
        static void MonitorKeyPresence()
        {
            bool aborted = false;
            long timeLeft;

            do
            {
                // WaitOne returns true only when ReleaseAll sets the handle; a timeout returns
                // false and triggers a poll.
                aborted = m_MonitorWaitHandle.WaitOne(30000);
                if (aborted == false)
                {
                    try
                    {
                        lock (m_LocalLock)
                        {
                            List<VelviLor.Enforcers.Model.SessionInfo> infos = new List<VelviLor.Enforcers.Model.SessionInfo>();

                            foreach (LicenseLease lease in m_Leases)
                            {
                                VelviLor.Enforcers.Model.SessionInfo info = EnforcementHelper.GetSessionInfo(lease);
                                if (info != null)
                                {
                                    infos.Add(info);
                                    System.Diagnostics.Trace.WriteLine(info);
                                }
                            }

                            var resultErrorsOrDegradedState = infos.Where(si => si.lastErrorStatus > 0).Select(si => si.keyTimeLeftInSecs);

                            if (resultErrorsOrDegradedState.Count() > 0)
                            {
                                timeLeft = resultErrorsOrDegradedState.Min();

                                // Example: sessions in error with -45 and -10 seconds left give a
                                // minimum of -45, which throws; with -10 alone nothing is thrown
                                // and the count resets.
                                if (timeLeft < -30)
                                {
                                    throw new com.fenrotia.licensing.LicensingException(-1, string.Format("Key lost for more than {0} seconds",timeLeft));
                                }
                            }
                        }

                        m_RetryCount = 3;
                    }
                    catch (com.fenrotia.licensing.LicensingException e)
                    {
                        System.Diagnostics.Trace.WriteLine(e.Message);
                        // With a subscribed handler, failures raise events carrying 3, 2 and 1;
                        // the fourth finds the count at 0, marks the key unplugged and ends the
                        // loop after raising one more event with 0.
                        if (m_RetryCount <= 0)
                        {
                            aborted = true;
                            KeyUnplugged = true;
                        }
                        OnRenewFailed();
                    }
                }
            }
            while (aborted == false);
        }
        #endregion

        #region LicenseHelper interface methods

        /// <summary>
        /// These members pass straight through to the helper chosen in the static constructor.
        /// </summary>
        public static bool IsKeyServerReachable()
        {
            return EnforcementHelper.IsKeyServerReachable();
        }

        internal static VelviLor.Enforcers.Model.SessionInfo GetSessionInfo(LicenseLease handle)
        {
            return EnforcementHelper.GetSessionInfo(handle);
        }

        /// <summary>
        /// The name InitLicensing substitutes for a "local" server key.
        /// </summary>
        public static string LocalLS
        {
            get
            {
                return EnforcementHelper.LocalLS;
            }
        }

        public static List<string> GetLicenseServerList()
        {
            return EnforcementHelper.GetLicenseServerList();
        }
        #endregion

        /// <summary>
        /// Its only instance lives in m_StaticFinalizer, so the finalizer runs only when the
        /// runtime finalizes that instance. It then releases every lease and signals the monitor
        /// thread through ReleaseAll.
        /// </summary>
        private sealed class StaticFinalizer
        {
            ~StaticFinalizer()
            {
                System.Console.WriteLine("Execution terminating, releasing key lock");
                Manager.ReleaseAll();
            }
        }
    }
}
