/*
 * Holds the XML-serialized record of one nesting: the stock item used, the parts placed on it, cut
 * lines, remnant and saw settings, zones, tools and per-operation times. XmlSerializer finds each
 * ShouldSerializeX method by name and leaves that member out when it returns false, so null, blank
 * or zero values do not reach the XML. The Nesting constructor creates some members up front so
 * that callers, IsPlate and IsI can read them without null checks. Other members, such as
 * InventoriesCreated, NestingCutLines, Zones and InventoryCreated, stay null until a caller
 * assigns them.
 */
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Jalvavel.Pni.Base;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Xml.Serialization;
namespace Jalvavel.Pni
{
    /// <summary>
    /// Renaming a property without renaming its ShouldSerialize method silently turns off that
    /// filter, and the member is then always written.
    /// </summary>
    [Serializable]
    public class Nesting
    {
        /// <summary>
        /// NestingID has no ShouldSerialize method, so it is always written, even when it is 0.
        /// </summary>
        [XmlElement("NestingID")]
        public int NestingID { get; set; }

        [XmlElement("NestingName")]
        public string NestingName { get; set; }


        [XmlElement("NestingComment")]
        public string NestingComment { get; set; }


        [XmlElement("MachineProgram")]
        public string MachineProgram { get; set; }


        [XmlElement("CuttingWorkstation")]
        public string CuttingWorkstation { get; set; }

        /// <summary>
        /// Both null and zero or negative sheet numbers are left out, through
        /// ShouldSerializeCuttingSheet.
        /// </summary>
        [XmlElement("CuttingSheet")]
        public int? CuttingSheet { get; set; }

        /// <summary>
        /// Only values above zero are written, so 0 and any negative value look the same to a
        /// reader.
        /// </summary>
        [XmlElement("CutToLength")]
        public int CutToLength { get; set; }

        [XmlElement("NestingImage")]
        public NestingImage NestingImage { get; set; }
        
        [XmlElement("NestingTimes")]
        public NestingTimes NestingTimes { get; set; }


        /// <summary>
        /// IsPlate and IsI read InventoryUsed directly, so assigning null here makes both throw
        /// NullReferenceException.
        /// </summary>
        [XmlElement("InventoryUsed")]
        public InventoryItem InventoryUsed { get; set; }


        /// <summary>
        /// Written only when true; a missing attribute deserializes as false, so round-trips keep
        /// the value.
        /// </summary>
        [XmlAttribute("RightToLeft")]
        public bool RightToLeft { get; set; }
        
        [XmlElement("InventoryCreated")]
        public InventoryItem InventoryCreated { get; set; }


        [XmlArray("InventoriesCreated")]
        [XmlArrayItem("InventoryItem")]
        public List<InventoryItem> InventoriesCreated { get; set; }



        [XmlArray("NestingCutLines")]
        [XmlArrayItem("NestingCutLine")]
        public List<NestingCutLine> NestingCutLines { get; set; }

        [XmlElement("BundleInfo")]
        public PniBundleInfo BundleInfo { get; set; }

        [XmlArray("NestedParts")]
        [XmlArrayItem("NestedPart")]
        public List<NestedPart> NestedParts { get; set; }

        /// <summary>
        /// Each nullable double from here on that has a ShouldSerialize method is tested with
        /// HasValue, so null is omitted while an explicit 0 is still written.
        /// </summary>
        [XmlElement("Remnant")]
        public double? Remnant { get; set; }

        [XmlElement("RemnantType")]
        public bool? RemnantType { get; set; }

        /// <summary>
        /// Written only when the object exists and its Value is above zero.
        /// </summary>
        [XmlElement("RemnantWeight")]
        public Weight RemnantWeight { get; set; }


        /// <summary>
        /// FirstCut, SawThickness, NotParallelGap and EndScrap together decide HasCutParameter.
        /// </summary>
        [XmlElement("FirstCut")]
        public double? FirstCut { get; set; }

        [XmlElement("SawThickness")]
        public double? SawThickness { get; set; }

        [XmlElement("NotParallelGap")]
        public double? NotParallelGap { get; set; }

        [XmlElement("RemnantPosition")]
        public RemnantPosition? RemnantPosition { get; set; }

        [XmlElement("EndScrap")]
        public double? EndScrap { get; set; }

