/*
 * Runs automatic plate nesting as a cancellable application process. OnRun loads the material data
 * (from the nesting table by NestingId when none was passed in), removes entries without stock
 * plates while recording a NoStockAvailableException for them, groups the rest by WsId and calls
 * OptimizeWorkSort once per group, using the group's WsName as the block. For each group, a
 * proxy's Optimize and ReadAgiFiles calls fill PlateNestings, while proxy events drive progress,
 * cancellation and the offcut list. Errors are gathered per group, translated by HandleExceptions
 * and kept in RunExceptions instead of stopping the remaining groups.
 */
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using Jalvavel.Solrozo.Base.Model;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.UI;
using NormeLin.Base.MaterialEquality;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.PlateNesting;
using NormeLin.Plm.WsPlateGap;
using Jalvavel.Processes.Plm.Import.Objects;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;

namespace Jalvavel.Processes.Plm.Met
{
    public class AutoPlateNesting : ApplicationProcess, IDisposable
    {
        #region Fields - private
        /// <summary>
        /// Stays null until the first error is recorded and is reset to null at the start of each
        /// run, so readers must handle null as well as an empty list.
        /// </summary>
        private List<Exception> _runExceptions;
        private AgiApplicationProxy _agiProxy;

        /// <summary>
        /// Holds the text after the "Offcut: " prefix of each matching proxy message; InitializeRun
        /// replaces it with a new list each run.
        /// </summary>
        private List<string> _solrozoOffcutList;

        /// <summary>
        /// Total time budget for the run; OnRun divides it by the entry count and OptimizeWorkSort
        /// multiplies it back by the group size.
        /// </summary>
        private int _calcTime;
        private int _nestingId;
        private int _nestingNumber;
        /// <summary>
        /// When null, InitializeRun loads it from the nesting table; OnRun's finally sets it back
        /// to null, so a later run on the same instance reloads by NestingId.
        /// </summary>
        private List<MaterialData> _materialDataToProcess;
        private string _agiOutputPath;
        private List<PlateNesting> _plateNestings;
        private bool _doPathFinder;
        private MaterialEqualityList _bradavanMaterialEquality;
        #endregion
        #region Properties - public

        public override string Name => "AutoPlateNestingNew";

        public override string Text => "Automatic plate nesting new";

        public int CalcTime { get => _calcTime; private set => _calcTime = value; }
        public int NestingId { get => _nestingId; private set => _nestingId = value; }
        public int NestingNumber { get => _nestingNumber; private set => _nestingNumber = value; }
        public List<MaterialData> MaterialDataToProcess { get => _materialDataToProcess; private set => _materialDataToProcess = value; }
        public string AgiOutputPath { get => _agiOutputPath; private set => _agiOutputPath = value; }
        public List<PlateNesting> PlateNestings { get => _plateNestings; private set => _plateNestings = value; }
        public List<Exception> RunExceptions => _runExceptions;
        public bool DoPathFinder { get => _doPathFinder; private set => _doPathFinder = value; }
        public MaterialEqualityList BradavanMaterialEquality { get => _bradavanMaterialEquality; private set => _bradavanMaterialEquality = value; }
        public List<string> SolrozoOffcutList => _solrozoOffcutList;

        #endregion
        #region Constructor
        /// <summary>
        /// Passing null for materialDataToProcess defers loading to InitializeRun;
        /// bradavanMaterialEquality is only used by that load.
        /// </summary>
        public AutoPlateNesting(int nestingId, int nestingNumber, int calcTime, string agiOutputPath, List<MaterialData> materialDataToProcess = null, bool doPathFinder = true, MaterialEqualityList bradavanMaterialEquality = null)
        {
            CanCancel = true;
            NestingId = nestingId;
            NestingNumber = nestingNumber;
            CalcTime = calcTime;
            AgiOutputPath = agiOutputPath;
            MaterialDataToProcess = materialDataToProcess;
            DoPathFinder = doPathFinder;
            BradavanMaterialEquality = bradavanMaterialEquality;
            TradStatus = false;
        }
        #endregion

        #region Event handlers - private
        #endregion

        #region Methods - privates

        /// <summary>
        /// Creates the list lazily, so RunExceptions is non-null only after at least one error in
        /// the current run.
        /// </summary>
        private void AddRunException(Exception exception)
        {
            if (_runExceptions == null)
            {
                _runExceptions = new List<Exception>();
            }
            _runExceptions.Add(exception);
        }

        /// <summary>
        /// Every call that finds Cancel set logs a warning and raises the cancelled notification
        /// again, so several checks in one run can report it more than once.
        /// </summary>
        private bool IsCancelled()
        {
            if (Cancel)
            {
                OnLog(LogEventType.Warning, $"{Text} canceled!");

                OnCancelled("");
                return true;
            }
            return false;
        }

