/*
 * Describes one contour of a part: the plane it lies on, its type, its chamfers and a path whose
 * items XmlSerializer reads and writes as Arc or Segment elements, depending on each item's
 * runtime type. The constructor sets defaults. The ShouldSerialize methods leave an unknown plane
 * and an empty chamfer list out of the XML.
 */
using System.Diagnostics;
using System.Xml.Serialization;
using ValvoNia.Base.Tools;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using ValvoNia.Cad.Cam3D.File.CncPart;
using ValvoNia.Cad.Cam3D.File.CncPart.Geometry;
using System;

namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    /// <summary>
    /// کانتور قطعه
    /// </summary>
    [System.Serializable()]
    [DebuggerDisplay("Type={this.Type}, Process={this.Process}]")]
    public class _CncPartContour
    {
        /// <summary>
        /// جنب قطعه
        /// </summary>
        [XmlAttribute("Plane")]
        public PartPlane Plane { get; set; }

        /// <summary>
        /// مسیر
        /// </summary>
        [XmlArray("Path")]
        [XmlArrayItem(Type = typeof(Geometry._CncArc), ElementName = "Arc")]
        [XmlArrayItem(Type = typeof(Geometry._CncSegment), ElementName = "Segment")]
        public _CncPath Path { get; set; }

        /// <summary>
        /// نوع
        /// </summary>
        [XmlAttribute("Type")]
        public PartContourType Type { get; set; }

        /// <summary>
        /// لبپخ
        /// </summary>
        [XmlArray("Chamfers")]
        [XmlArrayItem("Chamfer")]
        public _CncPartChamfers Chamfers { get; set; }

        /// <summary>
        /// مقداردهی اولیه
        /// </summary>
        public _CncPartContour()
        {
            Path = new _CncPath();
            // Type has no ShouldSerialize method, so this default Outline is written to the file
            // like any other value.
            Type = PartContourType.Outline;
            Plane = PartPlane.Unknown;
            Chamfers = new _CncPartChamfers();
        }
        public bool ShouldSerializePlane()
        {
            // An Unknown plane is not written, and it is also what a file without the Plane
            // attribute loads as.
            return (Plane != PartPlane.Unknown);
        }
        public bool ShouldSerializeChamfers()
        {
            // A null or empty chamfer list is left out, so no empty Chamfers wrapper appears.
            return Chamfers != null && Chamfers.Count > 0;
        }
    }
}
