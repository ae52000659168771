/*
 * Part of SolrozoCamUI that raises error, close and start events, restores a nesting to the cut
 * state, waits on a remote-control process and filters stock plates. StartSolidIdentifierProcess
 * and WaitForExitSolidIdentifierProcess both register RemoteControlId in remoteIdList. The wait
 * loop then polls every 500 ms until that entry is gone or the timeout passes, and it raises
 * OnSolrozoCamStarted once a process id is known. RemoveUnavailableStockPlates finds a condition
 * property for the file version or the nesting and drops the plates that match it.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Threading;
using Actcut.ActcutRemoteControl;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManagerUI;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;
using ActcutModelManager = Actcut.ActcutModelManager;
using SolrozoBase = ValvoNia.Base;
using SolrozoCamWrapperInterface = Jalvavel.SolrozoCam.Wrapper.InterfaceSolrozoCam;

namespace Jalvavel.SolrozoCam.Wrapper.V411.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, Interface.ISolrozoCamUI
    {
        #region RaiseEvent

        /// <summary>
        /// With no subscribers, the null-conditional invoke in each Raise method does nothing.
        /// </summary>
        public event SolrozoCamErrorEventHandler OnSolrozoCamError;
        public event SolrozoCamCloseEventHandler OnSolrozoCamClose;
        public event SolrozoCamStartedEventHandler OnSolrozoCamStarted;

        /// <summary>
        /// Compared with the nesting's EntityType.Key in RestoreToCutNesting, and built by joining
        /// five Green constants.
        /// </summary>
        const string NestingModelTypeKey = Green.vj + Green.vk + Green.vl + Green.vm + Green.vn;
        #endregion

        public void RaiseSolrozoCAMError(string message)
        {
            OnSolrozoCamError?.Invoke(this, new SolrozoCamErrorEventArgs(message));
        }

        public void RaiseSolrozoCAMClose(bool isCloseing)
        {
            OnSolrozoCamClose?.Invoke(this, new SolrozoCamCloseEventArgs(isCloseing));
        }
        
        public void RaiseSolrozoCAMStarted(int pid)
        {
            OnSolrozoCamStarted?.Invoke(this, new SolrozoCamStartedEventArgs(pid));
        }

        /// <summary>
        /// Does nothing when the nesting's type key differs; errors from the restore are reported
        /// through OnSolrozoCamError rather than thrown. A non-numeric modelId makes Convert.ToInt32
        /// throw.
        /// </summary>
        public void RestoreToCutNesting(string modelId)
        {
            ActcutModelManager.IActcutWorkshopManager workshopManager;
            IErrorMessageList errorMessages = null;

            // The first argument is fixed at 1. A second workshop manager is created below for the
            // restore itself.
            var nesting = ActcutModelManager.ActcutWorkshopManager.Create()
                                            .NestingManager
                                            .NestingGetFromModel(1, Convert.ToInt32(modelId));

            if (nesting.EntityType.Key == NestingModelTypeKey)
            {
                workshopManager = ActcutModelManager.ActcutWorkshopManager.Create();

                nestingManager.RestoreToCutNesting(nesting.DefaultValue, workshopManager, ref errorMessages);

                if (errorMessages != null && errorMessages.Count > 0)
                {
                    // All messages go out in one event, so errors "A" and "B" reach subscribers as
                    // one message with "A" and "B" on separate lines.
                    var message = string.Join(Environment.NewLine, errorMessages.Select(item => item.Message));
                    RaiseSolrozoCAMError(message);
                }
            }

        }

        /// <summary>
        /// TryAdd leaves an existing entry unchanged. The id reported is that of the first running
        /// process with the given name, or the pId field when the name is null or empty. No event
        /// is raised for id zero, for example when no such process is running.
        /// </summary>
        public void StartSolidIdentifierProcess(string processName)
        {
            Process processById = null;

            remoteIdList.TryAdd(RemoteControlId, RemoteControlId);

            if (!string.IsNullOrEmpty(processName))
            {
                processById = Process.GetProcessesByName(processName).FirstOrDefault();

                Int32 processId = processById == null ? 0 : processById.Id;

                if (processId != 0)
                    RaiseSolrozoCAMStarted(processId);
            }
            else
            {
                if (pId != 0)
                    RaiseSolrozoCAMStarted(pId);
            }
        }

        /// <summary>
        /// Returns true when the RemoteControlId entry leaves remoteIdList and false when the
        /// timeout in milliseconds passes first; zero or less waits with no limit. The check
        /// follows each 500 ms sleep, so a timeout of 1200 ends after about 1.5 s.
        /// </summary>
        public bool WaitForExitSolidIdentifierProcess(string processName, Int32 timeout = 0)
        {          
            Stopwatch stopwatch = null;
            Process processById = null;
            Int32 pid = 0;

            remoteIdList.TryAdd(RemoteControlId, RemoteControlId);

            stopwatch = new Stopwatch();
            stopwatch.Start();

            if (processName != null)
            {
                processById = Process.GetProcessesByName(processName).FirstOrDefault();

                pid = processById == null ? 0 : processById.Id;

                if (pid != 0)
                    RaiseSolrozoCAMStarted(pid);
            }else
            {
                if (pId != 0)
                    RaiseSolrozoCAMStarted(pId);
            }

            Boolean isTimeout = false;

            while (remoteIdList.TryGetValue(RemoteControlId, out _) && !isTimeout)
            {
                Thread.Sleep(500);

                if (timeout > 0)
                {
                    if (stopwatch.Elapsed.TotalMilliseconds > timeout)
                        isTimeout = true;
                }

                // Logs when the elapsed seconds modulo 60 round to zero. At 120.3 s the remainder
                // 0.3 rounds to 0, and the message reads 2 m.
                if (Math.Round(stopwatch.Elapsed.TotalSeconds % 60) == 0)
                    Log.WriteLog(LogEventType.Information, string.Format("WaitForRemoteControlSolidIdentity is Working : {0} m", Math.Round(stopwatch.Elapsed.TotalSeconds / 60)));

                // If no named process was found before the loop, the search repeats on each tick,
                // and the event is raised once when a process turns up.
                if (processName != null)
                {
                    if (pid == 0)
                    {
                        processById = Process.GetProcessesByName(processName).FirstOrDefault();
                        
                        pid = processById == null ? 0 : processById.Id;

                        if (pid != 0)
                            RaiseSolrozoCAMStarted(pid);
                    }
                }
            }

            return !isTimeout;
        }

        /// <summary>
        /// Uses the file version's condition property first and falls back to the nesting's. A null
        /// nestingModelId is looked up as 0, and the result is null when neither has a property of
        /// componentConditionType.
        /// </summary>
        private IEntity GetStockPlateCondition(Guid versionId, int? nestingModelId)
        {
            return fileVersionManager.FileVersionPropertyGetAllFromFileVersionId(versionId).FirstOrDefault(c => c.Type == componentConditionType) 
                ?? nestingManager.NestingPropertyGetAllFromNestingId(nestingModelId.GetValueOrDefault()).FirstOrDefault(c => c.Type == componentConditionType);
        }

        /// <summary>
        /// The thickness parse runs inside the predicate, so a non-numeric value throws when a
        /// plate is tested, not here.
        /// </summary>
        private Func<StockPlate, bool> GetStockPlateFilter(IEntity filterProperty)
        {
            switch (filterProperty.EntityType.Name)
            {
                case Green.bh: return plate => plate.Material.Code == filterProperty.DefaultValue;
                case Green.bj: return plate => plate.Thickness == Convert.ToDouble(filterProperty.DefaultValue);
                case Green.bi: return plate => plate.Id.ToString() == filterProperty.DefaultValue;
                default: throw new NotSupportedException(Environment.NewLine + Format(Green.ap, Green.bg, Green.bh, Green.bi));
            }
        }

        private List<StockPlate> FilterStockPlate(ISolidIdentifierData provider, List<StockPlate> stockPlates)
        {
            // A plate is dropped when any scrap entry shares its Id.
            if (provider.UsableScrapOfStockPlates.Any())
            {
                var orderedStockPlates = provider.UsableScrapOfStockPlates.OrderByDescending(plt => plt.Thickness)
                                                    .ThenByDescending(plt => plt.Length)
                                                    .ThenByDescending(plt => plt.Width)
                                                    .ToList();

                // orderedStockPlates holds the usable scrap plates, so this filter excludes
                // only those plates.
                return stockPlates.Where(dorrevikPlt => !orderedStockPlates.Any(o => o.Id == dorrevikPlt.Id)).ToList();
            }
            // With no usable scrap, the caller gets the same list instance back rather than a new
            // list.
            return stockPlates;
        }

        public List<StockPlate> RemoveUnavailableStockPlates(List<StockPlate> stockPlates, Guid versionId, int nestingModelId)
        {
            // The predicate is rebuilt for every plate. An unsupported type name therefore throws
            // on the first plate, and an empty list returns empty without throwing.
            var stockPlateCondition = GetStockPlateCondition(versionId, nestingModelId);

            // Keeps plates that do not match the condition. If no condition is found, all plates
            // are kept.
            return stockPlates.Where(dorrevikPlt => stockPlateCondition == null || GetStockPlateFilter(stockPlateCondition).Invoke(dorrevikPlt) == false).ToList();
        }

        /// <summary>
        /// Starts the remote control process through openProcessManager, then registers
        /// RemoteControlId and reports a process id.
        /// </summary>
        public void StartRemoteControlProcessWithProcessName(Int32 timeout = 0, string processName = null)
        {
            openProcessManager.StartRemoteControlProcess();

            StartSolidIdentifierProcess(processName);
        }

        /// <summary>
        /// The arguments are handed over in the callee's order, name first.
        /// </summary>
        public bool WaitForComplateRemoteControlProcess(Int32 timeout = 0, string processName = null)
        {
            return WaitForExitSolidIdentifierProcess(processName, timeout);
        }
    }
}