        /// <summary>
        /// If the nesting lookup returns null, MaterialDataToProcess stays null and OnRun throws
        /// its ArgumentNullException.
        /// </summary>
        private void InitializeRun()
        {
            NbProcessed = 0;
            if (MaterialDataToProcess == null)
            {
                Nestdet_Table obj = Nestdet_Factory.GetByNesId(NestingId, true, true);
                if (obj != null)
                {
                    MaterialDataToProcess = obj.GetMaterialData(NestingNumber, (WsPlateGap_Table)null, BradavanMaterialEquality, (Dictionary<int, List<string>>)null);
                }
            }

            // Clears the results of any earlier run before new ones are added.
            _runExceptions = null;
            _solrozoOffcutList = new List<string>();
            PlateNestings = new List<PlateNesting>();
        }

        private void OptimizeWorkSort(List<MaterialData> materialData, int calcTime, string block)
        {
            List<Exception> list = new List<Exception>();
            try
            {
                _agiProxy = new AgiApplicationProxy(ActcutManager.GetAgiApplicationInstance(block));
                if (_agiProxy == null)
                {
                    return;
                }

                // Handlers are attached before Optimize so the events it raises reach them; the
                // finally block detaches them on every path.
                _agiProxy.BeforeOptimize += OnBeforeOptimize;
                _agiProxy.OptimizeCompleted += OnOptimizeCompleted;
                _agiProxy.AgiFileRead += OnAgiFileRead;
                _agiProxy.SolrozoMessage += OnSolrozoMessage;
                // Optimize returns its errors instead of throwing them. Time limit example:
                // per-entry time 150 with three entries in the group gives 450.
                list.AddRange(_agiProxy.Obj.Optimize(materialData, AgiOutputPath, calcTime * materialData.Count(), DoPathFinder, true));

                // Returning here skips reading the output files, but the finally block still
                // disposes the proxy and handles the errors.
                if (IsCancelled())
                {
                    return;
                }

                // Resets the counter so OnAgiFileRead counts the reading phase from zero again.
                NbProcessed = 0;
                OnProgressChanged(-1, Text.TradWord());
                PlateNestings.AddRange(_agiProxy.Obj.ReadAgiFiles(materialData, AgiOutputPath, CurrentUser.Name.Trim(), true, SolrozoHelper.ForceBarExplosion()));
            }
            catch (Exception item)
            {
                list.Add(item);
            }
            finally
            {
                // Detaches, disposes and clears the proxy so the cancellation handlers never touch
                // a disposed object, then reports errors for this group only.
                if (_agiProxy != null)
                {
                    _agiProxy.SolrozoMessage -= OnSolrozoMessage;
                    _agiProxy.OptimizeCompleted -= OnOptimizeCompleted;
                    _agiProxy.BeforeOptimize -= OnBeforeOptimize;
                    _agiProxy.AgiFileRead -= OnAgiFileRead;
                    _agiProxy.Dispose();
                    _agiProxy = null;
                }

                HandleExceptions(list);
            }
        }

        /// <summary>
        /// Messages without the prefix are ignored; Replace removes every occurrence of the prefix,
        /// not only the leading one.
        /// </summary>
        private void OnSolrozoMessage(string message)
        {
            if (message.StartsWith("Offcut: "))
            {
                _solrozoOffcutList.Add(message.Replace("Offcut: " , ""));
            }
        }
        /// <summary>
        /// Bumps the percentage by one before each optimization; on cancellation it asks the
        /// proxy's object to stop through CancelPending.
        /// </summary>
        private void OnBeforeOptimize(string cuttreeName, MaterialData workSortId)
        {
            OnProgressChanged(Percent + 1, $"ASSOCIATED SORT : {workSortId}; sort number {NbProcessed}/{NbTotal}");
            if (IsCancelled())
            {
                _agiProxy.Obj.CancelPending = true;
            }
        }

        /// <summary>
        /// The pre-increment means the first completed optimization shows 1/NbTotal.
        /// </summary>
        private void OnOptimizeCompleted(string cuttreeName, MaterialData workSortId)
        {
            OnLog(LogEventType.Debug, "Optimized cuttree : " + cuttreeName + " terminated!");

            OnProgressChanged(-1, $"ASSOCIATED SORT : {workSortId}; sort number {++NbProcessed}/{NbTotal}");
            if (IsCancelled())
            {
                _agiProxy.Obj.CancelPending = true;
            }
        }

        /// <summary>
        /// Uses the same counter as the optimization phase; OptimizeWorkSort zeroes it between the
        /// two phases.
        /// </summary>
        private void OnAgiFileRead(string planName, MaterialData ws, List<PlateNesting> plateNestings)
        {
            OnLog(LogEventType.Debug, "Read plan " + planName + " over!");

            OnProgressChanged(-1, $"ASSOCIATED SORT : {ws}; sort number {++NbProcessed}/{NbTotal}");
            if (IsCancelled())
            {
                _agiProxy.Obj.CancelPending = true;
            }
        }

