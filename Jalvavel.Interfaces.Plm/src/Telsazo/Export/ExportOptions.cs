/*
 * Holds the settings for one export (tooling switches, marking and scribing sizes, punching
 * limits, tool, tapping and station lists, plus nested DSTV, auto-mark and nibbling option
 * objects) and turns them into an FncParameter through PPCParamFromExportOptions. Enum settings
 * are kept in enum fields but exposed as int properties, so callers read and write numeric codes.
 * The constructor creates every list and nested option object before any conversion, because the
 * conversion loops over the lists. The conversion also reads workstation data from the NormeLin
 * factories by workstation id, so each call depends on that data source as well as on this
 * object's state.
 */
using System;
using System.Collections.Generic;
using Jalvavel.Interfaces.Plm.Zalmeto.Export;
using Jalvavel.Fnc.Parameters;
using Jalvavel.Interfaces.Plm.Telsazo.ExportTelsazo;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using Core = ValvoNia;

namespace Jalvavel.Interfaces.Plm.Telsazo.Export
{
    /// <summary>
    /// Binary serialization of a [Serializable] type stores its fields, not its properties, so any
    /// field added here must itself be of a serializable type or serializing the options will fail.
    /// </summary>
    [Serializable]
    public class ExportOptions : Jalvavel.Processes.Api.Model.Link.LinkOptions
    {
        public bool CutTooling
        {
            set
            { cutTooling = value; }
            get
            { return cutTooling; }
        }

        public bool CopeTooling
        {
            set
            { copeTooling = value; }
            get
            { return copeTooling; }
        }

        public bool NotchTooling
        {
            set
            { notchTooling = value; }
            get
            { return notchTooling; }
        }

        public bool DrillTooling
        {
            set
            { drillTooling = value; }
            get
            { return drillTooling; }
        }

        public bool MillTooling
        {
            set
            { millTooling = value; }
            get
            { return millTooling; }
        }

        public bool MarkTooling
        {
            set
            { markTooling = value; }
            get
            { return markTooling; }
        }

        public bool ScribingTooling
        {
            set
            { scribingTooling = value; }
            get
            { return scribingTooling; }
        }

        public bool HandlingTooling
        {
            set
            { handlingTooling = value; }
            get
            { return handlingTooling; }
        }

        /// <summary>
        /// Casting an int to an enum in C# does not check the value, so any int is stored and later
        /// returned unchanged, including values that match no PointingType member.
        /// </summary>
        public int PointingTooling
        {
            set
            { pointingType = (PointingType)value; }
            get
            { return (int)pointingType; }
        }

        public int DrillingTypeTooling
        {
            set
            { drillingTypeTooling = (DrillingType)value; }
            get
            { return (int)drillingTypeTooling; }
        }

        public int TubeTypeTooling
        {
            set
            { tubeTypeTooling = (TubeType)value; }
            get
            { return (int)tubeTypeTooling; }
        }

        /// <summary>
        /// The setter accepts any int, but the conversion method maps only the codes 0 to 4 onto
        /// ModalityType members; for any other code, FncParameter keeps whatever ModalityPrc value
        /// FncParameter.Default() gave it.
        /// </summary>
        public int ModalityPrc
        {
            set
            { modalityType = (ModalityType)value; }
            get
            { return (int)modalityType; }
        }

        public double DiaMinPunching
        {
            set
            { diaMinPunching = value; }
            get
            { return diaMinPunching; }
        }

        public double DiaMaxPunching
        {
            set
            { diaMaxPunching = value; }
            get
            { return diaMaxPunching; }
        }

        public double ThkMaxPunching
        {
            set
            { thkMaxPunching = value; }
            get
            { return thkMaxPunching; }
        }

        public bool DrillingProbing
        {
            set
            { drillingProbing = value; }
            get
            { return drillingProbing; }
        }

        public bool StockManagement
        {
            set
            { stockManagement = value; }
            get
            { return stockManagement; }
        }

        public double ScribingDepth
        {
            set
            { scribingDepth = value; }
            get
            { return scribingDepth; }
        }

        public double ScribingMarginWeb
        {
            set
            { scribingMarginWeb = value; }
            get
            { return scribingMarginWeb; }
        }

        public double ScribingMarginFlange
        {
            set
            { scribingMarginFlange = value; }
            get
            { return scribingMarginFlange; }
        }

        public double ScribingMarginX
        {
            set
            { scribingMarginX = value; }
            get
            { return scribingMarginX; }
        }

