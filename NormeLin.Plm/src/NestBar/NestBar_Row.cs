/*
 * Wraps one bar record held in a data row and exposes its columns as untyped properties; some of
 * them check first that the column exists, and BAR_IDX lives in a field instead of the row. The
 * row's columns are turned into linear nesting parameters and into a Cam3D nesting object, and the
 * nesting result is kept as a serialized string in BAR_LOC. A Cam3DNestBarRowManager is created
 * lazily by GetManager and released by DisposeManager. The CAM properties (SuspendManagerUpdating,
 * Cam3D, Graphics) all go through GetManager, so reading any of them creates the manager.
 * DisposeMetaData disposes the manager before raising the unloaded event.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Plm.NestBar;
using ValvoNia.Cad.Cam3D.Optimizing;
using NormeLin.Plm.LinearNesting.Result;
using ValvoNia.Cad.Cam3D;
using NormeLin.MetaData;
using NormeLin.Plm.Cam3D;
using ValvoNia.Cad;
using Jalvavel.Graphics;
using NormeLin.Plm.LinearNesting;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;

namespace NormeLin.Plm.NestBar
{
    using PlateNesting = ValvoNia.Cad.Cam3D.Optimizing.PlateNesting;
    [DebuggerDisplay("BAR_ID={BAR_ID}, BAR_IDT={BAR_IDT}, WS_ID={WS_ID}, BAR_GUID={BAR_GUID}, BAR_STATE={BAR_STATE}")]
    public partial class NestBar_Row : NestBar_Base_Row, SOLVEVAN_Cam3DItem
    {
        // The column of the bar's lot (OptimizeCuttingViewTable counts the bars that share this bar's BDL_ID through it).
        public string GetPropUid() => "BDL_ID";

        /// <summary>
        /// Null until GetManager first runs; DisposeManager sets it back to null, so the next
        /// GetManager builds a new manager and raises OnMetaDataLoaded again.
        /// </summary>
        protected Cam3DNestBarRowManager manager;
        /// <summary>
        /// Backing value for BAR_IDX, held only in memory and not read from or written to the data
        /// row.
        /// </summary>
        private object _bAR_IDX;

        /// <summary>
        /// Returns the list instance itself, not a copy, so callers that add to it change this
        /// row's list.
        /// </summary>
        public List<int> BradavanWsId { get { return wsBuilderInformation; } }

        /// <summary>
        /// Starts empty, so BradavanWsId gives a non-null list unless the field is reassigned.
        /// </summary>
        private List<int> wsBuilderInformation = new List<int>();

        /// <summary>
        /// Read by ToCam3D as the Cam3D Order, with -1 when it does not convert; SetDefaultValue
        /// starts it at 1.
        /// </summary>
        public object BAR_IDT
        {
            get { return this["BAR_IDT"]; }
            set { this["BAR_IDT"] = value; }
        }

        /// <summary>
        /// Read as a boolean by ToCam3D; a true value marks the Cam3D object invalid even when
        /// BAR_LOC holds a result.
        /// </summary>
        public object BAR_NEED_RECALC
        {
            get { return this["BAR_NEED_RECALC"]; }
            set { this["BAR_NEED_RECALC"] = value; }
        }

        public object BAR_REV
        {
            get { return this["BAR_REV"]; }
            set { this["BAR_REV"] = value; }
        }

        public object BAR_EXP
        {
            get { return this["BAR_EXP"]; }
            set { this["BAR_EXP"] = value; }
        }

        public object BAR_FORC_PRM
        {
            get { return this["BAR_FORC_PRM"]; }
            set { this["BAR_FORC_PRM"] = value; }
        }

        public object BAR_CHK
        {
            get { return this["BAR_CHK"]; }
            set { this["BAR_CHK"] = value; }
        }

        public object BAR_IMP_STATE
        {
            get { return this["BAR_IMP_STATE"]; }
            set { this["BAR_IMP_STATE"] = value; }
        }

        public object BAR_AMP
        {
            get { return this["BAR_AMP"]; }
            set { this["BAR_AMP"] = value; }
        }

        public object BAR_TYP_ID
        {
            get { return this["BAR_TYP_ID"]; }
            set { this["BAR_TYP_ID"] = value; }
        }

        #region ExtProps
        /// <summary>
        /// Unlike the columns above, these values go through GetPropertyValue and SetPropertyValue;
        /// the setter takes the value first and the name second.
        /// </summary>
        public object BAR_TRIMCUT_MODE
        {
            get { return GetPropertyValue("BAR_TRIMCUT_MODE"); }
            set { SetPropertyValue(value, "BAR_TRIMCUT_MODE"); }
        }

        public object WS_ID_MAIN
        {
            get { return GetPropertyValue("WS_ID_MAIN"); }
            set { SetPropertyValue(value, "WS_ID_MAIN"); }
        }

        public object WS_ID_SEC
        {
            get { return GetPropertyValue("WS_ID_SEC"); }
            set { SetPropertyValue(value, "WS_ID_SEC"); }
        }

        /// <summary>
        /// When the row has no PRF_ID column, the getter returns null and the setter drops the
        /// value. The guarded properties below behave the same way, so rows whose table lacks these
        /// columns can still be read and written.
        /// </summary>
        public object PRF_ID
        {
            get { return this.ContainProperty("PRF_ID") ? this["PRF_ID"] : null; }
            set { if (this.ContainProperty("PRF_ID")) { this["PRF_ID"] = value; } }
        }

        public object MAT_ID
        {
            get { return this.ContainProperty("MAT_ID") ? this["MAT_ID"] : null; }
            set { if (this.ContainProperty("MAT_ID")) { this["MAT_ID"] = value; } }
        }

        public object TRT_ID
        {
            get { return this.ContainProperty("TRT_ID") ? this["TRT_ID"] : null; }
            set { if (this.ContainProperty("TRT_ID")) { this["TRT_ID"] = value; } }
        }

        public object MEF_NAM
        {
            get { return this.ContainProperty("MEF_NAM") ? this["MEF_NAM"] : null; }
            set { if (this.ContainProperty("MEF_NAM")) { this["MEF_NAM"] = value; } }
        }

        /// <summary>
        /// The setter always raises a change notification, even for an unchanged value. Through the
        /// NotifyPropertyChanged override, that also raises SM_NAME_LCC.
        /// </summary>
        public object BAR_IDX
        {
            get { return _bAR_IDX; }
            set { _bAR_IDX = value; this.NotifyPropertyChanged("BAR_IDX"); }
        }

        public object CNT_ID
        {
            get { return this.ContainProperty("CNT_ID") ? this["CNT_ID"] : null; }
            set { if (this.ContainProperty("CNT_ID")) { this["CNT_ID"] = value; } }
        }

        public object COM_ID
        {
            get { return this.ContainProperty("COM_ID") ? this["COM_ID"] : null; }
            set { if (this.ContainProperty("COM_ID")) { this["COM_ID"] = value; } }
        }

        public object CUT_PART_RAT_NED_ID
        {
            get { return this.ContainProperty("CUT_PART_RAT_NED_ID") ? this["CUT_PART_RAT_NED_ID"] : null; }
            set { if (this.ContainProperty("CUT_PART_RAT_NED_ID")) { this["CUT_PART_RAT_NED_ID"] = value; } }
        }

        public object CUT_PART_NED_ID
        {
            get { return this.ContainProperty("CUT_PART_NED_ID") ? this["CUT_PART_NED_ID"] : null; }
            set { if (this.ContainProperty("CUT_PART_NED_ID")) { this["CUT_PART_NED_ID"] = value; } }
        }

        public object CUT_PART_MEF_ID
        {
            get { return this.ContainProperty("CUT_PART_MEF_ID") ? this["CUT_PART_MEF_ID"] : null; }
            set { if (this.ContainProperty("CUT_PART_MEF_ID")) { this["CUT_PART_MEF_ID"] = value; } }
        }
        #endregion

        public NestBar_Row(DataRow dtRow)
            : base(dtRow)
        {
        }

        public NestBar_Row(DataTable dt)
            : base(dt)
        {
        }

        /// <summary>
        /// Only BAR_IDT, BAR_QTY and BAR_EXPORT start at 1. BAR_CAM, BAR_ISO and BAR_IMA start as
        /// null, and every other listed column starts at 0 or 0.0.
        /// </summary>
        public override void SetDefaultValue()
        {
            BAR_IDT = 1;
            BAR_REV = 0;
            BAR_EXP = 0;
            BAR_NEED_RECALC = 0;
            BAR_CHK = 0;
            BAR_FORC_PRM = 0;
            BAR_QTY = 1;
            BAR_STATE = 0;
            BAR_TRIMCUT_MODE = 0;
            BAR_SL = 0.0;
            BAR_SLN = 0.0;
            BAR_NOTCH = 0;
            BAR_SP = 0.0;
            BAR_ANG_MIN = 0.0;
            BAR_ANG_MAX = 0.0;
            BAR_SLN_AUTO = 0.0;
            BAR_TEC = 0;
            BAR_SC = 0.0;
            BAR_SRS = 0.0;
            BAR_CHU = 0;
            BAR_RIB_MAX = 0;
            BAR_CAM = null;
            BAR_SAWING_MACRO = 0;
            BAR_CHK_ANG = 0;
            BAR_CTL = 0;
            BAR_ALLOW_BOTH_CUT = 0;
            BAR_RIB_MAX = 0.0;
            BAR_EXPORT = 1;
            BAR_R90 = 0;
            BAR_ASL = 0;
            BAR_IMA_FMT = 0;
            BAR_DMINSTZ = 0;
            BAR_ISO = null;
            BAR_IMA = null;
            BAR_NO_VALID = 0;
            BAR_LEAD_NB = 0;
        }

        /// <summary>
        /// Copies the bar columns into the given object and overwrites each listed field. Every
        /// conversion passes its own default (false, 0 or Standard), so those defaults are used for
        /// values that do not convert.
        /// </summary>
        public void SetLinearNestingParameters(LinearNestingParameters linearNestingParameters)
        {
            linearNestingParameters.Asl = this.BAR_ASL.ToBoolean(false);
            linearNestingParameters.GestionNotch = this.BAR_NOTCH.ToInt32(0);
            linearNestingParameters.Sl = this.BAR_SL.ToDouble(0);
            linearNestingParameters.SlNotch = this.BAR_SLN.ToDouble(0);
            // BAR_TEC is read here as a LinearNestingTec enum, while ToCam3D reads the same column
            // as the boolean ScrapOnLeadingEdge.
            linearNestingParameters.Tec = (LinearNestingTec)this.BAR_TEC.ToEnumType(typeof(LinearNestingTec), LinearNestingTec.Standard);
            linearNestingParameters.R90 = this.BAR_R90.ToBoolean(false);
            linearNestingParameters.Srs = this.BAR_SRS.ToDouble(0);
            linearNestingParameters.AllowBothCut = this.BAR_ALLOW_BOTH_CUT.ToBoolean(false);
            linearNestingParameters.Sc = this.BAR_SC.ToDouble(0);
            linearNestingParameters.MaximumScrapValue = this.BAR_RIB_MAX.ToDouble(0);
            linearNestingParameters.SawingMacro = this.BAR_SAWING_MACRO.ToInt32(0);
            linearNestingParameters.CheckCutAngles = this.BAR_CHK_ANG.ToBoolean(false);
            linearNestingParameters.MinCutAngle = this.BAR_ANG_MIN.ToDouble(0);
            linearNestingParameters.MaxCutAngle = this.BAR_ANG_MAX.ToDouble(0);
            linearNestingParameters.Sp = this.BAR_SP.ToDouble(0);
            linearNestingParameters.SlNotchAuto = this.BAR_SLN_AUTO.ToDouble(0);
            linearNestingParameters.UManagement = this.BAR_U_MGT.ToEnumType<UManagement>(UManagement.Standard);
            // DistMacroMilling is written only when BAR_NOTCH gives 0. With BAR_NOTCH = 1 the
            // field keeps whatever value the passed object already had.
            if (linearNestingParameters.GestionNotch == 0)
            {
                linearNestingParameters.DistMacroMilling = this.BAR_DMINSTZ.ToDouble(0);
            }
        }

        /// <summary>
        /// Because the object is new, DistMacroMilling keeps the LinearNestingParameters default
        /// whenever notch management is non-zero.
        /// </summary>
        public LinearNestingParameters GetLinearNestingParameters()
        {
            LinearNestingParameters linearNestingParameters = new LinearNestingParameters();
            this.SetLinearNestingParameters(linearNestingParameters);
            return linearNestingParameters;
        }

        /// <summary>
        /// Never returns null. When BAR_LOC is null or DBNull, or deserialization yields null, an
        /// empty BeamResult comes back, so callers cannot tell a missing result from an empty one.
        /// ToCam3D checks BAR_LOC directly instead.
        /// </summary>
        public BeamResult GetNestingResult()
        {
            BeamResult result = null;
            if (!this.BAR_LOC.IsNullOrDbNull())
            {
                result = BeamResult.Deserialize(this.BAR_LOC.ToString());
            }
            if (result == null)
            {
                result = new BeamResult();
            }
            return result;
        }

        /// <summary>
        /// Null clears BAR_LOC to DBNull. After that, ToCam3D reports IsValid false and
        /// GetNestingResult returns an empty BeamResult.
        /// </summary>
        public void SetNestingResult(BeamResult beamResult)
        {
            if (beamResult == null)
            {
                this.BAR_LOC = DBNull.Value;
            }
            else
            {
                this.BAR_LOC = BeamResult.Serialize(beamResult);
            }
        }

        /// <summary>
        /// Raising SM_NAME_LCC re-enters this override once; that name is not BAR_IDX, so the
        /// recursion stops there.
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            if (sProp == "BAR_IDX")
            {
                this.NotifyPropertyChanged("SM_NAME_LCC"); 
            }
        }

        /// <summary>
        /// The base cleanup runs first, then the manager is released, and only then are listeners
        /// told the metadata is unloaded.
        /// </summary>
        protected override void DisposeMetaData()
        {
            base.DisposeMetaData();
            this.DisposeManager();
            this.OnMetaDataUnloaded();
        }
        #region	===============CamContext===============
        /// <summary>
        /// Both the getter and the setter create the manager if it is absent, which also raises
        /// OnMetaDataLoaded.
        /// </summary>
        public bool SuspendManagerUpdating
        {
            get
            {
                return GetManager().Context.SuspendUpdating;
            }
            set
            {
                GetManager().Context.SuspendUpdating = value;
            }
        }

        public ValvoNia.Cad.Cam3D.Cam3D Cam3D
        {
            get { return GetManager().Cam3D; }
        }

        public CuttingNestingObject Graphics
        {
            get
            {
                // Returns null both when the manager has no graphics and when its graphics object
                // is not a CuttingNestingObject.
                GraphicsObject value = GetManager().Graphics;
                
                if (value != null)
                {
                    if(value is CuttingNestingObject)
                        return (CuttingNestingObject)value;
                }
                return null;
            }
        }

        /// <summary>
        /// Returns the same cached instance as GetManager, so both routes share one manager and its
        /// context.
        /// </summary>
        public override SOLVEVAN_Cam3DRowManager GetCam3DRowManager()
        {
            return GetManager();
        }

        public Cam3DNestBarRowManager GetManager()
        {
            if (manager == null)
            {
                manager = new Cam3DNestBarRowManager(this);
                // OnMetaDataLoaded runs only on the call that creates the manager.
                OnMetaDataLoaded(MetaDataRowStatus.New);
            }
            return manager;
        }

        /// <summary>
        /// The mode is set to Modification before Update so the update runs in that mode; the
        /// manager is created first if needed.
        /// </summary>
        public void UpdateManager()
        {
            Cam3DNestBarRowManager manager = GetManager();
            manager.Context.Mode = Cam3DUpdateMode.Modification;
            manager.Update(false, true, false);
        }

        /// <summary>
        /// Once the field is null, a second call does nothing.
        /// </summary>
        public void DisposeManager()
        {
            if (manager != null)
            {
                manager.Dispose();
                manager = null;
            }
        }

        /// <summary>
        /// Without arguments the bar type is used. If args[0] is given, it must unbox to
        /// NestingType, or the cast throws. Any type other than Barre and Plate returns null.
        /// </summary>
        public ICam3DItem ToCam3D(params object[] args)
        {
            CuttingNesting cam3D = null;
            NestingType nestingType = NestingType.Barre;
            if (args != null && args.Length > 0)
            {
                nestingType = (NestingType)args[0];
            }
            switch (nestingType)
            {
                case NestingType.Barre:
                    cam3D = new BarNesting();
                    cam3D.Order = this.BAR_IDT.ToInt32(-1);
                    cam3D.Quantity = this.BAR_QTY.ToInt32(-1);
                    // True only when recalculation is not flagged and BAR_LOC holds a value. For
                    // example, BAR_NEED_RECALC = 0 with a serialized result gives true, and
                    // BAR_NEED_RECALC = 1 gives false.
                    cam3D.IsValid = !this.BAR_NEED_RECALC.ToBoolean(false) && (!this.BAR_LOC.NullOrDbNull());
                    // Marked as a sub-bar when NST_ID is null or DBNull.
                    cam3D.IsSubbar = this.NST_ID.NullOrDbNull();
                    // NestingId and StockId are not taken from the row; both are set to -1.
                    cam3D.NestingId = -1;
                    cam3D.StockId = -1;
                    ((BarNesting)cam3D).State = (BarState)Enum.Parse(typeof(BarState), this.BAR_STATE.ToString(default(BarState).ToString()));
                    ((BarNesting)cam3D).ScrapLength = this.BAR_CHU.ToDouble(0);
                    ((BarNesting)cam3D).FirstCut = this.BAR_SC.ToDouble(0);
                    ((BarNesting)cam3D).EndScrap = this.BAR_SP.ToDouble(0);
                    ((BarNesting)cam3D).SawThickness = this.BAR_SL.ToDouble(0);
                    ((BarNesting)cam3D).CutsDistance = this.BAR_SRS.ToDouble(0);
                    ((BarNesting)cam3D).SawInFirstCut = this.BAR_ASL.ToBoolean(false);
                    ((BarNesting)cam3D).ScrapOnLeadingEdge = this.BAR_TEC.ToBoolean(false);
                    ((BarNesting)cam3D).Rotation = this.BAR_R90.ToBoolean(false);
                    ((BarNesting)cam3D).UManagement = this.BAR_U_MGT.ToEnumType<UManagement>(UManagement.Standard);
                    ((BarNesting)cam3D).CheckAngle = this.BAR_CHK_ANG.ToBoolean(false);
                    ((BarNesting)cam3D).AngleMax = this.BAR_ANG_MAX.ToDouble(0);
                    ((BarNesting)cam3D).AngleMin = this.BAR_ANG_MIN.ToDouble(0);
                    ((BarNesting)cam3D).CamString = this.BAR_CAM.ToStringValue(string.Empty);

                    // BAR_LOC is deserialized here directly instead of through GetNestingResult.
                    // When deserialization returns null, no position, breaks or remains are set.
                    if (!this.BAR_LOC.NullOrDbNull())
                    {
                        BeamResult result = BeamResult.Deserialize(this.BAR_LOC.ToString(string.Empty));
                        if (result != null)
                        {
                            ((BarNesting)cam3D).LinearPosition = ValvoNia.Base.Tools.Math.Round(result.LinearLocation, 2);
                            if (result.FrontBreak != null)
                            {
                                NestingBreak nestingBreak = new NestingBreak();
                                // Enum.ToObject maps the break type by numeric value between the
                                // two PartBreakType enums. A number with no matching member yields
                                // an undefined value rather than an error.
                                nestingBreak.Type = (ValvoNia.Cad.Cam3D.PartBreakType)Enum.ToObject(typeof(ValvoNia.Cad.Cam3D.PartBreakType), result.FrontBreak.Type);
                                // The front break is always stored as the First side, and the back
                                // break as the Second side.
                                nestingBreak.Side = PartBreakSide.First;
                                nestingBreak.WebAngle = result.FrontBreak.WebAngle;
                                nestingBreak.FlangeAngle = result.FrontBreak.FlangeAngle;
                                ((BarNesting)cam3D).NestingBreaks.Add(nestingBreak);
                            }
                            if (result.BackBreak != null)
                            {
                                NestingBreak nestingBreak2 = new NestingBreak();
                                nestingBreak2.Type = (ValvoNia.Cad.Cam3D.PartBreakType)Enum.ToObject(typeof(ValvoNia.Cad.Cam3D.PartBreakType), result.BackBreak.Type);
                                nestingBreak2.Side = PartBreakSide.Second;
                                nestingBreak2.WebAngle = result.BackBreak.WebAngle;
                                nestingBreak2.FlangeAngle = result.BackBreak.FlangeAngle;
                                ((BarNesting)cam3D).NestingBreaks.Add(nestingBreak2);
                            }
                            // Only items of type Remain are used; all other items in the result
                            // are skipped.
                            if (result.Items != null)
                            {
                                foreach (BeamItem current in result.Items)
                                {
                                    if (current.ItemType == BeamItemType.Remain)
                                    {
                                        RemainBeamItem remainBeamItem = (RemainBeamItem)current;
                                        BarNestingRemain barNestingRemain = new BarNestingRemain();
                                        barNestingRemain.LinearPosition = remainBeamItem.LinearLocation;
                                        barNestingRemain.IsScrap = remainBeamItem.IsScrap;
                                        // Each remain is tied to the new nesting object through
                                        // its Id.
                                        barNestingRemain.CuttingNestingId = cam3D.Id;
                                        // The remain type is read from remainBeamItem and
                                        // mapped by enum name. A NestingRemainType has to exist
                                        // under each RemainType name, or Enum.Parse throws.
                                        barNestingRemain.Type = (NestingRemainType)Enum.Parse(typeof(NestingRemainType), Enum.GetName(typeof(RemainType), remainBeamItem.RemainType));
                                        // Remains are not stored on the bar itself. They are added
                                        // to the parent's NestingRemains only when ItemParent and
                                        // that list are both non-null; otherwise they are dropped.
                                        // A non-null parent of another type makes this cast throw.
                                        ValvoNia.Cad.Cam3D.Optimizing.Optimizing parent = (ValvoNia.Cad.Cam3D.Optimizing.Optimizing)cam3D.ItemParent;
                                        if (parent != null && parent.NestingRemains != null)
                                        {
                                            parent.NestingRemains.Add(barNestingRemain);
                                        }
                                    }
                                }
                            }
                        }
                    }
                    break;
                // For plates, only the common fields and the GUID are set; BAR_LOC is not
                // deserialized, so no position, breaks or remains are added.
                case NestingType.Plate:
                    cam3D = new PlateNesting();
                    cam3D.Order = this.BAR_IDT.ToInt32(-1);
                    cam3D.Quantity = this.BAR_QTY.ToInt32(-1);
                    cam3D.IsValid = !this.BAR_NEED_RECALC.ToBoolean(false) && (!this.BAR_LOC.NullOrDbNull());
                    cam3D.IsSubbar = this.NST_ID.NullOrDbNull();
                    cam3D.NestingId = -1;
                    cam3D.StockId = -1;
                    ((PlateNesting)cam3D).Guid = this.BAR_GUID.ToString(string.Empty);
                    break;
                default:
                    break;
            }
            return cam3D;
        }
        #endregion

        #region	===============Statics====================
        /// <summary>
        /// Builds the name as the two numbers joined by an underscore. For example, nesBon 12 and
        /// parentBarNumber 3 give "12_3". Zero is accepted, and a negative value in either argument
        /// throws ArgumentOutOfRangeException.
        /// </summary>
        public static string GetTrimCutBarName(int nesBon, int parentBarNumber)
        {
            if (nesBon < 0)
            {
                throw new ArgumentOutOfRangeException("nesBon");
            }
            if (parentBarNumber < 0)
            {
                throw new ArgumentOutOfRangeException("parentBarNumber");
            }
            return string.Format("{0}_{1}", nesBon, parentBarNumber);
        } 
        #endregion
    }
}