        /// <summary>
        /// Each exception is logged as it was received, but a TargetInvocationException whose inner
        /// message begins with the plate-too-small text is recorded as a NoStockAvailableException.
        /// That exception carries the plate name from Data["Plate"] when present, otherwise null.
        /// It is thrown and caught at once, so the recorded object is the new exception.
        /// </summary>
        private void HandleExceptions(List<Exception> exceptions)
        {
            if (exceptions != null && exceptions.Count > 0)
            {
                foreach (Exception exception in exceptions)
                {
                    if (exception is TargetInvocationException)
                    {
                        if (exception.InnerException != null && exception.InnerException.Message.StartsWith("sort04 : error = ACTCUT_ERROR_X_PLATE_TOO_SMALL\r\nerror = plate useable hole is too small"))
                        {
                            try
                            {
                                string text = null;
                                if (exception.Data.Contains("Plate"))
                                {
                                    text = exception.Data["Plate"].ToString();
                                }
                                throw new NoStockAvailableException(text);
                            }
                            catch (Exception exception2)
                            {
                                AddRunException(exception2);
                            }
                        }
                        else
                        {
                            AddRunException(exception);
                        }
                    }
                    else
                    {
                        AddRunException(exception);
                    }

                    OnLog(exception, "Aborting optimization " + Text + "!");
                }
            }
        }

        #endregion

        #region Methods - Protected / public

        /// <summary>
        /// Errors inside a group are handled in OptimizeWorkSort and do not stop later groups; only
        /// failures outside it reach the catch below and abort the run.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            string block = null;
            OnLog(LogEventType.Info, Text + " started!");
            OnStarted("Starting_all_the_optimizations".TradWord());
            try
            {
                OnInitializing("Initializations".TradWord());
                InitializeRun();
                if (MaterialDataToProcess != null && MaterialDataToProcess.Count > 0)
                {
                    // NbTotal counts entries before those without stock are removed, so both the
                    // progress total and the per-entry time use that count.
                    NbTotal = MaterialDataToProcess.Count;
                    // Integer division: CalcTime 600 over 4 entries gives 150 each, while CalcTime
                    // 10 over 4 gives 2, dropping the remainder.
                    int calcTime = CalcTime / NbTotal;
                    OnProgressChanged(-1, Text.TradWord());
                    OnLog(LogEventType.Debug, "Optimisation with data model\r\nData : \r\n" + string.Join("\r\n", MaterialDataToProcess.Select((MaterialData md) => string.Format("{0}", md))));
                    // Entries whose StockPlates is null or empty are listed together in one
                    // exception and then removed, so the optimizer receives only entries that have
                    // stock.
                    if (MaterialDataToProcess.Exists((MaterialData md) => md.StockPlates == null || md.StockPlates.Count == 0))
                    {
                        string text = string.Join(", ", from md in MaterialDataToProcess
                                                        where md.StockPlates == null || md.StockPlates.Count == 0
                                                        select md.ToString());
                        AddRunException(new NoStockAvailableException(text));
                        MaterialDataToProcess.RemoveAll((MaterialData md) => md.StockPlates == null || md.StockPlates.Count == 0);
                    }

                    // Each WsId group is optimized separately; the block name comes from the first
                    // entry, so entries sharing a WsId are assumed to share the WsName.
                    using (IEnumerator<IGrouping<int, MaterialData>> enumerator = MaterialDataToProcess.GroupBy((MaterialData md) => md.WsId).GetEnumerator())
                    {
                        while (enumerator.MoveNext())
                        {
                            IGrouping<int, MaterialData> current = enumerator.Current;
                            block = current.First().WsName;
                            OnLog(LogEventType.Debug, "Optimisation with mem file " + block);
                            OptimizeWorkSort(current.ToList(), calcTime, block);
                            // Cancellation is checked between groups, so a cancel requested during
                            // a group stops the run after that group's cleanup.
                            if (IsCancelled())
                            {
                                return;
                            }
                        }
                    }

                    OnLog(LogEventType.Info, Text + " completed!");
                    OnCompleted("All_the_processes_were_successfully_completed".TradWord());
                    return;
                }

                // Reached when no data could be loaded or the list is empty; the catch records it
                // and reports the run as aborted.
                throw new ArgumentNullException("md : no material fiels, nestings or dossiers to process!");
            }
            catch (Exception ex)
            {
                AddRunException(ex);
                OnLog(ex, "Aborting optimization " + Text + "!");
                OnAborted(ex);
            }

            finally
            {
                // Runs on every exit, including cancellation and abort, so the next run reloads
                // its input.
                MaterialDataToProcess = null;
            }
        }
        #endregion

    }


}
