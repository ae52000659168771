/*
 * Sends nestings to an external CAM for editing through a remote-control client and blocks until
 * each request is answered. EditSequencedNesting loads one nesting entity, first restoring tube
 * work plans to a cut nesting, sends it for editing and waits through
 * WaitForRemoteControlResponse, which polls the ro collection every 500 ms. ExportAllNestings
 * first restores nestings on existing material from cut results, then sends each new-sheet nesting
 * for editing and disposes its entity, then sends every id in the nestingToExport field through
 * EditSequencedNesting before the base export runs. Pending requests are tracked in ro, and
 * EditSequencedNesting also expects a reply in rp under the same id.
 */
using Actcut.ActcutModelManager;
using Actcut.ActcutRemoteControl;
using Actcut.NestingManager;
using Actcut.ResourceManager;
using Actcut.ResourceModel;
using Actcut.SolidIdentifierManager;
using Actcut.TubeModelManager;
using Actcut.TubeNestingManager;
using Jalvavel.Solrozo.Base.Model;
using Jalvavel.SolrozoCam.Wrapper.Interface;
using static Jalvavel.SolrozoCam.Wrapper.V410.R1.Drafter.SolrozoCamDrafter;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Runtime.InteropServices;
using System.Threading;
using System.Xml.Linq;
using Wpm.Schema.Kernel;
using SpEntities = Jalvavel.Solrozo.Base.Model;
using Jalvavel.Solrozo.Base;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Wpm.Implement.Manager;
using System.Windows.Forms;
using Solrozo.BaseUI;
using Solrozo.BaseUI.ErrorMessage;
using Wpm.Implement.ComponentEditor;

namespace Jalvavel.SolrozoCam.Wrapper.V410.R1.Implementation
{
    /// <summary>
    /// SolrozoCamUI
    /// </summary>
    public partial class SolrozoCamUI : SolrozoCamBase, ISolrozoCamUI
    {
        /// <summary>
        /// EditSequencedNesting 
        /// </summary>
        protected override bool EditSequencedNesting(long refNesting)
        {
            // Starts true and turns false only when the wait fails or rp holds no reply; an
            // ignored turret exception returns whatever value it has reached by then.
            var result = true;
            var nestingToExport = new List<long>();
            try
            {
                var nesting = this.rm.Context.EntityManager.GetEntity(refNesting, SolrozoCamConstants.RESOURCE_MANAGER_SEQUENCED_MAIN);

                IErrorMessageList errors = null;

                // For tube work plans the nesting is restored to a cut nesting and then reloaded
                // from the cutting-nesting resource, so the entity sent for editing below is the
                // restored one rather than the sequenced entry.
                if (nesting.EntityType.Key == SolrozoCamConstants.ENTITY_TYPE_TUBE_WORK_PLAN)
                {
                    var nestingManager = new SolrozoCamNestingManager(this.rm.Context);

                    var ars = ActcutWorkshopManager.Create();

                    nestingManager.RestoreToCutNesting(nesting.DefaultValue, ars, ref errors);

                    // Restore errors are joined one per line and raised as a single message.
                    if (errors != null && errors.Count > 0)
                    {
                        var errorMessage = string.Join(Environment.NewLine, errors.Select(item => item.Message));
                        this.RaiseSolrozoCAMError(errorMessage);
                    }

                    nesting = SolrozoCamHelper.ToContext(this.rm.Context).EntityManager.GetEntity(refNesting, SolrozoCamConstants.RESOURCE_MANAGER_CUTTINGNESTING_N);
                }

                // Skipped when the lookup gave null, in which case true is returned.
                if (nesting != null)
                {
                    var remoteControlId = this.adt.EditSequencedNesting(nesting, ref errors);

                    Log.WriteLog(LogEventType.General, $"ARSC_EditNesting: {remoteControlId}", "", "");

                    if (result)
                    {
                        // Called with no timeout and no process name, so it returns only once the
                        // id has left ro; its result is ANDed into result.
                        result &= this.WaitForRemoteControlResponse(remoteControlId, errors);

                        nestingToExport.Add(refNesting);

                        // A reply must also be in rp under the same id: without one the method
                        // returns false at once, and when present the entry is removed so it is
                        // consumed only once.
                        if (!this.rp.TryGetValue(remoteControlId, out _))
                        {
                            result = false;
                            return result;
                        }
                        this.rp.Remove(remoteControlId);
                    }
                }
            }
            catch (Exception exception)
            {
                // Only exceptions whose message contains this text are swallowed and the current
                // result returned; every other exception is rethrown with its original stack.
                if (!exception.Message.Contains("No validTurret found"))
                {
                    throw;
                }
            }

            return result;
        }

