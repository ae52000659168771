/*
 * Checks the automatic multiplicity setting of the plate and robot plate-nesting workstations of
 * the current company against an expected mode, and in Checking mode rewrites it. OnRun loads the
 * workstation table through InitializeData, then walks it row by row, using NbProcessed as both
 * row index and progress counter. For each row with a non-blank name, the detected ActcutManager
 * version selects one of two checks. CheckNestingMultiplicity reads, and may rewrite, an XML
 * config file, while CheckPseudoBatchingMultiplicity hands the work to an
 * RscEditorApplicationProxy. Both checks add faulty workstations to the shared fault list and
 * return true for a fault, and OnRun sums these into the count it reports at the end.
 */
using System;
using System.Collections.Generic;
using System.IO;
using Jalvavel.Solrozo.Base;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Interfaces;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Ws;
using System.Linq;
using System.Xml.Linq;
using static Jalvavel.Solrozo.Base.SolrozoConstants;

namespace Jalvavel.Processes.Plm.DataChecker.PlateNesting
{
    /// <summary>
    /// Verification of the GA workstations multiplicity parameters
    /// </summary>
    [ApplicationProcessDescriptionAttribute("Mise en tole", "Multiplicite automatique", true, true)]
    public class AutoMultiplicityChecker : DataCheckerProcess
    {
        /// <summary>
        /// Rows are fetched once by InitializeData and kept until Dispose, so a second run on the
        /// same instance reuses them and their filter.
        /// </summary>
        private Ws_Table _workStationData;
        /// <summary>
        /// Only values above zero filter the table; the default -1, and 0, leave every row.
        /// </summary>
        private int _wsCodeFilter = -1;
        /// <summary>
        /// Mode that each workstation must have; a mismatch counts as a fault and, in Checking
        /// mode, is written into the config file.
        /// </summary>
        private AutoMultiplicity _expectedMultiplicityValue;

        /// <summary>
        /// Name of the process
        /// </summary>
        public override string Name => nameof(AutoMultiplicityChecker);

        /// <inheritdoc />
        public override string Text => "Vérification";

        /// <summary>
        /// Workstation list having wrong multiplicity parameters
        /// </summary>
        public List<string> BradavanWsInFault => _workstationsInFault;

        /// <summary>
        /// Both checks add the workstation name here. Nothing in this class clears the list between
        /// runs.
        /// </summary>
        private List<string> _workstationsInFault = new List<string>();

        /// <summary>
        /// Instantiate an AutoMultiplicityChecker process
        /// </summary>
        public AutoMultiplicityChecker() : this(AutoMultiplicity.Uncheck)
        {

        }

        /// <summary>
        /// Instantiate an AutoMultiplicityChecker process
        /// </summary>
        /// <param name="expectedValue">The expected multiplicity mode</param>
        /// <param name="wsId">The specified work station id</param>
        public AutoMultiplicityChecker(AutoMultiplicity expectedValue, int wsId = -1)
        {
            TradStatus = false;
            _wsCodeFilter = wsId;
            _expectedMultiplicityValue = expectedValue;
        }

        private string GetCodeMessage()
        {
            // Progress text built from the two counters, for example 3 and 10 after the third of
            // ten rows, since OnRun increments NbProcessed before calling this.
            return string.Format(DataCheckerLang.TRAD_ARGS_CodeNbAndTotalNbOfWorkstationsMultiplicity, NbProcessed, NbTotal);
        }

        private void InitializeData()
        {
            NbProcessed = 0;

            // The table is fetched only on the first call; later calls keep the existing rows and
            // filter.
            if (_workStationData == null)
            {
                _workStationData = NormeLin.Plm.Ws.Ws_Factory.GetByType(ValvoNia.Base.WorkstationType.WsType.Plate, ValvoNia.Base.WorkstationType.WsType.RobotPlateNesting, CurrentCompany.ID);
                // With wsId 12, the filter becomes TRAD_UseCase followed by 12.
                if (_wsCodeFilter > 0)
                    _workStationData.Filter = LangData.TRAD_UseCase + _wsCodeFilter;
            }
        }

