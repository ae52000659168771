/*
 * Restores a nesting to cut, opens it for editing over the remote-control link and waits for the
 * remote process, folding each outcome into the owner's shared result flag and queuing successful
 * nestings in nestingToExport. NestingRestoreHelper runs only the restore and its error report.
 * PendingCall blocks its thread, polling every 500 ms, until its request id leaves
 * owner.pendingRequests or its timeout passes. The stock-plate classes each capture one value so
 * that a method can serve as a search predicate.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Solrozo.BaseUI.ErrorMessage;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.V413.R1.ImplementationSolrozoCam;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;

namespace Jalvavel.SolrozoCam.Wrapper.V413.R1.Implementation
{
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {

        #region Nesting

        private sealed partial class NestingEditState
        {
            /// <summary>
            /// restore to cut not all nestings but only nestings to edit and mark them for export on solrozo cam end
            /// </summary>
            internal void RunNestingRestore()
            {
                // Starts null and is passed by ref, so the restore may fill it; the same list then
                // goes on to EditSequencedNesting and RunProcessAndWait, so restore errors can
                // still be in it while editing.
                IErrorMessageList nestingErrorList = null;

                //if nesting is not restored to cut than restore to cut
                if (nesting.EntityType.Key == "Nesting")
                {
                    var actcutWorkShopManager = ActcutWorkshopManager.Create();
                    // Restore errors are joined one per line and raised as one error event, but
                    // nothing is thrown and the edit step below still runs.
                    owner.nestingManager.RestoreToCutNesting(nesting.DefaultValue, actcutWorkShopManager, ref nestingErrorList);
                    if (nestingErrorList != null && nestingErrorList.Count > 0)
                    {
                        var errorMessage =
                            string.Join(Environment.NewLine, nestingErrorList.Select(item => item.Message));
                        owner.owner.RaiseSolrozoCAMError(errorMessage);
                    }
                    // The entity is fetched again by refNesting, replacing the one held before the
                    // restore; if this lookup yields null, the edit step is skipped.
                    nesting = SolrozoCamHelper.ToContext(owner.owner.solrozoCamContext.Context).EntityManager.GetEntity(refNesting, "Nesting");
                }

                //edit now in solrozo cam
                if (nesting != null)
                {
                    var id = owner.owner.RemoteControlLink.EditSequencedNesting(nesting, ref nestingErrorList);
                    Log.WriteLog(LogEventType.Info, string.Format("SolrozoCam finished editing {0}", id), "", "");
                    // The &= keeps owner.result false once any nesting has failed, so a later
                    // success can't clear an earlier failure.
                    owner.result &= owner.owner.RunProcessAndWait(id, nestingErrorList, 0, null);
                    if (owner.result)
                    {
                        // Queued before the response lookup, so a missing response sets
                        // owner.result to false without taking refNesting back out of
                        // nestingToExport.
                        owner.nestingToExport.Add(refNesting);
                        if (!owner.owner.nestingResponses.TryGetValue(id, out IRemoteNestingResponse response))
                        {
                            owner.result = false;
                            return;
                        }
                        owner.owner.nestingResponses.Remove(id);
                    }
                }
            }
        }

        private sealed class DocViewerState
        {
            public SolrozoCamUI owner;
            public SolrozoCamNestingManager nestingManager;
        }

        private sealed class NestingRestoreHelper
        {
            public IEntity nesting;
            public DocViewerState owner;

            /// <summary>
            /// Same restore-to-cut and error report as RunNestingRestore, but the entity is neither
            /// reloaded nor opened for editing; entities whose type key isn't "Nesting" are left
            /// untouched.
            /// </summary>
            internal void RestoreNestingWithErrors()
            {
                IActcutWorkshopManager actcutWorkShopManager = null;
                IErrorMessageList nestingErrorList = null;

                //if nesting is not restored to cut than restore to cut
                if (nesting.EntityType.Key == "Nesting")
                {
                    actcutWorkShopManager = ActcutWorkshopManager.Create();
                    owner.nestingManager.RestoreToCutNesting(nesting.DefaultValue, actcutWorkShopManager, ref nestingErrorList);
                    if (nestingErrorList != null && nestingErrorList.Count > 0)
                    {
                        var errorMessage =
                            string.Join(Environment.NewLine, nestingErrorList.Select(item => item.Message));
                        owner.owner.RaiseSolrozoCAMError(errorMessage);
                    }
                }
            }
        }

        #endregion Nesting

        #region Private

        private sealed class PendingCall
        {
            public SolrozoCamUI owner;
            public IRemoteControlId id;
            public string processName;
            public int timeout;
            public bool result;

            internal void WaitForProcessStart()
            {
                // The loop below runs only while this entry is present, so the id must be
                // registered before polling starts.
                owner.pendingRequests.TryAdd(id, id);
                var processId = 0;
                Stopwatch sw = new Stopwatch();
                sw.Start();
                // With a process name, the first running process of that name supplies the id
                // reported as started; without one, the owner's remoteProcessId is reported if it
                // is nonzero.
                if (processName != null)
                {
                    var proc = Process.GetProcessesByName(processName).FirstOrDefault();
                    processId = proc != null ? proc.Id : 0;
                    if (processId != 0)
                    {
                        owner.RaiseSolrozoCAMStarted(processId);
                    }
                }
                else if (owner.remoteProcessId != 0)
                {
                    owner.RaiseSolrozoCAMStarted(owner.remoteProcessId);
                }
                var cancelled = false;

                while (owner.pendingRequests.TryGetValue(id, out _) && !cancelled)
                {

                    System.Threading.Thread.Sleep(500);

                    // timeout is in milliseconds and is checked after each sleep, so 0 or less
                    // waits with no limit, and a 1200 ms timeout ends the wait on the third pass,
                    // at about 1500 ms.
                    if (timeout > 0 && sw.Elapsed.TotalMilliseconds > timeout)
                        cancelled = true;

                    // Logs when the elapsed seconds lie within about half a second of a whole
                    // minute: at 120.3 s, 120.3 % 60 rounds to 0 and the log reads 2 min.
                    if (Math.Round(sw.Elapsed.TotalSeconds % 60) == 0)
                    {
                        Log.WriteLog(LogEventType.Info, string.Format("Waiting for SolrozoCam processing-end {0} min. ", Math.Round(sw.Elapsed.TotalSeconds / 60)), "", "");
                    }

                    if (processName != null)
                    {
                        // A process not yet found is searched for again on each pass, and
                        // RaiseSolrozoCAMStarted fires on the pass that first finds it.
                        if (processId == 0)
                        {
                            var proc = Process.GetProcessesByName(processName).FirstOrDefault();
                            processId = proc != null ? proc.Id : 0;
                            if (processId != 0)
                            {
                                owner.RaiseSolrozoCAMStarted(processId);
                            }
                        }
                    }

                }

                result = !cancelled;
            }
        }

        #endregion

        #region StockPlate

        private sealed class PlateOrdering
        {
            public List<StockPlate> orderedStockPlates;
            public Predicate<StockPlate> matchesStockPlate;

            /// <summary>
            /// True when no plate in orderedStockPlates has the same Id as dorrevikPlt, so an empty
            /// list makes every plate count as not ordered.
            /// </summary>
            internal bool IsNotInOrderedPlates(StockPlate dorrevikPlt)
            {
                var matcher = new StockPlateIdMatcher();
                matcher.dorrevikPlt = dorrevikPlt;
                return !orderedStockPlates.Any(matcher.HasSameId);
            }
        }

        private sealed class StockPlatePredicate
        {
            public Predicate<StockPlate> dorrevikCondition;

            internal bool Matches(StockPlate dorrevikPlt)
            {
                return dorrevikCondition.Invoke(dorrevikPlt);
            }
        }

        private sealed class StockPlateIdMatcher
        {
            public StockPlate dorrevikPlt;

            internal bool HasSameId(StockPlate o)
            {
                return o.Id == dorrevikPlt.Id;
            }
        }

        private sealed class PartReference
        {
            public string referenceValue;

            /// <summary>
            /// Compares the Id's string form with referenceValue by exact ordinal equality, so
            /// "042" or " 42" doesn't match a plate whose Id prints as 42.
            /// </summary>
            internal bool HasReferenceId(StockPlate plate)
            {
                return plate.Id.ToString() == referenceValue;
            }
        }

        #endregion StockPlate
    }
}