        [XmlElement("OptimizeFlangeCut")]
        public bool? OptimizeFlangeCut { get; set; }


        [XmlArray("NestingZones")]
        [XmlArrayItem("NestingZone")]
        public List<Zone> Zones { get; set; }

        [XmlElement("AddSawThickness")]
        public bool? AddSawThickness { get; set; }

        /// <summary>
        /// These three have no ShouldSerialize method, so the null filter used for the earlier
        /// nullable members does not apply to them.
        /// </summary>
        [XmlElement("BarLengthUsed")]
        public double? BarLengthUsed { get; set; }

        [XmlElement("BarTotalRemnantPercent")]
        public double? BarTotalRemnantPercent { get; set; }

        [XmlElement("BarFrontRemnantPercent")]
        public double? BarFrontRemnantPercent { get; set; }

        [XmlArray("NestingTools")]
        [XmlArrayItem("NestingTool")]
        public List<Tool> Tools { get; set; }

        /// <summary>
        /// Only InventoryUsed, NestedParts, RemnantWeight, Tools and BundleInfo are created here;
        /// every other reference member starts as null.
        /// </summary>
        public Nesting()
        {
            InventoryUsed = new InventoryItem();
            NestedParts = new List<NestedPart>();
            RemnantWeight = new Weight();
            Tools = new List<Tool>();
            BundleInfo = new PniBundleInfo();
        }


        /// <summary>
        /// The BundleInfo the constructor creates does not count by itself; the element appears
        /// only once HasBundle equals true.
        /// </summary>
        public bool ShouldSerializeBundleInfo()
        {
            return BundleInfo != null && BundleInfo.HasBundle == true;
        }

        public bool ShouldSerializeRightToLeft()
        {
            return RightToLeft == true;
        }
        /// <summary>
        /// Whitespace-only names such as "  " are dropped along with null and empty ones;
        /// NestingComment and CuttingWorkstation use the same test.
        /// </summary>
        public bool ShouldSerializeNestingName()
        {
            return !string.IsNullOrWhiteSpace(NestingName);
        }
        public bool ShouldSerializeNestingComment()
        {
            return !string.IsNullOrWhiteSpace(NestingComment);
        }
        public bool ShouldSerializeRemnant()
        {
            return Remnant.HasValue;
        }
        public bool ShouldSerializeRemnantType()
        {
            return RemnantType.HasValue;
        }
        public bool ShouldSerializeFirstCut()
        {
            return FirstCut.HasValue;
        }
        public bool ShouldSerializeSawThickness()
        {
            return SawThickness.HasValue;
        }
        public bool ShouldSerializeNotParallelGap()
        {
            return NotParallelGap.HasValue;
        }
        public bool ShouldSerializeRemnantPosition()
        {
            return RemnantPosition.HasValue;
        }
        public bool ShouldSerializeEndScrap()
        {
            return EndScrap.HasValue;
        }
        public bool ShouldSerializeAddSawThickness()
        {
            return AddSawThickness.HasValue;
        }
        public bool ShouldSerializeOptimizeFlangeCut()
        {
            return OptimizeFlangeCut.HasValue;
        }
        public bool ShouldSerializeInventoryCreated()
        {
            return InventoryCreated != null;
        }
        public bool ShouldSerializeCuttingWorkstation()
        {
            return !string.IsNullOrWhiteSpace(CuttingWorkstation);
        }
        public bool ShouldSerializeCutToLength()
        {
            return CutToLength > 0;
        }
        /// <summary>
        /// True if any of the four cut settings holds a value. For example, SawThickness = 3 with
        /// the rest null gives true, and all four null gives false. AddSawThickness and
        /// OptimizeFlangeCut are not part of this test.
        /// </summary>
        public bool HasCutParameter()
        {
            return SawThickness.HasValue || EndScrap.HasValue || FirstCut.HasValue || NotParallelGap.HasValue;
        }

        /// <summary>
        /// Presence, not size, matters: profile B with EndScrap = 0 still has a cut parameter, so
        /// this returns false.
        /// </summary>
        public bool IsPlate()
        {
            // Counts as a plate only when the stock's profile code is B (plate) and no saw or scrap
            // setting is present; a plate stock with SawThickness set is treated as bar-like here.
            return InventoryUsed.DSTVProgarlaVel == DstvProgarlaVel.B && !HasCutParameter();
        }

