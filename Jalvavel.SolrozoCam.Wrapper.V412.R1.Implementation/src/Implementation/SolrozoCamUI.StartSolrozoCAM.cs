/*
 * Drives the external CAM through a remote-control interface and waits for its replies by polling
 * shared dictionaries. StartSolrozoCAM puts an id into _dictionaryResponseNestingId and sleeps
 * until that entry disappears, raising a started event once a process id is known. Export opens
 * each requested nesting for editing, waits through WaitProcess, then takes and removes the
 * matching reply from _dictionaryResponsesNesting. SolrozoCamUtil resolves and caches a model name
 * on first read, and SolrozoCamUser looks up one user by exact name and exposes it.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Solrozo.BaseUI.ErrorMessage;
using Actcut.ActcutRemoteControl;
using Actcut.ActcutModelManager;
using Actcut.TubeModelManager;
using Actcut.ResourceManager;
using Actcut.CommonModelManager;
using Actcut.SolidIdentifierManager;
using System.Diagnostics;
using Jalvavel.SolrozoCam.Wrapper.V412.R1.Drafter;
using System.Windows.Forms;

namespace Jalvavel.SolrozoCam.Wrapper.V412.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {

        /// <summary>
        /// Registers the id in _dictionaryResponseNestingId and blocks while it stays there; returns false on timeout or on
        /// any exception thrown while waiting.
        /// </summary>
        private bool StartSolrozoCAM(Actcut.ActcutRemoteControl.IRemoteControlId id, string processName, int timeout)
        {
            // Only the lambda sets this, so it stays false if the lambda throws before its last
            // line.
            bool result = false;

            Action waitForSolrozoCam = () =>
            {
                Stopwatch sw;
                int solrozoId;
                bool isTimedOut;

                // An id that is already present is not an error: the existing entry stays and the
                // wait goes on.
                _dictionaryResponseNestingId.TryAdd(id, id);

                sw = new Stopwatch();
                sw.Start();
                // Zero means no process found yet, which keeps the lookup inside the loop running.
                solrozoId = 0;

                // With a process name, the id comes from the first running process of that name;
                // without one, processId is reported only when it is nonzero.
                if (processName != null)
                {
                    Process solrozoProcess = Process.GetProcessesByName(processName).FirstOrDefault();
                    solrozoId = solrozoProcess != null ? solrozoProcess.Id : 0;
                    if (solrozoId != 0)
                        RaiseSolrozoCAMStarted(solrozoId);
                }
                else if (processId != 0)
                {
                    RaiseSolrozoCAMStarted(processId);
                }

                isTimedOut = false;
                // The loop ends only when the id leaves _dictionaryResponseNestingId or the timeout passes; some other code
                // must remove the id.
                while (_dictionaryResponseNestingId.TryGetValue(id, out IRemoteControlId runningId) && !isTimedOut)
                {
                    System.Threading.Thread.Sleep(500);

                    // A timeout of zero or less never ends the wait. The check runs after each 500
                    // ms sleep, so the real wait rounds up: with a timeout of 1200, checks fall
                    // near 500, 1000 and 1500 ms, and the loop ends after the third.
                    if (timeout > 0 && sw.Elapsed.TotalMilliseconds > timeout)
                        isTimedOut = true;

                    // Logs when the remainder past a whole minute rounds to zero. For example,
                    // 120.4 s gives remainder 0.4, which rounds to 0, so it logs "Waiting for 2
                    // minutes".
                    if (Math.Round(sw.Elapsed.TotalSeconds % 60) == 0.0)
                        Log.WriteLog(LogEventType.Debug, string.Format("Waiting for {0} minutes ...", Math.Round(sw.Elapsed.TotalSeconds / 60)));

                    // The lookup repeats until a process appears, so the started event fires at
                    // most once on this path.
                    if (processName != null && solrozoId == 0)
                    {
                        Process solrozoProcess = Process.GetProcessesByName(processName).FirstOrDefault();
                        solrozoId = solrozoProcess != null ? solrozoProcess.Id : 0;
                        if (solrozoId != 0)
                            RaiseSolrozoCAMStarted(solrozoId);
                    }
                }

                // If the id leaves the dictionary during the same sleep in which the timeout
                // passes, the result is still false.
                result = !isTimedOut;
            };

            // Any exception from the process lookup, logging or event handlers becomes a false
            // return.
            try
            {
                waitForSolrozoCam();
            }
            catch
            {
                return false;
            }

            return result;
        }

        #region ISolrozoCamUI

        public virtual bool Export(string destinationPath, params long[] artworkNestingIds)
        {
            // Stays true for an empty id list. Once any nesting fails, it stays false, but the
            // remaining ids are still processed.
            bool result = true;
            var nestingToExport = new List<long>();
            var nestingManager = new SolrozoCamNestingManager((SolrozoCamContext)this.SolrozoCamContext);

            foreach (long refNesting in artworkNestingIds)
            {
                // Each id is first looked up as a machine nesting.
                var nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "MachineNesting");

                Action exportNesting = () =>
                {
                    IErrorMessageList pn = null;

                    // A machine nesting is restored to cut form and then fetched again by the same
                    // id as a sequenced nesting. If that lookup returns null, the id is skipped
                    // and the result is left unchanged.
                    if (nesting != null && nesting.EntityType.Key == "MachineNesting")
                    {
                        IActcutWorkshopManager workshopManager = ActcutWorkshopManager.Create();
                        nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref pn);

                        // Errors are raised as one newline-joined message and do not stop the
                        // export.
                        if (pn != null && pn.Count > 0)
                            RaiseSolrozoCAMError(string.Join(Environment.NewLine, pn.Select(item => item.Message)));

                        nesting = SolrozoCamHelper.ToContext(_solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "SequencedNesting");
                    }

                    if (nesting != null)
                    {
                        IRemoteControlId id = _activeInterface.EditSequencedNesting(nesting, ref pn);

                        Log.WriteLog(LogEventType.Debug, string.Format("Edit sequenced nesting {0}", id));
                        result &= WaitProcess(id, pn, 0, null);

                        // Because result accumulates, after an earlier failure later nestings are
                        // still edited, but they are neither added nor have their replies removed.
                        if (result)
                        {
                            nestingToExport.Add(refNesting);
                            if (!_dictionaryResponsesNesting.TryGetValue(id, out IRemoteNestingResponse remoteNestingResponse))
                            {
                                result = false;
                                // Returns only from this lambda; the loop continues with the next
                                // id.
                                return;
                            }
                            _dictionaryResponsesNesting.Remove(id);
                        }
                    }
                };

                exportNesting();
            }
            return result;
        }

        #endregion
    }

    public class SolrozoCamUtil : SolrozoCamBase, ISolrozoCamUtil
    {
        public Version Version => SolrozoVersion.SolrozoVersioning.Version;
        private string _modelName = "";
        public string ModelName
        {
            get
            {
                // A null or empty name triggers the lookup, so setting "" makes the next read
                // resolve it again.
                if (String.IsNullOrEmpty(_modelName))
                    _modelName = SolrozoPathHelper.GetSolrozoModelName();
                return _modelName;
            }
            set
            {
                _modelName = value;
            }
        }
        public SolrozoCamUtil() { }
        /// <summary>
        /// A call with no arguments binds to the parameterless constructor; passing "" also leaves
        /// the name to be looked up lazily.
        /// </summary>
        public SolrozoCamUtil(string modelName = "") : this()
        {
            _modelName = modelName;
        }
    }

    public class SolrozoCamUser : SolrozoCamBase, ISolrozoCamUser
    {
        private Wpm.Implement.Manager.IUser _user;

        /// <summary>
        /// Reads -1 until FindUser has found a user.
        /// </summary>
        public long Id => this?._user?.Id ?? -1;
        public string UserName => this?._user?.Name;

        /// <summary>
        /// Builds a new wrapper on every read, even when no user is set.
        /// </summary>
        public InterfaceSolrozoCam.IUser User => new ImplementationSolrozoCam.User(this._user);

        public SolrozoCamUser() : base()
        {
        }

        public SolrozoCamUser(string modelName) : this()
        {
        }

        public bool FindUser(ISolrozoCamContext solrozoCamContext, string userName)
        {
            // A blank name returns false without clearing a user found by an earlier call.
            if (string.IsNullOrWhiteSpace(userName))
                return false;

            try
            {
                var userList = new Wpm.Implement.Manager.UserList(SolrozoCamHelper.ToContext(solrozoCamContext.Context));
                // Loads every user and then filters in memory; the match is exact and
                // case-sensitive, and the first of any duplicates wins.
                userList.Fill();
                this._user = userList.Where(user => user.Name == userName).FirstOrDefault();
            }
            catch
            {
                RaiseSolrozoCAMError("Error finding the users.");
            }
            // After an exception, this reports whatever user was held before the call.
            return (this._user != null);
        }
    }
}