        /// <summary>
        /// Export All Nestings
        /// </summary>
        protected override void ExportAllNestings<T>()
        {
            var nestingManager = new SolrozoCamNestingManager(this.rm.Context);

            //New Solid Nestings: Restore from Cut results
            foreach (var format in this.rm.Context.EntityManager.SelectedSheetFormats)
            {
                var formatId = SolrozoCamFunctions.GetFormatId(format);

                // First pass: plain nestings or tooling layouts on this format that are not scrap
                // and whose material is not new.
                var nestings = this.rm.NestingManager.GetNestings(item => (item.IsOnlyNesting || item.IsToolingLayOut) && item.Stock.Material.Id == formatId
                && !item.IsScrap && !item.Stock.Material.Id.IsNew());

                foreach (var nestingId in nestings)
                {
                    // First throws if no cutting-nesting entity has a DefaultValue equal to the
                    // nesting id's string form.
                    var nesting = this.rm.Context.EntityManager.GetEntitiesByKey("EKT_CUTTINGNESTING").First(item => item.DefaultValue.Equals(nestingId.ToString()));
                    IErrorMessageList errors = null;

                    // The "is var" pattern always matches, so each nesting gets its own new
                    // workshop manager for the restore.
                    if (Actcut.ActcutModelManager.ActcutWorkshopManager.Create() is var ars)
                    {
                        nestingManager.RestoreToCutNesting(nesting.DefaultValue, ars, ref errors);

                        if (errors != null && errors.Count > 0)
                        {
                            var errorMessage = string.Join(Environment.NewLine, errors.Select(item => item.Message));
                            this.RaiseSolrozoCAMError(errorMessage);
                        }
                    }

                }
            }

            foreach (var format in this.rm.Context.EntityManager.SelectedSheetFormats)
            {
                var formatId = SolrozoCamFunctions.GetFormatId(format);
                // Second pass: plain nestings whose material is new, which the first pass
                // excludes, so a nesting is handled by at most one of the two passes.
                var nestings = this.rm.NestingManager.GetNestings(n => n.IsOnlyNesting
               && n.Stock.Material.Id == formatId && n.Stock.Material.Id.IsNew() && !n.IsScrap);

                //New Sheet Nestings
                foreach (var nestingId in nestings)
                {
                    var nesting = SolrozoCamHelper.ToContext(this.rm.Context).EntityManager.GetEntitiesByKey("EKT_CUTTINGNESTING")
                        .First(item => item.DefaultValue.Equals(nestingId.ToString()));

                    IErrorMessageList errors = null;
                    var remoteControlId = this.adt.EditSequencedNesting(nesting, ref errors);

                    // With a null id the wait is skipped; the entity is disposed in both cases.
                    if (remoteControlId != null)
                    {
                        Log.WriteLog(LogEventType.General, $"ARSC_EditNesting: {remoteControlId}", "", "");

                        // The wait's result is ignored here, and with no timeout this blocks until
                        // the id leaves ro.
                        this.WaitForRemoteControlResponse(remoteControlId, errors);
                    }
                    SolrozoCamHelper.ToContext(this.rm.Context).EntityManager.DisposeObject(nesting);
                }
            }

            // Each id in the nestingToExport field goes through EditSequencedNesting, which can
            // throw on non-turret errors and so stop the base export from running.
            foreach (var refNesting in this.nestingToExport)
            {
                this.EditSequencedNesting(refNesting);
            }

            base.ExportAllNestings<T>();
        }

        /// <summary>
        /// Wait For Remote Control Response
        /// </summary>
        /// <param name="id">IRemoteControlId</param>
        /// <param name="errors">IErrorMessageList</param>
        /// <param name="timeout">int</param>
        /// <param name="processName">string</param>
        /// <returns></returns>
        protected bool WaitForRemoteControlResponse(IRemoteControlId id, IErrorMessageList errors, int timeout = 0, string processName = null)
        {
            // Registers the id as pending; the wait loop below runs while it remains in ro.
            this.ro.TryAdd(id, id);

            var stopWatch = new Stopwatch();
            stopWatch.Start();
            var processId = 0;

            // With a process name, the first running process of that name is announced if found;
            // without one, the stored ProcessId is announced when nonzero.
            if (processName != null)
            {
                var process = Process.GetProcessesByName(processName).FirstOrDefault();
                processId = process == null ? 0 : process.Id;
                if (processId != 0)
                {
                    this.RaiseSolrozoCAMStarted(processId);
                }
            }
            else if (this.ProcessId != 0)
            {
                this.RaiseSolrozoCAMStarted(this.ProcessId);
            }

            var stop = false;

            // Polls every 500 ms until the id is gone from ro or the timeout, in milliseconds, has
            // passed; a timeout of 0 or less means no limit.
            while (this.ro.TryGetValue(id, out _) && !stop)
            {
                Thread.Sleep(500);

                if (timeout > 0)
                {
                    if (stopWatch.Elapsed.TotalMilliseconds > timeout)
                    {
                        stop = true;
                    }
                }

                // Logs near each minute mark: at 120.3 s the remainder 0.3 rounds to 0, so it logs
                // "2 mins", since 120.3 / 60 = 2.005 rounds to 2.
                if (Math.Round(stopWatch.Elapsed.TotalSeconds % 60) == 0)
                {
                    Log.WriteLog(LogEventType.General, $"Waiting spcCAM respond Since:{Math.Round(stopWatch.Elapsed.TotalSeconds / 60)} mins", "", "");
                }

                // If the named process was not found at the start, it is looked up again on each
                // pass and announced once, because processId then stays nonzero.
                if (processName != null)
                {
                    if (processId == 0)
                    {
                        var process = Process.GetProcessesByName(processName).FirstOrDefault();
                        processId = process == null ? 0 : process.Id;
                        if (processId != 0)
                        {
                            this.RaiseSolrozoCAMStarted(processId);
                        }
                    }
                }
            }

            // True when the id left ro, false when the timeout ended the wait.
            var result = !stop;

            return result;
        }
    }
}
