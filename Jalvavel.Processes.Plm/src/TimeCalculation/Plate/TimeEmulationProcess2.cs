/*
 * Runs a time calculation in one of two modes, after checking that an engine file and an ini value
 * under MinossePath exist. When Args converts to the snapshot-extraction mode, it needs a
 * workstation address and asks the calculator to refresh snapshots, completing or cancelling by
 * the return code. Otherwise Args must be a TimeEmulationProcess2RunArg: each CNC file in its
 * dictionary goes to the calculator, detailed times are passed to SolrozoHelper.SetTimeInfos, and
 * summary results are written into the FabjobPi table for the MefId and saved. The four handler
 * methods forward calculator log output to this process's log.
 */
using System;
using System.Collections.Generic;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Ini;
using Jalvavel.Processes.Base;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.FabjobPi;
using Jalvavel.Processes.Plm.ProductionTree.Serialization;
using Jalvavel.Processes.Plm.Minosse;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using System.Linq;
using VelviLor;

namespace Jalvavel.Processes.Plm.TimeCalculation.Plate
{
    /// <summary>
    /// Name and Text come from abc.lch lookups, and MinossePath and WsIpAddress are set only by the
    /// constructor.
    /// </summary>
    public class TimeEmulationProcess2 : ApplicationProcess
    {
        #region properties
        public override string Name
        {
            get { return abc.lch(61278); }
        }

        public override string Text
        {
            get { return abc.lch(61297); }
        }
        #endregion properties

        private String minossePath;
        public String MinossePath
        {
            get => minossePath;
            private set
            {
                minossePath = value;
            }
        }

        private string wsIpAddress;
        public string WsIpAddress
        {
            get => wsIpAddress;
            private set { wsIpAddress = value; }
        }

        private string fncFilelPath;
        public string FncFilelPath
        {
            get => fncFilelPath;
            private set { fncFilelPath = value; }
        }

        #region constructors
        /// <summary>
        /// workstationAddress may stay null for the dictionary mode, but the snapshot mode throws
        /// when it is null or whitespace.
        /// </summary>
        public TimeEmulationProcess2(String minossePathParam, string workstationAddress = null)
        {
            this.MinossePath = minossePathParam;
            this.WsIpAddress = workstationAddress;
        }
        #endregion constructors

