/*
 * Keeps one shared DorviLiaRemoting helper for the application, started from DorviLia.Remoting.exe
 * in the executable folder and polled until its context reports a model name and readiness.
 * TestCnxString and Backup parse a serialized connection string into the shared config dictionary,
 * and the helper reads that dictionary and the stored initial project when it is first built. So
 * the shared helper uses the settings from whichever parse ran last before its creation. Messages
 * the helper raises during login or backup are passed on to subscribers of ProcessError.
 */
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.DorviLia.Loader;
using ValvoNia.Base;
using Enums = ValvoNia.Base.Enums;
using System;
using System.Collections.Generic;
using System.IO;
using SolrozoBase = Jalvavel.Solrozo.Base;

namespace Jalvavel.Solrozo.DorviLia
{
    public static class DorviLiaBase
    {
        /// <summary>
        /// Becomes true once the shared helper has been built and reported alive. It is only read
        /// and set under DorviLiaRemotingSync and never reset, so the helper is created once per
        /// process.
        /// </summary>
        private static bool bSwitch = false;

        private static readonly object DorviLiaRemotingSync = new object();

        /// <summary>
        /// Stays null until the DorviLiaRemoting getter first runs. After that it holds the single
        /// shared helper.
        /// </summary>
        private static Lazy<DorviLiaRemoting> DorviLiaRemotingLocked;

        private const string sConstDLLFolder = "SelbeRel";

        /// <summary>
        /// Filled only while still empty, so the first InitProj value seen is the one the shared
        /// helper is built with, even if later configs carry a different one.
        /// </summary>
        private static String _initialProject = string.Empty;

        private static Dictionary<string, string> config;

        private static SolrozoBase.Interfaces.Error SolrozoErrorEvent;
        public static event SolrozoBase.Interfaces.Error ProcessError
        {
            // Lock-free subscribe: it combines the handler with a snapshot of the field and swaps
            // the result in only if the field still equals that snapshot. Otherwise it retries
            // with the newer value, so concurrent subscribers are not lost.
            add
            {
                SolrozoBase.Interfaces.Error error;
                SolrozoBase.Interfaces.Error sEErrorEvent = SolrozoErrorEvent;
                do
                {
                    error = sEErrorEvent;
                    var value2 = (SolrozoBase.Interfaces.Error)Delegate.Combine(error, value);
                    sEErrorEvent = System.Threading.Interlocked.CompareExchange(ref SolrozoErrorEvent, value2, error);
                }
                while ((object)sEErrorEvent != error);
            }
            // Same compare-and-swap retry loop as add, using Delegate.Remove instead of Combine.
            remove
            {
                SolrozoBase.Interfaces.Error error; SolrozoBase.Interfaces.Error sEErrorEvent = SolrozoErrorEvent;
                do
                {
                    error = sEErrorEvent;
                    var value2 = (SolrozoBase.Interfaces.Error)Delegate.Remove(error, value);
                    sEErrorEvent = System.Threading.Interlocked.CompareExchange(ref SolrozoErrorEvent, value2, error);
                }
                while ((object)sEErrorEvent != error);
            }
        }

