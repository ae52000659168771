/*
 * Computes and stores machining times for the processing rows of one production run identified by
 * MefId, and returns their summed time. OnRun picks the rows to process: either the single row
 * passed in the arguments, or every row whose PCS_TIM is still 0. It first batch-recomputes the
 * eligible nesting bars through CalculateNestingTimes. It then passes each row to
 * CalculateProcessingTime, which writes PCS_TIM, PCS_TIM_EST and the per-tool PCT_TIM values. For
 * each tool it uses a spreadsheet-parameter calculator when the workstation/tool pair has one, and
 * otherwise a calculator chosen by the tool's main Usinage kind.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.IO;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Usinage = ValvoNia.Base.Enums.Usinage;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.WorkstationType;
using ValvoNia.Cad;
using NormeLin;
using NormeLin.Base.Tooling;
using Jalvavel.Solrozo.Base.Helpers;
using Jalvavel.Solrozo.Base.Model;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.OptimizeCuttingView;
using NormeLin.Plm.Part;
using NormeLin.Plm.PartTool;
using NormeLin.Plm.Production;
using NormeLin.Plm.WsTool;
using Jalvavel.Psr;
using Jalvavel.Processes.Plm.Nesting;
using Jalvavel.Processes.Plm.TimeCalculation.Bar;
using Jalvavel.Processes.Plm.TimeCalculation.Part;

namespace Jalvavel.Processes.Plm.TimeCalculation
{
    public class TimeCalculationProcess : ApplicationProcess, IProcessingTimeCalculation
    {
        #region Fields
        /// <summary>
        /// Time-calculation settings and lookups (tooling table, workstation tool rows, loading,
        /// unloading and moving times); created lazily by InitializeCalculation, so it is null
        /// until a run starts and again after Dispose.
        /// </summary>
        TimeCalculationParams mParams;
        /// <summary>
        /// Cache of database time infos keyed by bar id, filled by GetPnTimeInfos; it is never
        /// cleared, so it persists across runs of the same instance, and a null result is cached
        /// too.
        /// </summary>
        Dictionary<int, List<PnTimeInfo>> mPnTimeInfosByBar;

        /// <summary>
        /// Workstation types for which no time is calculated: rows on them keep a computed time of
        /// 0, so PCS_TIM and PCS_TIM_EST become 0.
        /// </summary>
        private List<WsType> mExcludedWsTypes = new List<WsType>() { WsType.Unknown, WsType.WorkingCell, WsType.Other, WsType.CR4, WsType.EquivalentMachine, WsType.EquivalentCell };
        #endregion //Fields

        #region ctor

        /// <summary>
        /// A null processProductionManager is accepted; InitializeCalculation then builds and loads
        /// one for mefId when the run starts. A null excludedWsIds becomes an empty list, so
        /// Contains checks never see null.
        /// </summary>
        public TimeCalculationProcess(int mefId, ProcessProductionManager processProductionManager = null, List<int> excludedWsIds = null)
        {
            this.CanCancel = true;
            if (excludedWsIds != null)
            {
                this.ExcludedWsIds = excludedWsIds;
            }
            else
            {
                this.ExcludedWsIds = new List<int>();
            }

            this.TradStatus = false;
            this.MefId = mefId;
            this.ProcessProductionManager = processProductionManager;

        }
        #endregion ctor

        #region Properties

        public override string Name
        {
            get
            {
                return "TimeCalculation";
            }
        }

        /// <summary>
        /// Used as the prefix of log messages and as the progress caption, so changing it changes
        /// the log output.
        /// </summary>
        public override string Text
        {
            get
            {
                return "Calcul des temps oxy";
            }
        }

        /// <summary>
        /// Must be greater than 0; OnRun throws before any calculation otherwise.
        /// </summary>
        public int MefId { get; private set; }

        public ProcessProductionManager ProcessProductionManager { get; private set; }

        /// <summary>
        /// Rows on these workstations still get PCS_TIM and PCS_TIM_EST written, but
        /// CalculateProcessingTime returns 0 for them, so they add nothing to the run's total.
        /// </summary>
        public List<int> ExcludedWsIds { get; private set; }
        #endregion Properties

        #region Methods
        /// <summary>
        /// Polled once per row in OnRun; when it returns true, OnRun returns immediately and
        /// param.Result is left unset.
        /// </summary>
        private bool CheckCancelled()
        {
            if (this.Cancel)
            {
                this.OnLog(LogEventType.Error, this.Text + " - Annulé");
                this.OnCancelled("");
                return true;
            }
            return false;
        }


        /// <summary>
        /// Must run before anything touches mParams or ProcessProductionManager; it resets the
        /// progress counter and lazily creates both, loading the production data for MefId only
        /// when no manager was injected.
        /// </summary>
        private void InitializeCalculation()
        {
            NbProcessed = 0;
            if (this.mParams == null)
            {
                this.mParams = new TimeCalculationParams();
            }

            if (this.ProcessProductionManager == null)
            {
                ProcessProductionManager = new ProcessProductionManager(this.MefId, new HanchAutoMarkManager());
                ProcessProductionManager.Load();
            }
        }


        /// <summary>
        /// Collapses the row's specific tooling to its main kind, which selects the default
        /// calculator and the PnTimeInfo field.
        /// </summary>
        protected Usinage GetMainTooling(int tolId)
        {
            return Tooling_Row.GetMainTooling(this.GetTooling(tolId));
        }

        /// <summary>
        /// Returns Usinage.Undefined when tolId has no row in the tooling table.
        /// </summary>
        protected Usinage GetTooling(int tolId)
        {
            var tolRow = mParams.GetToolingTable().FindPrimaryKey(tolId);
            return tolRow != null ? tolRow.Usinage : Usinage.Undefined;
        }

        /// <summary>
        /// Returns null for any Usinage not listed, including Undefined, in which case the caller
        /// computes no time for that tool. Constructor exceptions are logged and also give null.
        /// </summary>
        private PartTimeCalc GetPartTimeCalc(Usinage usinage)
        {
            PartTimeCalc calc = null;
            try
            {
                switch (usinage)
                {
                    case Usinage.Assemblage:
                        calc = new AssemblyPartTimeCalc();
                        break;
                    case Usinage.Decoupage:
                        calc = new CuttingPartTimeCalc();
                        break;
                    case Usinage.Perceuse:
                        calc = new DrillingPartTimeCalc();
                        break;
                    case Usinage.Chanfrein:
                        calc = new CopingPartTimeCalc();
                        break;
                    case Usinage.ChanfreinF:
                        calc = new OutlinePartTimeCalc();
                        break;
                    case Usinage.Fraisage:
                        calc = new MillingPartTimeCalc();
                        break;
                    case Usinage.SousAssemblage:
                        calc = new SubAssemblyPartTimeCalc();
                        break;
                    case Usinage.Marquage:
                        calc = new MarkingPartTimeCalc();
                        break;
                    case Usinage.Peinture:
                        calc = new PaintingPartTimeCalc();
                        break;
                    case Usinage.Pointage:
                        calc = new ScribingPartTimeCalc();
                        break;
                    case Usinage.Traitement:
                        calc = new TreatmentPartTimeCalc();
                        break;
                    case Usinage.Soudure:
                        calc = new WeldingPartTimeCalc();
                        break;
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, this.GetType().Name + "_GetPartTimeCalc");
            }
            return calc;
        }

        /// <summary>
        /// The bar-level counterpart of GetPartTimeCalc, covering fewer kinds (it adds Tronconnage
        /// but not, for example, Soudure or Fraisage); any other kind gives null.
        /// </summary>
        private BarTimeCalc GetBarTimeCalc(Usinage usinage)
        {
            BarTimeCalc calc = null;

            try
            {
                switch (usinage)
                {
                    case Usinage.Decoupage:
                        calc = new CuttingBarTimeCalc();
                        break;
                    case Usinage.Chanfrein:
                        calc = new CopingBarTimeCalc();
                        break;
                    case Usinage.Marquage:
                        calc = new MarkingBarTimeCalc();
                        break;
                    case Usinage.Perceuse:
                        calc = new DrillingBarTimeCalc();
                        break;
                    case Usinage.Pointage:
                        calc = new ScribingBarTimeCalc();
                        break;
                    case Usinage.Traitement:
                        calc = new TreatmentBarTimeCalc();
                        break;
                    case Usinage.Tronconnage:
                        calc = new TrimCutBarTimeCalc();
                        break;
                }
            }
            catch (Exception ex)
            {
                ValvoNia.Base.Log.WriteLog(ex, this.GetType().Name + "_GetBarTimeCalc");
            }
            return calc;
        }

        /// <summary>
        /// Builds a calculator from the spreadsheet parameter stored on the workstation/tool row.
        /// It gives null when there is no such row, when the parameter is null or DBNull, or when
        /// construction throws; the exception is logged and the caller falls back to the
        /// Usinage-based calculator.
        /// </summary>
        private XlsBarTimeCalc GetXlsBarTimeCalc(int wsId, int tolId)
        {
            XlsBarTimeCalc calc = null;
            var wtRow = this.mParams.GetWsToolRow(wsId, tolId);
            if (wtRow != null)
            {
                if (!wtRow.WS_TOL_PRM.IsNullOrDbNull())
                {
                    try
                    {
                        calc = new XlsBarTimeCalc(ToStream(wtRow.WS_TOL_PRM));
                    }
                    catch (Exception ex)
                    {
                        ValvoNia.Base.Log.WriteLog(ex);
                    }
                }
            }
            return calc;
        }

        /// <summary>
        /// Unlike the bar version, construction errors are not caught here and propagate to the
        /// caller.
        /// </summary>
        private XlsPartTimeCalc GetXlsPartTimeCalc(int wsId, int tolId)
        {
            XlsPartTimeCalc calc = null;
            var wtRow = this.mParams.GetWsToolRow(wsId, tolId);
            if (wtRow != null)
            {
                if (!wtRow.WS_TOL_PRM.IsNullOrDbNull())
                {
                    //si le paramètre à été définit pour ce toolage on le prend, sinon on prend celui par défaut
                    calc = new XlsPartTimeCalc(ToStream(wtRow.WS_TOL_PRM));
                }
            }
            return calc;
        }

        /// <summary>
        /// Expects the parameter column to hold a byte array; any other type makes the cast throw.
        /// </summary>
        private Stream ToStream(Object param)
        {
            return new MemoryStream((byte[])param);
        }


        /// <summary>
        /// Precedence is spreadsheet calculator first, then the one chosen by main tooling. In the
        /// fallback case the part spreadsheet calculator for the same pair is attached. Configure
        /// runs only on a non-null calculator, and the caller owns and disposes the result.
        /// </summary>
        private BarTimeCalc CreateBarTimeCalc(OptimizeCutting oc, int tolId, int wsId)
        {
            var usinage = Usinage.Undefined;
            BarTimeCalc calc = GetXlsBarTimeCalc(wsId, tolId);
            if (calc == null)
            {
                usinage = this.GetMainTooling(tolId);
                calc = GetBarTimeCalc(usinage);
                if (calc != null)
                {
                    calc.PartTimeCalcXlsInstance = GetXlsPartTimeCalc(wsId, tolId);
                }
            }

            if (calc != null)
            {
                calc.Configure(oc, tolId, wsId, this.mParams);
            }
            return calc;
        }

        /// <summary>
        /// Used for nested parts; the tool id comes from the part tool row and defaults to 0 when
        /// absent, and the same spreadsheet-then-Usinage precedence applies.
        /// </summary>
        private PartTimeCalc CreatePartTimeCalc(Nestdet_Row nestDet, PartTool_Row partTool, int wsId)
        {
            PartTimeCalc calc = GetXlsPartTimeCalc(wsId, partTool.TOL_ID.ToInt32(0));
            if (calc == null)
            {
                var usinage = this.GetMainTooling(partTool.TOL_ID.ToInt32(0));
                calc = GetPartTimeCalc(usinage);
            }

            if (calc != null)
            {
                calc.Configure(nestDet, partTool, wsId, this.mParams);
            }

            return calc;
        }


        /// <summary>
        /// Overload used for sub-bar parts, taking the tool id directly instead of from a part tool
        /// row.
        /// </summary>
        private PartTimeCalc CreatePartTimeCalc(Part_Row part, int tolId, int wsId)
        {
            PartTimeCalc calcs = GetXlsPartTimeCalc(wsId, tolId);
            if (calcs == null)
            {
                var usinage = this.GetMainTooling(tolId);
                calcs = GetPartTimeCalc(usinage);
            }

            if (calcs != null)
            {
                calcs.Configure(part, tolId, wsId, this.mParams);
            }

            return calcs;
        }

        /// <summary>
        /// Queries the database only once per barId; later calls return the cached list, including
        /// a cached null. nbPiece is only written to the log.
        /// </summary>
        List<PnTimeInfo> GetPnTimeInfos(int nbPiece, int barId)
        {
            List<PnTimeInfo> partNestInfos = null;
            //1 - On regarde si les temps ont déjà été récupérés au préalable
            if (mPnTimeInfosByBar == null)
            {
                mPnTimeInfosByBar = new Dictionary<int, List<PnTimeInfo>>();
            }

            if (!mPnTimeInfosByBar.ContainsKey(barId))
            {
                this.OnLog(LogEventType.Information, "Calcul du temps des imbrications barres, nbpiece=" + nbPiece.ToString() + ", barId=" + barId.ToString());
                //2 - on recherche les infos sur les pièces dans la base
                if (partNestInfos == null)
                {
                    this.OnLog(LogEventType.Information, "Récupération temps des imbrications barres dans Amlog");
                    partNestInfos = SolrozoHelper.GetTimeInfos(barId, this.MefId);
                }
                mPnTimeInfosByBar.Add(barId, partNestInfos);
            }
            else
            {
                partNestInfos = this.mPnTimeInfosByBar[barId];
            }

            return partNestInfos;
        }

        /// <summary>
        /// Collects only nesting bars on workstations that use TELSAZO times and have nesting
        /// calculation enabled, then recomputes them all in one run. Returns null when there are
        /// none, and CalculateProcessingTime then treats every bar as not precomputed.
        /// </summary>
        Dictionary<int, double> CalculateNestingTimes(IEnumerable<DataRow> dataRows)
        {
            // Walks every candidate row but keeps only nesting entities that have an
            // optimize-cutting view; bundles, parts and others are skipped.
            List<OptimizeCutting> ocs = new List<OptimizeCutting>();
            foreach (var dr in dataRows)
            {
                var pcRow = dr.ToSpRow<Processing_Row>();
                int wsId = pcRow.WS_ID.ToInt32(0);
                //on ne doit prendre en compte que les barres dont les temps ont été calculées via la TELSAZO
                if (mParams.UseTelsazoTime(wsId))
                {
                    if (mParams.IsTimeCalculationEnabledForNestings(wsId))
                    {
                        // Assumes every PDE_ID resolves to a production entity row; a missing one
                        // fails here on the null result.
                        var row = ProcessProductionManager.ProcessProductionData.ProductionEntityTable.FindPrimaryKey(pcRow.PDE_ID).ProductionEntity;
                        if (row.PDE_TYP.ToEnumType<ProductionEntityType>() == ProductionEntityType.Nesting)
                        {
                            NestBar_Row barNestRow = row.RowAttached as NestBar_Row;
                            var oc = ProcessProductionManager.ProcessProductionData.OptimizeCuttingViewTable.FindByNestBarRow(barNestRow);
                            if (oc != null)
                            {
                                ocs.Add(oc);
                            }
                        }
                    }
                }
            }

            // All collected bars are handed to TimeCalcNestingProcess in one batch;
            // CalculateProcessingTime adds the returned value for a BAR_ID directly to the row
            // time.
            if (ocs.Count > 0)
            {
                //on recalcule les temps des imbrications
                var toolingProcess = new TimeCalcNestingProcess();
                return toolingProcess.Run(ocs);
            }
            return null;
        }

        /// <summary>
        /// Computes one row's unit time as the loading time, the machining time by entity type, the
        /// moving time and the unloading time. It stores the rounded value with and without the
        /// workstation gap, and returns the gapped time multiplied by PCS_QTY. tDef of -1 means no
        /// gap was supplied, and doNotLog means the gap is not applied.
        /// </summary>
        double CalculateProcessingTime(Processing_Row row, ProductionEntity pe, Dictionary<int, double> barDims, double tDef, bool doNotLog = false)
        {
            double time = 0D;
            int wsId = row.WS_ID.ToInt32(0);
            WsType wsType = ProcessProductionManager.ProcessProductionData.GetWsType(wsId);

            //1- on check si le temps est déjà calculé ou non
            if (tDef == -1)
            {
                // With doNotLog set, tDef stays -1 but is never used, because the gapped PCS_TIM
                // branch is skipped below.
                if (!doNotLog)
                {
                    var ws = ProcessProductionManager.ProcessProductionData.WsTable.FindById(wsId);
                    if (ws != null)
                    {
                        // WS_GAP is a percentage: a gap of 15 gives tDef 1.15, so a computed time
                        // of 100 is stored as PCS_TIM 115. An unknown workstation gets factor 1.
                        tDef = 1 + ws.WS_GAP.ToDouble(0) / 100;
                    }
                    else
                    {
                        tDef = 1;
                    }
                }
            }

            //2 - on calcule (si il n'est pas encore calculé ou pas à jour) 
            if (!mExcludedWsTypes.Contains(wsType))
            {
                // In spreadsheet mode the loading, moving and unloading overheads are all omitted,
                // and only the machining times computed below count.
                var logTime = !(this.mParams.GetTimeCalculationMod(wsId) == TimeCalcMod.Xls);

                if (logTime)
                {
                    // Loading time applies only to mandatory rows (PCS_OBL 1) or rows with at
                    // least one tooling; the same condition gates the moving and unloading times
                    // at the end.
                    if (row.PCS_OBL.ToInt32(0) == 1 || ProcessProductionManager.GetProcessingToolings4Processing(row.PCS_ID.ToInt32(0), true).Count() > 0)
                    {
                        time = mParams.GetLoadingTime(wsId);
                    }
                }

                // Distance fed to CalcMovingTime; it stays 0 for entity types that do not set it,
                // and when a nesting's time comes from barDims.
                double movingTime = 0D;
                switch (pe.PDE_TYP.ToEnumType<ProductionEntityType>())
                {
                    case ProductionEntityType.Bundle:
                        var pdePaquet = pe as ProductionEntity_Bundle;
                        // Picks the longest bar of the bundle, keeping the first on ties. For
                        // example, bars of 6000 and 12000 give 12000 plus the workstation's
                        // shotblaster length.
                        if (pdePaquet.BradavanProductionEntityBar.Count > 0)
                        {
                            var nestbar = pdePaquet.BradavanProductionEntityBar[0];
                            for (var i = 1; i < pdePaquet.BradavanProductionEntityBar.Count; i++)
                            {
                                if (pdePaquet.BradavanProductionEntityBar[i].Length > nestbar.Length)
                                {
                                    nestbar = pdePaquet.BradavanProductionEntityBar[i];
                                }
                            }
                            movingTime = nestbar.Length + mParams.GetShotblasterLength(wsId);
                        }
                        break;

                    case ProductionEntityType.Nesting:
                        // Assumes a nesting entity carries a NestBar_Row; BAR_ID is read from it
                        // below.
                        NestBar_Row nestbarRow = pe.RowAttached as NestBar_Row;
                        var nestingTimeEnabled = this.mParams.IsTimeCalculationEnabledForNestings(wsId);
                        if (!nestingTimeEnabled)
                        {
                            this.OnLog(LogEventType.Detail, "Calc temps nesting, ws=" + wsId.ToString());
                        }
                        // A precomputed batch time for this bar replaces all the per-tool work.
                        // The break leaves the switch, so PCT_TIM values are not touched and
                        // movingTime stays 0.
                        if (barDims != null)
                        {
                            if (barDims.ContainsKey(nestbarRow.BAR_ID.ToInt32(0)))
                            {
                                time += barDims[nestbarRow.BAR_ID.ToInt32(0)];
                                break;
                            }
                        }

                        var oc = ProcessProductionManager.ProcessProductionData.OptimizeCuttingViewTable.FindByNestBarRow(nestbarRow);
                        if (oc != null)
                        {
                            movingTime = oc.BarLength;
                            PnTimeInfo info = null;
                            // When the row has no toolings, only the moving distance is set and no
                            // machining time is added.
                            var nestTools = ProcessProductionManager.GetProcessingToolings4Processing(row.PCS_ID.ToInt32(0), true);
                            if (nestTools.Any())
                            {
                                if (nestingTimeEnabled)
                                {
                                    // Multiple nestings on cell or robot-cell workstations take
                                    // their times from the database infos, matched by BAR_GUID.
                                    // Every other case recomputes the bar length with TestWs set
                                    // only around ComputeLength.
                                    if ((wsType == WsType.Cell || wsType == WsType.RobotCell) && oc.GetNestingType() == NestingType.Multiple)
                                    {
                                        // The bar id used for the database lookup comes from the
                                        // column named by SolrozoHelper, not from BAR_ID.
                                        var barId = nestbarRow[SolrozoHelper.BarIntIdColumnName].ToInt32(0);
                                        var partNestInfos = this.GetPnTimeInfos(wsId, barId);
                                        if (partNestInfos != null)
                                        {
                                            // When no info matches this GUID, info stays null and
                                            // every tool falls through to the calculator path
                                            // below.
                                            info = partNestInfos.Find(match => match.BarGuid == nestbarRow.BAR_GUID.ToStringValue());
                                            if (info != null)
                                            {
                                                time += info.TotalTime;
                                            }
                                        }
                                    }
                                    else
                                    {
                                        //on recalcule la barre en question
                                        oc.TestWs = true;
                                        oc.ComputeLength(false, false);
                                        oc.TestWs = false;
                                    }
                                }

                                // With a database info, each tool's PCT_TIM is only copied from
                                // the matching info field and is not added to time, because
                                // TotalTime was already added once. Without one, each tool's
                                // calculated time is both stored and summed.
                                foreach (var toolrow in nestTools)
                                {
                                    int tolId = toolrow.TOL_ID.ToInt32(0);
                                    if (info != null)
                                    {
                                        toolrow.PCT_TIM = GetPnTime(tolId, info);
                                    }
                                    else
                                    {
                                        double calcTime = 0;
                                        if (nestingTimeEnabled)
                                        {
                                            this.OnLog(LogEventType.Debug, "Calc temps usinage piece, pceKey1=" + pe.DisplayName + ", tolId=" + tolId.ToString());
                                            // The calculator is disposed in finally, so it is
                                            // released even when Calculate throws; the exception
                                            // itself still propagates.
                                            var calc = this.CreateBarTimeCalc(oc, tolId, wsId);
                                            try
                                            {
                                                if (calc != null)
                                                {
                                                    calcTime = calc.Calculate(true);
                                                }
                                            }
                                            finally
                                            {
                                                if (calc != null)
                                                {
                                                    calc.Dispose();
                                                }
                                            }
                                        }
                                        // When nesting calculation is disabled, calcTime stays 0,
                                        // so every tool's PCT_TIM is overwritten with 0.
                                        toolrow.PCT_TIM = Math.Round(calcTime, 2);
                                        time += toolrow.PCT_TIM.ToDouble(0);
                                    }
                                }
                            }
                        }
                        else
                        {
                            // A nesting entity with no optimize-cutting view is handled as a
                            // sub-bar when possible, using per-part calculators on its part
                            // instead of the bar calculators.
                            if (pe is ProductionEntity_SubBarT)
                            {
                                var tools = this.ProcessProductionManager.GetProcessingToolings4Processing(row.PCS_ID.ToInt32(0), true);
                                if (tools.Any())
                                {
                                    var subBarPe = pe as ProductionEntity_SubBarT;
                                    foreach (var toolrow in tools)
                                    {
                                        int tolId = toolrow.TOL_ID.ToInt32(0);
                                        double calcTime = 0;
                                        if (nestingTimeEnabled)
                                        {
                                            this.OnLog(LogEventType.Debug, "Calc temps usinage piece, pceKey1=" + pe.DisplayName + ", tolId=" + tolId.ToString());
                                            var calc = this.CreatePartTimeCalc(subBarPe.GetPartSsBar(), tolId, wsId);
                                            try
                                            {
                                                if (calc != null)
                                                {
                                                    calcTime = calc.Calculate(true);
                                                }
                                            }
                                            finally
                                            {
                                                if (calc != null)
                                                {
                                                    calc.Dispose();
                                                }
                                            }
                                        }
                                        toolrow.PCT_TIM = Math.Round(calcTime, 2);
                                        time += toolrow.PCT_TIM.ToDouble(0);
                                    }
                                }
                            }
                            else
                            {
                                this.OnLog(LogEventType.Error, "Pas de ids associés, PDE_ID= " + pe.PDE_ID);
                            }
                        }
                        break;


                    case ProductionEntityType.Part:
                        Nestdet_Row prow = pe.RowAttached as Nestdet_Row;
                        if (prow != null)
                        {
                            // For a part, the moving distance is the part length PCE_LEN.
                            movingTime = prow.PCE_LEN.ToDouble(0);
                            var logPartTime = this.mParams.IsTimeCalculationEnabledForParts(wsId);
                            if (!logPartTime)
                            {
                                this.OnLog(LogEventType.Detail, "Calc temps part oxy, ws=" + wsId.ToString());
                            }
                            var tools = ProcessProductionManager.GetProcessingToolings4Processing(row.PCS_ID.ToInt32(0), true);
                            if (tools.Any())
                            {
                                // Tools are grouped so that each group's time is stored on its
                                // first row and its companion rows are zeroed; tools left out of
                                // every group keep their existing PCT_TIM.
                                foreach (var trioTool in this.GetPreviousRows4TrioPierce(tools))
                                {
                                    double calcTime = 0;
                                    var titem1Ptt = new List<Processing_Tooling_Row>();
                                    titem1Ptt.Add(trioTool.Item1);
                                    if (trioTool.Item2 != null)
                                    {
                                        titem1Ptt.AddRange(trioTool.Item2);
                                    }
                                    foreach (var toolrow in titem1Ptt)
                                    {
                                        double time1 = 0D;
                                        int tolId = toolrow.TOL_ID.ToInt32(0);

                                        // The part tool is looked up by the entity's PDE_KEY_2 and
                                        // the tool id. When it is missing, the tool adds nothing
                                        // and an error is logged.
                                        var partTool = this.ProcessProductionManager.ProcessProductionData.PartToolTable.FindPrimaryKey(pe.PDE_KEY_2.ToInt32(0), tolId);
                                        if (partTool != null)
                                        {
                                            if (logPartTime)
                                            {
                                                // A positive stored PTO_TIM is reused as is; only a
                                                // time of 0 or less triggers a fresh calculation.
                                                // When part calculation is disabled, time1 stays 0.
                                                if (partTool.PTO_TIM.ToDouble(0) > 0D)
                                                {
                                                    this.OnLog(LogEventType.Debug, "Calc temps usinage piece autocalcul, pceKey1=" + pe.DisplayName + ", tolId=" + tolId.ToString());
                                                    time1 = partTool.PTO_TIM.ToDouble(0);
                                                }
                                                else
                                                {
                                                    this.OnLog(LogEventType.Debug, "Calc temps usinage piece, pceKey1=" + pe.DisplayName + ", tolId=" + tolId.ToString());
                                                    var calc = this.CreatePartTimeCalc(prow, partTool, wsId);
                                                    try
                                                    {
                                                        if (calc != null)
                                                        {
                                                            time1 = calc.Calculate(true);
                                                        }
                                                    }
                                                    finally
                                                    {
                                                        if (calc != null)
                                                        {
                                                            calc.Dispose();
                                                        }
                                                    }
                                                }
                                            }

                                            // Each tool is rounded before summing. For example,
                                            // tools of 1.234 and 2.346 give 1.23 + 2.35 = 3.58 for
                                            // the group.
                                            calcTime += Math.Round(time1, 2);
                                        }
                                        else
                                        {
                                            this.OnLog(LogEventType.Error, "Error: Impossible de retrouver le locked part tool : " + pe.PDE_ID.ToString() + "-" + toolrow.TOL_ID.ToString());
                                        }
                                    }
                                    // The whole group's time lands on the first row only, so
                                    // summing PCT_TIM over all rows counts it exactly once.
                                    trioTool.Item1.PCT_TIM = calcTime;
                                    time += trioTool.Item1.PCT_TIM.ToDouble(0);
                                    if (trioTool.Item2 != null)
                                    {
                                        foreach (var trow in trioTool.Item2)
                                        {
                                            // Companion rows are zeroed because their time is
                                            // already included in the first row's total.
                                            trow.PCT_TIM = 0;
                                        }
                                    }
                                }
                            }
                        }
                        else
                        { 
                            this.OnLog(LogEventType.Error, "Pas de FLI associé, PDE_ID= " + pe.PDE_ID);
                        }
                        break;
                    case ProductionEntityType.PartBundle:
                    case ProductionEntityType.PartAssemblyTest:
                    case ProductionEntityType.Assembly:
                    case ProductionEntityType.SubAssembly:
                    case ProductionEntityType.Manual:
                        break;
                }

                if (logTime)
                {
                    if (row.PCS_OBL.ToInt32(0) == 1 || ProcessProductionManager.GetProcessingToolings4Processing(row.PCS_ID.ToInt32(0), true).Count() > 0)
                    {
                        // Moving time and unloading are added only under the same
                        // mandatory-or-tooled condition as loading. Unloading is multiplied by the
                        // number of production entities in the processing, so 3 entities at 5 each
                        // add 15.
                        time += mParams.CalcMovingTime(movingTime, wsId);

                        time += (mParams.GetUnloadingTime(wsId) * ProcessProductionManager.GetProcessingProdEntitiesCount(row.PCS_ID.ToInt32(0)));
                    }
                }
            }

            // doNotLog stores the raw time, otherwise the gapped time; PCS_TIM_EST always holds
            // the raw time. For example, time 100 and tDef 1.15 give PCS_TIM 115 and PCS_TIM_EST
            // 100.
            if (doNotLog)
            {
                row.PCS_TIM = Math.Round(time, 2);
            }
            else
            {
                row.PCS_TIM = Math.Round(time * tDef, 2);
            }
            row.PCS_TIM_EST = Math.Round(time, 2);
            // The stored values are kept, but excluded workstations contribute 0 to the total;
            // otherwise the result is PCS_TIM times PCS_QTY, so 115 with quantity 3 returns 345.
            if (this.ExcludedWsIds.Contains(wsId))
            {
                return 0;
            }
            else
            {
                return row.PCS_TIM.ToDouble(0) * row.PCS_QTY.ToInt32(0);
            }
        }

        /// <summary>
        /// permet de récupérer les items 1 d'un ensemble devant être usiné en une seule fois ainsi que les items 2 à ne pas compter dans le temps car appartenant à cette parallèle
        /// </summary>
        /// <param name="ptRows"></param>
        /// <returns></returns>
        List<Tuple<Processing_Tooling_Row, List<Processing_Tooling_Row>>> GetPreviousRows4TrioPierce(IEnumerable<Processing_Tooling_Row> ptRows)
        {
            // dc1 keeps the first row for each defined tooling; dc2 collects rows whose tooling is
            // Undefined, grouped under the key that GetMainTooling returns for Undefined.
            Dictionary<Usinage, Processing_Tooling_Row> dc1 = new Dictionary<Usinage, Processing_Tooling_Row>();
            Dictionary<Usinage, List<Processing_Tooling_Row>> dc2 = new Dictionary<Usinage, List<Processing_Tooling_Row>>();

            // A later row with the same defined tooling as an earlier row is not put in either
            // dictionary, so it appears in no returned tuple.
            foreach (Processing_Tooling_Row ptRow in ptRows)
            {
                var tool = this.GetTooling(ptRow.TOL_ID.ToInt32(0));
                if (tool != Usinage.Undefined)
                {
                    if (!dc1.ContainsKey(tool))
                    {
                        dc1.Add(tool, ptRow);
                    }
                }
                else
                {
                    // The tool here is always Undefined, so every such row goes under the same
                    // single key.
                    var tool2 = Tooling_Row.GetMainTooling(tool);
                    if (dc2.ContainsKey(tool2))
                    {
                        dc2[tool2].Add(ptRow);
                    }
                    else
                    {
                        List<Processing_Tooling_Row> ptRows2 = new List<Processing_Tooling_Row>();
                        ptRows2.Add(ptRow);
                        dc2.Add(tool2, ptRows2);
                    }
                }
            }

            // Each dc1 entry becomes a tuple of its row and the dc2 rows sharing its key, or an
            // empty list when there are none.
            List<Tuple<Processing_Tooling_Row, List<Processing_Tooling_Row>>> bradavanTuples = new List<Tuple<Processing_Tooling_Row, List<Processing_Tooling_Row>>>();
            foreach (var item in dc1)
            {
                List<Processing_Tooling_Row> l2 = new List<Processing_Tooling_Row>();
                if (dc2.ContainsKey(item.Key))
                {
                    l2.AddRange(dc2[item.Key]);
                }
                bradavanTuples.Add(new Tuple<Processing_Tooling_Row, List<Processing_Tooling_Row>>(item.Value, l2));
            }

            // dc2 rows whose key has no dc1 entry each become their own tuple with no companions,
            // so their time is still counted.
            foreach (var item in dc2)
            {
                if (!dc1.ContainsKey(item.Key))
                {
                    foreach (var row in item.Value)
                    {
                        bradavanTuples.Add(new Tuple<Processing_Tooling_Row, List<Processing_Tooling_Row>>(row, new List<Processing_Tooling_Row>()));
                    }
                }
            }

            return bradavanTuples;
        }

        /// <summary>
        /// Maps the tool's main kind to the matching field of the database info: ChanfreinF uses
        /// the cutting time, and Marquage, Perceuse, Fraisage and Pointage use their own times. Any
        /// other kind, or a null info, gives 0; the result is rounded to 2 decimals.
        /// </summary>
        private double GetPnTime(int tolId, PnTimeInfo pnTimeInfo)
        {
            double time = 0;
            if (pnTimeInfo != null)
            {
                var tool = this.GetMainTooling(tolId);
                time = 0;
                switch (tool)
                {
                    case Usinage.ChanfreinF:
                        time = pnTimeInfo.CuttingTime;
                        break;
                    case Usinage.Marquage:
                        time = pnTimeInfo.MarkingTime;
                        break;
                    case Usinage.Perceuse:
                        time = pnTimeInfo.DrillingTime;
                        break;
                    case Usinage.Fraisage:
                        time = pnTimeInfo.MillingTime;
                        break;
                    case Usinage.Pointage:
                        time = pnTimeInfo.ScribingTime;
                        break;
                    default:
                        break;
                }
            }
            return Math.Round(time, 2);
        }

        #endregion //Methods
        #region Overrides

        /// <summary>
        /// Drops the parameters and manager after the base disposal; a later run would recreate
        /// them through InitializeCalculation, including a freshly loaded manager in place of an
        /// injected one.
        /// </summary>
        public override void Dispose()
        {
            base.Dispose();
            this.mParams = null;
            this.ProcessProductionManager = null;
        }

        /// <summary>
        /// Runs the whole calculation, stores the summed time in param.Result and raises the
        /// completed event. Any exception is logged and reported through OnAborted instead of being
        /// rethrown, and in that case no result is set.
        /// </summary>
        protected override void OnRun(RunParam<object, object> param)
        {
            var totalTime = 0D;
            OnLog(LogEventType.Debug, this.Text + " - Démarré");
            this.OnStarted(Traduction.TradWord("Démarré"));
            try
            {
                OnInitializing(Traduction.TradWord("Initialisation en cours"));
                bool isUploadValue = true;
                // Checked before InitializeCalculation, because loading the production data needs
                // a valid MefId.
                if (MefId <= 0)
                {
                    throw new ArgumentNullException("MefId");
                }

                InitializeCalculation();

                if (ProcessProductionManager == null)
                {
                    throw new ArgumentNullException("ProcessProductionManager");
                }

                OnProgressChanged(-1, Traduction.TradWord(Text));
                OnLog(LogEventType.Debug, "Calcul temps pour MEF_ID= " + MefId.ToString());

                int pceId = -1;
                // -1 means no gap factor was supplied; since CalculateProcessingTime receives it
                // by value, each row then computes its own factor from its workstation's WS_GAP.
                double tDef = -1;
                Processing_Row processingRow = null;
                ProductionEntity pe = null;
                IEnumerable<DataRow> bradavanRow = null;

                // Accepted arguments are a ProcessingTimeCalculationArgs, which targets one row,
                // or an Int32 processing id; anything else processes every row whose time is 0.
                if (param.Args != null)
                {
                    var args = param.Args as ProcessingTimeCalculationArgs;
                    if (args != null)
                    {
                        processingRow = args.ProcessingRow;
                        pe = args.ProductionEntity;
                        // With ComputeTimeGap set, one gap factor from WorkstationGap applies to
                        // every row. Without it, isUploadValue becomes false, so rows get their
                        // raw time with no gap applied.
                        if (args.ComputeTimeGap)
                        {
                            tDef = 1 + args.WorkstationGap.ToDouble(0) / 100;
                        }
                        else
                        {
                            isUploadValue = false;
                        }
                    }
                    else if (param.Args is Int32)
                    {
                        // The integer form only narrows the filter below; a value of 0 or less
                        // falls back to all rows.
                        pceId = param.Args.ToInt32(-1);
                    }
                }

                // An explicit row is recalculated even when its PCS_TIM is already non-zero,
                // unlike the filtered selections below.
                if (processingRow != null)
                {
                    pceId = processingRow.PCS_ID.ToInt32(0);
                    bradavanRow = new List<DataRow>() { processingRow.DataRow };
                    OnLog(LogEventType.Debug, "Calcul temps pour la ligne PCS_ID= " + processingRow.PCS_ID.ToString());
                }
                else
                {
                    //on récupère les lignes qui ont un temps à 0
                    string pcsFilter = string.Empty;
                    // The filter keeps only rows with PCS_TIM 0, so a processing id whose time is
                    // already set yields no rows and a total of 0.
                    if (pceId > 0)
                    {
                        OnLog(LogEventType.Debug, "Calcul temps pour PCS_ID= " + pceId);
                        pcsFilter = String.Format("PCS_ID = {0} AND PCS_TIM = {1}", pceId, 0);
                    }
                    else
                    {
                        pcsFilter = String.Format("PCS_TIM = {0}", 0);
                    }

                    // Rows are selected through a DataTable filter expression built from the id
                    // and the value 0.
                    bradavanRow = this.ProcessProductionManager.ProcessProductionData.ProcessingTable.SelectDataRows(pcsFilter);
                }

                if (bradavanRow != null)
                {
                    this.NbTotal = bradavanRow.Count();

                    // Nesting bars are recomputed in one batch before the loop, so
                    // CalculateProcessingTime can reuse those times; null means no bar qualified.
                    var barDims = CalculateNestingTimes(bradavanRow);
                    foreach (DataRow drow in bradavanRow)
                    {
                        if (CheckCancelled())
                        {
                            return;
                        }
                        var pcRow = drow.ToSpRow<Processing_Row>();
                        // Any ProductionEntity passed in the arguments is replaced here by the
                        // entity looked up from each row's PDE_ID.
                        pe = ProcessProductionManager.ProcessProductionData.ProductionEntityTable.FindPrimaryKey(pcRow.PDE_ID).ProductionEntity;
                        totalTime += this.CalculateProcessingTime(pcRow, pe, barDims, tDef, !isUploadValue);
                        int pcsId = -1;
                        OnProgressChanged(pcsId, string.Format("Calcul iteration pceId={0} ({1}/{2})", pcRow.PCS_ID.ToInt32(0), ++NbProcessed, NbTotal), (object)null);
                    }
                }

                // The total sums PCS_TIM times PCS_QTY over every processed row, with excluded
                // workstations counting 0.
                param.Result = totalTime;
                OnLog(LogEventType.Debug, this.Text + " - Fin OK");
                OnCompleted(Traduction.TradWord("Terminé"));
            }
            catch (Exception ex)
            {
                // Failures, including the MefId and manager checks above, end the run through
                // OnAborted rather than propagating to the caller.
                OnLog(ex, "Execution du process " + this.Text + " - échec");
                OnAborted(ex);
            }
        }

        #endregion Overrides

        #region IProcessingTimeCalculation
        /// <summary>
        /// renvoi le temps du processing row passé en argument
        /// </summary>
        public double Calculate(ProcessingTimeCalculationArgs args)
        {
            return this.Run(args).ToDouble(0);
        }

        #endregion
    }
}
