/*
 * Describes an exported assembly as a tree of plain classes that XmlSerializer fills from XML. A
 * Proxy holds weights, approval and galvanizing values, a CollisionSize and a list of SinglePart
 * entries. Each SinglePart wraps one PartDetail and a list of EqualPart entries. PartDetail in
 * turn holds external names, a role, a section and a material. Each property is bound by an
 * XmlAttribute or XmlElement name, so what gets read depends on those names matching the source
 * XML exactly, since XML names are case-sensitive; no member does more than store its value.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Import.Nomenclature.AdvanceSteel
{
    /// <summary>
    /// Top level of one assembly. It has no XmlRoot attribute, so an XmlSerializer built for this
    /// type directly expects a root element named Proxy; when it is nested inside another
    /// serialized type, the parent's mapping decides the element name.
    /// </summary>
    public class Proxy
    {
        private string _acadId;
        private string _basePart;
        private string _id;
        private double _assemblyWeight;
        private double _assemblyExactWeight;
        private CollisionSize _collisionSize;
        private string _approvalStatus;
        private string _galvanizingConstructionClass;
        private string _galvanizingDetailClass;
        private string _galvanizingConfidence;
        private List<SinglePart> _singleParts;

        /// <summary>
        /// ACADID, basepart and id are kept as strings, so values keep their exact text, including
        /// any leading zeros, and nothing here checks them for uniqueness or format.
        /// </summary>
        [XmlAttribute("ACADID")]
        public string AcadId
        {
            get => _acadId;
            set => _acadId = value;
        }

        [XmlAttribute("basepart")]
        public string BasePart
        {
            get => _basePart;
            set => _basePart = value;
        }

        [XmlAttribute("id")]
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        /// <summary>
        /// XmlSerializer parses doubles with XmlConvert rules, independent of the current culture,
        /// so the XML must use a dot as decimal separator; a malformed number makes Deserialize
        /// throw an InvalidOperationException rather than leave zero. An absent element leaves the
        /// field at 0, which looks the same as an explicit 0.
        /// </summary>
        [XmlElement("assemblyWeight")]
        public double AssemblyWeight
        {
            get => _assemblyWeight;
            set => _assemblyWeight = value;
        }

        [XmlElement("assemblyExactWeight")]
        public double AssemblyExactWeight
        {
            get => _assemblyExactWeight;
            set => _assemblyExactWeight = value;
        }

        /// <summary>
        /// A reference-type child like this one stays null when its element is absent, so callers
        /// reading X, Y or Z need a null check first.
        /// </summary>
        [XmlElement("collisionSize")]
        public CollisionSize CollisionSize
        {
            get => _collisionSize;
            set => _collisionSize = value;
        }

        /// <summary>
        /// These four element names start with a capital letter, unlike assemblyWeight above. The
        /// casing in each attribute has to match the file, because XmlSerializer skips unknown
        /// elements by default and the property would just stay null.
        /// </summary>
        [XmlElement("ApprovalStatus")]
        public string ApprovalStatus
        {
            get => _approvalStatus;
            set => _approvalStatus = value;
        }

        [XmlElement("GalvanizingConstructionClass")]
        public string GalvanizingConstructionClass
        {
            get => _galvanizingConstructionClass;
            set => _galvanizingConstructionClass = value;
        }

        [XmlElement("GalvanizingDetailClass")]
        public string GalvanizingDetailClass
        {
            get => _galvanizingDetailClass;
            set => _galvanizingDetailClass = value;
        }

        [XmlElement("GalvanizingConfidence")]
        public string GalvanizingConfidence
        {
            get => _galvanizingConfidence;
            set => _galvanizingConfidence = value;
        }

        /// <summary>
        /// XmlElement on a list means no wrapper element: each singlepart child directly under the
        /// proxy element becomes one entry, in document order.
        /// </summary>
        [XmlElement("singlepart")]
        public List<SinglePart> SingleParts
        {
            get => _singleParts;
            set => _singleParts = value;
        }
    }

    /// <summary>
    /// Three extents read from the x, y and z attributes of a collisionSize element; a missing
    /// attribute leaves that axis at 0.
    /// </summary>
    public class CollisionSize
    {
        private double _x;
        private double _y;
        private double _z;

        [XmlAttribute("x")]
        public double X
        {
            get => _x;
            set => _x = value;
        }

        [XmlAttribute("y")]
        public double Y
        {
            get => _y;
            set => _y = value;
        }

        [XmlAttribute("z")]
        public double Z
        {
            get => _z;
            set => _z = value;
        }
    }

    /// <summary>
    /// One part position within the assembly: the part's own data sits in Part, and EqualParts
    /// holds the equalpart entries nested under the same singlepart element.
    /// </summary>
    public class SinglePart
    {
        private string _id;
        private string _ncFile;
        private string _num;
        private int _quantity;
        private int _explicitQuantity;
        private PartDetail _part;
        private List<EqualPart> _equalParts;

        [XmlAttribute("id")]
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        [XmlAttribute("ncFile")]
        public string NcFile
        {
            get => _ncFile;
            set => _ncFile = value;
        }

        [XmlAttribute("num")]
        public string Num
        {
            get => _num;
            set => _num = value;
        }

        /// <summary>
        /// quantity is an XML attribute while explicitQuantity is a child element, so each needs
        /// its own mapping kind. An int attribute holding a fractional or non-numeric value, such
        /// as 2.5, makes deserialization fail.
        /// </summary>
        [XmlAttribute("quantity")]
        public int Quantity
        {
            get => _quantity;
            set => _quantity = value;
        }

        [XmlElement("explicitQuantity")]
        public int ExplicitQuantity
        {
            get => _explicitQuantity;
            set => _explicitQuantity = value;
        }

        [XmlElement("part")]
        public PartDetail Part
        {
            get => _part;
            set => _part = value;
        }

        /// <summary>
        /// Same flattened-list mapping as SingleParts: each equalpart child becomes one EqualPart,
        /// in document order.
        /// </summary>
        [XmlElement("equalpart")]
        public List<EqualPart> EqualParts
        {
            get => _equalParts;
            set => _equalParts = value;
        }
    }

    /// <summary>
    /// Full description of one part, mixing string identifiers taken from attributes with numeric
    /// geometry, weight and sawing values taken from child elements. Numeric elements that are
    /// absent stay at 0 and nested objects stay null, so a consumer cannot tell a missing value
    /// from a zero one through these properties alone.
    /// </summary>
    public class PartDetail
    {
        private string _acadId;
        private string _class;
        private string _dstvName;
        private string _id;
        private string _name;
        private int _explicitQuantity;
        private List<ExternalName> _externalNames;
        private Role _role;
        private double _length;
        private double _paintArea;
        private double _objectTopLevel;
        private double _objectBottomLevel;
        private Material _material;
        private double _weight;
        private double _exactWeight;
        private double _weightPerMeter;
        private double _density;
        private Section _section;
        private double _sysLength;
        private double _sawLength;
        private double _angleX1;
        private double _angleY1;
        private double _angleX2;
        private double _angleY2;
        private int _sawCutInfo;
        private double _sawLengthFlangeAtStart;
        private double _sawLengthWebAtStart;
        private double _sawLengthFlangeAtEnd;
        private double _sawLengthWebAtEnd;
        private List<int> _elementIDs;
        private int _userAttribute3;
        private double _thickness;
        private double _width;
        private double _area1;
        private double _area2;
        private double _contourLength;
        private int _numHoles;

        [XmlAttribute("ACADID")]
        public string AcadId
        {
            get => _acadId;
            set => _acadId = value;
        }

        [XmlAttribute("class")]
        public string Class
        {
            get => _class;
            set => _class = value;
        }

        [XmlAttribute("dstvName")]
        public string DstvName
        {
            get => _dstvName;
            set => _dstvName = value;
        }

        [XmlAttribute("id")]
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [XmlElement("explicitQuantity")]
        public int ExplicitQuantity
        {
            get => _explicitQuantity;
            set => _explicitQuantity = value;
        }

        /// <summary>
        /// Flattened list of repeated externalName children, each carrying an index and a name
        /// attribute; nothing here sorts them by Index or rejects duplicate indexes.
        /// </summary>
        [XmlElement("externalName")]
        public List<ExternalName> ExternalNames
        {
            get => _externalNames;
            set => _externalNames = value;
        }

        /// <summary>
        /// Role and Section each read a key and a name attribute; like Material, these child
        /// objects remain null when their element is missing from the part.
        /// </summary>
        [XmlElement("role")]
        public Role Role
        {
            get => _role;
            set => _role = value;
        }

        [XmlElement("length")]
        public double Length
        {
            get => _length;
            set => _length = value;
        }

        [XmlElement("paintArea")]
        public double PaintArea
        {
            get => _paintArea;
            set => _paintArea = value;
        }

        [XmlElement("ObjectTopLevel")]
        public double ObjectTopLevel
        {
            get => _objectTopLevel;
            set => _objectTopLevel = value;
        }

        [XmlElement("ObjectBottomLevel")]
        public double ObjectBottomLevel
        {
            get => _objectBottomLevel;
            set => _objectBottomLevel = value;
        }

        [XmlElement("material")]
        public Material Material
        {
            get => _material;
            set => _material = value;
        }

        [XmlElement("weight")]
        public double Weight
        {
            get => _weight;
            set => _weight = value;
        }

        [XmlElement("exactWeight")]
        public double ExactWeight
        {
            get => _exactWeight;
            set => _exactWeight = value;
        }

        [XmlElement("weightPerMeter")]
        public double WeightPerMeter
        {
            get => _weightPerMeter;
            set => _weightPerMeter = value;
        }

        [XmlElement("density")]
        public double Density
        {
            get => _density;
            set => _density = value;
        }

        [XmlElement("section")]
        public Section Section
        {
            get => _section;
            set => _section = value;
        }

        [XmlElement("sysLength")]
        public double SysLength
        {
            get => _sysLength;
            set => _sysLength = value;
        }

        [XmlElement("sawLength")]
        public double SawLength
        {
            get => _sawLength;
            set => _sawLength = value;
        }

        [XmlElement("angleX1")]
        public double AngleX1
        {
            get => _angleX1;
            set => _angleX1 = value;
        }

        [XmlElement("angleY1")]
        public double AngleY1
        {
            get => _angleY1;
            set => _angleY1 = value;
        }

        [XmlElement("angleX2")]
        public double AngleX2
        {
            get => _angleX2;
            set => _angleX2 = value;
        }

        [XmlElement("angleY2")]
        public double AngleY2
        {
            get => _angleY2;
            set => _angleY2 = value;
        }

        /// <summary>
        /// Kept as a plain int exactly as exported; this class gives its value no further meaning.
        /// </summary>
        [XmlElement("SawCutInfo")]
        public int SawCutInfo
        {
            get => _sawCutInfo;
            set => _sawCutInfo = value;
        }

        [XmlElement("SawLengthFlangeAtStart")]
        public double SawLengthFlangeAtStart
        {
            get => _sawLengthFlangeAtStart;
            set => _sawLengthFlangeAtStart = value;
        }

        [XmlElement("SawLengthWebAtStart")]
        public double SawLengthWebAtStart
        {
            get => _sawLengthWebAtStart;
            set => _sawLengthWebAtStart = value;
        }

        [XmlElement("SawLengthFlangeAtEnd")]
        public double SawLengthFlangeAtEnd
        {
            get => _sawLengthFlangeAtEnd;
            set => _sawLengthFlangeAtEnd = value;
        }

        [XmlElement("SawLengthWebAtEnd")]
        public double SawLengthWebAtEnd
        {
            get => _sawLengthWebAtEnd;
            set => _sawLengthWebAtEnd = value;
        }

        /// <summary>
        /// Each repeated ElementID element becomes one int entry, so the list keeps document order
        /// and can hold duplicates; a non-integer value makes deserialization fail.
        /// </summary>
        [XmlElement("ElementID")]
        public List<int> ElementIDs
        {
            get => _elementIDs;
            set => _elementIDs = value;
        }

        /// <summary>
        /// Mapped to an int, so a non-integer value in UserAttribute3 makes the whole Deserialize
        /// call fail, not just this property.
        /// </summary>
        [XmlElement("UserAttribute3")]
        public int UserAttribute3
        {
            get => _userAttribute3;
            set => _userAttribute3 = value;
        }

        [XmlElement("thickness")]
        public double Thickness
        {
            get => _thickness;
            set => _thickness = value;
        }

        [XmlElement("width")]
        public double Width
        {
            get => _width;
            set => _width = value;
        }

        [XmlElement("area1")]
        public double Area1
        {
            get => _area1;
            set => _area1 = value;
        }

        [XmlElement("area2")]
        public double Area2
        {
            get => _area2;
            set => _area2 = value;
        }

        [XmlElement("contourLength")]
        public double ContourLength
        {
            get => _contourLength;
            set => _contourLength = value;
        }

        [XmlElement("numHoles")]
        public int NumHoles
        {
            get => _numHoles;
            set => _numHoles = value;
        }
    }

    /// <summary>
    /// One alternative name for a part, tagged with an integer index; both values come from
    /// attributes of an externalName element.
    /// </summary>
    public class ExternalName
    {
        private int _index;
        private string _name;

        [XmlAttribute("index")]
        public int Index
        {
            get => _index;
            set => _index = value;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }

    /// <summary>
    /// Key and name pair read from the attributes of a role element. Section below has the same
    /// shape but is a separate type, so the two cannot be assigned to each other.
    /// </summary>
    public class Role
    {
        private string _key;
        private string _name;

        [XmlAttribute("key")]
        public string Key
        {
            get => _key;
            set => _key = value;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }

    /// <summary>
    /// Key and name pair taken from the attributes of a section element.
    /// </summary>
    public class Section
    {
        private string _key;
        private string _name;

        [XmlAttribute("key")]
        public string Key
        {
            get => _key;
            set => _key = value;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }
    }

    /// <summary>
    /// Entry listed under a SinglePart, with its own identifiers and weights. Unlike SinglePart and
    /// PartDetail, explicitQuantity is an attribute here, so reusing one mapping across these types
    /// means switching between XmlAttribute and XmlElement, or the value will not be read.
    /// </summary>
    public class EqualPart
    {
        private string _acadId;
        private int _explicitQuantity;
        private string _id;
        private string _name;
        private double _assemblyWeight;
        private double _assemblyExactWeight;
        private string _connectedPartsIds;

        [XmlAttribute("ACADID")]
        public string AcadId
        {
            get => _acadId;
            set => _acadId = value;
        }

        [XmlAttribute("explicitQuantity")]
        public int ExplicitQuantity
        {
            get => _explicitQuantity;
            set => _explicitQuantity = value;
        }

        [XmlAttribute("id")]
        public string Id
        {
            get => _id;
            set => _id = value;
        }

        [XmlAttribute("name")]
        public string Name
        {
            get => _name;
            set => _name = value;
        }

        [XmlElement("assemblyWeight")]
        public double AssemblyWeight
        {
            get => _assemblyWeight;
            set => _assemblyWeight = value;
        }

        [XmlElement("assemblyExactWeight")]
        public double AssemblyExactWeight
        {
            get => _assemblyExactWeight;
            set => _assemblyExactWeight = value;
        }

        /// <summary>
        /// Read as one unparsed string; any ids it holds are split, if at all, by the code that
        /// consumes it.
        /// </summary>
        [XmlElement("ConnectedPartsIds")]
        public string ConnectedPartsIds
        {
            get => _connectedPartsIds;
            set => _connectedPartsIds = value;
        }
    }
}
