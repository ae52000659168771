/*
 * Runs an ordered list of transactions as one unit and undoes the completed ones when a step fails
 * for good. SapProgram holds SapProgramLine items, and its Run calls each line's Run in index
 * order with the shared SapHelper. A failure callback can retry a failed line or accept it, and an
 * unaccepted failure reverts the earlier lines in reverse order. Revert walks the list backward
 * and, if a line cannot be undone, runs the lines after it again. Lines keep their run, error and
 * override state, which Serialize writes out as XML together with the program; SapBaseParams, the
 * two exception types and Constants hold shared settings and fixed names.
 */
using System;
using System.Collections.Generic;
using System.Text;

using Jalvavel.Processes;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Plm;
using NormeLin.Plm;

using Jalvavel.Solrozo.Base;

using ValvoNia.Base;
using ValvoNia.UI;
using Traduction = ValvoNia.Base.Traduction;

namespace Jalvavel.Interfaces.Garvevan.Sap
{
    /// <summary>
    /// One step of a SapProgram: the transaction to call and the outcome of the last Run or Revert.
    /// HasRun, HasOverridenError and ErrorOverrideUser have setters, so XmlSerializer writes them
    /// out. HasError and HasReverted are getter-only and XmlIgnore, so they stay in memory only.
    /// </summary>
    [System.Diagnostics.DebuggerDisplay("{DebuggerDisplay,nq}")]
    public class SapProgramLine
    {
        /// <summary>
        /// XmlSerializer needs a public parameterless constructor. Transaction stays null until it
        /// is assigned, and DebuggerDisplay, Run and Revert all read it.
        /// </summary>
        public SapProgramLine() { }
        public SapProgramLine(SapTransaction transaction)
        {
            Transaction = transaction;
        }