        private bool CheckNestingMultiplicity(string mainPath, string wsPath)
        {
            // For root folder R and workstation WS1, this gives R, then WS1, then the config file
            // name, joined as a path.
            var process = Path.Combine(Path.Combine(mainPath, wsPath), WorkstationHelper.ActcutConfigFileName);

            // A missing file is logged and returns false, so it is neither counted in OnRun nor
            // added to the fault list.
            if (!File.Exists(process))
            {
                base.OnLog(LogEventType.Error, string.Format(LangData.TRAD_ARGS_Opening, Traduction.TradWord(LangData.TRAD_InvalidFile), process));
                return false;
            }
            else
                base.OnLog(LogEventType.Verbose, string.Format(LangData.TRAD_ARGS_Opening, Traduction.TradWord(LangData.TRAD_Opening), process));

            AutoMultiplicity? resultAutoMultiplicity = default;
            // If loading fails, the exception propagates to the catch in OnRun and aborts the
            // whole run, not just this workstation.
            XDocument document = XDocument.Load(process);
            // Only the first ByMachine child found under the ConfigElements elements is read and
            // rewritten; any later ones are left as they are.
            var firstDescendant = document.Descendants(LangData.TRAD_ConfigElements).Elements(LangData.TRAD_ByMachine).FirstOrDefault();

            if (firstDescendant != null)
            {
                // Any parse failure, such as a missing attribute or an unknown value, is swallowed
                // and leaves the result null. That case is then logged as a missing element and is
                // not counted.
                try
                {
                    resultAutoMultiplicity = (AutoMultiplicity)Enum.Parse(typeof(AutoMultiplicity), firstDescendant.Attribute(LangData.TRAD_AutomaticMultiplicity).Value);
                }
                catch {};
            }

            if (resultAutoMultiplicity != null)
            {
                // A matching value logs success and changes nothing; any other value is a fault.
                var logLine = _expectedMultiplicityValue == resultAutoMultiplicity ? LogEventType.ProcessOK : LogEventType.Error;
                base.OnLog(logLine, string.Format(LangData.TRAD_ARGS_SpecificLine, Traduction.TradWord(LangData.TRAD_ComplianceTo), ((AutoMultiplicity)resultAutoMultiplicity).GetTrad()), "");

                if (logLine == LogEventType.Error)
                {
                    this._workstationsInFault.Add(wsPath);
                    // Outside Checking mode, the mismatch is only reported and the file is left
                    // untouched.
                    if (Mode == DataCheckerMode.Checking)
                    {
                        // This writes the numeric value rather than the name; Enum.Parse accepts
                        // numeric strings, so the next read parses it back.
                        firstDescendant.Attribute(LangData.TRAD_AutomaticMultiplicity).Value = ((int)_expectedMultiplicityValue).ToString();

                        try
                        {
                            // If the save fails, the error is logged, but the workstation stays in
                            // the fault list and is still counted by OnRun.
                            document.Save(process);
                            base.OnLog(LogEventType.ProcessOK, string.Format(LangData.TRAD_ARGS_AttributeSetTo, Traduction.TradWord(LangData.TRAD_AutoMultiplicity), _expectedMultiplicityValue.GetTrad(), LangData.TRAD_ConfigFile), "");
                        }
                        catch (Exception e)
                        {
                            base.OnLog(e, "");
                        }

                    }
                }
                
            }
            else
                base.OnLog(LogEventType.Error, string.Format(LangData.TRAD_ARGS_Opening, LangData.TRAD_MissingElement, LangData.TRAD_ByMachine), "");


            document = null;
            base.OnLog(LogEventType.Verbose, string.Empty);

            // This returns true only when the read mode does not match the expected one.
            // OnRun counts these returns in resultCode.
            return resultAutoMultiplicity != null && resultAutoMultiplicity != _expectedMultiplicityValue;
        }
        private bool CheckPseudoBatchingMultiplicity(string process)
        {
            var res = false;
            base.OnLog(LogEventType.Verbose, string.Empty);

            // The proxy is disposed in the finally block even if the check throws; any such
            // exception still reaches OnRun and aborts the run.
            var rscEditorProxy = new RscEditorApplicationProxy(ActcutManager.GetRscEditorInstance(process));
            try
            {
                if (rscEditorProxy != null)
                {
                    //Init and check the machines multiplicity parameter
                    base.OnLog(LogEventType.Verbose, string.Format(LangData.TRAD_ARGS_Openning, Traduction.TradWord(LangData.TRAD_PseudoBatchingFolder), process));
                    // A true result is treated as a wrong multiplicity. The flag passed in is true
                    // only in Checking mode.
                    if (rscEditorProxy.Obj.CheckMachineConfiguration(this.Mode == DataCheckerMode.Checking))
                    {
                        _workstationsInFault.Add(process);
                        base.OnLog(LogEventType.Error, string.Format(LangData.TRAD_ARGS_Openning, Traduction.TradWord(LangData.TRAD_WrongMultiplicity), process));

                        // In Checking mode, a success line follows the error line for the same
                        // workstation.
                        if (Mode == DataCheckerMode.Checking)
                            base.OnLog(LogEventType.ProcessOK, string.Format(LangData.TRAD_ARGS_Openning, Traduction.TradWord(LangData.TRAD_Checkok), process));

                        res = true;
                    }
                }
                else
                    base.OnLog(LogEventType.Error, string.Format(LangData.TRAD_ARGS_Openning, Traduction.TradWord(LangData.TRAD_ErrorOpeningPseudobatching), process), "");
            }
            finally
            {
                if (rscEditorProxy != null)
                {
                    rscEditorProxy.Dispose();
                }
            }

            return res;
        }

