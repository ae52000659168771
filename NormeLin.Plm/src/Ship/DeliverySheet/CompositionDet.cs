/*
 * Describes one composition row for XmlSerializer as a single element. The row has a quantity
 * attribute and flattened drawing, assembly, part, package, workstation, phase, job and fabdet
 * references. Child elements are written in their Order values, 0 through 19. Each of the four
 * nullable ids has a read-only companion flag that XmlSerializer checks, so a null id drops its
 * element instead of being written.
 */
using System;
using System.Xml.Serialization;
using System.Diagnostics;

namespace NormeLin.Plm.Ship.DeliverySheet
{
    [Serializable]
    [DebuggerDisplay(" Name={Name}, Quantity={Quantity}")]
    public class CompositionDet
    {
        /// <summary>
        /// Written as an attribute on the row element rather than as a child element; because it is
        /// an int, a Quantity of 0 is still written.
        /// </summary>
        [XmlAttribute("quantity")]
        public int Quantity { get; set; }

        [XmlElement("DrawingId", Order = 0)]
        public int DrawingId { get; set; }

        [XmlElement("DrawingName", Order = 1)]
        public string DrawingName { get; set; }

        [XmlElement("AssemblyId", Order = 2)]
        public int AssemblyId { get; set; }

        [XmlElement("AssemblyGuid", Order = 3)]
        public string AssemblyGuid { get; set; }

        [XmlElement("AssemblyName", Order = 4)]
        public string AssemblyName { get; set; }

        [XmlElement("PartId", Order = 5)]
        public int PartId { get; set; }

        [XmlElement("PartGuid", Order = 6)]
        public string PartGuid { get; set; }

        [XmlElement("PartName", Order = 7)]
        public string PartName { get; set; }

        [XmlElement("PackageId", Order = 8)]
        public int PackageId { get; set; }

        [XmlElement("PackageName", Order = 9)]
        public string PackageName { get; set; }

        [XmlElement("WorkstationId", Order = 10)]
        public int? WorkstationId { get; set; }

        /// <summary>
        /// XmlSerializer finds this flag by its XxxSpecified name: for WorkstationId = null it
        /// returns false and no WorkstationId element is produced, while WorkstationId = 7 yields
        /// an element holding 7. XmlIgnore keeps the flag itself out of the XML.
        /// </summary>
        [XmlIgnore]
        public bool WorkstationIdSpecified
        {
            get { return this.WorkstationId.HasValue; }
        }

        [XmlElement("WorkstationName", Order = 11)]
        public string WorkstationName { get; set; }

        [XmlElement("PhaseId", Order = 12)]
        public int? PhaseId { get; set; }

        [XmlIgnore]
        public bool PhaseIdSpecified
        {
            get { return this.PhaseId.HasValue; }
        }

        [XmlElement("PhaseName", Order = 13)]
        public string PhaseName { get; set; }

        [XmlElement("JobId", Order = 14)]
        public int? JobId { get; set; }
        [XmlIgnore]
        public bool JobIdSpecified
        {
            get { return this.JobId.HasValue; }
        }

        [XmlElement("JobName", Order = 15)]
        public string JobName { get; set; }
        
        [XmlElement("FabdetId", Order = 16)]
        public int? FabdetId { get; set; }
        [XmlIgnore]
        public bool FabdetIdSpecified
        {
            get { return this.FabdetId.HasValue; }
        }

        [XmlElement("MefName", Order = 17)]
        public string MefName { get; set; }

        /// <summary>
        /// Plain ints such as Validity and RevisionNumber have no Specified flag, so they are
        /// written every time, including a value of 0.
        /// </summary>
        [XmlElement("Validity", Order = 18)]
        public int Validity { get; set; }

        [XmlElement("RevisionNumber", Order = 19)]
        public int RevisionNumber { get; set; }
    } // class CompositionDet
}
