/*
 * Builds a bindable, sortable list of grouped nest detail rows for one MEF and checks each nested
 * piece's tooling and hole setup. The constructor runs Init, which computes a PartError for every
 * selected nest detail row and stores it in the row's Tag. It then runs Build, which walks the
 * same selection and groups adjacent rows that share drawing, assembly, piece, FAS and job ids
 * into NestDetViewRow entries. GetPartError compares counted cut stock and production process
 * counts against each tooling's minimum stock. When enabled, it also looks up workstation hole
 * parameter sets for the part's holes. The row Tags set by Init are what Build's error filter
 * reads later, so Init must come first.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Globalization;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Extensions;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.Part;
using NormeLin.Plm.Production;
using NormeLin.Plm.Ws;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsHoleParamset;
using NormeLin.Plm.PartTool;
using ValvoNia.Base.Enums;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using Usinage = ValvoNia.Base.Enums.Usinage;

namespace NormeLin.Plm.Nestdet
{
    using PartHole = ValvoNia.Cad.Cam3D.Toolings.PartHole;
    /// <summary>
    /// Each list item is one group of nest detail rows, and ErrorRow is a second bound list that
    /// Build clears and resets around every rebuild.
    /// </summary>
    public class NestDetViewTable : SortableBindingList<NestDetViewRow>, IDisposable
    {
        /// <summary>
        /// Starts at -1. Setting it to a different value triggers a full rebuild.
        /// </summary>
        private int filterWsId = -1;
        private Nestdet_Table nestDetTable;
        /// <summary>
        /// Set only by the constructor. Init and UpdatePartError do nothing unless it is greater
        /// than zero.
        /// </summary>
        private int mefId = -1;
        private PartTool_Table parttoolTable;
        private Plm.WSPARAM.WSPARAM_Table wsParamTable;
        private Ws.Ws_Table wsTable;
        /// <summary>
        /// Build suspends this list's change notifications while it rebuilds and fires a single
        /// reset at the end.
        /// </summary>
        private SortableBindingList<NestDetViewRow> errorRow = new SortableBindingList<NestDetViewRow>();
        private WsHoleParamset.WsHoleParamset_Table wsHoleParamset;
        private Production.ProcessProductionData processProductionData;
        /// <summary>
        /// Created on first use by GetProblemText and reused after that.
        /// </summary>
        private PartPbManager partPbManager;

        private string _DebugQuery;
        public string DebugQuery
        {
            get
            {
                return _DebugQuery;
            }
            set
            {
                _DebugQuery = value;
            }
        }

        public Nestdet_Table NestDetTable
        {
            get
            {
                return nestDetTable;
            }
        }

        public PartTool_Table ParttoolTable
        {
            get
            {
                return parttoolTable;
            }
        }

        public Ws_Table WsTable
        {
            get
            {
                return wsTable;
            }
        }

        public WSPARAM_Table WsParamTable { get { return wsParamTable; } }

        public WsHoleParamset_Table WsHoleParamset { get { return wsHoleParamset; } }

        public int FilterWsId
        {
            get
            {
                return filterWsId;
            }
            set
            {
                // Rebuilding only on a real change avoids regrouping the whole table when the same
                // workstation id is set again. The rebuild always runs without the error filter.
                if (filterWsId != value)
                {
                    filterWsId = value;
                    Build(false);
                }
            }
        }

        public int MefId
        {
            get
            {
                return mefId;
            }
        }

        public SortableBindingList<NestDetViewRow> ErrorRow
        {
            get
            {
                return errorRow;
            }
        }

        /// <summary>
        /// The tables passed in are kept by reference and read again by later Build, GetPartError
        /// and Init calls.
        /// </summary>
        public NestDetViewTable(int mefId, Nestdet_Table nestDetTable, PartTool_Table parttoolTable, Ws_Table wsTable, WSPARAM_Table wsParamTable, WsHoleParamset_Table wsHoleParamset, Production.ProcessProductionData processProductionData)
        {
            this.mefId = mefId;
            this.nestDetTable = nestDetTable;
            this.parttoolTable = parttoolTable;
            this.wsParamTable = wsParamTable;
            this.wsTable = wsTable;
            this.wsHoleParamset = wsHoleParamset;
            this.processProductionData = processProductionData;
            // Init runs before Build because Build's error filter reads the PartError that Init
            // stores in each row's Tag.
            Init();
            Build(false);
            DebugQuery = nestDetTable.DebugQuery;
        }

        /// <summary>
        /// The view rows are disposed and removed first, then every selected nest detail row with a
        /// positive quantity is appended to the current group. A group closes when the look-ahead
        /// row's ids differ. With filterOnError, only rows whose Tag holds a PartError that reports
        /// an error are kept.
        /// </summary>
        public void Build(bool filterOnError = false)
        {
            BeginProcess();
            // With events off, clearing and later filling the error list raises no per-item
            // notifications. The ResetBindings call at the end tells bound controls to reload
            // once.
            errorRow.RaiseListChangedEvents = false;
            errorRow.Clear();
            ClearElements();

            int i = 0;
            DataRow[] tabRow = AutoSelectDataRow();

            NestDetViewRow nestDetViewRow = null;
            string groupKey = null;

            while (i < tabRow.Length)
            {
                DataRow curRow = tabRow[i];
                DataRow nextRow = null;
                // The look-ahead row is taken from the unfiltered selection, so it may be a row
                // this loop later skips. For the last row it stays null, and the next ids then
                // remain -1.
                if (i != tabRow.Length - 1)
                {
                    nextRow = tabRow[i + 1];
                }

                // The row is converted before the quantity test so its quantity and Tag can be
                // read.
                Nestdet_Row nestDetRow = curRow.ToSpRow<Nestdet_Row>();
                // Rows with a quantity of zero or less are skipped entirely and join no group.
                if (nestDetRow.NED_QTY.ToInt32() > 0)
                {
                    if (filterOnError)
                    {
                        PartError nedTag = nestDetRow.Tag as PartError;
                        // A row is dropped from the filtered view when its Tag is not a PartError
                        // or its PartError reports no error. With mefId of zero or less, Init sets
                        // no Tag, so every row is dropped.
                        if (nedTag == null || (nedTag != null && !nedTag.HaveError()))
                        {
                            i++;
                            continue;
                        }
                    }

                    Nestdet_Row nextNestdetRow = null;
                    if (nextRow != null)
                    {
                        nextNestdetRow = nextRow.ToSpRow<Nestdet_Row>();
                    }

                    // The grouping ids are read with -1 passed as the fallback, the same value
                    // used for a missing look-ahead row.
                    int dwgId = nestDetRow.DWG_ID.ToInt32(-1);
                    int assId = nestDetRow.ASS_ID.ToInt32(-1);
                    int pceId = nestDetRow.PCE_ID.ToInt32(-1);
                    int fasId = nestDetRow.FAS_ID.ToInt32(-1);
                    int jobId = nestDetRow.JOB_ID.ToInt32(-1);
                    int nextDwgId = -1;
                    int nextAssId = -1;
                    int nextPceId = -1;
                    int nextFasId = -1;
                    int nextJobId = -1;

                    if (nextNestdetRow != null)
                    {
                        nextDwgId = nextNestdetRow.DWG_ID.ToInt32(-1);
                        nextPceId = nextNestdetRow.PCE_ID.ToInt32(-1);
                        nextJobId = nextNestdetRow.JOB_ID.ToInt32(-1);
                        nextAssId = nextNestdetRow.ASS_ID.ToInt32(-1);
                        nextFasId = nextNestdetRow.FAS_ID.ToInt32(-1);
                    }

                    // Example: drawing 12, assembly 3, piece 45, FAS -1 and job 7 give the key
                    // "12|3|45|-1|7".
                    string rowKey = string.Format("{0}|{1}|{2}|{3}|{4}", dwgId, assId, pceId, fasId, jobId);
                    // A group can stay open when its look-ahead row was skipped for quantity or by
                    // the error filter. This check closes it once a kept row with a different key
                    // arrives, so rows with different ids never share a group.
                    if (nestDetViewRow != null && rowKey != groupKey)
                    {
                        nestDetViewRow.UpdatePartError(false);
                        nestDetViewRow = null;
                    }

                    // A new group is added to the list before its first child row, so group order
                    // follows the order of the selection.
                    if (nestDetViewRow == null)
                    {
                        nestDetViewRow = new NestDetViewRow(this);
                        Add(nestDetViewRow);
                        groupKey = rowKey;
                    }

                    // Rows are grouped only while they are adjacent. Two runs with the same key
                    // separated by another key become two separate groups.
                    nestDetViewRow.ChildRows.Add(nestDetRow);

                    // Closing here, on the look-ahead row, lets each group refresh its error state
                    // as soon as its last child is added. Because the ids of a missing next row
                    // are -1, the final row normally closes its group here.
                    if (nextDwgId != dwgId || nextAssId != assId
                        || nextPceId != pceId
                        || nextFasId != fasId
                        || nextJobId != jobId)
                    {
                        nestDetViewRow.UpdatePartError(false);
                        nestDetViewRow = null;
                    }
                }
                i++;
            }
            // This catches a group still open after the loop. That happens when the trailing rows
            // were skipped or when every id of the last group is -1 and so matches the empty
            // look-ahead.
            if (nestDetViewRow != null)
            {
                nestDetViewRow.UpdatePartError(false);
                nestDetViewRow = null;
            }
            // EndProcess pairs with the BeginProcess call at the start of Build.
            EndProcess();
            errorRow.RaiseListChangedEvents = true;
            errorRow.ResetBindings();
        }

        /// <summary>
        /// The manager is created once on the first call and then supplies the problem text for the
        /// given nest detail row.
        /// </summary>
        public string GetProblemText(Nestdet_Row nestDetRow)
        {
            if (partPbManager == null)
            {
                partPbManager = new PartPbManager();
            }
            return partPbManager.GetNestdetProblemText(nestDetRow);
        }

        /// <summary>
        /// Disposal only disposes the view rows. The list keeps its items.
        /// </summary>
        public void Dispose()
        {
            ClearEvents();
        }

        /// <summary>
        /// This overload always passes true, so each group rebuilds its error dictionary.
        /// </summary>
        public void UpdatePartError()
        {
            UpdatePartError(true);
        }

        /// <summary>
        /// The flag is passed to every group unchanged. Nothing happens when mefId is zero or less,
        /// which matches Init skipping its error computation in that case.
        /// </summary>
        public void UpdatePartError(bool rebuildErrorDic)
        {

            if (mefId > 0)
            {
                for (int i = 0; i < Count; i++)
                {
                    this[i].UpdatePartError(rebuildErrorDic);
                }
            }
        }

        /// <summary>
        /// Rows are disposed before the list is cleared. After Clear the count is zero, so
        /// ClearEvents would no longer reach them.
        /// </summary>
        public void ClearElements()
        {
            ClearEvents();
            Clear();
        }

        /// <summary>
        /// Does a linear scan and returns the first group whose children contain the given row, or
        /// null when none does.
        /// </summary>
        public NestDetViewRow GetNestdetViewRow(Nestdet_Row nestdetRow)
        {
            NestDetViewRow result = null;
            for (int i = 0; i < Count; i++)
            {
                if (this[i].ChildRows.IndexOf(nestdetRow) > -1)
                {
                    result = this[i];
                    break;
                }
            }
            return result;
        }

        /// <summary>
        /// Builds a fresh PartError for one nest detail row. For each part tooling row with a
        /// positive minimum stock, it adds a tooling error when the counted quantity falls short.
        /// When counting applies and tool checking is on, it adds a drilling error for each hole
        /// setup missing from the workstation hole parameter sets.
        /// </summary>
        public PartError GetPartError(DataRow[] partToolDataRow, Nestdet_Row nestdetRow)
        {
            PartError result = new PartError();
            // Stays empty when no nested production entity is found, so every tooling then relies
            // only on counted stock.
            Dictionary<int, int> toolingProcess = new Dictionary<int, int>();
            ProductionEntity_Part entPart = null;
            // The production entity is looked up by the Nested entity type and the row's NED_ID,
            // with 0 as the fallback id.
            Production_Entity_Row entityRow = processProductionData.ProductionEntityTable.GetProductionEntityRow(ProductionEntityType.Nested, nestdetRow.NED_ID.ToInt32(0));
            if (entityRow != null)
            {
                entPart = (ProductionEntity_Part)entityRow.ProductionEntity;
                if (entPart != null)
                {
                    toolingProcess = entPart.GetToolingProcess();            
                }
            }
            // Each row is one tooling of the piece. Toolings whose minimum stock is zero, negative
            // or unreadable are skipped, including their hole checks.
            foreach (DataRow row in partToolDataRow)
            {
                int toolId = row["PAT_TOOLING"].ToInt32(-1);
                int minimumQty = row["PAT_MINSTK"].ToInt32(-1);
                if (minimumQty > 0)
                {
                    int cutDorrevik = 0;
                    // Stock is counted only for toolings listed as cut. Otherwise cutDorrevik stays 0,
                    // and only a process count can satisfy the minimum.
                    if (processProductionData.BradavanToolingCut.IndexOf(toolId) > -1)
                    {
                        int curDorrevik = 0;
                        // The nest items are selected by this row's NED_ID, and each one points to
                        // a nest bar through PA02_ID.
                        DataRow[] nestItemRows = processProductionData.NestItemTable.SelectDataRows(string.Format("PA00_HDR_ID = {0}", nestdetRow.NED_ID));
                        if (nestItemRows.Length > 0)
                        {
                            foreach (DataRow drRow in nestItemRows)
                            {
                                // Nest items whose bar is not found add nothing to either count.
                                NestBar_Row barRow = processProductionData.NestbarTable.FindPrimaryKey(drRow["PA02_ID"].ToInt32(0));
                                if (barRow != null)
                                {
                                    // Only bars with BAR_CTL = 1 count toward cut stock, but every
                                    // bar counts toward curDorrevik, the total already nested.
                                    if (barRow.BAR_CTL.ToInt32(0) == 1)
                                    {
                                        // Each nest item adds its stock per bar times the bar
                                        // quantity. Example: PA01_DORREVIK 2 on a bar with BAR_QTY 3
                                        // adds 6.
                                        cutDorrevik += drRow["PA01_DORREVIK"].ToInt32(0) * barRow.BAR_QTY.ToInt32(0);
                                    }
                                    curDorrevik += drRow["PA01_DORREVIK"].ToInt32(0) * barRow.BAR_QTY.ToInt32(0);
                                }
                            }
                        }
                        // This adjustment applies only to rows flagged PCE_DORREVIK 1 with
                        // NED_CTL_DISABLE 0. Any other row keeps just the bar-based count.
                        if (nestdetRow.PCE_DORREVIK.ToInt32(0) == 1)
                        {
                            if (nestdetRow.NED_CTL_DISABLE.ToInt32(0) == 0)
                            {
                                // Only for stock pieces with control enabled: the nested quantity
                                // not yet covered by bars is counted as cut. Example: NED_QTY 10
                                // and curDorrevik 7 add 3. If curDorrevik exceeds NED_QTY, this subtracts
                                // from cutDorrevik.
                                cutDorrevik += nestdetRow.NED_QTY.ToInt32(0) - curDorrevik;
                            }                                
                        }
                    }

                    // The machining type chooses which tooling rows enter the hole checks, and the
                    // code string is what the tooling error records.
                    Usinage usi = row["PAS_ID"].ToEnumType<Usinage>();
                    string toolingProfessionalCode = row["PAT_CODE"].ToString();
                    // The value -1 means neither a process count nor a positive counted stock
                    // exists for this tooling. That always yields a tooling error.
                    int cutQty = -1;
                    if (toolingProcess.ContainsKey(toolId))
                    {
                        // A count recorded by the production entity is added to the stock counted
                        // from the bars. Example: a process count of 6 and cutDorrevik 4 give 10.
                        cutQty = toolingProcess[toolId] + cutDorrevik;
                    }
                    else if (cutDorrevik > 0)
                    {
                        // With no process count, each counted piece is taken to supply the minimum
                        // stock. Example: cutDorrevik 3 and PAT_MINSTK 2 give 6.
                        cutQty = cutDorrevik * minimumQty;
                    }

                    // Hole checks run only for toolings that have counted stock or a process
                    // count, the same cases in which cutQty is set.
                    bool asSingle = cutDorrevik > 0 || toolingProcess.ContainsKey(toolId);
                    // The requirement is the minimum stock per piece times the nested quantity.
                    // Example: PAT_MINSTK 2 and NED_QTY 5 require 10. A cut quantity of 10 passes,
                    // and 9 adds a tooling error.
                    if (cutQty == -1 || cutQty < minimumQty * nestdetRow.NED_QTY.ToInt32())
                    {
                        result.ToolingErrors.Add(toolId, toolingProfessionalCode);
                    }

                    // A tooling error and drilling errors can both be recorded for the same
                    // tooling.
                    if (asSingle)
                    {
                        if (ValvoNia.Base.Param.MefCheckTool)
                        {
                            if (entPart != null)
                            {
                                // Only these punching, cutting and oxy-cutting machining types
                                // lead to hole checks. Other types stop here.
                                if (new HashSet<Usinage>() {
                            Usinage.SIM_PUN, Usinage.SIM_CIS, Usinage.SIM_ARD
                            , Usinage.S12_PUN, Usinage.S12_CIS, Usinage.S12_ARD, Usinage.S123_PUN, Usinage.S123_CIS, Usinage.S123_ARD, Usinage.C123_PUN, Usinage.C123_CIS, Usinage.C123_ARD
                            , Usinage.OXY_DEC
                        }.Contains(usi))
                                {
                                    // The holes come from the first part of the row's CAM 3D
                                    // project structure, loaded at the Hole update level.
                                    ValvoNia.Cad.Cam3D.ProjectStructure.Part part = nestdetRow.GetManager().GetCam3D(Cam3DUpdateLevel.Hole).ProjectStructure.Parts.GetFirst();
                                    if (part != null)
                                    {
                                        PartToolings part3dToolings = part.GetToolings();
                                        if (part3dToolings != null)
                                        {
                                            if (part3dToolings.Holes != null)
                                            {
                                                // The list is recreated for each tooling. Within one
                                                // tooling, each workstation's parameters and holes
                                                // are checked only once, even if several processings
                                                // use it.
                                                List<int> publicWs = new List<int>();
                                                foreach (Processing_Tooling_Row pTRow in entPart.GetProcessingTooling(toolId))
                                                {
                                                    Processing_Row procRow = processProductionData.ProcessingTable.FindPrimaryKey(pTRow.PCS_ID);
                                                    if (procRow != null)
                                                    {
                                                        // Processing rows whose processing record is missing
                                                        // are skipped. A workstation id of 0 is used when
                                                        // WS_ID cannot be read.
                                                        if (publicWs.IndexOf(procRow.WS_ID.ToInt32(0)) < 0)
                                                        {
                                                            int wsId = procRow.WS_ID.ToInt32(0);
                                                            // These workstation parameters are used only when
                                                            // GetHoleProcess picks the process of a native or
                                                            // through-virtual drilling hole.
                                                            HoleToolParam holeToolParam = new HoleToolParam();
                                                            holeToolParam.MinDiamPunchingParam = WsParamTable.GetParameterValue(wsId, "S12_EMIN_D", WSPARAM.WsParamType.Numeric).ToDouble();
                                                            holeToolParam.MaxDiamPunchingParam = WsParamTable.GetParameterValue(wsId, "S12_EMAX_D", WSPARAM.WsParamType.Numeric).ToDouble();

                                                            holeToolParam.MinDiamOxycuttingParam = WsParamTable.GetParameterValue(wsId, "S12_OMIN_D", WSPARAM.WsParamType.Numeric).ToDouble();
                                                            holeToolParam.MaxThicknessPunchingParam = WsParamTable.GetParameterValue(wsId, "S12_EMAX_E", WSPARAM.WsParamType.Numeric).ToDouble();
                                                            holeToolParam.RoughnessParam = WsParamTable.GetParameterValue(wsId, "S12_EHR", WSPARAM.WsParamType.Numeric).ToDouble();
                                                            holeToolParam.SlotProcessParam = WsParamTable.GetParameterValue(wsId, "S12_PEMODE", WSPARAM.WsParamType.Numeric).ToEnumType<SlotProcess>(SlotProcess.PunchingSlot);
                                                            holeToolParam.SlotProcessNibbleParam = WsParamTable.GetParameterValue(wsId, "S12_ENMODE", WSPARAM.WsParamType.Numeric).ToEnumType<SlotProcessNibble>(SlotProcessNibble.SlotNibblingPunching);
                                                            holeToolParam.UndefinedHoleToolingParam = (UndefinedHoleTooling)WsParamTable.GetParameterValue(wsId, "S12_UOD", WSPARAM.WsParamType.Numeric).ToInt32(0);
                                                            publicWs.Add(wsId);
                                                            foreach (PartHole hole in part.GetToolings().Holes)
                                                            {
                                                            Usinage? hoUsi = PartTool.PartTool_Factory.GetUsiForHoles(hole.GetCamHoleType());
                                                                // A hole is checked when no machining type can be
                                                                // derived from its CAM hole type, or when that type
                                                                // equals this tooling's type.
                                                                if (!hoUsi.HasValue || hoUsi.Value == usi)
                                                                {
                                                                    // Each hole follows exactly one branch, chosen by
                                                                    // its geometry. Only holes of the fallback
                                                                    // geometries are checked through their options.
                                                                    if (hole.Geometry == PartHoleGeometry.Mould)
                                                                    {
                                                                        if (hole.Process == PartHoleProcess.Punching)
                                                                        {
                                                                            // For punched mould holes the workstation must have
                                                                            // a hole parameter row with HP_DIAM 2 or one with
                                                                            // HP_DIAM 0. The error is added only when both are
                                                                            // absent.
                                                                            if (wsHoleParamset.SelectDataRows(string.Format("WS_ID = {0} and HP_DIAM = {1}", wsId, 2)).Length == 0)
                                                                            {
                                                                                if (wsHoleParamset.SelectDataRows(string.Format("WS_ID = {0} and HP_DIAM = {1}", wsId, 0)).Length == 0)
                                                                                {
                                                                                    //Something wrong, we need setup
                                                                                    DrillingError des = new DrillingError();
                                                                                    des.Diameter = 0;
                                                                                    des.Process = ToolType.New;
                                                                                    des.Unit = part.Unit;
                                                                                    // Contains relies on DrillingError equality, so a
                                                                                    // setup already reported by an earlier hole,
                                                                                    // workstation or tooling is not added again.
                                                                                    if (!result.DrillingError.Contains(des))
                                                                                    {
                                                                                        result.DrillingError.Add(des);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else if (hole.Geometry == PartHoleGeometry.NativeDrilling || hole.Geometry == PartHoleGeometry.ThroughVirtualDrilling)
                                                                    {
                                                                        // The process is derived from the hole together with
                                                                        // the workstation parameters. Processes other than
                                                                        // these four add no drilling error.
                                                                        PartHoleProcess toolProcessTool = hole.GetHoleProcess(holeToolParam);
                                                                        if (toolProcessTool == PartHoleProcess.UndefinedDrill
                                                                            || toolProcessTool == PartHoleProcess.QualifiedDrilling
                                                                            || toolProcessTool == PartHoleProcess.ReferencedDrilling
                                                                            || toolProcessTool == PartHoleProcess.Punching)
                                                                        {
                                                                            double camDiam = hole.Diameter;
                                                                            // UndefinedDrill keeps ToolType.Undefined, Punching
                                                                            // maps to New, QualifiedDrilling to Simple and
                                                                            // ReferencedDrilling to Usinate. For example, a
                                                                            // qualified drilling hole of diameter 14 is checked
                                                                            // against rows of type Simple with HP_DIAM 14.
                                                                            ToolType toolingProcessType = ToolType.Undefined;
                                                                            if (toolProcessTool == PartHoleProcess.Punching)
                                                                            {
                                                                                toolingProcessType = ToolType.New;
                                                                            }
                                                                            else if (toolProcessTool == PartHoleProcess.QualifiedDrilling)
                                                                            {
                                                                                toolingProcessType = ToolType.Simple;
                                                                            }
                                                                            else if (toolProcessTool == PartHoleProcess.ReferencedDrilling)
                                                                            {
                                                                                toolingProcessType = ToolType.Usinate;
                                                                            }
                                                                            // The diameter is formatted into the filter text
                                                                            // with the invariant culture. The lookup matches only
                                                                            // on an exact diameter and tool type.
                                                                            if (wsHoleParamset.SelectDataRows(string.Format(CultureInfo.InvariantCulture, "WS_ID = {0} and HP_DIAM = {1} and HP_TYPE = {2}", wsId, camDiam, (int)toolingProcessType)).Length == 0)
                                                                            {
                                                                                //Something wrong, we need setup
                                                                                DrillingError des = new DrillingError();
                                                                                des.Diameter = camDiam;
                                                                                des.Process = toolingProcessType;
                                                                                des.Unit = part.Unit;
                                                                                if (!result.DrillingError.Contains(des))
                                                                                {
                                                                                    result.DrillingError.Add(des);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else if (hole.Geometry == PartHoleGeometry.FinalDrilling)
                                                                    {
                                                                        // Final drilling holes are checked only on parts
                                                                        // whose profile type is not SectionType.Profile.
                                                                        if (part.GetProfile().Type != SectionType.Profile)
                                                                        {
                                                                            // The required setup is a Usinate row at the hole's
                                                                            // own diameter, formatted with the invariant culture
                                                                            // just like the other diameter lookups.
                                                                            if (wsHoleParamset.SelectDataRows(string.Format(CultureInfo.InvariantCulture, "WS_ID = {0} and HP_DIAM = {1} and HP_TYPE = {2}", wsId, hole.Diameter, (int)ToolType.Usinate)).Length == 0)
                                                                            {
                                                                                //Something wrong, we need setup
                                                                                DrillingError des = new DrillingError();
                                                                                des.Diameter = hole.Diameter;
                                                                                des.Process = ToolType.Usinate;
                                                                                des.Unit = part.Unit;
                                                                                if (!result.DrillingError.Contains(des))
                                                                                {
                                                                                    result.DrillingError.Add(des);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                    else
                                                                    {
                                                                        // Only chamfering-drilling, chamfering and
                                                                        // sharpening options are checked, each at the
                                                                        // option's own diameter rather than the hole's.
                                                                        foreach (PartHoleOption option in hole.Options)
                                                                        {
                                                                            if (option.Type == PartHoleOptionType.ChamferingDrilling || option.Type == PartHoleOptionType.Chamfering || option.Type == PartHoleOptionType.Sharpening)
                                                                            {
                                                                                double camDiam = option.Diameter;
                                                                                // ChamferingDrilling maps to Drilling, Chamfering to
                                                                                // Sharpening and Sharpening to Reaming. The initial
                                                                                // value equals the first mapping.
                                                                                ToolType toolingProcessType = ToolType.Drilling;
                                                                                if (option.Type == PartHoleOptionType.ChamferingDrilling)
                                                                                {
                                                                                    toolingProcessType = ToolType.Drilling;
                                                                                }
                                                                                else if (option.Type == PartHoleOptionType.Chamfering)
                                                                                {
                                                                                    toolingProcessType = ToolType.Sharpening;
                                                                                }
                                                                                else if (option.Type == PartHoleOptionType.Sharpening)
                                                                                {
                                                                                    toolingProcessType = ToolType.Reaming;
                                                                                }
                                                                                if (wsHoleParamset.SelectDataRows(string.Format(CultureInfo.InvariantCulture, "WS_ID = {0} and HP_DIAM = {1} and HP_TYPE = {2}", wsId, camDiam, (int)toolingProcessType)).Length == 0)
                                                                                {
                                                                                    //Something wrong, we need setup
                                                                                    DrillingError des = new DrillingError();
                                                                                    des.Diameter = camDiam;
                                                                                    des.Process = toolingProcessType;
                                                                                    des.Unit = part.Unit;
                                                                                    if (!result.DrillingError.Contains(des))
                                                                                    {
                                                                                        result.DrillingError.Add(des);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }

                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            return result;
        }

        /// <summary>
        /// Both Init and Build use this selection, so both see the same rows as long as the table
        /// does not change between the two calls.
        /// </summary>
        private DataRow[] AutoSelectDataRow()
        {
            string filter = string.Empty;
            // The global phase parameter chooses between filtering on NED_PHASE 1 and filtering on
            // NED_STATUS 202.
            if (ValvoNia.Base.Param.bPhase)
            {
                filter = "NED_PHASE = 1";
            }
            else
            {
                filter = "NED_STATUS = 202";
            }
            return nestDetTable.SelectDataRows(string.Empty, filter);
        }

        /// <summary>
        /// Stores a PartError in the Tag of every selected nest detail row. Build's error filter
        /// reads these Tags, and only rows processed here can pass that filter.
        /// </summary>
        private void Init()
        {
            // When mefId is zero or less, no Tag is set and no tooling or hole checks run.
            if (mefId > 0)
            {
                DataRow[] partToolDataRow;
                foreach (DataRow dataRow in this.AutoSelectDataRow())
                {
                    Nestdet_Row nRow = dataRow.ToSpRow<Nestdet_Row>();
                    // The part tooling rows are selected by the row's piece id, with -1 as the
                    // fallback.
                    partToolDataRow = ParttoolTable.SelectDataRows(string.Format("PCE_ID = {0}", nRow.PCE_ID.ToInt32(-1)));
                    // Each Tag is replaced with a newly computed PartError, so calling Init again
                    // recomputes every error.
                    nRow.Tag = GetPartError(partToolDataRow, nRow);
                }
            }
        }

        /// <summary>
        /// Disposes every view row currently in the list but leaves the list itself unchanged.
        /// </summary>
        private void ClearEvents()
        {
            for (int i = 0; i < this.Count; i++)
            {
                this[i].Dispose();
            }
        }
    }
}