        public double ScribingDia
        {
            set
            { scribingDia = value; }
            get
            { return scribingDia; }
        }

        /// <summary>
        /// The same unchecked int-to-enum cast applies here; the conversion passes this int
        /// straight to FncParameter.MarkingTypeTooling.
        /// </summary>
        public int MarkingTypeTooling
        {
            set
            { markingTypeTooling = (MarkingTechno)value; }
            get
            { return (int)markingTypeTooling; }
        }

        public double MarkingDepth
        {
            set
            { markingDepth = value; }
            get
            { return markingDepth; }
        }
        
        /// <summary>
        /// The setter accepts null, but PPCParamFromExportOptions loops over this list with
        /// foreach, so it must be non-null when that method runs; the constructor assigns an empty
        /// list.
        /// </summary>
        public Core.Base.Collections.SortableBindingList<ToolInfo> ToolInfoList
        {
            set
            { toolInfoList = value; }
            get
            { return toolInfoList; }
        }

        /// <summary>
        /// Each entry becomes one FncParameter.TappingTool during conversion, keeping its
        /// ToolDiameter, TappingDiameter and OffsetEC; like the other lists, it must not be null at
        /// conversion time.
        /// </summary>
        public Core.Base.Collections.SortableBindingList<TappingInfo> TappingInfoList
        {
            set
            { tappingInfoList = value; }
            get
            { return tappingInfoList; }
        }

        /// <summary>
        /// During conversion, only StationX is read from each entry; an empty list is replaced
        /// there by five fixed positions.
        /// </summary>
        public Core.Base.Collections.SortableBindingList<StationInfo> StationInfoList
        {
            set
            { stationInfoList = value; }
            get
            { return stationInfoList; }
        }

        /// <summary>
        /// The constructor sets the C, L, T and U profile symmetries of this object to
        /// SymmetryType.None; PPCParamFromExportOptions does not read it.
        /// </summary>
        public Core.Cad.Dstv.Export.DstvExportOptions Export
        {
            set
            { export = value; }
            get
            { return export; }
        }

        /// <summary>
        /// The conversion reads only Text.CharacterWidth and Text.CharacterHeight from this object
        /// and skips both when it is null.
        /// </summary>
        public Core.Cad.AutoMark.Options AutoMarkOptions
        {
            set
            { autoMarkOptions = value; }
            get
            { return autoMarkOptions; }
        }

        public bool MarkingAlways
        {
            set
            { markingAlways = value; }
            get
            { return markingAlways; }
        }

        public bool MarkingAuto
        {
            set
            { markingAuto = value; }
            get
            { return markingAuto; }
        }

        public double MagnetOffset
        {
            set
            { magnetOffset = value; }
            get
            { return magnetOffset; }
        }

        public double MagnetParking
        {
            set
            { magnetParking = value; }
            get
            { return magnetParking; }
        }

        public double DeltaX
        {
            set
            { deltaX = value; }
            get
            { return deltaX; }
        }

        public int NumberOfSection
        {
            set
            { numberOfSection = value; }
            get
            { return numberOfSection; }
        }

        public double RailHeight
        {
            set
            { railHeight = value; }
            get
            { return railHeight; }
        }

        public bool CalculDisk
        {
            set
            { calculDisk = value; }
            get
            { return calculDisk; }
        }

        public double RollerDistance
        {
            set
            { rollerDistance = value; }
            get
            { return rollerDistance; }
        }

        public bool Message
        {
            set
            { message = value; }
            get
            { return message; }
        }

        public int MillingCycle
        {
            set
            { millingCycle = (MillingCycleType)value; }
            get
            { return (int)millingCycle; }
        }

        public Core.Cad.Nibbling.NibblingOptions NibblingOptions
        {
            set
            { nibblingOptions = value; }
            get
            { return nibblingOptions; }
        }

        public double MillingToolDia
        {
            set
            { millingToolDia = value; }
            get
            { return millingToolDia; }
        }

        public string MillingToolCode
        {
            set
            { millingToolCode = value; }
            get
            { return millingToolCode; }
        }

        public double MacroLungB
        {
            set
            { macroLungB = value; }
            get
            { return macroLungB; }
        }

        public double MacroLungC
        {
            set
            { macroLungC = value; }
            get
            { return macroLungC; }
        }

        public bool MaterialAlways
        {
            set
            { materialAlways = value; }
            get
            { return materialAlways; }
        }

