/*
 * Holds one assembly part for XmlSerializer: identity attributes, a placement given by a position
 * and two direction vectors, a section profile, length and weight, and lists of holes, welds and
 * face vertex arrays. The constructor gives every member a non-null default, so an item created in
 * code and serialized at once writes empty strings, zeros, empty lists and default nested objects
 * instead of leaving them out. Length and weight are kept as doubles for code and reach the XML
 * only through string twins that format and parse with the invariant culture.
 */
namespace Jalvavel.Interfaces.Plm.Tallalor.Xml
{
    using System;
    using System.Collections.Generic;
		using System.Globalization;
    using System.Xml.Serialization;
    
    
    /// <summary>
    /// XmlRoot names the element only when an item is the document root; inside an assembly's list,
    /// the array item name applies instead.
    /// </summary>
    [Serializable]
    [XmlRoot("TAccessoryItem")]
    public class TAccessoryItem
    {
        
        private string name;
        
        private string partId;
        
        private DescriptionEnum description;
        
        private int plcPartId;
        
        private int key;
        
        private TPositionXYZ positionInAssembly;
        
        private TCoordinateVector directionVectorX;
        
        private TCoordinateVector directionVectorZ;
        
        private TSection_Profile partProfile;
        
        private double partLength;
        
        private double referencePointOnProfil;
        
        private double partWeight;
        
        private string cad3DFile;

        /// <summary>
        /// Each hole is written as a child named Holes inside a Holes wrapper. Because the item
        /// type is the base TFeatureHole, a derived hole such as a circular one is written with an
        /// xsi:type naming its XmlType, which lets the serializer rebuild the derived class on
        /// read.
        /// </summary>
        [XmlArray("Holes")]
        [XmlArrayItem("Holes", typeof(TFeatureHole))]
        public List<TFeatureHole> Holes;

        [XmlArray("Welds")]
        [XmlArrayItem("Welds", typeof(TWeldItem))]
        public List<TWeldItem> Welds;

        /// <summary>
        /// Each list entry is itself an array, so the XML nests one FaceVertex element per array,
        /// holding that array's positions, inside the FaceVertex wrapper.
        /// </summary>
        [XmlArray("FaceVertex")]
        [XmlArrayItem("FaceVertex", typeof(TPositionXYZ[]))]
        public List<TPositionXYZ[]> FaceVertex;
        
        private int parentKey;
        
        private bool isMainPart;
        
        private int orderInAssembly;
        
        private Guid guid;
        
        /// <summary>
        /// XmlSerializer calls this parameterless constructor before it applies the input, so any
        /// attribute or element missing from the XML keeps the default set here. For example, an
        /// item read without a PartWeight attribute reports 0.
        /// </summary>
        public TAccessoryItem()
        {
            this.Name = string.Empty;
            this.PositionInAssembly = new TPositionXYZ();
            this.PartProfile = new TSection_Profile();
            this.Welds = new List<TWeldItem>();
            // An item read without a Description attribute is therefore SECTION_PROFILE; the enum
            // is written by member name, and text that matches no member fails deserialization.
            this.Description = DescriptionEnum.SECTION_PROFILE;
            this.PartWeight = 0D;
            this.Holes = new List<TFeatureHole>();
            this.IsMainPart = false;
            this.PlcPartId = 0;
            this.Directionvectorz = new TCoordinateVector();
            this.Guid = Guid.Empty;
            this.PartID = string.Empty;
            this.ParentKey = 0;
            this.Key = 0;
            this.Cad3DFile = string.Empty;
            this.FaceVertex = new List<TPositionXYZ[]>();
            this.PartLength = 0D;
            this.Directionvectorx = new TCoordinateVector();
            this.ReferencePointOnProfil = 0D;
            this.OrderInAssembly = 0;
        }
        
        [XmlAttribute("Name")]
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
        
        [XmlAttribute("PartID")]
        public string PartID
        {
            get
            {
                return this.partId;
            }
            set
            {
                this.partId = value;
            }
        }
        
