/*
 * Holds one nesting set as XML: its name, comment, optional production date, gaps, a list of
 * nestings and the CNC routings. The constructor creates all three collections so callers can add
 * to them at once. XmlSerializer calls the ShouldSerialize methods, matched to properties by name,
 * and leaves out blank text, a missing date and collections that are null or empty.
 */
using System;
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Pni
{
    [Serializable()]
    public class Nestings
    {
        [XmlElement("NestingsName")]
        public string NestingsName { get; set; }
        [XmlElement("Comment")]
        public string Comment { get; set; }
        [XmlElement("ProductionDate")]
        public DateTime? ProductionDate { get; set; }
        [XmlArray("NestingsGaps")]
        [XmlArrayItem("NestingsGap")]
        public NestingsGaps NestingsGaps { get; set; }
        /// <summary>
        /// XmlElement on a list writes each Nesting as a repeated "Nesting" element straight inside
        /// the parent, with no wrapper element, unlike the two XmlArray members.
        /// </summary>
        [XmlElement("Nesting")]
        public List<Nesting> NestingsList { get; set; }
        [XmlArray("CncRoutings")]
        [XmlArrayItem("CncRouting")]
        public List<CncRouting> CncRoutings { get; set; }

        public Nestings()
        {
            this.NestingsList = new List<Nesting>();
            this.CncRoutings = new List<CncRouting>();
            this.NestingsGaps = new NestingsGaps();
        }


        /// <summary>
        /// A name of only spaces counts as blank and is left out, just like null or empty.
        /// </summary>
        public bool ShouldSerializeNestingsName()  => !string.IsNullOrWhiteSpace(NestingsName);
        public bool ShouldSerializeComment()       => !string.IsNullOrWhiteSpace(Comment);
        public bool ShouldSerializeNestingsList()  => this.NestingsList != null && this.NestingsList.Count > 0;
        public bool ShouldSerializeCncRoutings()   => CncRoutings != null && CncRoutings.Count > 0;
        public bool ShouldSerializeNestingsGaps()  => this.NestingsGaps != null && this.NestingsGaps.Count > 0;
        public bool ShouldSerializeProductionDate() => ProductionDate.HasValue;

    }
}