        /// <summary>
        /// Checks only the profile code; unlike IsPlate, it ignores the cut settings.
        /// </summary>
        public bool IsI()
        {
            return InventoryUsed.DSTVProgarlaVel == DstvProgarlaVel.I;
        }

        public bool ShouldSerializeRemnantWeight()
        {
            return RemnantWeight != null && RemnantWeight.Value > 0;
        }

        public bool ShouldSerializeCuttingSheet()
        {
            return CuttingSheet != null && CuttingSheet.Value > 0;
        }

        /// <summary>
        /// NestingID 12 with name "A1" gives "N° 12 A1"; a null name leaves a trailing space, "N°
        /// 12 ".
        /// </summary>
        public override string ToString()
        {
            return string.Format("N° {0} {1}", NestingID, NestingName);
        }
    }

    /// <summary>
    /// One cut path, given by its type and its points in list order.
    /// </summary>
    [Serializable, DebuggerDisplay("Type={this.Type}, Points={this.Points}")]
    public class NestingCutLine
    {
        [XmlAttribute("Type")]
        public CutLineType Type { get; set; }

        [XmlArray("Points")]
        [XmlArrayItem("Point")]
        public List<CutLinePoint> Points { get; set; }

        /// <summary>
        /// After construction the type defaults to CutLine and Points is an empty list rather than
        /// null.
        /// </summary>
        public NestingCutLine()
        {
            Type = CutLineType.CutLine;
            Points = new List<CutLinePoint>();
        }
    }

    /// <summary>
    /// Adds no members of its own; the debugger display shows the Format member inherited from
    /// ItemImage.
    /// </summary>
    [Serializable, DebuggerDisplay("{this.Format}")]
    public class NestingImage : ItemImage
    {

    }

    /// <summary>
    /// A named list type whose items are NestingsGap entries; it adds no members of its own.
    /// </summary>
    [Serializable]
    public class NestingsGaps : List<NestingsGap>
    {

    }

    [Serializable]
    public class NestingsGap
    {
        [XmlAttribute("UOM")]
        public UOM UOM { get; set; }

        [XmlElement("Thickness")]
        public double Thickness { get; set; }

        [XmlElement("CommonCutGap")]
        public double CommonCutGap { get; set; }

        [XmlElement("PartGap")]
        public double PartGap { get; set; }

        /// <summary>
        /// mm is the default unit, which matches the value assumed when the UOM attribute
        /// is left out.
        /// </summary>
        public NestingsGap()
        {
            UOM = UOM.mm;
        }

        public bool ShouldSerializeUOM()
        {
            // mm and in are both left out of the output, so a reader sees no UOM
            // attribute for either and will get the default of mm; only other units are
            // written.
            return UOM != UOM.mm && UOM != UOM.@in;
        }

        /// <summary>
        /// CommonCutGap, Thickness and PartGap are each omitted when zero or negative, so a reader
        /// cannot tell 0 from a value that was never set.
        /// </summary>
        public bool ShouldSerializeCommonCutGap()
        {
            return CommonCutGap > 0;
        }

        public bool ShouldSerializeThickness()
        {
            return Thickness > 0;
        }

        public bool ShouldSerializePartGap()
        {
            return PartGap > 0;
        }
    }

    /// <summary>
    /// This class has no ShouldSerialize methods, so all fourteen times are always written. With no
    /// XmlElement attributes, their element names are the property names. TotalTime is a stored
    /// value and is not worked out from the other times.
    /// </summary>
    [Serializable]
    public class NestingTimes
    {
        public double CuttingTime { get; set; }
        public double DrillingTime { get; set; }
        public double MarkingTime { get; set; }
        public double MillingTime { get; set; }
        public double ScribingTime { get; set; }
        public double TotalTime { get; set; }
        public double CopingTime { get; set; }
        public double AssemblyTime { get; set; }
        public double SubAssembliesTime { get; set; }
        public double TreatmentTime { get; set; }
        public double WeldingTime { get; set; }
        public double FoldingTime { get; set; }
        public double PaintingTime { get; set; }
        public double ChamferTime { get; set; }
    }
}
