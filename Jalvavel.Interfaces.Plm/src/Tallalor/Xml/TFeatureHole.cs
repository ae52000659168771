/*
 * Base data for a hole feature: name, description, a location, two direction vectors and a depth,
 * each set to empty or zero by the constructor. The XmlInclude attributes register the circular,
 * rectangular and slotted subclasses with XmlSerializer. A member typed as this base, such as an
 * accessory's Holes list, can then hold any of them; each is written with an xsi:type naming the
 * subclass's XmlType and is rebuilt as that subclass on read.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Xml.Serialization;
		using System.Globalization;
    
    
    /// <summary>
    /// XmlType gives the name TypeFeatureHole used for this class in xsi:type values, apart from
    /// the C# class name.
    /// </summary>
    [Serializable()]
    [XmlInclude(typeof(TFeatureHoleCircular))]
    [XmlInclude(typeof(TFeatureHoleRectangular))]
    [XmlInclude(typeof(TFeatureHoleSlotted))]
    [XmlRoot("TypeFeatureHole")]
    [XmlType("TypeFeatureHole")]
    public class TFeatureHole
    {
        
        private string name;
        
        private string description;
        
        private TPositionXYZ location;
        
        private TCoordinateVector directionVectorX;
        
        private TCoordinateVector directionVectorZ;
        
        private double depth;
        
        public TFeatureHole()
        {
            this.Name = string.Empty;
            this.Description = string.Empty;
            this.Location = new TPositionXYZ();
            this.Directionvectorx = new TCoordinateVector();
            this.Directionvectorz = new TCoordinateVector();
            this.Depth = 0D;
        }

        /// <summary>
        /// The attribute and element names here start lower-case except Depth and the two vectors,
        /// and the XML must match that casing exactly.
        /// </summary>
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return this.name;
            }
            set
            {
                this.name = value;
            }
        }

        [XmlAttribute("description")]
        public string Description
        {
            get
            {
                return this.description;
            }
            set
            {
                this.description = value;
            }
        }
        
        [XmlElement("location")]
        public TPositionXYZ Location
        {
            get
            {
                return this.location;
            }
            set
            {
                this.location = value;
            }
        }
        
        [XmlElement("Directionvectorx")]
        public TCoordinateVector Directionvectorx
        {
            get
            {
                return this.directionVectorX;
            }
            set
            {
                this.directionVectorX = value;
            }
        }
        
        [XmlElement("Directionvectorz")]
        public TCoordinateVector Directionvectorz
        {
            get
            {
                return this.directionVectorZ;
            }
            set
            {
                this.directionVectorZ = value;
            }
        }
        
        [XmlIgnore()]
        public double Depth
        {
            get
            {
                return this.depth;
            }
            set
            {
                this.depth = value;
            }
        }
        
        /// <summary>
        /// Depth reaches the XML only through this invariant-culture string; a depth of 8.25 is
        /// written as "8.25".
        /// </summary>
        [XmlAttribute("Depth")]
        public string DepthValue
        {

            get => Depth.ToString(CultureInfo.InvariantCulture);
            set =>
                Depth = double.Parse(value, CultureInfo.InvariantCulture);
        }
    }
}