        #region Methods
        /// <summary>
        /// Runs the TimeEmulationProcess2.
        /// </summary>
        /// <param name="param">We need to include NesBon and MefId.</param>
        protected override void OnRun(RunParam<object, object> param)
        {
            // Start is logged and reported before any check, so a run that is later cancelled has
            // still been started.
            OnLog(LogEventType.Debug, Text + abc.lch(61190), "");
            OnStarted(abc.lch(61224));

            try
            {
                OnInitializing(abc.lch(61223));

                var NesBonId = 0;
                var MefId = 0;
                var WorkstationId = 0;

                // This local shadows the field and points at a file inside MinossePath; only its
                // existence is checked, while the calculators receive the folder itself.
                string minossePath = Path.Combine(MinossePath, abc.lch(61121));

                IniFile _ini = new IniFile();
                _ini.Open(Path.Combine(MinossePath, abc.lch(61148)), TrimValueStyle.Both);
                // The default is string.Empty, so a missing entry fails the length check below
                // just as an empty one does.
                string fullName = _ini.GetString(abc.lch(61143), abc.lch(61152), string.Empty);

                // A missing engine file or empty ini value logs, cancels and ends the run before
                // either mode starts.
                if (!File.Exists(minossePath) || fullName.Length <= 0)
                {
                    OnLog(LogEventType.Warning, abc.lch(61177), "");
                    OnCancelled(abc.lch(61058));
                    return;
                }

                // Args is first tried as an EmulatorMode, defaulting to Undefined; only
                // ExtractSnapshots takes this branch, and anything else, including a run-arg
                // object, falls through to the dictionary mode.
                if (param.Args.ToEnumType(EmulatorMode.Undefined) == EmulatorMode.ExtractSnapshots)
                {
                    OnLog(LogEventType.Verbose, abc.lch(61103), "");

                    // This throw is outside the inner try, so it reaches the outer catch and
                    // aborts the run rather than cancelling it.
                    if (string.IsNullOrWhiteSpace(WsIpAddress))
                        throw new ArgumentNullException(abc.lch(60993));

                    OnLog(LogEventType.Verbose, abc.lch(61021) + MinossePath, "");
                    OnLog(LogEventType.Verbose, abc.lch(61027) + this.WsIpAddress, "");

                    try
                    {
                        // Unlike the dictionary mode, this calculator receives the workstation
                        // address and this process; the using block disposes it even when
                        // RefreshSnapshots throws.
                        using (MinosseTTSTimeCalc minosseCalc = new MinosseTTSTimeCalc(MinossePath, this.WsIpAddress, null, this))
                        {
                            // Handlers are attached before RefreshSnapshots so that its log output
                            // reaches this process.
                            minosseCalc.LogEvent += new Melbevan.MelbevanProgram.LogEventHandler(snapshotCalc_LogEvent);
                            minosseCalc.LogException += new Melbevan.MelbevanProgram.LogExceptionHandler(snapshotCalc_LogException);

                            OnLog(LogEventType.Verbose, abc.lch(60930), "");
                            OnProgressChanged(-1, abc.lch(60971));

                            // Any nonzero return code cancels the run, and only zero completes it.
                            if (minosseCalc.RefreshSnapshots() != 0)
                                OnCancelled(abc.lch(61058));
                            else
                            {
                                OnLog(LogEventType.Verbose, abc.lch(60983), "");
                                OnCompleted(abc.lch(60877));
                            }
                        }
                    }
                    catch (Exception ex)
                    {
                        OnLog(LogEventType.Error, abc.lch(60881), "");
                        // A missing file and a licence protection failure get an extra message;
                        // any other exception is logged itself before cancelling.
                        if (ex is FileNotFoundException)
                        {
                            OnLog(LogEventType.Error, abc.lch(60902) + ex.Message + abc.lch(60918), "");
                        }
                        else if (ex is ProtectException)
                        {
                            var exp = ex as ProtectException;
                            OnLog(LogEventType.Error, abc.lch(60808) + exp.Feature.Name + abc.lch(60918), "");
                        }
                        else
                        {
                            OnLog(ex);
                        }
                        OnCancelled(abc.lch(61058));
                    }

                    // The return keeps the snapshot mode from continuing into the dictionary mode.
                    return;
                }

                // Like the check above, this logs, cancels and ends the run when Args is null or
                // of another type.
                if (param.Args == null || !(param.Args is TimeEmulationProcess2RunArg))
                {
                    OnLog(LogEventType.Warning, abc.lch(60829), "");
                    OnCancelled(abc.lch(61058));
                    return;
                }

                // The dictionary is used as given; if it is null, the foreach below throws and the
                // outer catch aborts the run.
                Dictionary<string, string> dicGuidFnc = (param.Args as TimeEmulationProcess2RunArg).DicGuidFnc;
                NesBonId = (param.Args as TimeEmulationProcess2RunArg).NesBon;
                MefId = (param.Args as TimeEmulationProcess2RunArg).MefId;
                WorkstationId = (param.Args as TimeEmulationProcess2RunArg).WsId;

                // Detailed times collect across all files for one SetTimeInfos call; each summary
                // tuple holds MefId, workstation id, dictionary key and summary text as Item1 to
                // Item4.
                var professionalCalcTimes = new List<Jalvavel.Solrozo.Base.Model.PnTimeInfo>();
                var summaryCalcTimes = new List<Tuple<int, int, string, string>>();

                using (MinosseTTSTimeCalc minosseCalc = new MinosseTTSTimeCalc(MinossePath, null))
                {
                    minosseCalc.LogEvent += new Melbevan.MelbevanProgram.LogEventHandler(minosseCalc_LogEvent);

                    minosseCalc.LogException += new Melbevan.MelbevanProgram.LogExceptionHandler(minosseCalc_LogException);

                    #region 3D
                    foreach (var item in dicGuidFnc)
                    {
                        OnLog(LogEventType.Verbose, abc.lch(60849), "");
                        OnLog(LogEventType.Debug, abc.lch(61021) + MinossePath, "");

                        // Each dictionary value is a path relative to the GetMetCnPath folder; a
                        // missing file only logs a warning, and the loop goes on.
                        var fncFullPath = Path.Combine(SolrozoPathHelper.GetMetCnPath(), item.Value);
                        if (File.Exists(fncFullPath))
                        {
                            OnLog(LogEventType.Debug, abc.lch(60741) + fncFullPath, "");

                            OnLog(LogEventType.Verbose, abc.lch(60758), "");
                            // A file can yield detailed times, a summary, both or neither, and
                            // each is kept on its own.
                            var times = minosseCalc.GetTimes(fncFullPath, out var summaryTimerResult);
                            OnLog(LogEventType.Verbose, abc.lch(60983), "");

                            if (times != null)
                            {
                                // The dictionary key is stamped on the result so that each time
                                // set can be matched back to its key.
                                times.BarGuid = item.Key;
                                professionalCalcTimes.Add(times);
                            }

                            if (!string.IsNullOrWhiteSpace(summaryTimerResult))
                            {
                                summaryCalcTimes.Add(new Tuple<int, int, string, string>(MefId, WorkstationId, item.Key, summaryTimerResult));    /// item.Key: GUID del FNC
                            }
                        }
                        else
                        {
                            OnLog(LogEventType.Warning, abc.lch(60685) + fncFullPath, "");
                        }

                    }

                    // SetTimeInfos is called once for all files and skipped when no file produced
                    // times.
                    if (professionalCalcTimes != null && professionalCalcTimes.Count > 0)
                    {
                        SolrozoHelper.SetTimeInfos(NesBonId, MefId, professionalCalcTimes);
                    }

                    if (summaryCalcTimes != null && summaryCalcTimes.Count > 0)
                    {
                        // The table is loaded once for the MefId; each summary updates or adds a
                        // row in memory, and all changes are saved together afterwards.
                        var fabJobPiTable = FabjobPi_Factory.GetByMefId(MefId);

                        foreach (var fullTimerResult in summaryCalcTimes)
                        {
                            /// workstation.id, nombre
                            {
                                // A row matches on workstation id, a name equal to the dictionary
                                // key, FPI_KIND 0 and FPI_SRC 1, which are the values a new row
                                // gets. A rerun therefore overwrites FPI_XML instead of adding a
                                // duplicate. For example, a second run with key G and workstation
                                // 5 finds the row created earlier for G and 5.
                                var summaryExisted = fabJobPiTable.Where(pi => pi.WS_ID.ToInt32(0) == fullTimerResult.Item2 && pi.FPI_NAME.ToString() == fullTimerResult.Item3 && pi.FPI_KIND.ToInt32(0) == 0 && pi.FPI_SRC.ToInt32(0) == 1).FirstOrDefault();
                                if (summaryExisted != null)
                                {
                                    summaryExisted.FPI_XML = fullTimerResult.Item4;
                                }
                                else
                                {
                                    var newRow = new FabjobPi_Row(fabJobPiTable.GetTable())
                                    {
                                        MEF_ID = fullTimerResult.Item1,
                                        WS_ID = fullTimerResult.Item2,
                                        FPI_NAME = fullTimerResult.Item3,
                                        FPI_TYP = abc.lch(60610),
                                        FPI_SRC = 1, // Creado por el programa
                                        FPI_KIND = 0,
                                        FPI_UNIT = abc.lch(60670),
                                        FPI_XML = fullTimerResult.Item4,
                                    };

                                    fabJobPiTable.NewRow(newRow);
                                }
                            }
                        }

                        // FactorySave runs only when at least one summary was collected.
                        fabJobPiTable.FactorySave(true);
                    }

                    #endregion 3D
                    // Completion is reported even when every file was missing or gave no results.
                    OnCompleted(Traduction.TradWord(abc.lch(60586)));
                }
            }
            catch (Exception ex)
            {
                // Any exception outside the snapshot branch's inner try, such as a failed ini open
                // or a calculator error in the dictionary mode, is logged and aborts the run.
                OnLog(ex, abc.lch(60598) + Text + abc.lch(60512));
                OnAborted(ex);
            }
        }