        public static DorviLiaRemoting DorviLiaRemoting
        {
            get
            {
                // The flag is set only after the helper reports ready; until then callers wait on
                // the lock while one builds the Lazy. It uses whatever config and
                // initial project the last TestCnxString or Backup stored.
                lock (DorviLiaRemotingSync)
                if (!bSwitch)
                {
                    Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Debug), "S05c002", "", "");
                    string path = Path.Combine(Variables.ExecutableFolder, "DorviLia.Remoting.exe");
                    DorviLiaRemotingLocked = new Lazy<DorviLiaRemoting>(() => new DorviLiaRemoting(path, config, _initialProject));
                    // Reading Value builds the helper, and the loop then polls every 300 ms with
                    // no upper bound. Other threads reading the property stay blocked on the lock
                    // until IsAlive reports true.
                    while (!IsAlive(DorviLiaRemotingLocked.Value))
                    {
                        System.Threading.Thread.Sleep(300);
                    }
                    bSwitch = true;
                    Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Debug), "S05c003", "", "");
                }
                // Later calls skip the block and return the same cached instance.
                return DorviLiaRemotingLocked.Value;
            }
        }

        /// <summary>
        /// Counts the helper as alive when its Context has a non-null ModelName and IsReady is
        /// true. A thrown exception whose inner exception is an ArgumentException also counts as
        /// alive, after its message and any nested message are logged. All other exceptions mean
        /// not ready, so callers keep polling.
        /// </summary>
        private static bool IsAlive(DorviLiaRemoting camRemoting)
        {
            bool flag = default;
            Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Debug), "S05c004", "", "");
            try
            {
                flag = (camRemoting.Context?.ModelName != null && camRemoting.Context?.IsReady == true);
            }
            catch (Exception ex2)
            {
                Log.WriteLog(ex2, "", "", false);
                if (ex2.InnerException == null)
                {
                    flag = false;
                }
                else if (ex2.InnerException is NullReferenceException || ex2.InnerException.Source == "mscorlib")
                {
                    Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Error), $"S05c005", "", "");
                    flag = false;
                }
                else if (ex2.InnerException is ArgumentException)
                {
                    Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Error), $"S05c006" + ex2.InnerException.Message, "", "");
                    if (ex2.InnerException.InnerException != null)
                    {
                        Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Error), $"S05c006" + ex2.InnerException.InnerException.Message, "", "");
                    }
                    flag = true;
                }
                else
                {
                    flag = false;
                }
            }
            return flag;
        }

        internal static DorviLiaRemoting TestCnxString(string cnxConfig, bool forceUpdate, bool checkCustomFields)
        {
            // Logs at most the first 15 characters of the settings. For example, a 40-character
            // string logs 15 characters followed by "...". A null cnxConfig throws here.
            Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Debug), "S05c008" + cnxConfig.Substring(0, Math.Min(15, cnxConfig.Length)) + "...", "", "");
            DorviLiaRemoting camRemoting;
            // The loop body always leaves on its first pass, by return or break.
            while (true)
            {
                Dictionary<string, string> dictionary = new Dictionary<string, string>();
                config = dictionary;
                SolrozoHelper.Deserialize(cnxConfig, dictionary, false);
                if (config == null)
                {
                    return (DorviLiaRemoting)null;
                }
                string text = Path.Combine(Variables.ExecutableFolder, "DorviLia.Remoting.exe");
                string initialProject = "";
                if (config.ContainsKey("InitProj"))
                {
                    // The forced helper below uses this call's InitProj value, while the shared
                    // helper keeps only the first one stored.
                    initialProject = config["InitProj"];
                    if (string.IsNullOrEmpty(_initialProject))
                    {
                        _initialProject = initialProject;
                    }
                }
                if (forceUpdate)
                {
                    // With forceUpdate, a separate helper is built and awaited. The shared
                    // instance and its flag are left untouched, and the caller receives the new
                    // helper.
                    DorviLiaRemoting remoting = new DorviLiaRemoting(text, config, initialProject);
                    while (!IsAlive(remoting))
                    {
                        System.Threading.Thread.Sleep(300);
                    }
                    camRemoting = remoting;
                }
                else
                {
                    camRemoting = DorviLiaRemoting;
                }
                string password = string.Empty;
                if (config.ContainsKey("Password"))
                {
                    password = config["Password"];
                }
                if (forceUpdate)
                {
                    // A forced login runs with true as the second argument, no error forwarding
                    // and no logged result.
                    camRemoting.DoLogin(password, true);
                    break;
                }
                // The handler is attached only around the login so that helper errors reach
                // ProcessError subscribers. Removing it afterwards keeps repeated calls from
                // stacking handlers on the shared helper.
                camRemoting.DorviLiaError += ProcessDorviLiaError;
                bool flag = camRemoting.DoLogin(password, false);
                camRemoting.DorviLiaError -= ProcessDorviLiaError;
                Log.WriteLog((Enums.LogEventType)((int)Enums.LogEventType.Debug), "S05c007" + (flag ? "Success" : "Failure"), "", "");
                break;
            }
            return camRemoting;
        }

        internal static void ProcessDorviLiaError(string message)
        {
            // The delegate is copied to a local first, so a concurrent unsubscribe cannot clear it
            // between the null check and the call. With no subscribers, the message is dropped.
            SolrozoBase.Interfaces.Error solrozoErrorEvent = SolrozoErrorEvent;
            if (solrozoErrorEvent == null)
            {
                return;
            }
            solrozoErrorEvent(message);
        }

        internal static bool ForceReconnection()
        {
            // Reading the property creates the shared helper and waits for it if it does not exist
            // yet.
            return DorviLiaRemoting.ForceReconnect();
        }

        /// <summary>
        /// Returns false when login fails. Otherwise it returns the helper's own Backup result,
        /// with the helper's DorviLiaEvent messages forwarded to ProcessError for the duration of
        /// the backup.
        /// </summary>
        internal static bool Backup(string cnxConfig, string fileName, string comment, bool minimalBackup, HashSet<int> nestingBonList)
        {
            Dictionary<string, string> dictionary = new Dictionary<string, string>();
            config = dictionary;
            SolrozoHelper.Deserialize(cnxConfig, dictionary, false);
            // Unlike TestCnxString, this fills _initialProject only when it is empty and the key
            // is present. No local value is kept.
            if (string.IsNullOrEmpty(_initialProject) && config.ContainsKey("InitProj"))
            {
                _initialProject = config["InitProj"];
            }
            // Reading the property may start the helper and wait for it using the settings
            // parsed above.
            DorviLiaRemoting camRemoting = DorviLiaRemoting;
            string password = string.Empty;
            if (config.ContainsKey("Password"))
            {
                password = config["Password"];
            }
            if (DorviLiaRemotingLocked != null)
            {
                if (camRemoting.DoLogin(password, true))
                {
                    camRemoting.DorviLiaEvent += ProcessDorviLiaError;
                    bool result = camRemoting.Backup(fileName, comment, minimalBackup, nestingBonList);
                    camRemoting.DorviLiaEvent -= ProcessDorviLiaError;
                    return result;
                }
            }
            return false;
        }
    }
}
