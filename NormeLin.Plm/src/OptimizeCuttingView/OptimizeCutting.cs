/*
 * Wraps one nested bar row of the cutting view: the NestBar_Row it edits, its list of cut items,
 * and the stock, profile, material, treatment and Cam3D data used to cut it. An instance with a
 * parent OptimizeCutting is a child that reads stock, profile, material, treatment and Cam3D
 * profile from the parent, and whose private setters for those throw. Some values are loaded once
 * on first read and then kept: the invalid remnant and the two problem-row lists filtered by
 * BAR_ID. The BAR_U_MGT and KerfList setters write into NestBarRow and then re-split the parts and
 * recompute the length, or reset the amperage. Events use explicit accessors over private delegate
 * fields, so the rest of the class raises them through those fields.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Controls;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Material;
using NormeLin.Base.Profile;
using NormeLin.Base.Treatment;
using NormeLin.Plm.Bundle;
using NormeLin.Plm.Feedback.Processing_Monitor;
using NormeLin.Plm.LinearNesting;
using NormeLin.Plm.NestBar;
using NormeLin.Plm.NestBar_Pb_Grugeage;
using NormeLin.Plm.NestBar_Pb_Suivi;
using NormeLin.Plm.NestItem;
using NormeLin.Plm.Neststk;
using NormeLin.Plm.OptimizeCuttingView.GroupMacro;
using NormeLin.Plm.WSPARAM;
using NormeLin.Plm.WsParam_Profile;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;

namespace NormeLin.Plm.OptimizeCuttingView
{
    public partial class OptimizeCutting : OptimizeCuttingViewRow, IExpandParentObject<OptimizeCuttingItem>, IExpandParentObject, IExpandObject, ILinearNestingBar, ILinearNestingProfile, INotifyPropertyChanged, SOLVEVAN_Cam3DRowItem, SOLVEVAN_Cam3DManagerItem
    {
        #region CONSTANTS

        // 3DCAM - PARAMETRE DE MACHINING.
        //- Angle max rotation outils : 180
        private const double MaxToolRotationAngle = 180;
        // -> En mm 1000
        private const double MachiningLimitA = 1000.0;
        // -> En mm 1000
        private const double MachiningLimitB = 1000.0;
        #endregion

        #region FIELDS

        /// <summary>
        /// Null means not loaded yet; RemnantInvalid fills it once from the bar's nesting result
        /// and keeps that value until the field is set back to null.
        /// </summary>
        private double? remnantInvalid;
        /// <summary>
        /// Null means the base class decides; only SetDeleteBaseRowOnDispose on a child instance
        /// can set it.
        /// </summary>
        private bool? deleteBaseRowOnDispose;
        private OptimizeCutting linkedOptimizeCutting;
        /// <summary>
        /// When set, this instance is a child. NestDorrevikRow, ProfileRow, MaterialRow,
        /// TreatmentRow and Cam3dProfile then return the parent's values, and the private setters
        /// throw InvalidOperationException.
        /// </summary>
        private OptimizeCutting parentOptimizeCutting;
        private NormeLin.Plm.WsCutParamset.Kerf kerf;
        /// <summary>
        /// Replaced only when the KerfList setter finds the new list differs, and each replacement
        /// may reset BAR_AMP.
        /// </summary>
        private NormeLin.Plm.WsCutParamset.KerfList kerfList;
        private bool flag01;
        private NormeLin.Plm.NestBar.NestBar_Row nestBarRow;
        private NormeLin.Plm.Neststk.Neststk_Row nestDorrevikRow;
        private NormeLin.Base.Profile.Profile_Row profileRow;
        private NormeLin.Base.Material.Material_Row materialRow;
        private NormeLin.Base.Treatment.Treatment_Row treatmentRow;
        private NormeLin.Plm.Bundle.Bundle_Row bundleRow;

        /// <summary>
        /// List de Coupes
        /// </summary>
        private LinearNestingList<OptimizeCuttingItem> childRows;
        private SortableBindingList<OptimizeCuttingItem> childRowsAileSup;
        private SortableBindingList<OptimizeCuttingItem> childRowsAileInf;

        /// <summary>
        /// List de sous nestring
        /// </summary>
        private List<NestItem_Row> sousBarreItems;
        private List<SousBar> sousBarreObjects;

        private ValvoNia.Cad.Cam3D.BaseData.Profile cam3dProfile;
        private ValvoNia.Cad.Cam3D.BaseData.Material cam3dMaterial;
        private NormeLin.Plm.LinearNesting.LinearNestingManager<OptimizeCuttingItem> linearNestingManager; // LinearNestingManager
        /// <summary>
        /// CommonCut reads only this object; when it is null, CommonCut is false.
        /// </summary>
        private LinearNestingParameters linearNestingParameters; // LinearNestingManager parametres.
        // the other pieces name these fields under other names
        private NormeLin.Plm.NestBar.NestBar_Row barRow { get => nestBarRow; set => nestBarRow = value; }
        // the other pieces call these methods under other names
        private void OnListChanged(object sender, ListChangedEventArgs e) => ChildRows_ListChanged(sender, e);
        // the notch/sawing-macro guard and step that UpdateNotchAuto runs as HasDescriptionBreak()/SplitPartsAndSetDelta(), under the names of other pieces
        private bool CheckIsNstProgram() => HasDescriptionBreak();
        /// <summary>
        /// CheckIsNstProgram and CanUseSawingMacro both return HasDescriptionBreak(), so the two
        /// guards always agree.
        /// </summary>
        private bool CanUseSawingMacro() => HasDescriptionBreak();
        /// <summary>
        /// These three wrappers and the BAR_U_MGT setter all call SplitPartsAndSetDelta with the
        /// arguments passed in, so swapping one wrapper for another changes nothing.
        /// </summary>
        private void DoCommonCuttingOperations(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        private void ComputeAndSetMacroLength(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        private void OptimizeCuttingSawingCalcul(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        // fields that one piece sets and reads under its own name
        private int sawingType;
        private object allowR90Value;
        private EventHandler computed;
        /// <summary>
        /// The two drill and tool delegates start with an empty handler, so they can be invoked
        /// with no subscriber. computed and nestDorrevikRowChanged have no such default and stay
        /// null until a handler is added.
        /// </summary>
        private EventHandler nestbarDrillChanged = delegate { };
        private EventHandler nestbarToolChanged = delegate { };

        private NestDorrevikRowChangedEventHandler nestDorrevikRowChanged;
        private double doubleValue01;
        private double doubleValue02;
        /// <summary>
        /// FatalError reads this value, but only when sameZTopBottom or sameZLeftRight is set.
        /// </summary>
        private ValvoNia.Base.Enums.MillingMacoChecking cncMillingMacroChecking;
        private bool flag02;
        private bool flag03;
        private int intValue01;
        private bool flag04;
        private int intValue02;
        private int intValue03;
        private int intValue04;
        private double doubleValue03;
        private bool flag05;
        private int intValue05;
        private int intValue06;
        private int intValue07;
        private int intValue08;
        private bool flag06;
        private NormeLin.Plm.Enums.CncHolesFace cncHolesFace;
        private bool flag07;
        private bool flag08;
        private int intValue09;
        /// <summary>
        /// When true, BarUnit returns true without scanning the child items.
        /// </summary>
        private bool barUnit;
        private bool flag09;
        private bool flag10;
        private double doubleValue04;
        private double doubleValue05;
        private double doubleValue06;
        private double doubleValue07;
        private ValvoNia.Base.Enums.SplitT splitT;
        private ValvoNia.Base.Enums.WksCuttingTechno cuttingTechno;
        private bool flag11;
        private bool flag12;
        private int intValue10;
        private int intValue11;
        private int intValue12;
        private NormeLin.Plm.Ws.Ws_Row wsRow;
        private object objectValue01;
        private View<Processing_Monitor_Row> processingMonitorView;
        private WsParam_Profile_Row wsParamProfileRow;
        private DataView dataView01;
        private DataView dataView02;
        private bool flag13;
        private double doubleValue08;
        private double doubleValue09;
        private double doubleValue10;
        private double doubleValue11;
        private double doubleValue12;
        private double doubleValue13;
        private double doubleValue14;
        private double doubleValue15;
        private double doubleValue16;
        private bool flag14;
        private bool flag15;
        private bool flag16;
        private bool flag17;
        private bool flag18;
        private ValvoNia.Base.Enums.MachineType machineType;
        private bool flag19;
        private ValvoNia.Base.WorkstationType.WsType wsType;

        private bool flag20;
        private bool flag21;
        private int intValue13;
        private object objectValue02;

        private bool flag22;
        private double doubleValue17;
        private double doubleValue18;
        private bool flag23;

        private double doubleValue19;

        private List<int> intList;

        private bool flag24;
        private bool flag25;
        private bool flag26;
        private bool flag27;
        private bool flag28;

        private bool flag29;
        /// <summary>
        /// Written through the CanChangeTechno private setter, which raises a change notification
        /// only when the value actually changes.
        /// </summary>
        private bool canChangeTechno;
        private Profile_Row secondProfileRow;
        private int? nullableIntValue;
        private bool? nullableFlag;
        private bool flag30;
        /// <summary>
        /// Either flag lets an unrecoverable milling-macro check make the bar fatal; see
        /// FatalError.
        /// </summary>
        private bool sameZTopBottom; //It's Same Z Top/Bottom 
        private bool sameZLeftRight; //It's Same Z Left/Right 
        /// <summary>
        /// Both lists stay null until their property is first read. After that they are never
        /// reloaded here.
        /// </summary>
        private List<NestBar_Pb_Suivi_Row> nestBarPbSuiviRows;
        private List<NestBar_Pb_Grugeage_Row> nestBarPbGrugeageRows;

        private bool flag31;

        protected NormeLin.Plm.Cam3D.Cam3DNestBarRowManager manager;

        private bool suspendNestBarRowChanged;

        private SuperTooltipInfo superTooltipInfo = null;

        private double doubleValue20;

        private bool flag32;

        private bool flag33;
        private bool flag34;

        private List<GroupMacroList> groupMacroLists;

        #endregion

        #region EVENT

        /// <summary>
        /// The explicit add/remove only combine and remove handlers on the private field, and code
        /// elsewhere in the class invokes that field.
        /// </summary>
        public event EventHandler Computed 
        {
            add { computed += value; }
            remove { computed -= value; }
        }

        public event EventHandler NestbarDrillChanged
        {
            add { nestbarDrillChanged += value; }
            remove { nestbarDrillChanged -= value; }
        }
        public event EventHandler NestbarToolChanged 
        {
            add { nestbarToolChanged += value; }
            remove { nestbarToolChanged -= value; }
        }

        public event NestDorrevikRowChangedEventHandler NestDorrevikRowChanged
        {
            add { nestDorrevikRowChanged += value; }
            remove { nestDorrevikRowChanged -= value; }
        }
        #endregion

        #region PROPERTIES
        /// <summary>
        /// Référence le bar_chu de NestBar_Row peu importe si la barre est un ouvrants ou un dormants
        /// </summary>
        public object INNER_BAR_CHU
        {
            get { return nestBarRow.BAR_CHU; }
        }

        private double RemnantInvalid
        {
            get
            {
                // The first read loads the value. Later reads return the stored number even if the
                // nesting result changes.
                if ( ! remnantInvalid.HasValue)
                {
                    // When the bar has no nesting result, the value stored is 0, not null, so the
                    // lookup is not repeated.
                    var result = nestBarRow.GetNestingResult();

                    if (result != null)
                    {
                        remnantInvalid = result.RemnantInvalid;
                    }
                    else
                    {
                        remnantInvalid = 0;
                    }       
                }
                return remnantInvalid.Value;
            }
        }

        protected override bool DeleteBaseRowOnDispose
        {
            get 
            {
                // While the override is null, the base class behaviour applies.
                if ( ! deleteBaseRowOnDispose.HasValue)
                    return base.DeleteBaseRowOnDispose;
                else
                    return deleteBaseRowOnDispose.Value;
            }
        }

        public void SetDeleteBaseRowOnDispose(bool? value)
        {
            // Only a child may override the dispose behaviour; a top-level instance throws.
            // Passing null brings back the base class default.
            if (ParentOptimizeCutting != null)
                deleteBaseRowOnDispose = value;
            else
                throw new InvalidOperationException();
        }

        private List<NestBar_Pb_Suivi_Row> NestBarPbSuiviRows
        {
            get
            {
                if (nestBarPbSuiviRows == null)
                {
                    nestBarPbSuiviRows = new List<NestBar_Pb_Suivi_Row>();
                    // The filter text comes from BAR_ID; for example, BAR_ID 42 gives "ID_NESTBAR
                    // = 42". The matching rows are copied into a list once.
                    nestBarPbSuiviRows = optimizeCuttingViewTable.NestBarPbSuiviTable.Select(string.Format("ID_NESTBAR = {0}", nestBarRow.BAR_ID)).ToList();
                }

                return nestBarPbSuiviRows;
            }
        }

        private List<NestBar_Pb_Grugeage_Row> NestBarPbGrugeageRows
        {
            get
            {
                if (nestBarPbGrugeageRows == null)
                {
                    nestBarPbGrugeageRows = new List<NestBar_Pb_Grugeage_Row>();
                    // Same filter by BAR_ID as the follow-up rows, applied to the notch problem
                    // table and loaded only on the first read.
                    nestBarPbGrugeageRows = optimizeCuttingViewTable.NestBarPbGrugeageTable.Select(string.Format("ID_NESTBAR = {0}", nestBarRow.BAR_ID)).ToList();
                }
                return nestBarPbGrugeageRows;
            }
        }

        public ValvoNia.Base.Enums.UManagement? UManagement
        {
            get
            {
                // Only U profiles report a management mode. BAR_U_MGT is converted with the enum's
                // default value as the fallback, and other profiles give null.
                if (IsUProfile)
                    return BAR_U_MGT.ToEnumType<ValvoNia.Base.Enums.UManagement>(default(ValvoNia.Base.Enums.UManagement));
                else
                    return null;
            }
        }

        public object BAR_U_MGT
        {
            get { return NestBarRow.BAR_U_MGT; }
            set
            {
                // Both values go through ToStringValue with the same "NullString" fallback, so the
                // comparison is made on text. An unchanged value skips the re-split and the length
                // recompute below.
                if (NestBarRow.BAR_U_MGT.ToStringValue("NullString") != value.ToStringValue("NullString"))
                {

                    NestBarRow.BAR_U_MGT = value;


                    // The order matters: the new mode is stored first, then the parts are re-split
                    // using the bar's current notch and sawing-macro values (0 when they cannot be
                    // converted), and only after that is the length recomputed.
                    SplitPartsAndSetDelta(nestBarRow.BAR_NOTCH.ToInt32(0), nestBarRow.BAR_SAWING_MACRO.ToInt32(0));

                    this.ComputeLength();
                }
            }
        }

        public object BAR_AMP
        {
            get { return NestBarRow.BAR_AMP; }
            set
            {
                // Written straight through, with no change check and no recompute, unlike
                // BAR_U_MGT.
                NestBarRow.BAR_AMP = value;
            }
        }
        public NormeLin.Plm.WsCutParamset.KerfList KerfList
        {
            get
            {
                return kerfList;
            }
            set
            {
                // a means the list must be replaced; it starts true and becomes false only when
                // the old and new lists match.
                var a = true;
                // The lists count as equal when both are non-null, have the same Count, and every
                // old kerf is contained in the new one. For example, old {A,B} and new {B,A} are
                // kept as they are, while new {A,C} replaces the old list.
                if (kerfList != null && value != null && kerfList.Count() == value.Count())
                {
                    a = false;

                    foreach (NormeLin.Plm.WsCutParamset.Kerf c in kerfList)
                    {
                        if ( ! value.Contains(c))
                        {
                            a = true;
                            break;
                        }
                    }
                }
                if (a)
                {
                    // The new list is stored and announced before the amperage check, so listeners
                    // see it even when it is null.
                    kerfList = value;

                    OnPropertyChanged("KerfList");

                    var b = nestBarRow.BAR_AMP;

                    // A null list stops here, after the notification, and leaves BAR_AMP as it
                    // was.
                    if (kerfList == null)
                        return;

                    // BAR_AMP is reset to the workstation default when it is empty, or when the
                    // new list has no kerf for it. A value that cannot be converted is looked up
                    // as -1.
                    if (b.IsNullOrDbNull())
                    {
                        nestBarRow.BAR_AMP = GetDefaultAmperage();
                    }
                    else if (kerfList.GetByAmperage(b.ToInt32(-1)) == null)
                    {
                        nestBarRow.BAR_AMP = GetDefaultAmperage();
                    }
                }
            }
        }

        private int GetDefaultAmperage()
        {            
            int a=0;

            // on regarde s'il y a une valeur par defaut à définir
            int b = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "DEFAULT_AMPERAGE_VALUE", WsParamType.Numeric).ToInt32(-1);

            switch (b)
            {
                // Rules: 0 takes the list's maximum amperage, 1 its minimum, and 2 reads a second
                // parameter (0 when missing) and maps it through GetAmperageByValue. Any other
                // code uses the amperage of the kerf returned by GetByMaxSl.
                case 0:
                    a = kerfList.GetMaxAmperage();
                    break;
                case 1:
                    a = kerfList.GetMinAmperage();
                    break;
                case 2:
                    a = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "DEFAULT_AMPERAGE_VALUE_VALUE", WsParamType.Numeric).ToInt32(0);
                    a = kerfList.GetAmperageByValue(a);
                    break;
                default:
                    a = kerfList.GetByMaxSl().Amperage;
                    break;
            }
            return a;
        }

        public override object FrontCutting
        {
            get { return null; }
        }
        public override object BackCutting
        {
            get { return null; }
        }
        public override object TOL_COD_LIST
        {
            get { return tolCodList; }
        }

        private object R90Value
        {
            get
            {
                return r90Value;
            }
            set
            {
                // Both sides are typed object, so != compares references. A new boxed value equal
                // to the old one still counts as a change.
                if (r90Value != value)
                {
                    r90Value = value;
                    // A blank value clears BAR_R90 only when the workstation parameter table is
                    // loaded. Both notifications fire on any change.
                    if (r90Value.ToString().Trim() == "")
                    {
                        if (this.optimizeCuttingViewTable.WsParamTable != null)
                        {
                            BAR_R90 = "";
                        }
                     }
                    OnPropertyChanged("BAR_R90");
                    OnPropertyChanged("IsAuto90");
                }
            }
        }

        private bool AllItemsAutoRotation90
        {
            get
            {
                // With no child items the loop does not run, so the result stays true.
                var result = true;

                foreach (OptimizeCuttingItem i in ChildRows)
                {
                    if ( ! i.NestDetRow.AutoRotation90())
                    {
                        result = false;
                        break;
                    }
                }
                return result;
            }
        }

        public bool CanChangeTechno
        {
            get 
            {
                return this.canChangeTechno; 
            }
            private set 
            {
                if(this.canChangeTechno != value)
                {
                    this.canChangeTechno = value;
                    OnPropertyChanged("CanChangeTechno");
                }
            }
        }
        public bool CommonCut
        {
            get
            {
                if (linearNestingParameters != null && linearNestingParameters.CommonCut)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
        }
        public bool FatalError
        {
            get
            {
                // Any error is fatal by itself. With no error, the bar is fatal only when a same-Z
                // flag is set and the milling-macro check is IsUnrecoverable.
                if (Error != null)
                    return true;
                else if (sameZTopBottom || sameZLeftRight)
                    if (cncMillingMacroChecking == ValvoNia.Base.Enums.MillingMacoChecking.IsUnrecoverable)
                        return true;
                return false;
            }
        }

        public ValvoNia.Base.Enums.MillingMacoChecking CncMillingMacroChecking
        {
            get
            {
                return this.cncMillingMacroChecking;
            }        
        }

        public bool BarUnit
        {
            get
            {
                var result = false;

                // True when the flag is set, or when any child item has the default Flange value.
                // With the flag false and no items, the result is false.
                if (barUnit)
                {
                    result = true;
                }
                else
                {
                    foreach(OptimizeCuttingItem i in ChildRows)
                    {
                        if (i.Flange == default(ValvoNia.Base.Enums.Flange))
                        {
                            result = true;
                            break;
                        }
                    }
                }
                return result;
            }
        }
        public bool SuspendComputing
        {
            // Reads and writes the suspend state of suspendManager; the property keeps no state of
            // its own.
            get { return suspendManager.IsSuspend; }
            set { suspendManager.IsSuspend = value; }
        }

        public bool SuspendNestBarRowChanged
        {
            get { return suspendNestBarRowChanged; }
            set { suspendNestBarRowChanged = value; }
        }
        public double BarLength
        {
            get
            {
                // Source order: the stock row's NST_LEN (0 if it cannot be converted), then the
                // child list's Length, then 0.
                if (NestDorrevikRow != null)
                {
                    return NestDorrevikRow.NST_LEN.ToDouble(0.00);
                }
                else if (childRows != null)
                {
                    return childRows.Length;
                }
                return 0;
            }
        }
        public double BarWidth
        {
            get
            {
                if (NestDorrevikRow != null)
                    return NestDorrevikRow.NST_WDT.ToDouble(0.00);
                return 0.00;
            }
        }
        public double BarWeight
        {
            get
            {
                // Rectangle nesting uses the stock's own PLO_PDS when both PLO_ID and PLO_PDS are
                // set. Otherwise it uses length × width × PRF_PDS / 1,000,000; for example, 2000 ×
                // 1000 × 10 / 1,000,000 = 20. These formulas read the profileRow field, not the
                // ProfileRow property that defers to the parent.
                if (GetNestingType() == ValvoNia.Base.Enums.NestingType.Rectangle)
                {
                    if (NestDorrevikRow != null && ! NestDorrevikRow.PLO_ID.IsNullOrDbNull() && ! NestDorrevikRow.PLO_PDS.IsNullOrDbNull())
                    {
                        return NestDorrevikRow.PLO_PDS.ToDouble();
                    }
                    return BarLength * BarWidth * profileRow.PRF_PDS.ToDouble() / 1000000.0;
                }
                // Linear nesting uses length × PRF_PDS / 1000; for example, 6000 × 2.5 / 1000 =
                // 15.
                return BarLength * profileRow.PRF_PDS.ToDouble() / 1000.0;
            }
        }
        public double BarRecoveryScrapWeight
        {
            // Same linear formula applied to BAR_CHU; for example, 500 × 2 / 1000 = 1.
            // BarScrapWeight applies it to BAR_RIB.
            get { return BAR_CHU.ToDouble() * profileRow.PRF_PDS.ToDouble() / 1000.0; }
        }
        public double BarScrapWeight
        {
            get { return BAR_RIB.ToDouble() * profileRow.PRF_PDS.ToDouble() / 1000.0; }
        }

        public ValvoNia.Cad.Cam3D.BaseData.Profile Cam3dProfile
        {
            get
            {
                // A child returns the parent's profile, so every child in a chain resolves to the
                // root's profile.
                if (ParentOptimizeCutting == null)
                    return this.cam3dProfile;
                else
                    return ParentOptimizeCutting.Cam3dProfile;
            }
            private set
            {
                if (ParentOptimizeCutting == null)
                    cam3dProfile = value;
                else
                    throw new InvalidOperationException();
            }
        }
        public OptimizeCutting ParentOptimizeCutting
        {
            get { return parentOptimizeCutting; }
        }
        public ValvoNia.Cad.Cam3D.BaseData.Material Cam3dMaterial
        {
            get { return cam3dMaterial; }
        }
        public double ProfileHeight
        {
            get
            {
                // With no Cam3D profile, this property and the width, thickness and category
                // properties below throw InvalidOperationException instead of returning 0.
                if(Cam3dProfile != null)
                    return Cam3dProfile.GetHeight();
                throw new InvalidOperationException();

            }
        }
        public double ProfileWidth
        {
            get
            {
                if(Cam3dProfile != null)
                    return Cam3dProfile.GetWidth();
                throw new InvalidOperationException();
            }
        }
        public double ProfileThickness
        {
            get
            {
                if(Cam3dProfile != null)
                    return Cam3dProfile.GetThickness();
                throw new InvalidOperationException();
            }
        }
        public ValvoNia.Base.Enums.Profile_Category ProfileCategorie
        {
            get
            {
                if(Cam3dProfile != null)
                    return Cam3dProfile.GetProfileCategory();
                throw new InvalidOperationException();
            }
        }
        public ValvoNia.Base.Enums.StockType StockType
        {
            get
            {
                // NST_TYP is converted with StockType.Neuf as the fallback; with no stock row at
                // all, the property throws.
                if(NestDorrevikRow != null)
                    return (ValvoNia.Base.Enums.StockType)NestDorrevikRow.NST_TYP.ToEnumType(typeof(ValvoNia.Base.Enums.StockType), ValvoNia.Base.Enums.StockType.Neuf);
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// Returns the same list instance as ChildRows, typed for the interface.
        /// </summary>
        SortableBindingList<OptimizeCuttingItem> IExpandParentObject<OptimizeCuttingItem>.ChildRows 
        {
            get
            {
                return this.childRows;
            }
        }
        public LinearNestingList<OptimizeCuttingItem> ChildRows 
        {
            get
            {
                return this.childRows;
            }
            // internal limits who can replace the list from outside the assembly.
            internal set
            {
                // Assignment goes through SetNestBarLinearNestingList rather than storing the list directly.
                SetNestBarLinearNestingList(value);
            }
        }
        public SortableBindingList<OptimizeCuttingItem> ChildRowsAileSup
        {
            get
            {
                return childRowsAileSup;
            }
        }
        public SortableBindingList<OptimizeCuttingItem> ChildRowsAileInf
        {
            get
            {
                return childRowsAileInf;
            }
        }        

        // Les Items de sous nesting suivant la Barre
        public List<SousBar> SousBarreObject
        {
            get
            {
                return this.sousBarreObjects;
            }
        }
        public List<NestItem_Row> SousBarreItem
        { 
            get 
            {
                return this.sousBarreItems; 
            }
        }

        public NormeLin.Plm.LinearNesting.LinearNestingManager<OptimizeCuttingItem> LinearNestingManager
        {
            get { return linearNestingManager; }
        }
        System.ComponentModel.IBindingList IExpandParentObject.ChildRowBindingList 
        { 
            get 
            {
                return childRows;
            }
        }
        public NestBar_Row NestBarRow
        {
            get { return nestBarRow; }
        }
        public Neststk_Row NestDorrevikRow
        {
            get 
            {
                // A child resolves through its parent, so nested children reach the top-level
                // stock row.
                if (ParentOptimizeCutting == null)
                    return nestDorrevikRow;
                return ParentOptimizeCutting.NestDorrevikRow; 
            }
            private set
            {
                if (ParentOptimizeCutting == null)
                    nestDorrevikRow = value;
                else
                    throw new InvalidOperationException();
            }
        }
        public Profile_Row ProfileRow
        {
            get 
            {
                if (ParentOptimizeCutting == null)
                    return profileRow;
                return ParentOptimizeCutting.ProfileRow; 
            }
        }
        public Material_Row MaterialRow
        {
            get 
            {
                if (ParentOptimizeCutting == null)
                    return materialRow;
                return ParentOptimizeCutting.MaterialRow; 
            }
        }
        public Treatment_Row TreatmentRow
        {
            get 
            {
                if (ParentOptimizeCutting == null)
                    return treatmentRow;
                return ParentOptimizeCutting.TreatmentRow; 
            }
        }
        public Bundle_Row BundleRow
        {
            // Unlike the profile, material and treatment rows, the bundle row is not taken from
            // the parent, so a child returns its own field.
            get { return bundleRow; }
        }
        #endregion
    }
}