        /// <inheritdoc />
        protected override void OnRun(RunParam<object, object> param)
        {
            // Counts workstations reported as faults; missing files and unreadable values do not
            // add to it.
            var resultCode = 0;
            string mainPath;
            var ws = ApplicationProcessTools.GetDescription(this.GetType());
            base.OnStarted(string.Format(LangData.TRAD_ARGS_Start, Traduction.TradWord(ws.Category), Traduction.TradWord(ws.DisplayName)));
            try
            {
                base.OnInitializing(Traduction.TradWord(LangData.TRAD_DataInitialization));

                //Initialize context and datas
                InitializeData();

                // Guards against a table that could not be obtained, which aborts through the
                // catch below.
                if (_workStationData == null)
                    throw new ArgumentNullException(LangData.TRAD_InitParams);

                base.OnLog(LogEventType.Verbose, string.Format(LangData.TRAD_ARGS_WorkstationDetectedWithFilter, Traduction.TradWord(LangData.TRAD_PleaseWait), _expectedMultiplicityValue.GetTrad()), "");
                base.OnLog(LogEventType.Verbose, string.Empty);
                base.NbTotal = _workStationData.Count;

                mainPath = SolrozoPathHelper.GetMetRscPath();

                base.NbProcessed = 0;

                //Browsing the workcenters to init the multiplicity processes
                while (NbProcessed < NbTotal)
                {

                    // NbProcessed is the row index here. Rows with a blank name are skipped but
                    // still counted as processed.
                    string wsPath = _workStationData[NbProcessed].WS_NAM.ToStringValue();
                    if (!String.IsNullOrWhiteSpace(wsPath))
                    {
                        // Versions other than Final use the XML nesting check; Final uses the
                        // pseudo-batching check.
                        if(ActcutManager.DetectedVersion != ActcutVersion.Final)
                        {
                            //Nesting
                            if (CheckNestingMultiplicity(mainPath, wsPath))
                                resultCode++;
                        }
                        else
                        {
                            //Pseudo-batching
                            if (CheckPseudoBatchingMultiplicity(wsPath))
                                resultCode++;
                        }
                    }    

                    var nbProcessedBackup = NbProcessed;

                    // The counter is incremented before the progress report, so the message
                    // includes the row just handled.
                    NbProcessed = nbProcessedBackup + 1;
                    base.OnProgressChanged(-1, GetCodeMessage());

                    // Cancellation is checked only between rows, after the current row is
                    // finished. Returning here skips the summary and OnCompleted.
                    if (base.Cancel)
                    {
                        base.OnLog(LogEventType.Error, Text + LangData.TRAD_SeparatorCanceled);
                        base.OnCancelled("");
                        return;
                    }
                }
                // The summary carries the fault count; for example, two mismatching workstations
                // out of ten give 2.
                base.OnWorking(LangData.TRAD_StdMultiplicityError + resultCode + LangData.TRAD_Separator + Traduction.TradWord(LangData.TRAD_Synthesis));
                base.OnCompleted(Traduction.TradWord(LangData.TRAD_TheCheck));
            }
            catch (Exception ex)
            {
                // Any exception from initialization or from a check ends the whole run here, and
                // no later rows are checked.
                base.OnLog(ex, LangData.TRAD_Error + Name + LangData.TRAD_Aborted);
                base.OnAborted(ex);
            }
        }

        /// <inheritdoc />
        public override void Dispose()
        {
            base.Dispose();
            _workStationData = null;
            // After disposal BradavanWsInFault returns null, so callers must read it before disposing.
            _workstationsInFault = null;
        }
    }
}
