/*
 * Holds one machine configuration as mutable properties: operation codes kept as strings, integer
 * probe codes, scribing and marking sizes, rail and magnet layout values, tool safety distances,
 * and several tool and macro tables built from the nested types below. The constructor fills in
 * fixed defaults and leaves every table null, so callers must assign the tables before code that
 * reads them runs. Default and DefaultWS1 build an instance with ModeLength and ModeMsaw also set.
 * FindTappingPreholeDiameter searches TappingToolList. The two macro tables are keyed collections
 * whose keys compare by profile category and macro name together.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Enums;

namespace Jalvavel.Fnc.Parameters
{
    /// <summary>
    /// Marked [Serializable] for binary serialization. The nested tool and macro types are marked
    /// [Serializable] as well, so they can be serialized along with it.
    /// </summary>
    [Serializable]
    public sealed class FncParameter
    {

        #region PUBLIC PROPERTIES

        /// <summary>
        /// The constructor does not set this, so a plain new instance holds 0 while Default() sets
        /// it to 1.
        /// </summary>
        public int ModeLength { get; set; }

        public SawingMacros ModeMsaw { get; set; }

        public MachineType MachineType { get; set; }

        public string PunchingCode { get; set; }

        public string SlotCode { get; set; }

        public string RectangularCode { get; set; }

        public string DrillingCode { get; set; }

        public string DrillingCodeWithoutTechno { get; set; }

        public string TappingCode { get; set; }

        public string FlareCode { get; set; }

        public string MillingCode { get; set; }

        public string PointingCode { get; set; }

        public string PlasmaCode { get; set; }

        public string OxyCode { get; set; }

        public string PlasmaScrCode { get; set; }

        public string ScribingCode { get; set; }

        public string InkjetCode { get; set; }

        public string PneumaticCode { get; set; }

        public string PocketCode { get; set; }

        public string Pocket75Code { get; set; }

        public bool DrillingProbing { get; set; }

        public int ProbeCodeBottom { get; set; }

        public int ProbeCodeCenter { get; set; }

        public int ProbeCodeTop { get; set; }

        public double ScribingDepth { get; set; }

        public double ScribingMarginWeb { get; set; }

        public double ScribingMarginFlange { get; set; }

        public double ScribingMarginX { get; set; }

        public double ScribingBackWebFixedSide { get; set; }

        public double ScribingBackWebOppSide { get; set; }

        public double ScribingDia { get; set; }

        public double MarkingDepth { get; set; }

        public double MarkingWidth { get; set; }

        public double MarkingHeight { get; set; }

        public string MarkingDiskString { get; set; }

        public int MarkingTypeTooling { get; set; }

        public int PointingType { get; set; }

        public ModalityType ModalityPrc { get; set; }

        public int DrillingTypeTooling { get; set; }

        public int TubeTypeTooling { get; set; }

        public double DiaMinPunching { get; set; }

        public double DiaMaxPunching { get; set; }

        public double ThkMaxPunching { get; set; }

        /// <summary>
        /// Starts null after construction; assign it before binding or iterating it.
        /// </summary>
        public SortableBindingList<MillingTool> MillingToolList { get; set; }

        /// <summary>
        /// FindTappingPreholeDiameter reads this list directly, so it must be assigned before that
        /// method is called.
        /// </summary>
        public SortableBindingList<TappingTool> TappingToolList { get; set; }

        public List<MillingToolDisk> MillingToolDiskList { get; set; }

        public List<double> StationList { get; set; }

        public double RailHeight { get; set; }

        public double RailWidth { get; set; }

        public double RailsDistance { get; set; }

        public double SectionDistance { get; set; }

        public double MagnetHeight { get; set; }

        public double MagnetDistance { get; set; }

        public double MagnetWidth { get; set; }

        public double MagnetOffset { get; set; }

        public double MagnetParking { get; set; }

        public double DeltaX { get; set; }

        public int NumberOfSection { get; set; }

        public bool CalculDisk { get; set; }

        public double RollerDistance { get; set; }

        public double ToolTopLimit { get; set; }

        public double ToolSafetyTopChamfer { get; set; }

        public double ToolSafetyCuttingEdge { get; set; }

        public double ToolSafetyBody { get; set; }

        public bool Message { get; set; }

        public int MillingCycle { get; set; }

        public int Tang { get; set; }

        public bool IsMillingMacro { get; set; }
        public bool IsCopingMacro { get; set; }

        public bool IsScribing { get; set; }

        public bool IsScribingBackWeb { get; set; }

        public bool IsMarkingDisk { get; set; }

        public bool IsMarkingInkjet { get; set; }

        public bool IsMarkingPlasma { get; set; }

        /// <summary>
        /// A keyed collection, so Contains or the indexer can look up a macro by a
        /// MillingToolMacroKey built from the same category and name strings; it starts null.
        /// </summary>
        public MillingToolMacroList MillingToolMacros { get; set; }

        public double MillingToolDia { get; set; }

        public string MillingToolCod { get; set; }

        public List<WsTool> WsToolsList { get; set; }

        /// <summary>
        /// Works the same way as MillingToolMacros, keyed by WsMacroKey, and also starts null.
        /// </summary>
        public WsMacroList WsMacrosList { get; set; }

        public double MacroLungB { get; set; }

        public double MacroLungC { get; set; }

        public bool MaterialAlways { get; set; }

        /// <summary>
        /// The property initializer runs before the constructor body, so this is never null on a
        /// new instance unless a caller sets null.
        /// </summary>
        public string MaterialGrade { get; set; } = string.Empty;

        public bool IsHoleBackWeb { get; set; }

        #endregion

        #region CONSTRUCTOR

        /// <summary>
        /// Only assigns defaults and allocates nothing, so every list and keyed collection property
        /// stays null until a caller fills it.
        /// </summary>
        public FncParameter()
        {
            // The operation codes are stored as text, not numbers, so a consumer gets them back
            // exactly as written here.
            PunchingCode = "6";
            SlotCode = "7";
            RectangularCode = "8";
            DrillingCode = "9";
            DrillingCodeWithoutTechno = "19";
            TappingCode = "21";
            FlareCode = "23";
            MillingCode = "20";
            PointingCode = "12";
            PlasmaCode = "14";
            OxyCode = "17";
            PlasmaScrCode = "181";
            ScribingCode = "13";
            InkjetCode = "150";
            PneumaticCode = "151";
            // PocketCode defaults to the same string as MillingCode, so a consumer cannot tell the
            // two apart by default value alone.
            PocketCode = "20";
            Pocket75Code = "15";
            DrillingProbing = false;
            // The three probe codes are plain integers with distinct defaults; DrillingProbing
            // starts false.
            ProbeCodeBottom = 810;
            ProbeCodeCenter = 820;
            ProbeCodeTop = 830;
            MarkingDepth = 2;
            MillingToolList = null;
            TappingToolList = null;
            MillingToolDiskList = null;
            IsScribing = false;
            IsScribingBackWeb = false;
            IsMarkingDisk = false;
            IsMarkingInkjet = false;
            ScribingMarginX = 0.0;
            ScribingBackWebFixedSide = 0.0;
            ScribingBackWebOppSide = 0.0;
            IsMillingMacro = false;
            IsCopingMacro = false;
            // Tang defaults to -1, unlike the other integer settings in this constructor, which
            // stay at or are set to 0 or a positive value.
            Tang = -1;
            IsMarkingPlasma = false;
            MillingToolMacros = null;
            MillingToolDia = 0.0;
            MillingToolCod = string.Empty;
            StationList = null;
            // These rail, magnet and section values are fixed starting numbers with no range
            // checks; setters accept any double.
            RailHeight = 10000;
            RailWidth = 300;
            MagnetWidth = 230;
            MagnetOffset = 200;
            MagnetParking = 1000;
            DeltaX = 0;
            NumberOfSection = 21;
            RailsDistance = 470;
            SectionDistance = 2000;
            MagnetHeight = 310;
            MagnetDistance = 150;
            WsToolsList = null;
            WsMacrosList = null;
            MacroLungB = 20;
            MacroLungC = 500;                       
            ModalityPrc = ModalityType.None;
            ScribingDia = 45;
            PointingType = 0;
            ScribingDepth = 2;
            ScribingMarginFlange = 10;
            ScribingMarginWeb = 10;
            RollerDistance = 39;
            ToolTopLimit = 57.9;
            ToolSafetyTopChamfer = 5;
            ToolSafetyCuttingEdge = 3;
            ToolSafetyBody = 5;
            MarkingDiskString = string.Empty;
            MarkingWidth = 10;
            MarkingHeight = 10;
            CalculDisk = false;
            Message = false;
            MillingCycle = 0;
        }
        #endregion

        #region METHODS

        /// <summary>
        /// Walks TappingToolList from index 0 and stops at the first tool whose TappingDiameter
        /// equals tappingDia exactly, copying that tool's ToolDiameter and OffsetEC into the ref
        /// arguments. It returns true on a match and false otherwise. If the list is still null,
        /// reading its Count throws.
        /// </summary>
        public bool FindTappingPreholeDiameter(double tappingDia, ref double preHoleDia, ref double offsetEC)
        {
            int i = 0;
            bool trovato = false;
            // Both outputs are reset first, so a false result always leaves them at 0 rather than
            // at the caller's earlier values.
            preHoleDia = 0;
            offsetEC = 0;

            // The flag check ends the loop after the first match, so when the list holds duplicate
            // tapping diameters, the earliest entry wins.
            while (i < TappingToolList.Count && trovato == false)
            {
                // Equals on doubles is an exact comparison with no tolerance: a request for 10
                // matches a stored 10.0, but a stored 9.9999 does not match.
                if (tappingDia.Equals(TappingToolList[i].TappingDiameter))
                {
                    preHoleDia = TappingToolList[i].ToolDiameter;
                    offsetEC = TappingToolList[i].OffsetEC;
                    trovato = true;
                }
                // The index still advances after a match, which is harmless because the flag
                // already ends the loop.
                i = i + 1;
            }
            return trovato;
        }

        /// <summary>
        /// Returns a new instance on every call, so changes to one result never affect another.
        /// </summary>
        public static FncParameter Default()
        {
            // The object initializer runs after the constructor, so only these two values change
            // from the constructor defaults.
            return new FncParameter { ModeLength = 1, ModeMsaw = SawingMacros.None };
        }

        /// <summary>
        /// Currently yields the same settings as Default(), still as a separate new instance.
        /// </summary>
        public static FncParameter DefaultWS1()
        {
            return Default();
        }

        #endregion

        [Serializable]
        public class MillingTool
        {
            public int ToolBevel { get; set; }
            public string ToolTS { get; set; }
            public double ToolDiameter { get; set; }
            public string ToolCOD { get; set; }
            public double TopAngle { get; set; }
            public double BottomAngle { get; set; }
            public double TopThickness { get; set; }
            public double BottomThickness { get; set; }
        }

        [Serializable]
        public class MillingToolMacroList : KeyedCollection<MillingToolMacroKey, MillingToolMacro>
        {
            /// <summary>
            /// The key is read from the item when it is added, so changing Key afterwards does not
            /// re-index the collection.
            /// </summary>
            protected override MillingToolMacroKey GetKeyForItem(MillingToolMacro item)
            {
                return item.Key;
            }
        }

        [Serializable]
        public class MillingToolMacroKey
        {
            public string ProfileCategory { get; set; }
            public string MacroName { get; set; }

            /// <summary>
            /// Equality is by value on both strings, so two separately created keys with the same
            /// category and name find the same macro.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is MillingToolMacroKey k)
                {
                    return ProfileCategory == k.ProfileCategory && MacroName == k.MacroName;
                }
                return false;
            }

            public override int GetHashCode()
            {
                // Joining the two strings keeps equal keys at equal hashes. Different keys can
                // collide, for example "AB"+"C" and "A"+"BC", but Equals still tells them apart,
                // so lookups stay correct.
                return (ProfileCategory + MacroName).GetHashCode();
            }
        }

        /// <summary>
        /// Holds six numbered tool slots plus a pre-hole tool. Any slot may be null, since nothing
        /// here fills them.
        /// </summary>
        [Serializable]
        public class MillingToolMacro
        {
            public MillingToolMacroKey Key { get; set; }
            public MillingToolValue Tool1 { get; set; }
            public MillingToolValue Tool2 { get; set; }
            public MillingToolValue Tool3 { get; set; }
            public MillingToolValue Tool4 { get; set; }
            public MillingToolValue Tool5 { get; set; }
            public MillingToolValue Tool6 { get; set; }
            public MillingToolValue PreHoleTool { get; set; }
        }

        [Serializable]
        public class MillingToolValue
        {
            public int Ts { get; set; }
            public double Diameter { get; set; }
            public string Code { get; set; }
        }

        /// <summary>
        /// A simple record of diameter, code and length for entries in WsToolsList.
        /// </summary>
        [Serializable]
        public class WsTool
        {
            public double Dia { get; set; }
            public string Cod { get; set; }
            public double Len { get; set; }
        }

        [Serializable]
        public class WsMacroList : KeyedCollection<WsMacroKey, WsMacro>
        {
            protected override WsMacroKey GetKeyForItem(WsMacro item)
            {
                return item.Key;
            }
        }

        [Serializable]
        public class WsMacroKey
        {
            public string ProfileCategory { get; set; }
            public string MacroName { get; set; }

            /// <summary>
            /// Same two-field value equality as MillingToolMacroKey, applied to this key type.
            /// </summary>
            public override bool Equals(object obj)
            {
                if (obj is WsMacroKey k)
                {
                    return ProfileCategory == k.ProfileCategory && MacroName == k.MacroName;
                }
                return false;
            }

            public override int GetHashCode()
            {
                // Same concatenated-string hash as MillingToolMacroKey, with the same harmless
                // collisions.
                return (ProfileCategory + MacroName).GetHashCode();
            }
        }
        /// <summary>
        /// Carries only its key, so WsMacrosList records which category and macro name pairs exist.
        /// </summary>
        [Serializable]
        public class WsMacro
        {
            public WsMacroKey Key { get; set; }
        }

        [Serializable]
        public class MillingToolDisk
        {
            public int DiskNumber { get; set; }

            public double CuttingEdge { get; set; }

            public double BottomClearance { get; set; }

            public string Suffix { get; set; }
        }

        /// <summary>
        /// Entries are matched on TappingDiameter by FindTappingPreholeDiameter, which then returns
        /// ToolDiameter and OffsetEC.
        /// </summary>
        [Serializable]
        public class TappingTool
        {
            public double TappingDiameter { get; set; }

            public double ToolDiameter { get; set; }

            public double OffsetEC { get; set; }
        }
    }
}
