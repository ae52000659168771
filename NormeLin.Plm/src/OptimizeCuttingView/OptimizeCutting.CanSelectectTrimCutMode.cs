/*
 * Represents one bar in the cutting-optimization view. It decides whether a trim-cut mode can be
 * chosen for the bar, and stores that mode on the bar row. The first constructor attaches the bar
 * row and, only when linear nesting applies, fills linearNestingParameters from the workstation
 * parameter table for the bar's WS_ID. It then builds the LinearNestingManager from those
 * parameters and subscribes to their changes. SplitBarQuantity turns a bar with a quantity above
 * one into single bars, each a copy carrying the same parts.
 */
using Core = ValvoNia;
using Resources = global::lm; // this piece calls the hidden-string piece Resources
using Newtonsoft.Json;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;
using NormeLin.Plm.Enums;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.Ws;
using System;
using NormeLin.Base;

using System.Collections.Generic;
using NormeLin.Plm.Production;
using NormeLin.Plm;
using NormeLin.Plm.Feedback.Processing_Monitor;
using ValvoNia.Base.Extensions;
using ValvoNia.Cn;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, NormeLin.Plm.LinearNesting.ILinearNestingBar, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        /// <summary>
        /// This is the same resource value the constructor gives allowR90Value when no workstation
        /// parameter table is present.
        /// </summary>
        private object r90Value = Resources.iwe(1329093);
        /// <summary>
        /// The constructor sets IsSuspend from its suspendComputing argument before the bar row is
        /// attached.
        /// </summary>
        private SuspendManager suspendManager = new SuspendManager();
        private double gej = 99999;
        private NormeLin.Plm.Nestdet.HoleToolList geo = new NormeLin.Plm.Nestdet.HoleToolList();
        private NormeLin.Plm.Nestdet.HoleToolList gep = new NormeLin.Plm.Nestdet.HoleToolList();
        private NormeLin.Plm.Nestdet.HoleToolList geq = new NormeLin.Plm.Nestdet.HoleToolList();
        private NormeLin.Plm.Nestdet.HoleToolList ger = new NormeLin.Plm.Nestdet.HoleToolList();
        private List<int> ges = new List<int> { };
        private ValvoNia.Base.Enums.SmallPartPosition smallPartPosition = ValvoNia.Base.Enums.SmallPartPosition.Waste;
        private NormeLin.Plm.Enums.WorkstationBrand workstationBrand = NormeLin.Plm.Enums.WorkstationBrand.Undefined;
        private NormeLin.Plm.Enums.WorkstationCnc workstationCnc = NormeLin.Plm.Enums.WorkstationCnc.Undefined;
        /// <summary>
        /// Both lists compile even though their declared and constructed types are written
        /// differently, because Core is an alias for ValvoNia and both name the same
        /// SetupWorkstation type.
        /// </summary>
        private System.Collections.Generic.List<ValvoNia.Base.Enums.SetupWorkstation> notchSetupWorkstations = new System.Collections.Generic.List<Core.Base.Enums.SetupWorkstation>();
        private System.Collections.Generic.List<ValvoNia.Base.Enums.SetupWorkstation> ggc = new System.Collections.Generic.List<Core.Base.Enums.SetupWorkstation>();
        private NormeLin.Plm.Nestdet.NotchToolList ggh = new NormeLin.Plm.Nestdet.NotchToolList();
        private HashSet<CncHoleTechnologies> cncHoleTechnologies = new HashSet<CncHoleTechnologies>();
        private bool cncPacketRect = true;
        /// <summary>
        /// This starts as DBNull.Value rather than null.
        /// </summary>
        private object tolCodList = DBNull.Value;
        private double ggz = 20;
        private double gha = 500;
        private double ghb = 20;
        private double ghc = 20;
        private bool ghd = true;

        public bool CanSelectectTrimCutMode
        {
            get
            {
                // Trim-cut mode can be chosen only when this bar has a nestDorrevikRow and HaveT() is false,
                // and at least one nested part has a secondary workstation that differs from its
                // main WS_ID. A null or DBNull WS_ID_SEC does not count.
                if ((this.nestDorrevikRow != null) && (this.HaveT() == PartBarState.No))
                {
                    // The loop returns at the first qualifying part, and an empty childRows gives
                    // false. Both ids go through ToInt32(0), so WS_ID_SEC 5 with WS_ID 5 does not
                    // count, while WS_ID_SEC 5 with WS_ID 3 returns true.
                    for (int i = 0; i < childRows.Count; i++)
                    {
                        if (childRows[i].NestDetRow.WS_ID_SEC.IsNullOrDbNull() == false &&
                            childRows[i].NestDetRow.WS_ID_SEC.ToInt32(0) != childRows[i].NestDetRow.WS_ID.ToInt32(0))
                            return true;
                    }
                    return false;
                }
                return false;
            }
        }
        public TrimCutMode TrimCutMode
        {
            get
            {
                // When the mode cannot be chosen, Auto is reported whatever BAR_TRIMCUT_MODE
                // holds.
                if (CanSelectectTrimCutMode)
                    return NestBarRow.BAR_TRIMCUT_MODE.ToEnumType<TrimCutMode>();
                return TrimCutMode.Auto;
            }
            set
            {
                // Any assignment while the mode cannot be chosen throws, even an assignment of
                // Auto.
                if (CanSelectectTrimCutMode)
                {
                    // The row is written, and CheckTrimCutState run, only when the new value
                    // differs from the stored one, so setting the current mode again does nothing.
                    if (value != NestBarRow.BAR_TRIMCUT_MODE.ToEnumType<TrimCutMode>())
                    {
                        NestBarRow.BAR_TRIMCUT_MODE = (int)value;
                        CheckTrimCutState();
                    }
                }
                else
                    throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The base constructor receives the view table, and the linear nesting block below reads
        /// it through OptimizeCuttingViewTable.
        /// </summary>
        public OptimizeCutting(OptimizeCuttingViewTable optimizeCuttingViewTable, NormeLin.Plm.NestBar.NestBar_Row nestBarRow, bool barIsInHandling, OptimizeCutting parentOptimizeCutting = null, bool suspendComputing = false, bool cutToLength = false)
            : base(optimizeCuttingViewTable)
        {
            this.parentOptimizeCutting = parentOptimizeCutting;
            // init basic stuff

            this.suspendManager.IsSuspend = suspendComputing;
            // The linear nesting block below reads this.nestBarRow and its WS_ID, so this call
            // comes before it.
            this.SetNestBarRow(nestBarRow);

            // Linear nesting is set up when the table asks for it, or when the table leaves the
            // type undefined and GetNestingType reports Linear for this bar's row. Otherwise linearNestingParameters and linearNestingManager are
            // not created here.
            if ((this.optimizeCuttingViewTable.NestingType == NestingType.Linear)
                || ((this.optimizeCuttingViewTable.NestingType == NestingType.Undefined)
                    && (this.GetNestingType(this.nestBarRow) == NestingType.Linear)))
            {
                // linearNesting

                this.linearNestingParameters = this.nestBarRow.GetLinearNestingParameters();
                // Every value below is looked up for the bar row's WS_ID. Each one is converted
                // with a fallback (0, false, AxisX or Saw) when it cannot be converted, and when
                // the table is absent the parameters keep what GetLinearNestingParameters
                // returned.
                if (this.OptimizeCuttingViewTable.WsParamTable != null)
                {
                    this.linearNestingParameters.SplitT = (SplitT)this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1329000), WSPARAM.WsParamType.Numeric).ToInt32(0);
                    // splitT keeps its own copy of the value just stored on the parameters.
                    this.splitT = this.linearNestingParameters.SplitT;
                    this.linearNestingParameters.MinCutAngleOxy = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331376), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.MaxCutAngleOxy = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1330032), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.MinCutAnglePlasma = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331560), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.MaxCutAnglePlasma = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331556), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.MaxCutLength = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1329989), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.CommonCut = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1330060), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    this.linearNestingParameters.CommonCutWidth = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1330709), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.CommonCutAlways = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1330091), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    this.linearNestingParameters.SawingMacroPincherSide = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331706), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    this.linearNestingParameters.MillingMacroLengthGroup = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1330070), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    this.linearNestingParameters.MachineType = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331440), WSPARAM.WsParamType.Numeric).ToEnumType<MachineType>(MachineType.AxisX);
                    // CanChangeTechno is true only when this parameter converts to Plasma. A value
                    // that cannot be converted falls back to Saw and gives false.
                    this.CanChangeTechno = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1330075), WSPARAM.WsParamType.Numeric).ToEnumType<WksCuttingTechno>(WksCuttingTechno.Saw) == WksCuttingTechno.Plasma;
                    this.linearNestingParameters.CheckUnloadLength = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331340), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    this.linearNestingParameters.CheckUnloadLengthValue = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331568), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    // SawingMacro comes from the bar row's parameters, not from the table. A value
                    // of 1 reads the band-saw flag, 2 reads a numeric value, and any other value
                    // reads neither.
                    int sawingMacro = this.linearNestingParameters.SawingMacro;
                    if (sawingMacro == 1)
                        this.linearNestingParameters.SawingMacroBandSaw = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1331304), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    else if (sawingMacro == 2)
                        this.linearNestingParameters.ValueSawingMacro = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1332229), WSPARAM.WsParamType.Numeric).ToDouble(0);

                    this.linearNestingParameters.CncSirio = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1333228), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    // Gen1349 and Gen1350 are read only when CncSirio was just read as true.
                    // Otherwise they keep the values from GetLinearNestingParameters.
                    if (this.linearNestingParameters.CncSirio == true)
                    {
                        this.linearNestingParameters.Gen1349 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1333222), WSPARAM.WsParamType.Numeric).ToDouble(0);
                        this.linearNestingParameters.Gen1350 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1332998), WSPARAM.WsParamType.Numeric).ToDouble(0);
                    }
                }
                // The brand must be set before the manager is built, because the manager receives
                // linearNestingParameters here.
                if (wsRow != null)
                    this.linearNestingParameters.Brand = wsRow.WS_BRAND.ToEnumType<WorkstationBrand>(WorkstationBrand.Undefined);
                // create manager
                this.linearNestingManager = new LinearNestingManager<OptimizeCuttingItem>(this, linearNestingParameters, this.IsCutToLength || cutToLength, false);
                // The same parameter table is checked again after the manager is created. When it
                // is missing, allowR90Value takes the resource default instead.
                if (this.OptimizeCuttingViewTable.WsParamTable != null)
                {
                    // A value that cannot be converted stores 0 here.
                    this.allowR90Value = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1333387), WSPARAM.WsParamType.Numeric).ToInt32(0);
                    this.flag18 = this.OptimizeCuttingViewTable.WsParamTable.GetParameterValue(this.nestBarRow.WS_ID.ToInt32(0), Resources.iwe(1333379), WSPARAM.WsParamType.Numeric).ToBoolean(false);
                    // When the flag18 flag is read as true for a category C profile, BAR_R90 on the
                    // bar row is forced to 1.
                    if ((this.flag18 == true) && ((this.ProfileCategorie == Profile_Category.C) || (this.ProfileCategorie == Profile_Category.C)))
                        this.nestBarRow.BAR_R90 = 1;
                }
                else
                    this.allowR90Value = Resources.iwe(1329093);
                // подписка события
                linearNestingParameters.PropertyChanged += this.LinearNestingParameters_PropertyChanged;
                // This runs only in the linear nesting branch, after the parameters are filled and
                // the manager exists.
                this.ComputeUsableAndScrapLength();
            }

            // These collections and flag31 are set for every bar, linear or not, and only after
            // the nesting setup above.
            this.childRowsAileInf = new SortableBindingList<OptimizeCuttingItem>();
            this.childRowsAileSup = new SortableBindingList<OptimizeCuttingItem>();
            this.sousBarreItems = new List<NestItem.NestItem_Row>();
            this.sousBarreObjects = new List<SousBar> { };
            this.flag31 = barIsInHandling;

        }

        /// <summary>
        /// Runs the full first constructor before storing the monitor rows, so
        /// processingMonitorView is still unset while linear nesting is set up.
        /// </summary>
        public OptimizeCutting(OptimizeCuttingViewTable optimizeCuttingViewTable, NormeLin.Plm.NestBar.NestBar_Row nestBarRow, View<Processing_Monitor_Row> nestBarMonitorRows, bool barIsInHandling, OptimizeCutting parentOptimizeCutting = null, bool suspendComputing = false, bool cutToLength = false)
                        : this(optimizeCuttingViewTable, nestBarRow, barIsInHandling, parentOptimizeCutting, suspendComputing, cutToLength)
        {
            processingMonitorView = nestBarMonitorRows;
        }

        /// <summary>
        /// A bar with BAR_QTY N becomes N bars: this one keeps quantity 1, and N-1 new bars are
        /// added to the view table, each copying the bar fields and every part. A quantity of 0, 1
        /// or one that cannot be converted returns at once.
        /// </summary>
        private void SplitBarQuantity()
        {
            if (BAR_QTY.ToInt32(0) <= 1)
                return;
            int barQty = BAR_QTY.ToInt32(0);
            bool useExplodedStocks = false;
            List<Neststk_Row> explodedStocks = null;
            // For NST_CTL 1 or 3 the stock row is exploded, and each new bar takes its own
            // exploded row. For other values every new bar shares NestDorrevikRow.
            if (NestDorrevikRow.NST_CTL.ToInt32(0) == 1)
            {
                useExplodedStocks = true;
                explodedStocks = NestDorrevikRow.Explode();
            }
            else if (NestDorrevikRow.NST_CTL.ToInt32(0) == 3)
            {
                useExplodedStocks = true;
                explodedStocks = NestDorrevikRow.Explode();
            }
            // The original count is held in barQty, so lowering BAR_QTY here does not change how
            // many bars the loop adds.
            BAR_QTY = 1;
            for (int barIndex = 2; barIndex <= barQty; barIndex++)
            {
                Neststk_Row neststkRow = NestDorrevikRow;
                // The index is offset by 2 because the loop starts at barIndex 2. With BAR_QTY 3,
                // the new bars take explodedStocks[0] and explodedStocks[1].
                if (useExplodedStocks)
                    neststkRow = explodedStocks[barIndex - 2];
                // All three flags are passed as false when the new bar is created.
                OptimizeCutting optimizeCutting = optimizeCuttingViewTable.AddNewOptimizeCutting(neststkRow, false, false, false);
                optimizeCutting.NestBarRow.BAR_NO_VALID = NestBarRow.BAR_NO_VALID;
                optimizeCutting.NestBarRow.BAR_CTL = NestBarRow.BAR_CTL;
                optimizeCutting.BAR_RMQ = NestBarRow.BAR_RMQ;
                optimizeCutting.BAR_SC = NestBarRow.BAR_SC;
                optimizeCutting.BAR_SL = NestBarRow.BAR_SL;
                optimizeCutting.BAR_SRS = NestBarRow.BAR_SRS;
                optimizeCutting.BAR_SP = NestBarRow.BAR_SP;
                optimizeCutting.BAR_ASL = NestBarRow.BAR_ASL;
                optimizeCutting.BAR_TEC = NestBarRow.BAR_TEC;
                // Unlike the fields around it, BAR_R90 is read from this object's property rather
                // than directly from NestBarRow.
                optimizeCutting.BAR_R90 = BAR_R90;
                optimizeCutting.BAR_U_MGT = NestBarRow.BAR_U_MGT;
                foreach (OptimizeCuttingItem optimizeCuttingItem in childRows)
                {
                    // Each part is re-added from its NestDetRow with -1, Flange.NotDefined, -1 and
                    // false. Its RetState is stored as an int in ITM_RET and its Quantity in
                    // BAR_QTY.
                    OptimizeCuttingItem newOptimizeCuttingItem = optimizeCutting.AddPart(optimizeCuttingItem.NestDetRow, -1, Flange.NotDefined, -1, false);
                    newOptimizeCuttingItem.ITM_RET = (int)optimizeCuttingItem.RetState;
                    newOptimizeCuttingItem.BAR_QTY = optimizeCuttingItem.Quantity;
                }
                // WS_ID is copied only after all parts are in place.
                optimizeCutting.WS_ID = WS_ID;
                // Computing is turned back on before the compute handler is attached and
                // ComputeLength(false, false) runs, so the length is computed once the new bar
                // holds every part.
                optimizeCutting.SuspendComputing = false;
                optimizeCutting.SetManagerComputeHandler();
                optimizeCutting.ComputeLength(false, false);
            }
        }
    }
}