        /// <summary>
        /// Only the exception and message are forwarded; methodName and mustBeThread are ignored.
        /// </summary>
        private void minosseCalc_LogException(Exception ex, string message = "", string methodName = "", bool mustBeThread = false)
        {
            OnLog(ex, message);
        }

        /// <summary>
        /// Unlike snapshotCalc_LogEvent, this drops methodName and passes comparisionResult in its
        /// place.
        /// </summary>
        private void minosseCalc_LogEvent(LogEventType type = default(LogEventType), string message = "", string methodName = "", string comparisionResult = "")
        {
            OnLog(type, message, comparisionResult);
        }

        private void snapshotCalc_LogEvent(LogEventType type, string message, string methodName, string comparisionResult)
        {
            OnLog(type, message, methodName, comparisionResult);
        }

        private void snapshotCalc_LogException(Exception ex, string message, string methodName, bool mustBeThread)
        {
            OnLog(ex, message);
        }
        #endregion Methods
    }

    /// <summary>
    /// Holds the ids and the key-to-path dictionary that the dictionary mode reads; none of the
    /// values are checked here.
    /// </summary>
    public class TimeEmulationProcess2RunArg
    {
        private int nesBonId;
        private int mefId;
        private int wsId;
        private Dictionary<string, string> dicGuidFnc;

        public int NesBon
        {
            get { return nesBonId; }
            set { nesBonId = value; }
        }

        public int MefId
        {
            get { return mefId; }
            set { mefId = value; }
        }

        public int WsId
        {
            get { return wsId; }
            set { wsId = value; }
        }
        /// <summary>
        /// Kay = GUID de BarPartToFnc  (or BarPartToV4Fnc)
        /// Value = Url (relative path) del programa cnc.
        /// </summary>
        public Dictionary<string, string> DicGuidFnc
        {
            get { return dicGuidFnc; }
            set { dicGuidFnc = value; }
        }
    }
}