        /// <summary>
        /// Set by Run and by a failing Revert. Run clears it first but Revert does not, so a value
        /// left by the last Run is still there when Revert reads it.
        /// </summary>
        private bool hasError = false;
        /// <summary>
        /// Gates Revert: only a line that has run calls Transaction.Revert. Lines skipped by
        /// SapProgram.Run keep it false.
        /// </summary>
        private bool hasRun = false;
        private bool hasReverted = false;
        private bool hasOverridenError = false;
        private SapTransaction wm;
        private string wn = string.Empty;
        private string wo = string.Empty;
        private string wp = string.Empty;
        public SapTransaction Transaction
        {
            get
            {
                return wm;
            }
            set
            {
                wm = value;
            }
        }
        public string Result
        {
            get
            {
                return wn;
            }
            set
            {
                wn = value;
            }
        }
        public string Error
        {
            get
            {
                return wo;
            }
            set
            {
                wo = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasError
        {
            get
            {
                return hasError;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        internal string DebuggerDisplay
        {
            get
            {
                // SapProgram.LogAllLines logs this same text, so the debugger view and the log
                // match.
                return Error + " - " + Result + " - " + Transaction.DebuggerDisplay;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public bool HasReverted
        {
            get
            {
                return hasReverted;
            }
        }
        public bool HasRun
        {
            get
            {
                return hasRun;
            }
            set
            {
                hasRun = value;
            }
        }
        public bool HasOverridenError
        {
            get
            {
                return hasOverridenError;
            }
            set
            {
                hasOverridenError = value;
            }
        }
        public string ErrorOverrideUser
        {
            get
            {
                return wp;
            }
            set
            {
                wp = value;
            }
        }
        /// <summary>
        /// Runs the transaction once, records the outcome and returns true on success. When
        /// GetParameters returns false, the call counts as a user cancel: Result is emptied and the
        /// line fails. On an exception, DecodeExcep fills the error text and its return value sets
        /// hasError. If it returns false, the line counts as successful, and Result keeps whatever
        /// value it had before, because the assignment was never reached.
        /// </summary>
        public bool Run(SapHelper sapHelper)
        {
            // The error state is cleared so that a retry from SapProgram.Run starts fresh. hasRun
            // is set before the attempt, so Revert will later try to undo even a canceled or
            // failed attempt.
            Error = string.Empty;
            hasError = false;
            hasRun = true;
            try
            {
                if (Transaction.GetParameters())
                {
                    Result = Transaction.Run(sapHelper);
                }
                else
                {
                    Result = string.Empty;
                    Error = "Operation canceled by the user";
                    hasError = true;
                }
            }
            catch (Exception e)
            {
                StringBuilder errors = new StringBuilder();
                hasError = SapHelperBase<ZIP_SRV_Entities>.DecodeExcep(e, errors);
                Error = errors.ToString();
            }
            return !hasError;
        }
        /// <summary>
        /// Undoes the transaction, passing the Result from the last Run. For a line that has run,
        /// the answer is Transaction.Revert's result, which is also kept in HasReverted. For a line
        /// that never ran, no transaction is called and the result is !hasError. Such a line
        /// reports success unless an earlier failure left hasError set.
        /// </summary>
        public bool Revert(SapHelper sapHelper)
        {
            Error = string.Empty;
            try
            {
                if (hasRun)
                {
                    hasReverted = Transaction.Revert(sapHelper, Result);
                    return hasReverted;
                }
            }
            catch (Exception e)
            {
                // Appends the message of every exception in the InnerException chain, one per
                // line. For example, an outer exception wrapping one inner exception gives two
                // lines of Error.
                while (e != null)
                {
                    Error = Error + e.Message + Environment.NewLine;
                    e = e.InnerException;
                }
                hasError = true;
            }
            return !hasError;
        }
        /// <summary>
        /// Accepts a failed line by hand: the given text replaces Result, and the user's name is
        /// kept. hasError is left unchanged. SapProgram.Run reads HasOverridenError after the
        /// failure callback to decide whether to move on instead of rolling back.
        /// </summary>
        public void OverrideError(string resultOverride, string userName)
        {
            Result = resultOverride;
            hasOverridenError = true;
            ErrorOverrideUser = userName;
        }
    }

    /// <summary>
    /// XmlInclude lets XmlSerializer accept these derived transaction and parameter types where
    /// their base type is declared; a subclass that is not listed cannot be written by Serialize.
    /// </summary>
    [System.Xml.Serialization.XmlInclude(typeof(SapDecQty))]
    [System.Xml.Serialization.XmlInclude(typeof(SapSpawn))]
    [System.Xml.Serialization.XmlInclude(typeof(SapTestOdpQty))]
    [System.Xml.Serialization.XmlInclude(typeof(SapSetNest))]
    [System.Xml.Serialization.XmlInclude(typeof(SapNestOdPs))]
    [System.Xml.Serialization.XmlInclude(typeof(SapSetComp))]
    [System.Xml.Serialization.XmlInclude(typeof(SapDecQtyParams))]
    [System.Xml.Serialization.XmlInclude(typeof(SapSpawnParams))]
    [System.Xml.Serialization.XmlInclude(typeof(SapTestOdpQtyParams))]
    [System.Xml.Serialization.XmlInclude(typeof(SapSetNestParams))]
    [System.Xml.Serialization.XmlInclude(typeof(SapNestOdPsParams))]
    [System.Xml.Serialization.XmlInclude(typeof(SapSetCompParams))]
    public class SapProgram : List<SapProgramLine>
    {
        public SapProgram() { }
        /// <summary>
        /// SapHelper is passed to every line's Run and Revert. The callback receives each failed
        /// line during Run and Revert; if it returns true, that same line is tried again.
        /// </summary>
        public SapProgram(Func<SapProgramLine, bool> onLineExecFailed, SapHelper sapHelper)
        {
            this.SapHelper = sapHelper;
            this.onLineExecFailed = onLineExecFailed;
        }

        private Func<SapProgramLine, bool> onLineExecFailed;
        /// <summary>
        /// Backing store for OnLogMessage. Every log call checks it for null, so a program without
        /// a logger runs without output.
        /// </summary>
        public Action<string> onLogMessage;

        private SapHelper wq;
        [System.Xml.Serialization.XmlIgnore]
        public SapHelper SapHelper
        {
            get
            {
                return wq;
            }
            set
            {
                wq = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Func<SapProgramLine, bool> OnLineExecFailed
        {
            get
            {
                return onLineExecFailed;
            }
            set
            {
                onLineExecFailed = value;
            }
        }
        [System.Xml.Serialization.XmlIgnore]
        public Action<string> OnLogMessage
        {
            get
            {
                return onLogMessage;
            }
            set
            {
                onLogMessage = value;
            }
        }

        /// <summary>
        /// Logs each line's DebuggerDisplay in list order. Nothing happens when no logger is set.
        /// </summary>
        public void LogAllLines()
        {
            foreach (var line in this)
            {
                if (OnLogMessage != null)
                {
                    OnLogMessage(line.DebuggerDisplay);
                }
            }
        }
        /// <summary>
        /// Runs the lines in index order and stops at the first failure that is neither retried
        /// into success nor overridden. After a line succeeds, the next SkipLines lines of its
        /// transaction are passed over without running. When the run stops on a failure, the lines
        /// before the failing one are reverted from last to first and false is returned. An empty
        /// list returns true.
        /// </summary>
        public bool Run()
        {
            int skipSteps = 0;
            bool lineOK = true;
            bool exceptionResolved = false;
            int i;
            for (i = 0; i < Count; i++)
            {
                if (skipSteps-- > 0) { continue; }
                SapProgramLine line = this[i];
                bool retry = false;
                // Reset for each line, so the rollback test after the loop depends only on the
                // last line processed.
                exceptionResolved = false;
                do
                {
                    lineOK = line.Run(SapHelper);
                    if (OnLogMessage != null)
                    {
                        OnLogMessage(line.Transaction.HumanReadableSummary);
                    }
                    if (lineOK)
                    {
                        if (OnLogMessage != null)
                        {
                            OnLogMessage(line.Transaction.HumanReadableResult + (line.Transaction.ResultExpected ? (" >>> " + line.Result) : ""));
                        }
                    }
                    else
                    {
                        if (OnLogMessage != null)
                        {
                            OnLogMessage(line.Transaction.HumanReadableError + (" >>> " + line.Error));
                        }
                    }

                    if (!lineOK)
                    {
                        // The callback decides what happens next. True runs the same line again.
                        // False with HasOverridenError set accepts the failure and moves on. False
                        // without an override, or having no callback at all, ends the run.
                        if (onLineExecFailed != null)
                        {
                            retry = onLineExecFailed(line);
                            exceptionResolved = line.HasOverridenError;
                            if (retry)
                            {
                                if (OnLogMessage != null)
                                {
                                    OnLogMessage(Traduction.TradWord("Failure not resolved by the user. Rolling back the last completed transactions."));
                                }
                            }
                            else if (exceptionResolved)
                            {
                                if (line.Transaction.ResultExpected)
                                {
                                    if (OnLogMessage != null)
                                    {
                                        OnLogMessage(string.Format(Traduction.TradWord("Issue resolved by the user. Set result manually as: {0}"), line.Result));
                                    }
                                }
                                else
                                {
                                    if (OnLogMessage != null)
                                    {
                                        OnLogMessage(Traduction.TradWord("Issue resolved by the user. Continuing to process the transactions sequence."));
                                    }
                                }
                            }
                        }
                    }

                } while (!lineOK && retry);
                // Set only on success, so an overridden line causes no following lines to be
                // skipped.
                if (lineOK)
                {
                    skipSteps = line.Transaction.SkipLines;
                }
                // After this break, i still holds the index of the failing line, which the
                // rollback below relies on.
                if (!lineOK && !exceptionResolved)
                {
                    break;
                }
            }
            if (!lineOK && !exceptionResolved)
            {
                // Pre-decrement starts at the line before the failing one, so the failing line
                // itself is not reverted. For example, a failure at index 3 reverts 2, 1, then 0.
                // Skipped lines are visited too but call no transaction, and Revert's results are
                // ignored.
                while (--i >= 0)
                {
                    this[i].Revert(SapHelper);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Undoes the whole program from the last line to the first, using the given helper, which
        /// also replaces SapHelper for later calls. A line that fails to revert can be retried
        /// through the failure callback. If it still fails, the walk stops, the lines after it are
        /// run again, and false is returned.
        /// </summary>
        public bool Revert(SapHelper h)
        {
            this.SapHelper = h;
            int index = Count - 1;
            bool revertGoodEnough = true;
            while (index >= 0)
            {
                bool retry = false;
                do
                {
                    // Lines that never ran, such as those skipped in Run, succeed here unless
                    // hasError is still set.
                    revertGoodEnough = this[index].Revert(SapHelper);
                    if (!revertGoodEnough)
                    {
                        if (onLineExecFailed != null)
                        {
                            retry = onLineExecFailed(this[index]);
                        }
                    }
                } while (!revertGoodEnough && retry);
                // Stopping here keeps index on the line that could not be undone, which the re-run
                // loop below starts after.
                if (!revertGoodEnough)
                {
                    break;
                }
                index -= 1;
            }
            if (!revertGoodEnough)
            {
                // The pre-increment starts at the line just after the one that failed to revert,
                // and runs the already reverted lines upward to the last one, in the order Run uses.
                // The return value of Run is ignored.
                while (++index < Count)
                {
                    this[index].Run(SapHelper);
                }
                return false;
            }
            return true;
        }
        /// <summary>
        /// Writes the lines as XML text, including each Transaction and its Result, Error, HasRun
        /// and override fields; SapHelper is left out because it carries XmlIgnore.
        /// </summary>
        public string Serialize()
        {
            var ser = new System.Xml.Serialization.XmlSerializer(typeof(SapProgram));
            using (var txtw = new System.IO.StringWriter())
            {
                ser.Serialize(txtw, this);
                return txtw.ToString();
            }
        }
    }

    /// <summary>
    /// Base for the transaction parameter types. SourceOdp starts empty and SkipLines starts at 0.
    /// Both are internal, and XmlSerializer writes only public members, so neither appears in
    /// Serialize's output.
    /// </summary>
    public abstract class SapBaseParams
    {
        protected SapBaseParams() { }
        protected const string undef = "undefined";
        private string wr = string.Empty;
        internal string SourceOdp
        {
            get
            {
                return wr;
            }
            set
            {
                wr = value;
            }
        }
        private int ws;
        internal int SkipLines
        {
            get
            {
                return ws;
            }
            set
            {
                ws = value;
            }
        }
    }

    /// <summary>
    /// Carries only a message, so callers can tell this failure apart by catching its type.
    /// </summary>
    public class OdPLogicException : Exception
    {
        public OdPLogicException(string message) : base(message) { }
    }
    /// <summary>
    /// Carries only a message, so callers can tell this failure apart by catching its type.
    /// </summary>
    public class SapErrorException : Exception
    {
        public SapErrorException(string message) : base(message) { }
    }

    /// <summary>
    /// Fixed names shared across the interface. The static readonly fields are assigned once, in
    /// the static constructor, before the class is first used; the const fields are compiled into
    /// the code that reads them.
    /// </summary>
    internal class Constants
    {
        internal readonly static string OdPinterfaceName;
        internal readonly static string StockInterfaceName;
        internal readonly static string FabJobInterfaceName;
        internal readonly static string FabJobExporterProcessName;
        internal readonly static string SapMachineMetaName;
        internal readonly static string SapODataPortMetaName;
        internal readonly static string SapUserNameMetaName;
        internal readonly static string SapPasswordMetaName;
        internal readonly static string SapDrawingName;
        /// <summary>The meta data table's name column (MetaData_Table's MDT_CODE), which the connection options select on.</summary>
        internal const string NAME = "MDT_CODE";
        internal const string SapQtyUnitPz = "PZ";
        internal const string SapLengthUnitCm = "CM";
        internal const string SapLengthUnitMm = "MM";
        internal const string SapWeightUnitKg = "KG";
        // SAP quality, forming and supply codes the OdP mapper reads; no part gives their values: chosen (the name each maps to,
        // the supply's one-letter code).
        internal const string SapAcrQ235 = "ACR Q235"; // chosen
        internal const string SapCorQPD245 = "COR Q.PD 245"; // chosen
        internal const string SapCor355 = "COR 355"; // chosen
        internal const string SapC45 = "C45"; // chosen
        internal const string SapQ550 = "Q550"; // chosen
        internal const string SapS235 = "S235"; // chosen
        internal const string SapS275 = "S275"; // chosen
        internal const string SapS355 = "S355"; // chosen
        internal const string SapS460 = "S460"; // chosen
        internal const string SapLaminatoACaldo = "LAMINATO A CALDO"; // chosen
        internal const string SapTondo = "TONDO"; // chosen
        internal const string SapPiattino = "PIATTINO"; // chosen
        internal const string SapMSFornituraNoFornitureLongDescription = "M"; // chosen
        internal const string SapMSFornituraFrontCompleteLatheLongDescription = "C"; // chosen
        internal const string SapMSFornituraCaratCompleteStructuraLongDescription = "N"; // chosen
        internal const string SapMSFornituraStrutturaUPLatheLongDescription = "U"; // chosen
        internal readonly static string[] SapMSTRi1Shaped;
        internal readonly static string[] SapMSTRi2Shaped;
        internal readonly static string[] SapMSTRi3Shaped;
        internal readonly static string[] SapMSTRu1Shaped;
        internal readonly static string[] SapMSTRu2Shaped;
        internal readonly static string[] SapMSTRt1Shaped;
        internal readonly static string[] SapMSTUrShaped;
        internal readonly static string[] SapMSTUsShaped;
        internal readonly static string[] SapMSTUoShaped;
        internal readonly static string[] SapMSPCruShaped;
        internal readonly static string[] SapMSPCbShaped;
        internal readonly static string[] SapMSPCl1Shaped;
        internal readonly static string[] SapMSPCt1Shaped;
        /// <summary>
        /// Assigns the interface, process and meta data names first, then fills the string arrays.
        /// The arrays are new instances here, but their elements can still be changed by any code
        /// that reads them.
        /// </summary>
        static Constants()
        {
            OdPinterfaceName = "OdPInbox";
            FabJobInterfaceName = "FabSupplyOrderListener";
            StockInterfaceName = "StockChangesListener";
            FabJobExporterProcessName = "FabSupplyOrderExporter";
            SapMachineMetaName = @"SAP Interconnect Machine";
            SapODataPortMetaName = "SAP OData base service";
            SapUserNameMetaName = "OData service user";
            SapPasswordMetaName = "OData service password";
            SapDrawingName = @"104647";

            // Each array holds literal names to compare against. Several give one word in more
            // than one spelling, such as joined, spaced and underscored, so all of those forms
            // appear as separate entries.
            SapMSTRi1Shaped = new string[] { "Max_Overworks", "ProdOrderCompletionQty", "ProdOrderMissingComponents", "ProdOrderMissingCapacity",
                "ProdOrderMissingCapacity", "ProdOrderMissingDocuments", "ProdOrderInsufficientStock", "EngUnrescolved", "Eng Unrescolved", "Eng_Unrescolved",
                "EngUnfinished", "Eng Unfinished", "Eng_Unfinished", "TechUnresolved", "TechUnresolved", "Tech Unresolved", "Tech_Unresolved", "TechUnresolved",
                "TechUnfinished", "TechUnfinished", "Tech Unfinished", "Tech_Unfinished", "ToolsUnavailable", "Tools Unavailable", "Tools_Unavailable" };
            SapMSTRi2Shaped = new string[] { "SAPConfigMISMATCH", "SAP_Config_MISMATCH", "SAP Config MISMATCH" };
            SapMSTRi3Shaped = new string[] { "SAPclosingeFAILURE" };
            SapMSTRu1Shaped = new string[] { "ProductionOrderMATComp", "ProdOrdMaterialComplication", };
            SapMSTRu2Shaped = new string[] { "CorrectiveAction" };
            SapMSTRt1Shaped = new string[] { "PlanningLeadTime" };

            SapMSTUrShaped = new string[] { "ProductionOrderUsbRel" };
            SapMSTUsShaped = new string[] { "scrapBETTER", "ProductionOrderProfRel" };
            SapMSTUoShaped = new string[] { "ProfileOptimal" };
            SapMSPCruShaped = new string[] { "ProductionOrderUsbRel" };
            SapMSPCbShaped = new string[] { "scrapBETTER", "scrap_BETTER", };
            SapMSPCl1Shaped = new string[] { "LOGoutOFtoolERROR", "LOGout_OF_tool_2", "LOGout_OF_tool_3", "LOGout_OF_tool_4" };
            SapMSPCt1Shaped = new string[] { "ProdOrderPickupListRequired", "ProdOrderPickupListRequired2" };
        }
    }
}
