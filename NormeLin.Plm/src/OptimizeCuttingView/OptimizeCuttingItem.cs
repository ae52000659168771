/*
 * Wraps one nested item row and its detail row as a child line under an optimized-cutting bar
 * (parentRow), and exposes their values as the view's bar columns and as linear-nesting and
 * group-macro data. The constructor stores the parent bar, subscribes to its changes and finds the
 * detail through the item's data relation. Setting the detail loads the break toolings and
 * recomputes the symmetry permissions, which are then written back into the item's ret state.
 * Change events from the item row, the detail row and the parent bar are passed on under view
 * property names. Quantity edits move the detail's used quantity and a fabrication GUID counter
 * together, and disposal gives that quantity back before removing every subscription.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Diagnostics;
using System.Linq;
using ValvoNia.Base;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using NormeLin;
using NormeLin.Plm.Cam3D;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.Nestdet;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using NormeLin.Plm.WorkshopDisplay.DisplayItems;
using NormeLin.Base.Profile;
using NestingType = ValvoNia.Base.Enums.NestingType;
using PartBreakType = NormeLin.Plm.LinearNesting.PartBreakType;
using Math = System.Math;

namespace NormeLin.Plm.OptimizeCuttingView
{
    using PartMacro = ValvoNia.Cad.Cam3D.Toolings.PartMacro;
    public partial class OptimizeCuttingItem : OptimizeCuttingViewRow, IExpandChildObject, ILinearNestingItem, INotifyPropertyChanged, IGroupMacroItem
    {
        #region constants
        /// <summary>
        /// Used as dictionary keys in BAR_INFO_ERROR and passed through Traduction.TradWord there,
        /// so changing this text also changes the translation lookup.
        /// </summary>
        public const string MillingMacroErrorLabel = "Macros incompatible";
        public const string TechnologyMacroErrorLabel = "Technologie introuvable";
        #endregion

        #region private members
        /// <summary>
        /// Both rows are swapped only through SetNestItemRow and SetNestDetRow, which move the
        /// PropertyChanged subscriptions. Most members below dereference them directly and expect
        /// them to be set.
        /// </summary>
        private NestItem.NestItem_Row nestItemRow;
        private Nestdet.Nestdet_Row nestDetRow;
        /// <summary>
        /// Cannot be null after construction, because the constructor rejects a null parent.
        /// OnDisposing sets it to null, so the item must not be used after disposal.
        /// </summary>
        private OptimizeCutting parentRow;
        /// <summary>
        /// When null, the symmetry properties use the detail row's own rules. When set, its Auto
        /// flags override those rules. Only TestMachineSymetrie assigns it.
        /// </summary>
        private ItemAutorisation itemAutorisation;

        /// <summary>
        /// Both start as Unknown and are filled from the detail by SetBreakWithNestdet. UpdateNotch
        /// tests these fields, not the FrontBreak/BackBreak properties, so the Unknown override in
        /// the getters does not affect that test.
        /// </summary>
        private LinearNestingBreakTooling _frontBreak = LinearNestingBreakTooling.Unknown;
        private LinearNestingBreakTooling _backBreak = LinearNestingBreakTooling.Unknown;

        /// <summary>
        /// Stored from the constructor and passed to GetItemAutorisation in TestMachineSymetrie.
        /// </summary>
        private bool isPniOrigin;

        /// <summary>
        /// Both lists are rebuilt only by UpdateMacroErrors and read by BAR_INFO_ERROR. The public
        /// array properties hand out copies, so callers cannot change these lists.
        /// </summary>
        private List<PartMacro> _millingErrorList = new List<PartMacro>();
        private List<PartMacro> _technologyErrorList = new List<PartMacro>();
        #endregion

        #region public members

        public int CutCount
        { 
            get { return 0; }
        }

        /// <summary>
        /// The length is PCE_LEN plus a haunch correction. The correction applies only when the
        /// detail has a haunch macro, the parent bar's row passes IsI(), and the parent's PRF_ID is
        /// found in the profile table. In every other case it is plain PCE_LEN. With no detail row
        /// the getter throws.
        /// </summary>
        public double Length
        {
            get
            {
                if (nestDetRow != null)
                {
                    if (nestDetRow.MacroHaunch != null)
                    {
                        if (parentRow != null)
                        {
                            if (parentRow.NestDorrevikRow.IsI())
                            {
                                double haunchDelta = 0;

                                Profile_Row profileRow = optimizeCuttingViewTable.ProfileTable.FindPrimaryKey(new object[] { parentRow.NestDorrevikRow.PRF_ID });

                                if (profileRow != null)
                                {
                                    // Comp and gusset haunches use the front web angle. Every
                                    // other haunch macro uses the back web angle.
                                    double angle = nestDetRow.MacroHaunch.Name == StringConstants.HaunchCompMac || nestDetRow.MacroHaunch.Name == StringConstants.HaunchGussetMac
                                        ? nestDetRow.FrontWebAngle
                                        : nestDetRow.BackWebAngle;

                                    // Starts from HAUNCH_H. Comp and flange-web macros overwrite
                                    // it with HAUNCH_H1. Example: PRF_H 400, HAUNCH_H1 200, angle
                                    // 30 gives (400 - 200) × tan 30° ≈ 115.47, so a PCE_LEN of
                                    // 5000 returns about 5115.47.
                                    haunchDelta = GetDeltaHaunch(profileRow.PRF_H.ToDouble(0), nestDetRow.MacroHaunch.Parameters[StringConstants.HAUNCH_H].ToDouble(0), angle);

                                    if (nestDetRow.MacroHaunch.Name == StringConstants.HaunchCompMac || nestDetRow.MacroHaunch.Name == StringConstants.HaunchFlangeWebMac)
                                    {
                                        haunchDelta = GetDeltaHaunch(profileRow.PRF_H.ToDouble(0), nestDetRow.MacroHaunch.Parameters[StringConstants.HAUNCH_H1].ToDouble(0), angle);
                                    }
                                }

                                return nestDetRow.PCE_LEN.ToDouble(0) + haunchDelta;
                            }
                        }
                    }

                    return nestDetRow.PCE_LEN.ToDouble(0);
                }

                throw new InvalidOperationException();
            }
        }

        public double Height
        {
            get
            {
                if (nestDetRow != null)
                {
                    return nestDetRow.PRF_H.ToDouble(0);
                }

                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// For a detail that passes IsT(), the getter reports Unknown in two cases: it has no
        /// haunch macro and the parent row passes IsI(), or it has a haunch macro and the parent
        /// row passes IsT(). Otherwise it returns the stored break. The private setter raises a
        /// change only when the != comparison reports a difference.
        /// </summary>
        public LinearNestingBreakTooling FrontBreak
        {
            get
            {
                if (NestDetRow != null && nestDetRow.IsT())
                {
                    if (nestDetRow.MacroHaunch == null && parentRow != null && parentRow.NestDorrevikRow.IsI())
                    {
                        return LinearNestingBreakTooling.Unknown;
                    }
                    if (nestDetRow.MacroHaunch != null && parentRow != null && parentRow.NestDorrevikRow.IsT())
                    {
                        return LinearNestingBreakTooling.Unknown;
                    }
                }

                return _frontBreak;
            }
            private set
            {
                if (_frontBreak != value)
                {
                    _frontBreak = value;
                    OnPropertyChanged("FrontBreak");
                }
            }
        }

        /// <summary>
        /// Uses the same rules as FrontBreak, applied to the back end. The stored value is kept
        /// even while the getter reports Unknown.
        /// </summary>
        public LinearNestingBreakTooling BackBreak
        {
            get
            {
                if (NestDetRow != null && nestDetRow.IsT())
                {
                    if (nestDetRow.MacroHaunch == null && parentRow != null && parentRow.NestDorrevikRow.IsI())
                    {
                        return LinearNestingBreakTooling.Unknown;
                    }
                    if (nestDetRow.MacroHaunch != null && parentRow != null && parentRow.NestDorrevikRow.IsT())
                    {
                        return LinearNestingBreakTooling.Unknown;
                    }
                }

                return _backBreak;
            }
            private set
            {
                if (_backBreak != value)
                {
                    _backBreak = value;
                    OnPropertyChanged("BackBreak");
                }
            }
        }

        /// <summary>
        /// ITM_RET is stored as an integer and cast straight to the enum. GetPlaneAfterPartSymmetry
        /// maps values outside the known states to no symmetry.
        /// </summary>
        public PartRetState RetState
        {
            get
            {
                if (nestItemRow != null)
                {
                    return (PartRetState)nestItemRow.ITM_RET.ToInt32(0);
                }

                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// The four plane methods differ only in the plane they request.
        /// GetDiametersAfterPartSymmetry maps that plane through the item's current ret state
        /// before it reads the detail's tools.
        /// </summary>
        public HoleToolList BradavanWebDiametersAfterPartSymmetry(int wsId)
        {
            return GetDiametersAfterPartSymmetry(PartPlane.Web, wsId);
        }

        public HoleToolList BradavanBackWebDiametersAfterPartSymmetry(int wsId)
        {
            return GetDiametersAfterPartSymmetry(PartPlane.BackWeb, wsId);
        }

        public HoleToolList BradavanTopFlangeDiametersAfterPartSymmetry(int wsId)
        {
            return GetDiametersAfterPartSymmetry(PartPlane.TopFlange, wsId);
        }

        public HoleToolList BradavanBottomFlangeDiametersAfterPartSymmetry(int wsId)
        {
            return GetDiametersAfterPartSymmetry(PartPlane.BottomFlange, wsId);
        }

        /// <summary>
        /// The getter throws when there is no item row, but the setter silently does nothing in
        /// that case.
        /// </summary>
        public Flange Flange
        {
            get
            {
                if (nestItemRow != null)
                {
                    return (Flange)nestItemRow.ITM_SUP.ToInt32(0);
                }

                throw new InvalidOperationException();
            }
            set
            {
                if (nestItemRow != null)
                {
                    nestItemRow.ITM_SUP = (int)value;
                }
            }
        }

        /// <summary>
        /// Only reported when the parent bar's row passes IsI(). Otherwise it is null even if the
        /// detail carries a haunch macro. HaunchEnable follows the same gate.
        /// </summary>
        public PartMacro MacroHaunch
        {
            get
            {
                if (nestDetRow != null && parentRow != null && parentRow.NestDorrevikRow.IsI())
                {
                    return nestDetRow.MacroHaunch;
                }

                return null;
            }
        }

        public bool HaunchEnable
        {
            get
            {
                if (nestDetRow != null && parentRow != null && parentRow.NestDorrevikRow.IsI())
                {
                    return nestDetRow.BOO_HAUNCH.ToBoolean(false);
                }

                return false;
            }
        }

        public int Quantity
        {
            get
            {
                if (nestItemRow != null)
                {
                    return nestItemRow.ITM_QTY.ToInt32(0);
                }

                throw new InvalidOperationException();
            }
        }

        /// <summary>
        /// No location is kept for this item: the getter returns 0 and assigned values are
        /// discarded.
        /// </summary>
        public double LocationX
        {
            get { return 0; }
            set { }
        }

        /// <summary>
        /// Sort key made from ITM_SUP and ITM_ORD: -ITM_SUP × 1000 + |ITM_ORD|. Example: ITM_SUP 2
        /// and ITM_ORD -7 give -2000 + 7 = -1993, so a higher ITM_SUP sorts earlier. It returns -1
        /// when either row link is missing.
        /// </summary>
        public int SecondOrder
        {
            get
            {
                if (parentRow != null && nestItemRow != null)
                {
                    return -nestItemRow.ITM_SUP.ToInt32(0) * 1000 + Math.Abs(Convert.ToInt32(nestItemRow.ITM_ORD));
                }

                return -1;
            }
        }

        /// <summary>
        /// Returns the 1-based rank of the sub-bar that holds this item. Only sub-bars with a
        /// NestBarRow are ranked, ordered by |Ord|. Example: sub-bars with Ord -1, 2 (no
        /// NestBarRow) and 3 rank as -1→1 and 3→2, and an item in the Ord 2 sub-bar gets 0.
        /// </summary>
        public int BarOrder
        {
            get
            {
                if (parentRow == null)
                {
                    return 0;
                }

                if (parentRow.SousBarreObject == null || parentRow.SousBarreObject.Count == 0)
                {
                    return 0;
                }

                int order = 0;
                Dictionary<int, int> orders = new Dictionary<int, int>();

                // OrderBy is stable, so sub-bars with equal |Ord| keep their list order.
                // Duplicates are skipped by exact Ord, which means 2 and -2 each get their own
                // rank.
                foreach (SousBar sousBar in parentRow.SousBarreObject.OrderBy(x => Math.Abs(x.Ord)).ToList())
                {
                    if (sousBar.NestBarRow != null && !orders.ContainsKey(sousBar.Ord))
                    {
                        order++;
                        orders.Add(sousBar.Ord, order);
                    }
                }

                // Found by reference identity, not by value equality. An item found in no sub-bar
                // falls through to 0.
                foreach (SousBar sousBar in parentRow.SousBarreObject)
                {
                    foreach (OptimizeCuttingItem item in sousBar.Items)
                    {
                        if (ReferenceEquals(item, this))
                        {
                            if (sousBar.NestBarRow == null)
                            {
                                return 0;
                            }

                            if (orders.ContainsKey(sousBar.Ord))
                            {
                                return orders[sousBar.Ord];
                            }

                            return 0;
                        }
                    }
                }

                return 0;
            }
        }

        IExpandParentObject<IExpandChildObject> IExpandChildObject.ParentRow
        {
            get { return (IExpandParentObject<IExpandChildObject>)parentRow; }
        }

        public OptimizeCutting ParentRow
        {
            get { return parentRow; }
        }

        public NestItem.NestItem_Row NestItemRow
        {
            get { return nestItemRow; }
        }

        public Nestdet.Nestdet_Row NestDetRow
        {
            get { return nestDetRow; }
        }

        /// <summary>
        /// Takes the larger of web and flange thickness from the first part of the light Cam3D
        /// model, or 0 when there is no part or profile. It then asks CamHelper for the machine
        /// limit. A secondary cutting row, when present, decides the cutting technology instead of
        /// the parent's BAR_PRC, and Oxycutting is the default when the value cannot be converted.
        /// </summary>
        public double MaxCutThickness
        {
            get
            {
                double maxThickness = 0;

                var part = nestDetRow.GetManager().GetCam3D(Cam3DUpdateLevel.Light).ProjectStructure.Parts.GetFirst();

                ValvoNia.Cad.Cam3D.BaseData.Profile profile = part != null ? part.GetProfile() : null;

                if (profile != null)
                {
                    double flangeThickness = profile.GetFlangeThickness(false);
                    double webThickness = profile.GetWebThickness(false);

                    maxThickness = webThickness >= flangeThickness ? webThickness : flangeThickness;
                }

                WksCuttingTechno cuttingTechno;

                if (parentRow.GetOptimizeCuttingSec() != null)
                {
                    cuttingTechno = parentRow.GetOptimizeCuttingSec().BAR_PRC.ToEnumType<WksCuttingTechno>(WksCuttingTechno.Oxycutting);
                }
                else
                {
                    cuttingTechno = parentRow.BAR_PRC.ToEnumType<WksCuttingTechno>(WksCuttingTechno.Oxycutting);
                }

                // The third argument is 45d only for Plasma. Any other technology passes null.
                return CamHelper.GetMaxCutThickness(GetManager().Cam, maxThickness, cuttingTechno == WksCuttingTechno.Plasma ? 45d : (double?)null);
            }
        }

        public int NbMacroIndetermine
        {
            get { return nestDetRow.NbMacroIndetermine; }
        }

        public int NbMacroPlasma
        {
            get { return nestDetRow.NbMacroPlasma; }
        }

        public int NbMacroOxycoupage
        {
            get { return nestDetRow.NbMacroOxycoupage; }
        }

        /// <summary>
        /// Both notch properties throw on a missing item row in the getter and the setter. Writing
        /// ITM_NOTCH also raises ItemNotch and ItemNotchAuto through _nestItemRow_PropertyChanged.
        /// </summary>
        public double ItemNotch
        {
            get
            {
                if (nestItemRow != null)
                {
                    return nestItemRow.ITM_NOTCH.ToDouble(0);
                }

                throw new InvalidOperationException();
            }
            set
            {
                if (nestItemRow != null)
                {
                    nestItemRow.ITM_NOTCH = value;
                    return;
                }

                throw new InvalidOperationException();
            }
        }

        public double ItemNotchAuto
        {
            get
            {
                if (nestItemRow != null)
                {
                    return nestItemRow.ITM_NOTCH_AUTO.ToDouble(0);
                }

                throw new InvalidOperationException();
            }
            set
            {
                if (nestItemRow != null)
                {
                    nestItemRow.ITM_NOTCH_AUTO = value;
                    return;
                }

                throw new InvalidOperationException();
            }
        }

        public AlveolBeamDefinition AlveolBeamDefinition
        {
            get
            {
                if (nestDetRow != null)
                {
                    return nestDetRow.AlveolBeamDefinition;
                }

                return null;
            }
        }

        /// <summary>
        /// With no item row the getter reports Auto and the setter does nothing. The value itself
        /// is kept by the item row's CommonCut member.
        /// </summary>
        public StateAuto CommonCut
        {
            get
            {
                if (nestItemRow != null)
                {
                    return nestItemRow.CommonCut;
                }

                return StateAuto.Auto;
            }
            set
            {
                if (nestItemRow != null)
                {
                    nestItemRow.CommonCut = value;
                }
            }
        }

        public bool IgnoreFrontBreak
        {
            get { return false; }
        }

        public bool IgnoreBackBreak
        {
            get { return false; }
        }

        /// <summary>
        /// Untyped view of ITM_NOTCH. With no item row the getter returns 0. The explicit
        /// IGroupMacroItem.Delta below is the nullable form that keeps DBNull as null.
        /// </summary>
        public object Delta
        {
            get
            {
                if (nestItemRow != null)
                {
                    return nestItemRow.ITM_NOTCH.ToDouble(0);
                }

                return 0;
            }
            set
            {
                if (nestItemRow != null)
                {
                    nestItemRow.ITM_NOTCH = value;
                }
            }
        }

        /// <summary>
        /// Text form of CommonCut as its integer value. Null, empty or whitespace input sets Auto.
        /// Text that is not an integer becomes state 0, and any other integer is cast without a
        /// range check. Example: "  " gives Auto, "abc" gives (StateAuto)0, "2" gives (StateAuto)2.
        /// </summary>
        public string StringCommonCut
        {
            get { return ((int)CommonCut).ToString(); }
            set
            {
                if (value != null && value.Trim() == string.Empty)
                {
                    value = null;
                }

                if (value == null)
                {
                    CommonCut = StateAuto.Auto;
                    return;
                }

                int state = -1;
                if (!int.TryParse(value, out state))
                {
                    state = 0;
                }

                CommonCut = (StateAuto)state;
            }
        }

        public PartMacro[] MillingErrorList
        {
            get { return _millingErrorList.ToArray(); }
        }

        public PartMacro[] TechnologyErrorList
        {
            get { return _technologyErrorList.ToArray(); }
        }

        /// <summary>
        /// The bar-level columns from here on return DBNull.Value when a single item row does not
        /// carry them. Several of their setters throw InvalidOperationException, so those columns
        /// cannot be edited on an item line.
        /// </summary>
        public override object NST_CTL
        {
            get { return DBNull.Value; }
        }

        public override object NST_CST
        {
            get { return DBNull.Value; }
        }

        public override object Expand
        {
            get { return string.Empty; }
            set { }
        }

        /// <summary>
        /// With a piece GUID the result is "COM - DWG - ASS - PCE [assembly guid / piece guid]", or
        /// the detail's InfoText followed by the same bracket when both DWG_ID and ASS_ID are set.
        /// Example: C1, D2, A3, P4 give "C1 - D2 - A3 - P4 [g1 / g2]". Without a piece GUID only
        /// InfoText is returned. Drawing and assembly names come from the item row, the others from
        /// the detail.
        /// </summary>
        public override object BAR_IDT
        {
            get
            {
                if (nestItemRow.GUID_PCE != DBNull.Value)
                {
                    string text = string.Empty;

                    if (nestDetRow.DWG_ID == DBNull.Value || nestDetRow.ASS_ID == DBNull.Value)
                    {
                        text += nestDetRow.COM_NAM.ToString().Trim();
                        text = text + " - " + nestItemRow.DWG_NAM.ToString().Trim();
                        text = text + " - " + nestItemRow.ASS_NAM.ToString().Trim();
                        text = text + " - " + nestDetRow.PCE_NAM.ToString().Trim();
                    }
                    else
                    {
                        text += nestDetRow.InfoText;
                    }

                    text = text + " [" + ProjectGuid.FormatGUID(nestItemRow.GUID_ASS.ToString().Trim()) + " / " + ProjectGuid.FormatGUID(nestItemRow.GUID_PCE.ToString().Trim()) + "]";
                    return text;
                }

                return nestDetRow.InfoText;
            }
        }

        public override object BAR_IDT_DISPLAY
        {
            get { return BAR_IDT; }
        }

        /// <summary>
        /// The item's profile is hidden (DBNull) when it matches the bar's profile, unless the bar
        /// has a NestBarRow whose BAR_CTL is 4. In that case, or when the profiles differ, the
        /// detail's PRF_ID is shown.
        /// </summary>
        public override object PRF_ID
        {
            get
            {
                if (parentRow.PRF_ID.ToInt32(-1) == nestDetRow.PRF_ID.ToInt32(-1))
                {
                    if (parentRow.NestBarRow == null || parentRow.NestBarRow.BAR_CTL.ToInt32(0) != 4)
                    {
                        return DBNull.Value;
                    }
                }

                return nestDetRow.PRF_ID;
            }
        }

        /// <summary>
        /// PRF_ID_DISPLAY, MAT_ID, TRT_ID and BDN_ID follow the same rule: the detail's value is
        /// shown only when its integer form differs from the parent bar's. Both sides use -1 when
        /// conversion fails, so two unset values count as equal.
        /// </summary>
        public override object PRF_ID_DISPLAY
        {
            get
            {
                if (parentRow.PRF_ID_DISPLAY.ToInt32(-1) != nestDetRow.PRF_ID_DISPLAY.ToInt32(-1))
                {
                    return nestDetRow.PRF_ID_DISPLAY;
                }

                return DBNull.Value;
            }
        }

        public override object MAT_ID
        {
            get
            {
                if (parentRow.MAT_ID.ToInt32(-1) != nestDetRow.MAT_ID.ToInt32(-1))
                {
                    return nestDetRow.MAT_ID;
                }

                return DBNull.Value;
            }
        }

        public override object TRT_ID
        {
            get
            {
                if (parentRow.TRT_ID.ToInt32(-1) != nestDetRow.TRT_ID.ToInt32(-1))
                {
                    return nestDetRow.TRT_ID;
                }

                return DBNull.Value;
            }
        }

        public override object WS_ID
        {
            get { return DBNull.Value; }
            set { }
        }

        public override object WS_ID_SEC
        {
            get { return nestDetRow.WS_ID_SEC; }
        }

        public override object BAR_CHK
        {
            get { return DBNull.Value; }
        }

        /// <summary>
        /// The setter compares integer forms and calls SetItemQty only on a real change. SetItemQty
        /// can reject the value silently (over the maximum) or throw (not positive).
        /// </summary>
        public override object BAR_QTY
        {
            get { return nestItemRow.ITM_QTY; }
            set
            {
                if (nestItemRow.ITM_QTY.ToInt32(0) != value.ToInt32(0))
                {
                    SetItemQty(value.ToInt32(0));
                }
            }
        }

        public override object BDN_ID
        {
            get
            {
                if (parentRow.BDN_ID.ToInt32(-1) != nestDetRow.BDN_ID.ToInt32(-1))
                {
                    return nestDetRow.BDN_ID;
                }

                return DBNull.Value;
            }
        }

        public override object NST_LEN
        {
            get { return nestDetRow.PCE_LEN; }
        }

        public override object NST_WDT
        {
            get { return nestDetRow.PCE_WDT; }
        }

        public override object BAR_CHU
        {
            get { return DBNull.Value; }
        }

        public override object BAR_RIB
        {
            get { return DBNull.Value; }
        }

        public override object BAR_CHU_PERCENT
        {
            get { return DBNull.Value; }
        }

        public override object BAR_RIB_PERCENT
        {
            get { return DBNull.Value; }
        }

        public override object BAR_RMQ
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_TYP_ID
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object NST_TYP_ICON
        {
            get { return DBNull.Value; }
        }

        public override object NST_LCK
        {
            get { return DBNull.Value; }
        }

        public override object BAR_UNI
        {
            get { return nestDetRow.PCE_UNI; }
        }

        public override object BAR_UNI_DISPLAY
        {
            get { return nestDetRow.PCE_UNI_DISPLAY; }
        }

        public override object NBM_FIN_ICON
        {
            get { return DBNull.Value; }
        }

        public override object BAR_GUID
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_STAGE
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_FRONT_WASTE
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_TOTAL_WASTE
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_LENGTH_USED
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_NEED_RECALC
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_FORC_PRM
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        public override object BAR_IDX
        {
            get { return DBNull.Value; }
            set { throw new InvalidOperationException(); }
        }

        /// <summary>
        /// Only built when the parent checks CNC milling macros. Otherwise the result is DBNull.
        /// The body lists each non-empty error group, milling first, as a translated label followed
        /// by "  - name" lines. Example: two incompatible milling macros A and B give "Macros
        /// incompatible :", "  - A", "  - B" on separate lines. With no errors the tooltip is
        /// returned with a null body.
        /// </summary>
        public override object BAR_INFO_ERROR
        {
            get
            {
                if (parentRow != null && parentRow.CncMillingMacroChecking != MillingMacoChecking.Undefined)
                {
                    SuperTooltipInfo tooltipInfo = new SuperTooltipInfo();
                    tooltipInfo.HeaderVisible = true;
                    tooltipInfo.Size = new System.Drawing.Size(0, 0);
                    tooltipInfo.HeaderText = Traduction.TradWord("Macros");
                    tooltipInfo.BodyText = null;

                    Dictionary<string, List<PartMacro>> errors = new Dictionary<string, List<PartMacro>>();

                    if (_millingErrorList != null && _millingErrorList.Count > 0)
                    {
                        errors.Add(MillingMacroErrorLabel, _millingErrorList);
                    }

                    if (_technologyErrorList != null && _technologyErrorList.Count > 0)
                    {
                        errors.Add(TechnologyMacroErrorLabel, _technologyErrorList);
                    }

                    string bodyText = null;

                    if (errors.Count > 0)
                    {
                        // The tooltip type follows the parent's checking mode. Any mode other than
                        // Error or Warning throws here, but only when there is at least one error
                        // to show.
                        if (parentRow.CncMillingMacroChecking == MillingMacoChecking.Error)
                        {
                            tooltipInfo.TipType = SuperTooltipInfo.TooltipType.Error;
                        }
                        else if (parentRow.CncMillingMacroChecking == MillingMacoChecking.Warning)
                        {
                            tooltipInfo.TipType = SuperTooltipInfo.TooltipType.Warning;
                        }
                        else
                        {
                            throw new InvalidOperationException("Unknown milling macro checking");
                        }

                        foreach (KeyValuePair<string, List<PartMacro>> error in errors)
                        {
                            if (bodyText != null)
                            {
                                bodyText += Environment.NewLine;
                            }

                            bodyText = bodyText + Traduction.TradWord(error.Key) + " :";

                            foreach (PartMacro macro in error.Value)
                            {
                                // bodyText already holds the group header at this point, so each
                                // macro name starts on its own line.
                                if (bodyText != null)
                                {
                                    bodyText += Environment.NewLine;
                                }

                                bodyText += string.Format("  - {0}", macro.Name);
                            }
                        }
                    }

                    tooltipInfo.BodyText = bodyText;
                    return tooltipInfo;
                }

                return DBNull.Value;
            }
        }

        public object ITM_COMMON_CUT
        {
            get { return nestItemRow.ITM_COMMON_CUT; }
            set { nestItemRow.ITM_COMMON_CUT = value; }
        }

        /// <summary>
        /// The name columns trim trailing spaces. Missing piece, code, client, phase and job names
        /// become "", while missing assembly and drawing names become "-".
        /// </summary>
        public object PCE_NAM
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.PCE_NAM))
                {
                    return nestDetRow.PCE_NAM.ToString().TrimEnd();
                }

                return "";
            }
        }

        public object PCE_COD
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.PCE_COD))
                {
                    return nestDetRow.PCE_COD.ToString().TrimEnd();
                }

                return "";
            }
        }

        public object ASS_NAM
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.ASS_NAM))
                {
                    return nestDetRow.ASS_NAM.ToString().TrimEnd();
                }

                return "-";
            }
        }

        public object DWG_NAM
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.DWG_NAM))
                {
                    return nestDetRow.DWG_NAM.ToString().TrimEnd();
                }

                return "-";
            }
        }

        public object COM_NAM
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.COM_NAM))
                {
                    return nestDetRow.COM_NAM.ToString().TrimEnd();
                }

                return "";
            }
        }

        public object FAS_NAM
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.FAS_NAM))
                {
                    return nestDetRow.FAS_NAM.ToString().TrimEnd();
                }

                return "";
            }
        }

        public object JOB_NAM
        {
            get
            {
                if (!CompareFunctions.NullOrDbNull(nestDetRow.JOB_NAM))
                {
                    return nestDetRow.JOB_NAM.ToString().TrimEnd();
                }

                return "";
            }
        }

        /// <summary>
        /// Raw pass-throughs to the item row's columns. ITM_RET is also written by
        /// IGroupMacroItem.SetRetState and by nestItemRow.UpdateRet in TestMachineSymetrie.
        /// </summary>
        public object ITM_RET
        {
            get { return nestItemRow.ITM_RET; }
            set { nestItemRow.ITM_RET = value; }
        }

        public object ITM_SUP
        {
            get { return nestItemRow.ITM_SUP; }
            set { nestItemRow.ITM_SUP = value; }
        }

        public object ITM_ORD
        {
            get { return nestItemRow.ITM_ORD; }
            set { nestItemRow.ITM_ORD = value; }
        }

        /// <summary>
        /// Returns int 0 for a detail that passes IsT() on a parent whose ProfileRow passes IsI().
        /// Otherwise it asks the detail, using the parent's BAR_R90 flag, unless
        /// TestMachineSymetrie installed an ItemAutorisation, whose flag is then returned as 1 or
        /// 0. SymY and SymXY follow the same pattern.
        /// </summary>
        public object SymX
        {
            get
            {
                if (nestDetRow.IsT() && parentRow.ProfileRow.IsI())
                {
                    return 0;
                }

                if (itemAutorisation == null)
                {
                    return nestDetRow.GetSymX(parentRow.BAR_R90.ToBoolean(false), null);
                }

                return itemAutorisation.AutoSymetrieX ? 1 : 0;
            }
        }

        public object SymY
        {
            get
            {
                if (nestDetRow.IsT() && parentRow.ProfileRow.IsI())
                {
                    return 0;
                }

                if (itemAutorisation == null)
                {
                    return nestDetRow.GetSymY(parentRow.BAR_R90.ToBoolean(false), null);
                }

                return itemAutorisation.AutoSymetrieY ? 1 : 0;
            }
        }

        public object SymXY
        {
            get
            {
                if (nestDetRow.IsT() && parentRow.ProfileRow.IsI())
                {
                    return 0;
                }

                if (itemAutorisation == null)
                {
                    return nestDetRow.GetSymXY(parentRow.BAR_R90.ToBoolean(false), null);
                }

                return itemAutorisation.AutoSymetrieXY ? 1 : 0;
            }
        }

        /// <summary>
        /// This check has no IsT/IsI shortcut, unlike the three Sym properties. Without an
        /// autorisation it asks the detail in Barre nesting mode.
        /// </summary>
        public object SymetrieNotForced
        {
            get
            {
                if (itemAutorisation == null)
                {
                    return nestDetRow.SymetrieNotForced(parentRow.BAR_R90.ToBoolean(false), NestingType.Barre, null);
                }

                return itemAutorisation.NotForced;
            }
        }

        public object NED_ID
        {
            get { return nestItemRow.NED_ID; }
        }

        public override object COM_STD
        {
            get { return nestDetRow.COM_STD; }
        }

        public override object FrontCutting
        {
            get { return NestDetRow.FrontCutting; }
        }

        public override object BackCutting
        {
            get { return NestDetRow.BackCutting; }
        }

        public override object TOL_COD_LIST
        {
            get { return NestDetRow.TOL_COD_LIST; }
        }

        /// <summary>
        /// The row identity in the view is the detail key copied into the item row by
        /// SetNestDetRow.
        /// </summary>
        public override object ROW_ID
        {
            get { return NED_ID; }
        }

        public override object BAR_LOCK
        {
            get { return null; }
        }

        public object ITM_ANGLE
        {
            get { return nestItemRow.ITM_ANGLE; }
            set { nestItemRow.ITM_ANGLE = value; }
        }

        /// <summary>
        /// Example: profile height 300, macro height 100 and angle -45 give (300 - 100) × tan 45° =
        /// 200. The absolute angle is used, so the sign never changes the result, and an angle of
        /// exactly 0 returns 0 without computing anything.
        /// </summary>
        public static double GetDeltaHaunch(double profileHeigth, double macro_c, double angle)
        {
            if (angle != 0)
            {
                return (profileHeigth - macro_c) * Math.Tan(Utility.DegreesToRadians(Math.Abs(angle)));
            }

            return 0;
        }

        /// <summary>
        /// Recomputes the front and back notches from the machine when a break is described or the
        /// parent groups or forces notches (BAR_NOTCH 3). Both values are set through their
        /// properties, so each raises a change notification.
        /// </summary>
        public void UpdateNotch()
        {
            // Nothing happens while the parent bar has no workstation. The current stored break is
            // passed back to the detail as the starting value for each end.
            if (parentRow != null && parentRow.WS_ID != DBNull.Value)
            {
                if (_frontBreak.Type == PartBreakType.Description || ParentRow.GroupMillingParts || parentRow.BAR_NOTCH.ToInt32(0) == 3)
                {
                    // The front end is asked at the Right macro position and the back end at the
                    // Left. The property setters raise FrontBreak/BackBreak only when the value
                    // changes.
                    FrontBreak = nestDetRow.GetLinearNestingBreakNotch(parentRow.WS_ID.ToInt32(0), PartMacroPosition.Right, null, _frontBreak);
                }

                if (_backBreak.Type == PartBreakType.Description || ParentRow.GroupMillingParts || parentRow.BAR_NOTCH.ToInt32(0) == 3)
                {
                    BackBreak = nestDetRow.GetLinearNestingBreakNotch(parentRow.WS_ID.ToInt32(0), PartMacroPosition.Left, null, _backBreak);
                }
            }
        }

        /// <summary>
        /// Current item quantity plus how many more full bars' worth the detail still has free.
        /// Example: NED_QTY 10, QTY_USE 4, parent BAR_QTY 3 and item BAR_QTY 2 give 2 + floor(6 /
        /// 3) = 4.
        /// </summary>
        public int GetMaxNestingElementQuantity()
        {
            int remainingQuantity = nestDetRow.NED_QTY.ToInt32(0) - nestDetRow.QTY_USE.ToInt32(0);
            int barQuantity = parentRow.BAR_QTY.ToInt32(0);

            return BAR_QTY.ToInt32(0) + (int)Math.Floor((double)remainingQuantity / barQuantity);
        }

        public Cam3DPartRowManager GetManager()
        {
            return nestDetRow.GetManager().PartManager;
        }

        public void DisposeManager()
        {
            if (NestDetRow != null)
            {
                nestDetRow.DisposeManager();
            }
        }

        /// <summary>
        /// Unlike SetBreakWithNestdet, this writes the fields directly, so no change notification
        /// is raised.
        /// </summary>
        public void ReInitBreakWithNestdet()
        {
            _frontBreak = nestDetRow.FrontBreak;
            _backBreak = nestDetRow.BackBreak;
        }

        /// <summary>
        /// Deletion is refused when the parent has NST_CTL 1, has monitor rows, is being handled,
        /// or is a Train nesting. Only then does the base rule decide.
        /// </summary>
        public override bool CanDeleteObject()
        {
            if (parentRow.NST_CTL.ToInt32(0).Equals(1) || parentRow.NestBarMonitorRows.Count > 0 || parentRow.IsInHandling)
            {
                return false;
            }
            if (parentRow != null && parentRow.GetNestingType() == NestingType.Train)
            {
                return false;
            }

            return base.CanDeleteObject();
        }

        /// <summary>
        /// The BAR_QTY column can only be edited while the item quantity is exactly 1. "ItemQty" is
        /// locked when the parent's NST_CTL is 1.
        /// </summary>
        public override bool IsReadOnlyProperty(string PropertyName)
        {
            if (PropertyName == "ItemQty")
            {
                return parentRow.NST_CTL.ToInt32(0) == 1;
            }
            if (PropertyName == OptimizeCuttingViewTable.BAR_QTY)
            {
                return BAR_QTY.ToInt32(0) != 1;
            }
            return base.IsReadOnlyProperty(PropertyName);
        }

        public CamItem GetCamItem()
        {
            return OptimizeCuttingViewTable.GetCamItemFromOptimizeCuttingItem(this);
        }

        /// <summary>
        /// Rewrites the detail's usage as if this item had a quantity of 1 on each of barQty bars.
        /// Example: QTY_USE 20, ITM_QTY 3, barQty 4 give 20 - 12 + 4 = 12, and ITM_QTY becomes 1.
        /// </summary>
        public void SetQtyUnitaire(int barQty)
        {
            nestDetRow.QTY_USE = nestDetRow.QTY_USE.ToInt32(0) - nestItemRow.ITM_QTY.ToInt32(0) * barQty + barQty;
            nestItemRow.ITM_QTY = 1;
        }

        #endregion

        #region Constructor
        public OptimizeCuttingItem(OptimizeCuttingViewTable optimizeCuttingViewTable, OptimizeCutting parentRow, NestItem.NestItem_Row nestItemRow, bool isPniOrigin = false)
            : base(optimizeCuttingViewTable)
        {
            // parentRow must be stored before SetNestItemRow, because SetNestDetRow then runs
            // TestMachineSymetrie, which reads the parent's workstation and flags.
            if (parentRow == null)
            {
                throw new ArgumentNullException();
            }
            this.parentRow = parentRow;
            this.isPniOrigin = isPniOrigin;
            this.parentRow.PropertyChanged += ParentRow_PropertyChanged;

            SetNestItemRow(nestItemRow);
        }

        /// <summary>
        /// Passes item row column changes on under the view's property names, some to two names.
        /// Unlisted columns raise nothing.
        /// </summary>
        private void _nestItemRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "ITM_NOTCH")
            {
                OnPropertyChanged("ItemNotch");
                OnPropertyChanged("ItemNotchAuto");
                return;
            }
            if (e.PropertyName == "ITM_ANGLE")
            {
                OnPropertyChanged("ITM_ANGLE");
                OnPropertyChanged("ANG_NAM");
                return;
            }
            if (e.PropertyName == "ITM_ID")
            {
                OnPropertyChanged("ITM_ID");
                OnPropertyChanged("BAR_IDT");
                return;
            }
            if (e.PropertyName == "ITM_LCK")
            {
                OnPropertyChanged("ITM_LCK");
                return;
            }
            if (e.PropertyName == "ITM_NOT_BRK")
            {
                OnPropertyChanged("ITM_NOT_BRK");
                OnPropertyChanged("BAR_NOTCH");
                return;
            }
            if (e.PropertyName == "ITM_NOT_BRK_AUTO")
            {
                OnPropertyChanged("BAR_NOTCH");
                return;
            }
        }

        /// <summary>
        /// Passes detail row changes on. A detail PCE_QTY change refreshes both ITM_QTY and BAR_QTY
        /// on this line.
        /// </summary>
        private void _nestDetRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == "MacroHaunch")
            {
                OnPropertyChanged("MacroHaunch");
                return;
            }
            if (e.PropertyName == "SystemAssembly")
            {
                OnPropertyChanged("SystemAssembly");
                return;
            }
            if (e.PropertyName == "AlveolBeamDefinition")
            {
                OnPropertyChanged("AlveolBeamDefinition");
                return;
            }
            if (e.PropertyName == "PCE_QTY")
            {
                OnPropertyChanged("ITM_QTY");
                OnPropertyChanged("BAR_QTY");
                return;
            }
            if (e.PropertyName == "ITM_COMMON_CUT")
            {
                OnPropertyChanged("CommonCut");
                return;
            }
            if (e.PropertyName == "INF_AUTO")
            {
                OnPropertyChanged("INF_AUTO");
            }
        }

        /// <summary>
        /// Workstation, BAR_R90 and U-management changes on the bar can change which symmetries are
        /// allowed, so the autorisation is rebuilt.
        /// </summary>
        private void ParentRow_PropertyChanged(object sender, PropertyChangedEventArgs e)
        {
            if (e.PropertyName == OptimizeCuttingViewTable.BAR_R90 || e.PropertyName == OptimizeCuttingViewTable.WS_ID || e.PropertyName == OptimizeCuttingViewTable.BAR_U_MGT)
            {
                TestMachineSymetrie();
            }
        }
        #endregion

        #region private methodes
        /// <summary>
        /// When the ret state maps Web onto BackWeb, the back-web tools are merged with the web
        /// tools through an OppositePlane predicate. Mapping BackWeb onto Web uses only web tools,
        /// with the negated predicate. Other cases copy the mapped plane's tools under the
        /// requested plane, and an unmatched plane copies web tools with a null plane.
        /// </summary>
        private HoleToolList GetDiametersAfterPartSymmetry(PartPlane plane, int wsId)
        {
            HoleToolList holeTools = null;
            PartPlane planeAfterSymmetry = GetPlaneAfterPartSymmetry(plane);

            if (plane == PartPlane.Web && planeAfterSymmetry == PartPlane.BackWeb)
            {
                holeTools = new HoleToolList();
                holeTools.CustomUnionWith(nestDetRow.BradavanBackWebDiameters(wsId).Copy(plane, Quantity, null));
                holeTools.CustomUnionWith(nestDetRow.BradavanWebDiameters(wsId).Copy(plane, Quantity, tool => tool.OppositePlane));
            }
            else if (plane == PartPlane.BackWeb && planeAfterSymmetry == PartPlane.Web)
            {
                holeTools = nestDetRow.BradavanWebDiameters(wsId).Copy(plane, Quantity, tool => !tool.OppositePlane);
            }
            else
            {
                switch (planeAfterSymmetry)
                {
                    case PartPlane.Web:
                        holeTools = nestDetRow.BradavanWebDiameters(wsId).Copy(plane, Quantity, null);
                        break;
                    case PartPlane.BackWeb:
                        holeTools = nestDetRow.BradavanBackWebDiameters(wsId).Copy(plane, Quantity, null);
                        break;
                    case PartPlane.TopFlange:
                        holeTools = nestDetRow.BradavanTopFlangeDiameters(wsId).Copy(plane, Quantity, null);
                        break;
                    case PartPlane.BottomFlange:
                        holeTools = nestDetRow.BradavanBottomFlangeDiameters(wsId).Copy(plane, Quantity, null);
                        break;
                    default:
                        holeTools = nestDetRow.BradavanWebDiameters(wsId).Copy(null, Quantity, null);
                        break;
                }
            }

            return holeTools;
        }

        /// <summary>
        /// Maps RetState to a SymmetryType, treating unrecognized values as None. D and L category
        /// profiles are mirrored with L-profile geometry and every other category with C-profile
        /// geometry. Reading RetState throws when there is no item row.
        /// </summary>
        private PartPlane GetPlaneAfterPartSymmetry(PartPlane plane)
        {
            SymmetryType symmetryType;

            switch (RetState)
            {
                case PartRetState.None:
                    symmetryType = SymmetryType.None;
                    break;
                case PartRetState.RetX:
                    symmetryType = SymmetryType.SymmetryX;
                    break;
                case PartRetState.RetY:
                    symmetryType = SymmetryType.SymmetryY;
                    break;
                case PartRetState.RetXY:
                    symmetryType = SymmetryType.SymmetryXY;
                    break;
                default:
                    symmetryType = SymmetryType.None;
                    break;
            }

            Profile_Category category = nestDetRow.PRF_CAT.ToProfileCategory(Profile_Category.Unknown);

            if (category == Profile_Category.D || category == Profile_Category.L)
            {
                return Cam3DHelper.GetPlaneAfterPartSymmetry(plane, symmetryType, new L_Profile());
            }

            return Cam3DHelper.GetPlaneAfterPartSymmetry(plane, symmetryType, new C_Profile());
        }

        private Nestdet_Row GetNestDetRow(NestItem_Row nestItemRow)
        {
            // The detail is the parent row through the "NestDetNestItem" relation. The result is
            // null when there is no parent row or when either cast fails.
            SP_DataRow rel = nestItemRow.DataRow.GetParentRow("NestDetNestItem") as SP_DataRow;
            if (rel != null)
            {
                return rel.Row as Nestdet_Row;
            }
            return null;
        }

        private void SetNestItemRow(NestItem_Row nestItemRow)
        {
            // Assigning the same row again does nothing. The new row is subscribed only after
            // SetNestDetRow, so events from the new row do not arrive while the detail is still
            // being set up.
            if (this.nestItemRow != nestItemRow)
            {
                if (this.nestItemRow != null)
                {
                    this.nestItemRow.PropertyChanged -= _nestItemRow_PropertyChanged;
                }
                this.nestItemRow = nestItemRow;

                Nestdet_Row nestDetRow = null;

                if (this.nestItemRow != null)
                {
                    nestDetRow = GetNestDetRow(this.nestItemRow);
                }
                else
                {
                    nestDetRow = null;
                }

                SetNestDetRow(nestDetRow);

                if (this.nestItemRow != null)
                {
                    this.nestItemRow.PropertyChanged += _nestItemRow_PropertyChanged;
                }
            }
        }

        /// <summary>
        /// Has no equality guard, so calling it again reloads the breaks and rebuilds the
        /// autorisation. A null detail still raises the six notifications but skips the break,
        /// subscription and symmetry steps.
        /// </summary>
        internal void SetNestDetRow(Nestdet.Nestdet_Row nestDetRow)
        {
            if (this.nestDetRow != null)
            {
                this.nestDetRow.PropertyChanged -= _nestDetRow_PropertyChanged;
            }
            this.nestDetRow = nestDetRow;

            // Copies the detail key into the item row when both rows are present.
            if (this.nestItemRow != null && this.nestDetRow != null)
            {
                this.nestItemRow.NED_ID = this.nestDetRow.NED_ID;
            }

            OnPropertyChanged("Length");
            OnPropertyChanged("Height");
            OnPropertyChanged("MacroHaunch");
            OnPropertyChanged("HaunchEnable");
            OnPropertyChanged("AlveolBeamDefinition");
            OnPropertyChanged("BAR_IDT");

            if (this.nestDetRow != null)
            {
                // Breaks are loaded before TestMachineSymetrie. The detail is subscribed before
                // TestMachineSymetrie, so any detail events raised during that call are passed on.
                SetBreakWithNestdet();
                this.nestDetRow.PropertyChanged += _nestDetRow_PropertyChanged;
                TestMachineSymetrie();
            }
        }

        private void SetItemQty(int qty)
        {
            if (this.isDisposed)
            {
                throw new ObjectDisposedException(Traduction.TradWord("This Item is Disposed"));
            }

            if (qty <= 0)
            {
                throw new ArgumentOutOfRangeException();
            }

            // The maximum check is skipped in test-workstation mode and when the quantity goes
            // down. An increase over GetMaxNestingElementQuantity returns without any change or
            // error.
            bool skipMaxCheck = (parentRow != null && parentRow.TestWs) || qty < BAR_QTY.ToInt32(0);

            if (!skipMaxCheck && qty > GetMaxNestingElementQuantity())
            {
                return;
            }

            int difference = qty - this.nestItemRow.ITM_QTY.ToInt32(0);

            this.nestItemRow.ITM_QTY = qty;

            // Usage moves by the difference times the bar count, for example 2 to 5 on a 3-bar
            // parent adds 9 to QTY_USE and to the GUID counter. In test-workstation mode only
            // ITM_QTY changes.
            if (parentRow != null && parentRow.TestWs == false)
            {
                nestDetRow.QTY_USE = nestDetRow.QTY_USE.ToInt32(0) + difference * parentRow.BAR_QTY.ToInt32(0);
                UpdateQtyGUID(difference * parentRow.BAR_QTY.ToInt32(0));
            }

            parentRow.CheckTrimCutState();
        }

        /// <summary>
        /// Only applies when the item has a KEYDI_ID and the view loaded the fabrication GUID
        /// table. The filter is PCE_ID and KEYDI_ID, plus KEYRI_ID and PREASSI_ID when present. qty
        /// may be negative, as from OnDisposing.
        /// </summary>
        public void UpdateQtyGUID(int qty)
        {
            if (nestItemRow.KEYDI_ID != DBNull.Value)
            {
                if (optimizeCuttingViewTable.DtFabdetGuid != null)
                {
                    string KEYRI_ID = string.Empty;
                    if (nestItemRow.KEYRI_ID != DBNull.Value)
                    {
                        KEYRI_ID = " AND KEYRI_ID=" + nestItemRow.KEYRI_ID;
                    }

                    string PREASSI_ID = string.Empty;
                    if (nestItemRow.PREASSI_ID != DBNull.Value)
                    {
                        PREASSI_ID = " AND PREASSI_ID=" + nestItemRow.PREASSI_ID;
                    }

                    Nestdet_Row nestDetRow = optimizeCuttingViewTable.NestDetTable.Select(string.Format("NED_ID={0}", nestItemRow.NED_ID)).FirstOrDefault();

                    DataRow[] rows = optimizeCuttingViewTable.DtFabdetGuid.Select("PCE_ID=" + nestDetRow.PCE_ID + " AND KEYDI_ID=" + nestItemRow.KEYDI_ID + KEYRI_ID + PREASSI_ID);

                    if (rows.Length > 0)
                    {
                        // The first matching row is incremented before the check, so it already
                        // holds the new total when the exception is thrown. Example: FAB_QTY 10,
                        // used 8, qty 3 gives 11 and throws.
                        rows[0]["FAB_QTY_USED"] = rows[0]["FAB_QTY_USED"].ToInt32(0) + qty;

                        if (rows[0]["FAB_QTY"].ToInt32(0) < rows[0]["FAB_QTY_USED"].ToInt32(0))
                        {
                            throw new InvalidOperationException("Error : Quantity GUID Mismatch");
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException("Error : Quantity GUID Mismatch");
                    }
                }
            }
        }

        private void SetBreakWithNestdet()
        {
            FrontBreak = nestDetRow.FrontBreak;
            BackBreak = nestDetRow.BackBreak;
        }
        #endregion

        #region Public methodes
        public void SetRetState(PartRetState retState)
        {
        }

        /// <summary>
        /// Without a parent workstation the autorisation is cleared. With one, it is cleared only
        /// when the item is on its own detail workstation, the bar is not BAR_R90 1, and the
        /// parent's U-management equals the one the detail's autorisation reports. Every other case
        /// builds an ItemAutorisation for the bar's workstation, rotation and U-management.
        /// </summary>
        public void TestMachineSymetrie()
        {
            UManagement? initialUManagement = null;
            UManagement? actualUManagement = null;
            bool resetAutorisation = true;

            if (parentRow.WS_ID != DBNull.Value)
            {
                resetAutorisation = false;

                if (parentRow.WS_ID.ToInt32(0) == nestDetRow.WS_ID.ToInt32(0) && parentRow.BAR_R90.ToInt32(0) != 1)
                {
                    initialUManagement = parentRow.UManagement;

                    actualUManagement = nestDetRow.GetItemAutorisation
                        (parentRow.BAR_R90.ToBoolean(false), NestingType.Barre, null, this.isPniOrigin).UManagement;

                    resetAutorisation = initialUManagement == actualUManagement;
                }
            }

            if (resetAutorisation)
            {
                itemAutorisation = null;
            }
            else
            {
                ItemAutorisationNestdet itemAutorisationPartData = new ItemAutorisationNestdet(nestDetRow, parentRow.WS_ID.ToInt32(0));

                itemAutorisation = new ItemAutorisation(itemAutorisationPartData, parentRow.WS_ID.ToInt32(0), parentRow.BAR_R90.ToInt32(0) == 1,
                    parentRow.BAR_U_MGT.ToEnumType<UManagement>(UManagement.Unknown),
                    false);

                itemAutorisation.Refresh();
            }

            // The Sym properties read itemAutorisation, so they are notified and read only after
            // it has been replaced. Their results are then written into the item row's ret state.
            OnPropertyChanged(OptimizeCuttingViewTable.SymetrieNotForced);

            OnPropertyChanged(OptimizeCuttingViewTable.SymX);
            OnPropertyChanged(OptimizeCuttingViewTable.SymY);
            OnPropertyChanged(OptimizeCuttingViewTable.SymXY);

            nestItemRow.UpdateRet(SymetrieNotForced.ToBoolean(false),
                SymX.ToInt32(0) == 1,
                SymY.ToInt32(0) == 1,
                SymXY.ToInt32(0) == 1);
        }

        /// <summary>
        /// Both lists are cleared first, so a parent with Undefined checking or a missing Cam3D
        /// model, part or macro set leaves them empty. ITEM_BAR_INFO_ERROR is raised on every call.
        /// </summary>
        public void UpdateMacroErrors()
        {
            _millingErrorList.Clear();
            _technologyErrorList.Clear();

            if (parentRow != null && this.parentRow.CncMillingMacroChecking != MillingMacoChecking.Undefined)
            {
                if (GetManager() != null)
                {
                    var cam3D = GetManager().GetCam3D(Cam3DUpdateLevel.LightMacro);

                    if (cam3D != null)
                    {
                        var part = cam3D.ProjectStructure.Parts.GetFirst();

                        if (part != null)
                        {
                            if (part.GetToolings() != null)
                            {
                                if (part.GetToolings().Macros != null)
                                {
                                    foreach (var m in part.GetToolings().Macros)
                                    {
                                        // Only profile, free and optimised macros are checked.
                                        // Milling ones are tested for nesting compatibility, and
                                        // those with an Unknown process go to the technology list.
                                        if (m.Type == PartMacroType.Profile || m.Type == PartMacroType.Free || m.Type == PartMacroType.Optimised)
                                        {
                                            if (m.Process == PartMacroProcess.Milling)
                                            {
                                                MillingMacroNestingInfo n = null;

                                                try
                                                {
                                                    // Any exception from GetNestingInfo skips the macro
                                                    // without adding it to a list. Only
                                                    // ArgumentNullException is logged.
                                                    n = m.GetNestingInfo();
                                                }
                                                catch (Exception ex)
                                                {
                                                    n = null;

                                                    if (ex is ArgumentNullException)
                                                    {
                                                        Log.WriteLog(ex, "GetNestingInfo : " + m.Name);
                                                    }
                                                }

                                                if (n != null)
                                                {
                                                    // Cut-to-length bars test the CutToLength flag and
                                                    // other bars test the Nesting flag.
                                                    // CompatibleDiabled counts as an error only on
                                                    // machine type A at the Right position, or on type B
                                                    // at the Left position, with the position taken
                                                    // after the item's ret state.
                                                    if (this.parentRow.IsCutToLength == true)
                                                    {
                                                        if (n.CutToLength == MillingMacroNestingInfoValue.Incompatible)
                                                        {
                                                            _millingErrorList.Add(m);
                                                        }
                                                    }
                                                    else
                                                    {
                                                        if (n.Nesting == MillingMacroNestingInfoValue.Incompatible)
                                                        {
                                                            _millingErrorList.Add(m);
                                                        }
                                                        else
                                                        {
                                                            if (n.Nesting == MillingMacroNestingInfoValue.CompatibleDiabled) // si "compatible desactif"
                                                            {
                                                                var macroPosition = m.GetMacroPosition(this.RetState);

                                                                if (this.parentRow.CncMachineType == MachineType.EvoopSystemPlasma_A
                                                                    && macroPosition == PartMacroPosition.Right)
                                                                {
                                                                    _millingErrorList.Add(m);
                                                                }
                                                                else if (this.parentRow.CncMachineType == MachineType.EvoopSystemPlasma_B)
                                                                {
                                                                    if (macroPosition == PartMacroPosition.Left)
                                                                    {
                                                                        _millingErrorList.Add(m);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            else if (m.Process == PartMacroProcess.Unknown)
                                            {
                                                _technologyErrorList.Add(m);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }

            OnPropertyChanged(OptimizeCuttingViewTable.ITEM_BAR_INFO_ERROR);
        }
        #endregion

        #region override
        protected override void OnDisposing()
        {
            base.OnDisposing();

            // Base row deletion runs in this order: the NST_ITM_FIRST reset, then the return of
            // used quantity, then removal of the item row. The quantity is returned while
            // nestItemRow is still set, because both the QTY_USE and GUID updates read ITM_QTY.
            if (DeleteBaseRowOnDispose)
            {
                nestItemRow["NST_ITM_FIRST"] = 0;
            }

            parentRow.ChildRows.Remove(this);

            if (nestDetRow != null)
            {
                DisposeManager();

                nestDetRow.PropertyChanged -= _nestDetRow_PropertyChanged;

                if (DeleteBaseRowOnDispose)
                {
                    // Gives back ITM_QTY × parent BAR_QTY to the detail and, with a negative
                    // amount, to the GUID counter. UpdateQtyGUID can throw here if no GUID row
                    // matches.
                    nestDetRow.QTY_USE = nestDetRow.QTY_USE.ToInt32(0) - nestItemRow.ITM_QTY.ToInt32(0) * parentRow.BAR_QTY.ToInt32(0);
                    UpdateQtyGUID(-nestItemRow.ITM_QTY.ToInt32(0) * parentRow.BAR_QTY.ToInt32(0));
                }

                // A detail row with NED_AUTO 1 is removed from its table even when
                // DeleteBaseRowOnDispose is false.
                if (nestDetRow.NED_AUTO.ToInt32(0) == 1)
                { 
                    nestDetRow.Table.Remove(nestDetRow);
                }

                nestDetRow = null;
            }
            if (nestItemRow != null)
            {
                nestItemRow.PropertyChanged -= _nestItemRow_PropertyChanged;

                if (DeleteBaseRowOnDispose)
                {
                    optimizeCuttingViewTable.NestItemTable.Remove(nestItemRow);
                }
                nestItemRow = null;
            }
            optimizeCuttingViewTable.Remove(this);

            if (parentRow != null)
            {
                parentRow.PropertyChanged -= ParentRow_PropertyChanged;
                parentRow = null;
            }
        }

        public override string ToString()
        {
            return ParentRow.ToString() + " " + Traduction.TradWord("Item") + ": " + NestItemRow.ITM_ORD.ToString() + " Index BAR_IDT: " + BAR_IDT.ToString();
        }
        #endregion

        #region IGroupMacroItem Membres

        /// <summary>
        /// Nullable form of ITM_NOTCH: DBNull reads as null, and assigning null writes DBNull back.
        /// With no item row the getter returns null and the setter does nothing.
        /// </summary>
        double? IGroupMacroItem.Delta
        {
            get
            {
                if (nestItemRow != null)
                {
                    if (!nestItemRow.ITM_NOTCH.IsNullOrDbNull())
                    {
                        return nestItemRow.ITM_NOTCH.ToDouble(0);
                    }
                }

                return null;
            }
            set
            {
                if (nestItemRow != null)
                {
                    if (value.HasValue)
                    {
                        nestItemRow.ITM_NOTCH = value.Value;
                    }
                    else
                    {
                        nestItemRow.ITM_NOTCH = DBNull.Value;
                    }
                }
            }
        }
        #endregion

        #region IGroupMacroItem Membres
        /// <summary>
        /// Writes the raw integer into ITM_RET. RetState casts it back to the enum.
        /// </summary>
        void IGroupMacroItem.SetRetState(PartRetState retState)
        {
            ITM_RET = ((int)retState);
        }
        #endregion

        #region IGroupMacroItem Membres

        int IGroupMacroItem.Id
        {
            get { return this.NestDetRow.PCE_ID.ToInt32(0); }
        }

        Cam3DPartRowManager IGroupMacroItem.GetManager()
        {
            return nestDetRow.GetManager().PartManager;
        }

        Nestdet_Row IGroupMacroItem.NestdetRow
        {
            get { return NestDetRow; }
        }
        #endregion

        #region IGroupMacroItem Membres

        /// <summary>
        /// The out values start as the inputs, so every path assigns both. Angle profiles only
        /// handle None and RetXY, where RetXY swaps the ends. Any other state throws. Other
        /// profiles copy for None, keep each end with a Both inversion for RetX, and swap the ends
        /// with Web (RetY) or Flange (RetXY) inversion.
        /// </summary>
        public static void ApplyRetState(ILinearNestingProfile nestingBar, PartRetState retState, LinearNestingBreakTooling frontBreak,
            LinearNestingBreakTooling backBreak, out LinearNestingBreakTooling frontBreakOut, out LinearNestingBreakTooling backBreakOut)
        {
            frontBreakOut = frontBreak;
            backBreakOut = backBreak;

            if (nestingBar.ProfileCategorie.IsAngle())
            {
                if (retState == PartRetState.None)
                {
                    // When the front break is a description that passes IsInitialFinal, both ends
                    // take the front break and the back input is ignored. On angle profiles the
                    // same instance goes to both outputs without copying.
                    if (frontBreak.Type == PartBreakType.Description)
                    {
                        if (frontBreak.BreakDescription.IsInitialFinal())
                        {
                            frontBreakOut = frontBreak;
                            backBreakOut = frontBreak;
                            return;
                        }
                    }

                    frontBreakOut = frontBreak;
                    backBreakOut = backBreak;
                }
                else
                {
                    if (retState == PartRetState.RetXY)
                    {
                        if (frontBreak.Type == PartBreakType.Description)
                        {
                            // frontBreak to backBreak
                            backBreakOut = frontBreak.GetBreakNotch(retState, true);
                        }
                        else
                        {
                            backBreakOut = frontBreak.InvertFlangeWeb();
                        }

                        if (backBreak.Type == PartBreakType.Description)
                        {
                            // backBreak to frontBreak
                            frontBreakOut = backBreak.GetBreakNotch(retState, true);
                        }
                        else
                        {
                            frontBreakOut = backBreak.InvertFlangeWeb();
                        }
                    }
                    else
                    {
                        throw new InvalidOperationException();
                    }
                }
            }
            else
            {
                if (retState == PartRetState.None)
                {
                    if (frontBreak.Type == PartBreakType.Description)
                    {
                        if (frontBreak.BreakDescription.IsInitialFinal())
                        {
                            // The other profile categories use Copy(), so the outputs are distinct
                            // from the inputs and from each other.
                            frontBreakOut = frontBreak.Copy();
                            backBreakOut = frontBreak.Copy();
                            return;
                        }
                    }

                    frontBreakOut = frontBreak.Copy();
                    backBreakOut = backBreak.Copy();
                }
                else if (retState == PartRetState.RetX) // miroir par l'axe des X (Flange à gauche)
                {
                    if (frontBreak.Type == PartBreakType.Description)
                    {
                        frontBreakOut = frontBreak.GetBreakNotch(retState, false);
                    }
                    else
                    {
                        frontBreakOut = frontBreak.InvertCut(InvertType.Both);
                    }

                    if (backBreak.Type == PartBreakType.Description)
                    {
                        backBreakOut = backBreak.GetBreakNotch(retState, false);
                    }
                    else
                    {
                        backBreakOut = backBreak.InvertCut(InvertType.Both);
                    }
                }
                else if (retState == PartRetState.RetY) // miroir par l'axe des Y (Web a Gauche)
                {
                    // From here on, front and back are swapped: each output end is built from the
                    // opposite input end.
                    if (backBreak.Type == PartBreakType.Description)
                    {
                        frontBreakOut = backBreak.GetBreakNotch(retState, false);
                    }
                    else
                    {
                        frontBreakOut = backBreak.InvertCut(InvertType.Web);
                    }

                    if (frontBreak.Type == PartBreakType.Description)
                    {
                        backBreakOut = frontBreak.GetBreakNotch(retState, false);
                    }
                    else
                    {
                        backBreakOut = frontBreak.InvertCut(InvertType.Web);
                    }
                }
                else if (retState == PartRetState.RetXY) // miroir par les axe des X et Y 
                {
                    if (backBreak.Type == PartBreakType.Description)
                    {
                        frontBreakOut = backBreak.GetBreakNotch(retState, false);
                    }
                    else
                    {
                        frontBreakOut = backBreak.InvertCut(InvertType.Flange);
                    }

                    if (frontBreak.Type == PartBreakType.Description)
                    {
                        backBreakOut = frontBreak.GetBreakNotch(retState, false);
                    }
                    else
                    {
                        backBreakOut = frontBreak.InvertCut(InvertType.Flange);
                    }
                }
            }
        }
        #endregion
    }
}
