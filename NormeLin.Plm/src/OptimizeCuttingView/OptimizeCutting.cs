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

        private double? remnantInvalid;
        private bool? deleteBaseRowOnDispose;
        private OptimizeCutting linkedOptimizeCutting;
        private OptimizeCutting parentOptimizeCutting;
        private NormeLin.Plm.WsCutParamset.Kerf kerf;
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
        private LinearNestingParameters linearNestingParameters; // LinearNestingManager parametres.
        // the other pieces name these fields under other names
        private NormeLin.Plm.NestBar.NestBar_Row gcp { get => nestBarRow; set => nestBarRow = value; }
        private LinearNestingList<OptimizeCuttingItem> gcv { get => childRows; set => childRows = value; }
        private LinearNestingParameters gdd { get => linearNestingParameters; set => linearNestingParameters = value; }
        private OptimizeCutting gck { get => linkedOptimizeCutting; set => linkedOptimizeCutting = value; }
        private OptimizeCutting gcl { get => parentOptimizeCutting; set => parentOptimizeCutting = value; }
        private NormeLin.Plm.WsCutParamset.Kerf gcm { get => kerf; set => kerf = value; }
        private bool gco { get => flag01; set => flag01 = value; }
        private NormeLin.Base.Profile.Profile_Row gcr { get => profileRow; set => profileRow = value; }
        private NormeLin.Base.Material.Material_Row gcs { get => materialRow; set => materialRow = value; }
        private NormeLin.Base.Treatment.Treatment_Row gct { get => treatmentRow; set => treatmentRow = value; }
        private NormeLin.Plm.Bundle.Bundle_Row gcu { get => bundleRow; set => bundleRow = value; }
        private SortableBindingList<OptimizeCuttingItem> gcw { get => childRowsAileSup; set => childRowsAileSup = value; }
        private SortableBindingList<OptimizeCuttingItem> gcx { get => childRowsAileInf; set => childRowsAileInf = value; }
        private List<NestItem_Row> gcy { get => sousBarreItems; set => sousBarreItems = value; }
        private List<SousBar> gcz { get => sousBarreObjects; set => sousBarreObjects = value; }
        private ValvoNia.Cad.Cam3D.BaseData.Material gdb { get => cam3dMaterial; set => cam3dMaterial = value; }
        private NormeLin.Plm.LinearNesting.LinearNestingManager<OptimizeCuttingItem> gdc { get => linearNestingManager; set => linearNestingManager = value; }
        private NormeLin.Plm.Ws.Ws_Row gfb { get => wsRow; set => wsRow = value; }
        private NormeLin.Plm.NestBar.NestBar_Row barRow { get => nestBarRow; set => nestBarRow = value; }
        private double? gci { get => remnantInvalid; set => remnantInvalid = value; }
        private bool? gcj { get => deleteBaseRowOnDispose; set => deleteBaseRowOnDispose = value; }
        private NormeLin.Plm.WsCutParamset.KerfList gcn { get => kerfList; set => kerfList = value; }
        private NormeLin.Plm.Neststk.Neststk_Row gcq { get => nestDorrevikRow; set => nestDorrevikRow = value; }
        private ValvoNia.Cad.Cam3D.BaseData.Profile gda { get => cam3dProfile; set => cam3dProfile = value; }
        private EventHandler gdf { get => computed; set => computed = value; }
        private EventHandler gdg { get => nestbarDrillChanged; set => nestbarDrillChanged = value; }
        private EventHandler gdh { get => nestbarToolChanged; set => nestbarToolChanged = value; }
        private NestDorrevikRowChangedEventHandler gdi { get => nestDorrevikRowChanged; set => nestDorrevikRowChanged = value; }
        private double gdj { get => doubleValue01; set => doubleValue01 = value; }
        private double gdk { get => doubleValue02; set => doubleValue02 = value; }
        private ValvoNia.Base.Enums.MillingMacoChecking gdm { get => cncMillingMacroChecking; set => cncMillingMacroChecking = value; }
        private bool gdn { get => flag02; set => flag02 = value; }
        private bool gdo { get => flag03; set => flag03 = value; }
        private int gdp { get => intValue01; set => intValue01 = value; }
        private bool gdq { get => flag04; set => flag04 = value; }
        private int gdr { get => intValue02; set => intValue02 = value; }
        private int gds { get => intValue03; set => intValue03 = value; }
        private int gdt { get => intValue04; set => intValue04 = value; }
        private double gdu { get => doubleValue03; set => doubleValue03 = value; }
        private bool gdv { get => flag05; set => flag05 = value; }
        private int gdw { get => intValue05; set => intValue05 = value; }
        private int gdx { get => intValue06; set => intValue06 = value; }
        private int gdy { get => intValue07; set => intValue07 = value; }
        private int gdz { get => intValue08; set => intValue08 = value; }
        private bool gea { get => flag06; set => flag06 = value; }
        private NormeLin.Plm.Enums.CncHolesFace geb { get => cncHolesFace; set => cncHolesFace = value; }
        private bool gec { get => flag07; set => flag07 = value; }
        private bool ged { get => flag08; set => flag08 = value; }
        private int gee { get => intValue09; set => intValue09 = value; }
        private bool gef { get => barUnit; set => barUnit = value; }
        private bool geg { get => flag09; set => flag09 = value; }
        private bool geh { get => flag10; set => flag10 = value; }
        private double gei { get => doubleValue04; set => doubleValue04 = value; }
        private double gek { get => doubleValue05; set => doubleValue05 = value; }
        private double gel { get => doubleValue06; set => doubleValue06 = value; }
        private double gem { get => doubleValue07; set => doubleValue07 = value; }
        private ValvoNia.Base.Enums.SplitT gen { get => splitT; set => splitT = value; }
        private ValvoNia.Base.Enums.WksCuttingTechno geu { get => cuttingTechno; set => cuttingTechno = value; }
        private bool gev { get => flag11; set => flag11 = value; }
        private bool gew { get => flag12; set => flag12 = value; }
        private int gey { get => intValue10; set => intValue10 = value; }
        private int gez { get => intValue11; set => intValue11 = value; }
        private int gfa { get => intValue12; set => intValue12 = value; }
        private object gfc { get => objectValue01; set => objectValue01 = value; }
        private View<Processing_Monitor_Row> gfd { get => processingMonitorView; set => processingMonitorView = value; }
        private WsParam_Profile_Row gfe { get => wsParamProfileRow; set => wsParamProfileRow = value; }
        private DataView gff { get => dataView01; set => dataView01 = value; }
        private DataView gfg { get => dataView02; set => dataView02 = value; }
        private bool gfh { get => flag13; set => flag13 = value; }
        private double gfi { get => doubleValue08; set => doubleValue08 = value; }
        private double gfj { get => doubleValue09; set => doubleValue09 = value; }
        private double gfk { get => doubleValue10; set => doubleValue10 = value; }
        private double gfl { get => doubleValue11; set => doubleValue11 = value; }
        private double gfm { get => doubleValue12; set => doubleValue12 = value; }
        private double gfn { get => doubleValue13; set => doubleValue13 = value; }
        private double gfo { get => doubleValue14; set => doubleValue14 = value; }
        private double gfp { get => doubleValue15; set => doubleValue15 = value; }
        private double gfq { get => doubleValue16; set => doubleValue16 = value; }
        private bool gfr { get => flag14; set => flag14 = value; }
        private bool gfs { get => flag15; set => flag15 = value; }
        private bool gft { get => flag16; set => flag16 = value; }
        private bool gfu { get => flag17; set => flag17 = value; }
        private bool gfv { get => flag18; set => flag18 = value; }
        private ValvoNia.Base.Enums.MachineType gfy { get => machineType; set => machineType = value; }
        private bool gfz { get => flag19; set => flag19 = value; }
        private ValvoNia.Base.WorkstationType.WsType gga { get => wsType; set => wsType = value; }
        private bool ggd { get => flag20; set => flag20 = value; }
        private bool gge { get => flag21; set => flag21 = value; }
        private int ggf { get => intValue13; set => intValue13 = value; }
        private object ggg { get => objectValue02; set => objectValue02 = value; }
        private bool ggj { get => flag22; set => flag22 = value; }
        private double ggk { get => doubleValue17; set => doubleValue17 = value; }
        private double ggl { get => doubleValue18; set => doubleValue18 = value; }
        private bool ggm { get => flag23; set => flag23 = value; }
        private double ggo { get => doubleValue19; set => doubleValue19 = value; }
        private List<int> ggp { get => intList; set => intList = value; }
        private bool ggq { get => flag24; set => flag24 = value; }
        private bool ggr { get => flag25; set => flag25 = value; }
        private bool ggs { get => flag26; set => flag26 = value; }
        private bool ggt { get => flag27; set => flag27 = value; }
        private bool ggu { get => flag28; set => flag28 = value; }
        private bool ggw { get => flag29; set => flag29 = value; }
        private bool ggx { get => canChangeTechno; set => canChangeTechno = value; }
        private Profile_Row ggy { get => secondProfileRow; set => secondProfileRow = value; }
        private int? ghe { get => nullableIntValue; set => nullableIntValue = value; }
        private bool? ghf { get => nullableFlag; set => nullableFlag = value; }
        private bool ghg { get => flag30; set => flag30 = value; }
        private bool ghh { get => sameZTopBottom; set => sameZTopBottom = value; }
        private bool ghi { get => sameZLeftRight; set => sameZLeftRight = value; }
        private List<NestBar_Pb_Suivi_Row> ghj { get => nestBarPbSuiviRows; set => nestBarPbSuiviRows = value; }
        private List<NestBar_Pb_Grugeage_Row> ghk { get => nestBarPbGrugeageRows; set => nestBarPbGrugeageRows = value; }
        private bool ghl { get => flag31; set => flag31 = value; }
        private bool ghm { get => suspendNestBarRowChanged; set => suspendNestBarRowChanged = value; }
        private SuperTooltipInfo ghn { get => superTooltipInfo; set => superTooltipInfo = value; }
        private double gho { get => doubleValue20; set => doubleValue20 = value; }
        private bool ghp { get => flag32; set => flag32 = value; }
        private bool ghq { get => flag33; set => flag33 = value; }
        private bool ghr { get => flag34; set => flag34 = value; }
        private List<GroupMacroList> ghs { get => groupMacroLists; set => groupMacroLists = value; }
        // the other pieces call these methods under other names
        private void gir(int quantity) => SetQuantity(quantity);
        private void gis(LinearNestingList<OptimizeCuttingItem> list) => SetNestBarLinearNestingList(list);
        private void giu(bool forceRefresh) => init(forceRefresh);
        private void giv(object wsId) => ApplyWorkstation(wsId);
        private void giw(int workstationId) => InitBarAngles(workstationId);
        private bool gix() => HasDescriptionBreak();
        private void gja(int firstValue, int secondValue) => SplitPartsAndSetDelta(firstValue, secondValue);
        private void gjk() => LoadWorkstationParameters();
        private static NormeLin.Plm.Nestdet.HoleTool gjl(NormeLin.Plm.Nestdet.HoleTool holeTool, DataTable dataTable, double flangeHeight, int persoID) => CreateNewHoleToolFromDictionary(holeTool, dataTable, flangeHeight, persoID);
        private void gjm(OptimizeCuttingItem part) => CheckPartsValidity(part);
        private OptimizeCutting gju(NestBar_Row nestBarRow, bool setWsId) => GetOrCreateOptimizeCuttingSec(nestBarRow, setWsId);
        private void gjv(SousBar sousBar) => AddSousBarItem(sousBar);
        private void gjw() => ClearSousBars();
        private ValvoNia.Base.Enums.NestingType gjx(NestBar_Row nestBarRow) => GetNestingType(nestBarRow);
        private void gjy() => RaiseUpdated();
        private void gjz() => RaiseWhenReload();
        private void gka(Neststk_Row oldRow, Neststk_Row newRow) => RaiseNestDorrevikRowChanged(oldRow, newRow);
        private List<NestBar_Pb_Suivi_Row> jbn => NestBarPbSuiviRows;
        private List<NestBar_Pb_Grugeage_Row> jbo => NestBarPbGrugeageRows;
        private void OnListChanged(object sender, ListChangedEventArgs e) => ChildRows_ListChanged(sender, e);
        // the notch/sawing-macro guard and step that UpdateNotchAuto runs as gix()/gja(), under the names of other pieces
        private bool CheckIsNstProgram() => HasDescriptionBreak();
        private bool CanUseSawingMacro() => HasDescriptionBreak();
        private void DoCommonCuttingOperations(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        private void ComputeAndSetMacroLength(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        private void OptimizeCuttingSawingCalcul(int notch, int sawingMacro) => SplitPartsAndSetDelta(notch, sawingMacro);
        // fields that one piece sets and reads under its own name
        private int sawingType;
        private object jbk;
        private EventHandler computed;
        private EventHandler nestbarDrillChanged = delegate { };
        private EventHandler nestbarToolChanged = delegate { };

        private NestDorrevikRowChangedEventHandler nestDorrevikRowChanged;
        private double doubleValue01;
        private double doubleValue02;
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
        private bool canChangeTechno;
        private Profile_Row secondProfileRow;
        private int? nullableIntValue;
        private bool? nullableFlag;
        private bool flag30;
        private bool sameZTopBottom; //It's Same Z Top/Bottom 
        private bool sameZLeftRight; //It's Same Z Left/Right 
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
                // The nesting result is read once and cached; a bar with no result caches 0, so
                // later results are not picked up until remnantInvalid is cleared.
                if ( ! remnantInvalid.HasValue)
                {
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
                // Without an explicit override the base rule applies; a null passed to
                // SetDeleteBaseRowOnDispose restores that base rule.
                if ( ! deleteBaseRowOnDispose.HasValue)
                    return base.DeleteBaseRowOnDispose;
                else
                    return deleteBaseRowOnDispose.Value;
            }
        }

        /// <summary>
        /// Only a bar with a parent may override the dispose rule; calling this on a top-level bar
        /// throws InvalidOperationException.
        /// </summary>
        public void SetDeleteBaseRowOnDispose(bool? value)
        {
            if (ParentOptimizeCutting != null)
                deleteBaseRowOnDispose = value;
            else
                throw new InvalidOperationException();
        }

        private List<NestBar_Pb_Suivi_Row> NestBarPbSuiviRows
        {
            get
            {
                // Filtered once by BAR_ID and cached; rows added to the table afterwards are not
                // seen by this bar.
                if (nestBarPbSuiviRows == null)
                {
                    nestBarPbSuiviRows = new List<NestBar_Pb_Suivi_Row>();
                    nestBarPbSuiviRows = optimizeCuttingViewTable.NestBarPbSuiviTable.Select(string.Format("ID_NESTBAR = {0}", nestBarRow.BAR_ID)).ToList();
                }

                return nestBarPbSuiviRows;
            }
        }

        private List<NestBar_Pb_Grugeage_Row> NestBarPbGrugeageRows
        {
            get
            {
                // Same one-time cache as the follow-up rows, keyed on BAR_ID of the nest bar.
                if (nestBarPbGrugeageRows == null)
                {
                    nestBarPbGrugeageRows = new List<NestBar_Pb_Grugeage_Row>();
                    nestBarPbGrugeageRows = optimizeCuttingViewTable.NestBarPbGrugeageTable.Select(string.Format("ID_NESTBAR = {0}", nestBarRow.BAR_ID)).ToList();
                }
                return nestBarPbGrugeageRows;
            }
        }

        public ValvoNia.Base.Enums.UManagement? UManagement
        {
            get
            {
                // Only U profiles report a U management; any other profile gives null even when
                // BAR_U_MGT holds a value. An unreadable value falls back to the enum default.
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
                // Values are compared as strings with "NullString" standing for null, so null and
                // DBNull count as equal and setting the same value does not recompute.
                if (NestBarRow.BAR_U_MGT.ToStringValue("NullString") != value.ToStringValue("NullString"))
                {

                    NestBarRow.BAR_U_MGT = value;


                    // The notch and sawing macro are reapplied with the new U management before
                    // the length is recomputed, since the length depends on them.
                    gja(nestBarRow.BAR_NOTCH.ToInt32(0), nestBarRow.BAR_SAWING_MACRO.ToInt32(0));

                    this.ComputeLength();
                }
            }
        }

        public object BAR_AMP
        {
            get { return NestBarRow.BAR_AMP; }
            set
            {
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
                var a = true;
                // A new list that has the same count and contains every current kerf is treated as
                // unchanged, so no notification fires and BAR_AMP is kept. Lists that differ only
                // in order count as equal.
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
                    // The list is stored and announced before a null check, so assigning null
                    // clears the list and still raises KerfList but leaves BAR_AMP as it was.
                    kerfList = value;

                    OnPropertyChanged("KerfList");

                    var b = nestBarRow.BAR_AMP;

                    if (kerfList == null)
                        return;

                    // An empty amperage, or one the new list has no kerf for (unreadable values
                    // become -1), is replaced by the workstation default.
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

        /// <summary>
        /// Picks the amperage from DEFAULT_AMPERAGE_VALUE of the bar's workstation: 0 takes the
        /// highest, 1 the lowest, 2 the kerf matching DEFAULT_AMPERAGE_VALUE_VALUE, and any other
        /// value, including a missing one read as -1, the kerf from GetByMaxSl. Requires kerfList
        /// to be set.
        /// </summary>
        private int GetDefaultAmperage()
        {            
            int a=0;

            // on regarde s'il y a une valeur par defaut à définir
            int b = OptimizeCuttingViewTable.WsParamTable.GetParameterValue(nestBarRow.WS_ID.ToInt32(0), "DEFAULT_AMPERAGE_VALUE", WsParamType.Numeric).ToInt32(-1);

            switch (b)
            {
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
            get { return ggv; }
        }

        private object R90Value
        {
            get
            {
                return gde;
            }
            set
            {
                if (gde != value)
                {
                    gde = value;
                    // An empty or blank value clears BAR_R90 as well, but only once the
                    // workstation parameter table is loaded.
                    if (gde.ToString().Trim() == "")
                    {
                        if (this.optimizeCuttingViewTable.WsParamTable != null)
                        {
                            BAR_R90 = "";
                        }
                     }
                    // Both names are raised because IsAuto90 is derived from the same value.
                    OnPropertyChanged("BAR_R90");
                    OnPropertyChanged("IsAuto90");
                }
            }
        }

        private bool AllItemsAutoRotation90
        {
            get
            {
                // True when every cut item allows auto rotation by 90 degrees; an empty bar gives
                // true.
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
                // False while no nesting parameters are set.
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
                // Any error blocks the bar; otherwise the milling check blocks it only when the
                // same Z is found top/bottom or left/right and the check is unrecoverable.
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

                // The bar counts as a unit either when flagged so or when at least one item has
                // the default flange value; an empty bar without the flag gives false.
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
            get { return gdl.IsSuspend; }
            set { gdl.IsSuspend = value; }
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
                // The stock length wins; without stock the length of the cut list is used, and 0
                // when neither exists.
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
                // Rectangle stock uses the stored plate weight when a plate is linked and
                // weighted; otherwise PRF_PDS is taken per square metre, e.g. 2000 x 1000 mm at 5
                // gives 2000*1000*5/1000000 = 10.
                if (GetNestingType() == ValvoNia.Base.Enums.NestingType.Rectangle)
                {
                    if (NestDorrevikRow != null && ! NestDorrevikRow.PLO_ID.IsNullOrDbNull() && ! NestDorrevikRow.PLO_PDS.IsNullOrDbNull())
                    {
                        return NestDorrevikRow.PLO_PDS.ToDouble();
                    }
                    return BarLength * BarWidth * profileRow.PRF_PDS.ToDouble() / 1000000.0;
                }
                // Linear bars take PRF_PDS per metre: 6000 mm at 1.5 gives 6000*1.5/1000 = 9.
                return BarLength * profileRow.PRF_PDS.ToDouble() / 1000.0;
            }
        }
        public double BarRecoveryScrapWeight
        {
            // Recovered remnant length BAR_CHU in mm times weight per metre; weights use the
            // private profileRow, not the parent's.
            get { return BAR_CHU.ToDouble() * profileRow.PRF_PDS.ToDouble() / 1000.0; }
        }
        public double BarScrapWeight
        {
            // Same per-metre rule applied to the scrap length BAR_RIB.
            get { return BAR_RIB.ToDouble() * profileRow.PRF_PDS.ToDouble() / 1000.0; }
        }

        public ValvoNia.Cad.Cam3D.BaseData.Profile Cam3dProfile
        {
            get
            {
                // A sub-bar shares its parent's CAM profile; only a top-level bar holds and sets
                // its own, and setting it on a sub-bar throws.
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
                // Profile dimensions need the CAM profile loaded; without it these throw
                // InvalidOperationException rather than returning 0.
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
                // An unreadable stock type is read as Neuf; without stock the property throws.
                if(NestDorrevikRow != null)
                    return (ValvoNia.Base.Enums.StockType)NestDorrevikRow.NST_TYP.ToEnumType(typeof(ValvoNia.Base.Enums.StockType), ValvoNia.Base.Enums.StockType.Neuf);
                throw new InvalidOperationException();
            }
        }
        /// <summary>
        /// The interface view returns the same cut list object as ChildRows, so changes through
        /// either are shared.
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
            internal set
            {
                // Assignment goes through gis rather than storing the list directly.
                gis(value);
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
                // Stock, profile, material and treatment always come from the top-level bar, so
                // sub-bars stay consistent with their parent; the bundle row is not inherited.
                if (ParentOptimizeCutting == null)
                    return nestDorrevikRow;
                return ParentOptimizeCutting.NestDorrevikRow; 
            }
            private set
            {
                // Only a top-level bar may change its stock; a sub-bar throws.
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
            get { return bundleRow; }
        }
        #endregion
    }
}