        public string MaterialGrade
        {
            set
            { materialGrade = value; }
            get
            { return materialGrade; }
        }
        /// <summary>
        /// The base constructor runs first; field initializers below run even before that, so the
        /// numeric defaults are already in place here. The setters are plain assignments, so
        /// assigning the lists through properties or writing the fields directly has the same
        /// effect.
        /// </summary>
        public ExportOptions() : base()
        {
            ToolInfoList = new SortableBindingList<ToolInfo>();
            TappingInfoList = new SortableBindingList<TappingInfo>();
            StationInfoList = new SortableBindingList<StationInfo>();
            // ValvoNia.Cad here is the same namespace as Core.Cad, through the using alias Core =
            // ValvoNia.
            export = new ValvoNia.Cad.Dstv.Export.DstvExportOptions();
            // All four profile kinds get SymmetryType.None, so a new instance starts with no
            // symmetry applied by the nested DSTV options.
            export.Symmetries.CProfileSymmetry = Core.Cad.Cam3D.SymmetryType.None;
            export.Symmetries.LProfileSymmetry = Core.Cad.Cam3D.SymmetryType.None;
            export.Symmetries.TProfileSymmetry = Core.Cad.Cam3D.SymmetryType.None;
            export.Symmetries.UProfileSymmetry = Core.Cad.Cam3D.SymmetryType.None;
            // Created here so callers can set nested values without a null check; the conversion
            // still checks AutoMarkOptions for null because the public setter can replace it with
            // null.
            autoMarkOptions = new Core.Cad.AutoMark.Options();
            nibblingOptions = new Core.Cad.Nibbling.NibblingOptions();
        }
        /// <summary>
        /// Fields without an initializer start at the language default: false, 0, null, or, for
        /// enum fields, the member whose value is 0, which the int properties then report as 0.
        /// </summary>
        private bool cutTooling;
        private bool copeTooling;
        private bool notchTooling;
        private bool drillTooling;
        private bool millTooling;
        private bool markTooling;
        private bool scribingTooling;
        private bool handlingTooling;
        /// <summary>
        /// Initializer defaults apply only to instances built through the constructor; binary
        /// deserialization restores the stored field values and does not rerun these initializers.
        /// </summary>
        private double markingDepth = 3;
        private double scribingDepth = 2;
        private double scribingMarginWeb = 10;
        private double scribingMarginFlange = 10;
        private double scribingDia = 45;
        private MarkingTechno markingTypeTooling;
        private Core.Cad.AutoMark.Options autoMarkOptions;
        private bool markingAlways;
        private bool markingAuto;
        private double scribingMarginX;
        private PointingType pointingType;
        private bool drillingProbing;
        private ModalityType modalityType;
        private DrillingType drillingTypeTooling;
        private TubeType tubeTypeTooling;
        private double diaMinPunching;
        private double diaMaxPunching;
        private double thkMaxPunching;
        private SortableBindingList<TappingInfo> tappingInfoList;
        private SortableBindingList<ToolInfo> toolInfoList;
        private SortableBindingList<StationInfo> stationInfoList;
        private Core.Cad.Dstv.Export.DstvExportOptions export;
        private double magnetOffset;
        private double magnetParking;
        private double deltaX;
        /// <summary>
        /// These three defaults flow unchanged into FncParameter NumberOfSection, RailHeight and
        /// RollerDistance unless a caller overwrites them.
        /// </summary>
        private int numberOfSection = 21;
        private double railHeight = 10000;
        private bool calculDisk;
        private double rollerDistance = 39;
        private bool message;
        private MillingCycleType millingCycle;
        private Core.Cad.Nibbling.NibblingOptions nibblingOptions;
        private double millingToolDia;
        private string millingToolCode = "";
        private double macroLungB = 30;
        private double macroLungC = 500;
        private bool stockManagement;
        private bool materialAlways;
        private string materialGrade = "DC01";
        /// <summary>
        /// Starts from FncParameter.Default() and overwrites it in this order: scalar settings
        /// copied from this object, then the three user lists converted to FncParameter types, then
        /// a fixed milling disk table, and finally workstation data looked up by wsId (named
        /// parameters, macros, hole tools) and every row of the milling tool table. Every list on
        /// the result is newly created and filled with new item objects, so later edits to this
        /// object's lists do not reach the returned parameters. This instance is only read, never
        /// changed.
        /// </summary>
        public FncParameter PPCParamFromExportOptions(int wsId)
        {
            var ppcParams = FncParameter.Default();

            // ModeLength is always 1, whatever this object's settings are.
            ppcParams.ModeLength = 1;
            ppcParams.MarkingDepth = this.MarkingDepth;
            ppcParams.MarkingTypeTooling = this.MarkingTypeTooling;
            // Character sizes overwrite the FncParameter defaults only when positive. For example,
            // CharacterWidth 0 with CharacterHeight 5 leaves the default marking width and sets
            // the marking height to 5.
            if (AutoMarkOptions != null)
            {
                if (AutoMarkOptions.Text.CharacterWidth > 0)
                    ppcParams.MarkingWidth = AutoMarkOptions.Text.CharacterWidth;
                if (AutoMarkOptions.Text.CharacterHeight > 0)
                    ppcParams.MarkingHeight = AutoMarkOptions.Text.CharacterHeight;
            }
            ppcParams.ScribingDepth = this.ScribingDepth;
            ppcParams.ScribingMarginWeb = this.ScribingMarginWeb;
            ppcParams.ScribingMarginFlange = this.ScribingMarginFlange;
            // Reading the backing fields here gives the same values as the properties, since the
            // accessors do nothing but get and set.
            ppcParams.ScribingMarginX = this.scribingMarginX;
            ppcParams.ScribingDia = this.scribingDia;
            ppcParams.PointingType = this.PointingTooling;
            ppcParams.DrillingProbing = this.DrillingProbing;
            // Maps the stored int code back to a ModalityType member. For example, ModalityPrc 2
            // gives ModalityType.Femmina. Without a default branch, any code other than 0 to 4
            // leaves the value from FncParameter.Default() untouched.
            switch (this.ModalityPrc)
            {
                case 0: //ModalityType.Face
                    ppcParams.ModalityPrc = ModalityType.Face;
                    break;
                case 1: //ModalityType.Maschio
                    ppcParams.ModalityPrc = ModalityType.Maschio;
                    break;
                case 2: //ModalityType.Femmina
                    ppcParams.ModalityPrc = ModalityType.Femmina;
                    break;
                case 3: // ModalityType.FaceApp
                    ppcParams.ModalityPrc = ModalityType.FaceApp;
                    break;
                case 4: // ModalityType.Bullone
                    ppcParams.ModalityPrc = ModalityType.Bullone;
                    break;
            }
            ppcParams.DrillingTypeTooling = this.DrillingTypeTooling;
            ppcParams.TubeTypeTooling = this.TubeTypeTooling;
            ppcParams.DiaMinPunching = this.DiaMinPunching;
            ppcParams.DiaMaxPunching = this.DiaMaxPunching;
            ppcParams.ThkMaxPunching = this.ThkMaxPunching;
            // A new TappingTool list is built in tappingInfoList order, one entry per TappingInfo,
            // with three values copied from each.
            ppcParams.TappingToolList = new Core.Base.Collections.SortableBindingList<FncParameter.TappingTool>();
            foreach (TappingInfo ti in tappingInfoList)
            {
                FncParameter.TappingTool tt = new FncParameter.TappingTool();
                tt.ToolDiameter = ti.ToolDiameter;
                tt.TappingDiameter = ti.TappingDiameter;
                tt.OffsetEC = ti.OffsetEC;
                ppcParams.TappingToolList.Add(tt);
            }
            // Station X values are copied in list order.
            ppcParams.StationList = new List<double>();
            foreach (StationInfo si in stationInfoList)
            {
                ppcParams.StationList.Add(si.StationX);
            }
            // An empty station list is never passed on. Without user stations, the five fixed X
            // values 0, 200, 500, 1000 and 1500 are used instead.
            if (ppcParams.StationList.Count == 0)
            {
                ppcParams.StationList.Add(0);
                ppcParams.StationList.Add(200);
                ppcParams.StationList.Add(500);
                ppcParams.StationList.Add(1000);
                ppcParams.StationList.Add(1500);
            }
            ppcParams.MagnetOffset = this.MagnetOffset;
            ppcParams.CalculDisk = this.CalculDisk;
            ppcParams.RollerDistance = this.RollerDistance;
            ppcParams.MagnetParking = this.MagnetParking;
            ppcParams.DeltaX = this.DeltaX;
            // Each ToolInfo becomes a MillingTool with its eight geometry and code values copied,
            // keeping the order of toolInfoList.
            ppcParams.MillingToolList = new Core.Base.Collections.SortableBindingList<FncParameter.MillingTool>();
            foreach (ToolInfo ti in toolInfoList)
            {
                FncParameter.MillingTool mt = new FncParameter.MillingTool();
                mt.ToolDiameter = ti.ToolDiameter;
                mt.TopAngle = ti.TopAngle;
                mt.BottomAngle = ti.BottomAngle;
                mt.ToolTS = ti.ToolTS;
                mt.ToolCOD = ti.ToolCOD;
                mt.ToolBevel = ti.ToolBevel;
                mt.TopThickness = ti.TopThickness;
                mt.BottomThickness = ti.BottomThickness;
                ppcParams.MillingToolList.Add(mt);
            }
            // The disk list always has exactly these three entries (disks 2, 3 and 4, each with
            // its fixed cutting edge, bottom clearance and suffix). None of them depend on any
            // setting of this object or on wsId.
            ppcParams.MillingToolDiskList = new List<FncParameter.MillingToolDisk>();
            FncParameter.MillingToolDisk mtd = new FncParameter.MillingToolDisk();
            mtd.DiskNumber = 2;
            mtd.CuttingEdge = 56.4;
            mtd.BottomClearance = 59.3;
            mtd.Suffix = "A";
            ppcParams.MillingToolDiskList.Add(mtd);

            mtd = new FncParameter.MillingToolDisk();
            mtd.DiskNumber = 3;
            mtd.CuttingEdge = 88.35;
            mtd.BottomClearance = 91.25;
            mtd.Suffix = "A";
            ppcParams.MillingToolDiskList.Add(mtd);

            mtd = new FncParameter.MillingToolDisk();
            mtd.DiskNumber = 4;
            mtd.CuttingEdge = 120.2;
            mtd.BottomClearance = 123.1;
            mtd.Suffix = "C";
            ppcParams.MillingToolDiskList.Add(mtd);

            NormeLin.Plm.WsParamParamset.WsParamParamset_Table dt = new NormeLin.Plm.WsParamParamset.WsParamParamset_Table();
            dt = NormeLin.Plm.WsParamParamset.WsParamParamset_Factory.GetByWsId(wsId);

            ppcParams.ScribingBackWebFixedSide = NormeLin.Plm.WsParamParamset.WsParamParamset_Factory.GetByWsIdAndName(wsId, "ScribingBackWebFixedSide").ToDouble(0);
            ppcParams.ScribingBackWebOppSide = NormeLin.Plm.WsParamParamset.WsParamParamset_Factory.GetByWsIdAndName(wsId, "ScribingBackWebOppSide").ToDouble(0);

            // Section count, rail height and the message flag are copied only after the
            // workstation parameters. Nothing between them depends on the order, so they could be
            // moved together with the other scalar copies.
            ppcParams.NumberOfSection = this.NumberOfSection;
            ppcParams.RailHeight = this.RailHeight;
            ppcParams.Message = this.Message;


            ppcParams.MillingCycle = this.MillingCycle;

            // Each macro row for this workstation becomes one WsMacro that has only its Key set:
            // the profile category and macro name, both converted with ToString. The second
            // argument passed to GetByWsIdExtended is null.
            NormeLin.Plm.WsMacro.WsMacroDetails_Table macros = NormeLin.Plm.WsMacro.WsMacroDetails_Factory.GetByWsIdExtended(wsId, null);
            ppcParams.WsMacrosList = new FncParameter.WsMacroList();
            foreach (NormeLin.Plm.WsMacro.WsMacroDetails_Row row in macros)
            {
                FncParameter.WsMacro macro = new FncParameter.WsMacro();
                macro.Key = new FncParameter.WsMacroKey() { ProfileCategory = row.WSMACD_CAT.ToString(), MacroName = row.MACF_NAM.ToString() };
                ppcParams.WsMacrosList.Add(macro);
            }
            NormeLin.Plm.WsHoleParamset.WsHoleParamset_Table wsTools = NormeLin.Plm.WsHoleParamset.WsHoleParamset_Factory.GetByWsAndDrill(wsId);
            ppcParams.WsToolsList = new List<FncParameter.WsTool>();
            foreach (NormeLin.Plm.WsHoleParamset.WsHoleParamset_Row row in wsTools)
            {
                FncParameter.WsTool tool = new FncParameter.WsTool();
                tool.Dia = row.WSH_DIA.ToDouble(0);
                tool.Cod = row.WSH_COD.ToString();
                tool.Len = row.WSH_TOOL_LEN.ToDouble(0);
                ppcParams.WsToolsList.Add(tool);
            }
            // GetAll loads every milling tool row, not only those for wsId, so MillingToolMacros
            // is the same for every workstation.
            NormeLin.Base.ToolMill.ToolMill_Table millingTools = NormeLin.Base.ToolMill.ToolMill_Factory.GetAll();
            ppcParams.MillingToolMacros = new FncParameter.MillingToolMacroList();
            foreach (NormeLin.Base.ToolMill.ToolMill_Row row in millingTools)
            {
                FncParameter.MillingToolMacro macro = new FncParameter.MillingToolMacro();
                macro.Key = new FncParameter.MillingToolMacroKey() { ProfileCategory = row.TOM_CAT.ToString(), MacroName = row.TOM_NAM.ToString() };
                // A macro has six tool slots, and each is filled only when its TOM_TOOLn column is
                // neither null nor DBNull. For example, a row with only TOM_TOOL1 and TOM_TOOL3
                // set fills Tool1 and Tool3 and leaves Tool2, Tool4, Tool5 and Tool6 as the new
                // MillingToolMacro created them.
                if (!row.TOM_TOOL1.IsNullOrDbNull())
                {
                    macro.Tool1 = new FncParameter.MillingToolValue();
                    // The slot's diameter and code come from the matching TOM_DIAn and TOM_CODn
                    // columns, which are read only once TOM_TOOLn is known to hold a value.
                    macro.Tool1.Ts = row.TOM_TOOL1.ToInt32(0);
                    macro.Tool1.Diameter = row.TOM_DIA1.ToDouble(0);
                    macro.Tool1.Code = row.TOM_COD1.ToString();
                }
                if (!row.TOM_TOOL2.IsNullOrDbNull())
                {
                    macro.Tool2 = new FncParameter.MillingToolValue();
                    macro.Tool2.Ts = row.TOM_TOOL2.ToInt32(0);
                    macro.Tool2.Diameter = row.TOM_DIA2.ToDouble(0);
                    macro.Tool2.Code = row.TOM_COD2.ToString();
                }
                if (!row.TOM_TOOL3.IsNullOrDbNull())
                {
                    macro.Tool3 = new FncParameter.MillingToolValue();
                    macro.Tool3.Ts = row.TOM_TOOL3.ToInt32(0);
                    macro.Tool3.Diameter = row.TOM_DIA3.ToDouble(0);
                    macro.Tool3.Code = row.TOM_COD3.ToString();
                }
                if (!row.TOM_TOOL4.IsNullOrDbNull())
                {
                    macro.Tool4 = new FncParameter.MillingToolValue();
                    macro.Tool4.Ts = row.TOM_TOOL4.ToInt32(0);
                    macro.Tool4.Diameter = row.TOM_DIA4.ToDouble(0);
                    macro.Tool4.Code = row.TOM_COD4.ToString();
                }
                if (!row.TOM_TOOL5.IsNullOrDbNull())
                {
                    macro.Tool5 = new FncParameter.MillingToolValue();
                    macro.Tool5.Ts = row.TOM_TOOL5.ToInt32(0);
                    macro.Tool5.Diameter = row.TOM_DIA5.ToDouble(0);
                    macro.Tool5.Code = row.TOM_COD5.ToString();
                }
                if (!row.TOM_TOOL6.IsNullOrDbNull())
                {
                    macro.Tool6 = new FncParameter.MillingToolValue();
                    macro.Tool6.Ts = row.TOM_TOOL6.ToInt32(0);
                    macro.Tool6.Diameter = row.TOM_DIA6.ToDouble(0);
                    macro.Tool6.Code = row.TOM_COD6.ToString();
                }
                ppcParams.MillingToolMacros.Add(macro);
            }
            // The milling tool code is stored in the property named MillingToolCod on
            // FncParameter. The remaining scalars are copied last, after every lookup has
            // finished.
            ppcParams.MillingToolDia = millingToolDia;
            ppcParams.MillingToolCod = millingToolCode;
            ppcParams.MacroLungB = macroLungB;
            ppcParams.MacroLungC = macroLungC;
            ppcParams.MaterialAlways = materialAlways;
            ppcParams.MaterialGrade = materialGrade;
            // A new object is returned on each call, so calling again with another wsId builds
            // separate parameters and does not change the ones already returned.
            return ppcParams;
        }
    }
}