        [XmlAttribute("Description")]
        public DescriptionEnum Description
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
        
        [XmlAttribute("PlcPartId")]
        public int PlcPartId
        {
            get
            {
                return this.plcPartId;
            }
            set
            {
                this.plcPartId = value;
            }
        }
        
        [XmlAttribute("Key")]
        public int Key
        {
            get
            {
                return this.key;
            }
            set
            {
                this.key = value;
            }
        }
        
        [XmlElement("PositionInAssembly")]
        public TPositionXYZ PositionInAssembly
        {
            get
            {
                return this.positionInAssembly;
            }
            set
            {
                this.positionInAssembly = value;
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
        
        /// <summary>
        /// The element name is lower-case partProfile while the other element names are
        /// capitalised; XML names are case-sensitive, so input must match exactly.
        /// </summary>
        [XmlElement("partProfile")]
        public TSection_Profile PartProfile
        {
            get
            {
                return this.partProfile;
            }
            set
            {
                this.partProfile = value;
            }
        }
        
        /// <summary>
        /// Kept out of the XML; PartLengthValue carries it as the partLength attribute.
        /// </summary>
        [XmlIgnore()]
        public double PartLength
        {
            get
            {
                return this.partLength;
            }
            set
            {
                this.partLength = value;
            }
        }

        /// <summary>
        /// Uses the invariant culture so the decimal separator is always a point whatever the
        /// thread culture: 12.5 is written as "12.5", never "12,5". double.Parse throws on null or
        /// non-numeric text, and the serializer reports that as a failed read.
        /// </summary>
        [XmlAttribute("partLength")]
        public string PartLengthValue
        {
            get => PartLength.ToString(CultureInfo.InvariantCulture);
            set =>
                PartLength = double.Parse(value, CultureInfo.InvariantCulture);
        }
        
        /// <summary>
        /// Unlike length and weight, this double is bound directly, so its text format is left to
        /// the serializer's own conversion.
        /// </summary>
        [XmlAttribute("ReferencePointOnProfil")]
        public double ReferencePointOnProfil
        {
            get
            {
                return this.referencePointOnProfil;
            }
            set
            {
                this.referencePointOnProfil = value;
            }
        }
        
        [XmlIgnore()]
        public double PartWeight
        {
            get
            {
                return this.partWeight;
            }
            set
            {
                this.partWeight = value;
            }
        }
        
        /// <summary>
        /// Same pairing as PartLengthValue. The invariant culture treats a comma as a thousands
        /// separator, so "1,5" parses as 15 rather than 1.5.
        /// </summary>
        [XmlAttribute("PartWeight")]
        public string PartWeightValue
        {
            get => PartWeight.ToString(CultureInfo.InvariantCulture);
            set =>
                PartWeight = double.Parse(value, CultureInfo.InvariantCulture);
        }
        
        [XmlAttribute("Cad3DFile")]
        public string Cad3DFile
        {
            get
            {
                return this.cad3DFile;
            }
            set
            {
                this.cad3DFile = value;
            }
        }
        
        [XmlAttribute("ParentKey")]
        public int ParentKey
        {
            get
            {
                return this.parentKey;
            }
            set
            {
                this.parentKey = value;
            }
        }
        
        [XmlAttribute("IsMainPart")]
        public bool IsMainPart
        {
            get
            {
                return this.isMainPart;
            }
            set
            {
                this.isMainPart = value;
            }
        }
        
        [XmlAttribute("OrderInAssembly")]
        public int OrderInAssembly
        {
            get
            {
                return this.orderInAssembly;
            }
            set
            {
                this.orderInAssembly = value;
            }
        }
        
        /// <summary>
        /// Written in the standard hyphenated Guid text form; the constructor sets Guid.Empty and
        /// nothing in this class generates a new value.
        /// </summary>
        [XmlAttribute("Guid")]
        public Guid Guid
        {
            get
            {
                return this.guid;
            }
            set
            {
                this.guid = value;
            }
        }
    }
}
