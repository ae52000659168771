/*
 * Defines the object model that XmlSerializer maps to and from the DesignData part of the profile
 * XML. DesignData holds one child object per section, Openings nests Opening, Geometry, Arc,
 * ArcPoint and ArcRadius, and the other classes each become a single element. Every property is a
 * plain get/set over a private field with no validation or conversion, and every attribute value
 * is a string, so numbers and dates go into the file exactly as the caller formatted them. Each
 * class relies on its implicit public parameterless constructor, which the serializer needs to
 * create instances when reading.
 */
using System;
using System.Collections.Generic;
using System.Xml;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dorlafen.Xml
{
    /// <summary>
    /// Each of the nine properties maps to one child element. A property left null is left out of
    /// the written file, and an element missing from the input leaves its property null, so code
    /// reading a deserialized instance must test each one. Without Order settings the serializer
    /// takes element order from reflection, which in practice follows the declaration order below,
    /// so reordering these properties can reorder the written elements.
    /// </summary>
    public class DesignData
    {
        private Product product;
        [XmlElement("Product")]
        public Product Product
        {
            get { return product; }
            set { product = value; }
        }
        private PLMAttributes pLMAttributes;
        [XmlElement("PLMAttributes")]
        public PLMAttributes PLMAttributes
        {
            get { return pLMAttributes; }
            set { pLMAttributes = value; }
        }
        private Profile profile;
        [XmlElement("Profile")]
        public Profile Profile
        {
            get { return profile; }
            set { profile = value; }
        }
        private COG cOG;
        [XmlElement("COG")]
        public COG COG
        {
            get { return cOG; }
            set { cOG = value; }
        }
        private CrossSection crossSection;
        [XmlElement("CrossSection")]
        public CrossSection CrossSection
        {
            get { return crossSection; }
            set { crossSection = value; }
        }
        private TraceLine traceLine;
        [XmlElement("TraceLine")]
        public TraceLine TraceLine
        {
            get { return traceLine; }
            set { traceLine = value; }
        }
        private EndCuts endCuts;
        [XmlElement("EndCuts")]
        public EndCuts EndCuts
        {
            get { return endCuts; }
            set { endCuts = value; }
        }
        private Limits limits;
        [XmlElement("Limits")]
        public Limits Limits
        {
            get { return limits; }
            set { limits = value; }
        }
        /// <summary>
        /// Holds the single Openings wrapper element; the repeated Opening entries sit inside it,
        /// not directly under DesignData.
        /// </summary>
        private Openings openings;
        [XmlElement("Openings")]
        public Openings Openings
        {
            get { return openings; }
            set { openings = value; }
        }
    }
    public class Openings
    {
        private List<Opening> openingList;
        /// <summary>
        /// XmlElement on a list writes one Opening element per item directly inside Openings, in
        /// list order, with no extra wrapper. A null or empty list still leaves an empty Openings
        /// element when the Openings object itself is set.
        /// </summary>
        [XmlElement("Opening")]
        public List<Opening> OpeningList
        {
            get { return openingList; }
            set { openingList = value; }
        }
    }
    /// <summary>
    /// One opening has six text attributes plus an optional Geometry child holding its arcs. For
    /// example, an instance with only Name set serializes as an Opening element carrying just the
    /// Name attribute.
    /// </summary>
    public class Opening
    {
        private string type;
        [XmlAttribute("Type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        /// <summary>
        /// R and DS_R are separate attributes. Both are passed through as text, so any number
        /// format, decimal separator included, reaches the file unchanged.
        /// </summary>
        private string r;
        [XmlAttribute("R")]
        public string R
        {
            get { return r; }
            set { r = value; }
        }
        private string ds_r;
        [XmlAttribute("DS_R")]
        public string DS_R
        {
            get { return ds_r; }
            set { ds_r = value; }
        }
        private string contourType;
        [XmlAttribute("ContourType")]
        public string ContourType
        {
            get { return contourType; }
            set { contourType = value; }
        }
        private string contourName;
        [XmlAttribute("ContourName")]
        public string ContourName
        {
            get { return contourName; }
            set { contourName = value; }
        }
        /// <summary>
        /// Geometry is a child element rather than an attribute, so it is written inside Opening
        /// after all of Opening's attributes, and it carries the Arc elements.
        /// </summary>
        private Geometry geometry;
        [XmlElement("Geometry")]
        public Geometry Geometry
        {
            get { return geometry; }
            set { geometry = value; }
        }
    }
    public class Geometry
    {
        private List<Arc> arcList;
        /// <summary>
        /// Each item is written as a repeated Arc element directly under Geometry, in list order.
        /// The property name Arcs never appears in the XML, because the element name comes from
        /// this attribute.
        /// </summary>
        [XmlElement("Arc")]
        public List<Arc> Arcs
        {
            get { return arcList; }
            set { arcList = value; }
        }
    }
    /// <summary>
    /// Written as an Arc element with an ID attribute, then its Point children in list order, then
    /// at most one Radius child, following the declaration order of the properties.
    /// </summary>
    public class Arc
    {
        private string id;
        [XmlAttribute("ID")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private List<ArcPoint> points;
        [XmlElement("Point")]
        public List<ArcPoint> Points
        {
            get { return points; }
            set { points = value; }
        }
        private ArcRadius radius;
        [XmlElement("Radius")]
        public ArcRadius Radius
        {
            get { return radius; }
            set { radius = value; }
        }
    }
    /// <summary>
    /// One Point element with three text attributes: ID, H and V. Attributes missing from the input
    /// deserialize as null rather than as empty strings.
    /// </summary>
    public class ArcPoint
    {
        private string id;
        [XmlAttribute("ID")]
        public string ID
        {
            get { return id; }
            set { id = value; }
        }
        private string h;
        [XmlAttribute("H")]
        public string H
        {
            get { return h; }
            set { h = value; }
        }
        private string v;
        [XmlAttribute("V")]
        public string V
        {
            get { return v; }
            set { v = value; }
        }
    }
    /// <summary>
    /// Wraps a single R attribute so the value is written as a Radius child element of Arc rather
    /// than as an attribute on Arc itself.
    /// </summary>
    public class ArcRadius
    {
        private string r;
        [XmlAttribute("R")]
        public string R
        {
            get { return r; }
            set { r = value; }
        }
    }
    /// <summary>
    /// All five fields are attributes of one Product element. LastModification is plain text, so
    /// its date format is whatever the caller supplies.
    /// </summary>
    public class Product
    {
        private string description;
        [XmlAttribute("Description")]
        public string Description
        {
            get { return description; }
            set { description = value; }
        }
        private string lastModification;
        [XmlAttribute("LastModification")]
        public string LastModification
        {
            get { return lastModification; }
            set { lastModification = value; }
        }
        private string revision;
        [XmlAttribute("Revision")]
        public string Revision
        {
            get { return revision; }
            set { revision = value; }
        }
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
        private string title;
        [XmlAttribute("Title")]
        public string Title
        {
            get { return title; }
            set { title = value; }
        }
    }
    /// <summary>
    /// An instance produces the empty element; if DesignData.PLMAttributes is null, the element is
    /// not written at all.
    /// </summary>
    public class PLMAttributes
    {
        //ne rien mettre pour que la balise soit ecris comme ca: <PLMAttributes/>
    }
    /// <summary>
    /// Six text attributes on one Profile element, none of them parsed or checked. An empty string
    /// is written as an attribute with empty text, while null omits the attribute.
    /// </summary>
    public class Profile
    {
        private string weight;
        [XmlAttribute("Weight")]
        public string Weight
        {
            get { return weight; }
            set { weight = value; }
        }
        private string cuttingLength;
        [XmlAttribute("CuttingLength")]
        public string CuttingLength
        {
            get { return cuttingLength; }
            set { cuttingLength = value; }
        }
        private string density;
        [XmlAttribute("Density")]
        public string Density
        {
            get { return density; }
            set { density = value; }
        }
        private string material;
        [XmlAttribute("Material")]
        public string Material
        {
            get { return material; }
            set { material = value; }
        }
        private string support;
        [XmlAttribute("Support")]
        public string Support
        {
            get { return support; }
            set { support = value; }
        }
        private string category;
        [XmlAttribute("Category")]
        public string Category
        {
            get { return category; }
            set { category = value; }
        }
    }
    /// <summary>
    /// Three text attributes on one COG element.
    /// </summary>
    public class COG
    {
        /// <summary>
        /// The attributes are declared Z, Y, X. XML gives attribute order no meaning, so readers
        /// must look them up by name, not by position.
        /// </summary>
        private string z;
        [XmlAttribute("Z")]
        public string Z
        {
            get { return z; }
            set { z = value; }
        }
        private string y;
        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }
        private string x;
        [XmlAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }
    }
    /// <summary>
    /// Six text attributes on one CrossSection element. Its Name and Type are separate fields from
    /// the same-named attributes on Opening and Product.
    /// </summary>
    public class CrossSection
    {
        private string flangeThickness;
        [XmlAttribute("FlangeThickness")]
        public string FlangeThickness
        {
            get { return flangeThickness; }
            set { flangeThickness = value; }
        }
        private string flangeWidth;
        [XmlAttribute("FlangeWidth")]
        public string FlangeWidth
        {
            get { return flangeWidth; }
            set { flangeWidth = value; }
        }
        private string webThickness;
        [XmlAttribute("WebThickness")]
        public string WebThickness
        {
            get { return webThickness; }
            set { webThickness = value; }
        }
        private string webHeight;
        [XmlAttribute("WebHeight")]
        public string WebHeight
        {
            get { return webHeight; }
            set { webHeight = value; }
        }
        private string type;
        [XmlAttribute("Type")]
        public string Type
        {
            get { return type; }
            set { type = value; }
        }
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
    /// <summary>
    /// Produces a TraceLine element holding a StartVertex child and a second child that is also
    /// named TraceLine, so the XML nests a TraceLine inside a TraceLine.
    /// </summary>
    public class TraceLine
    {
        private Vertex startVertex;
        [XmlElement("StartVertex")]
        public Vertex StartVertex
        {
            get { return startVertex; }
            set { startVertex = value; }
        }
        private Vertex traceLineVertex;
        /// <summary>
        /// The element name in this attribute, not the property name, drives the mapping. Renaming
        /// the property leaves the file unchanged, but changing this string renames the nested
        /// element in every file.
        /// </summary>
        [XmlElement("TraceLine")]
        public Vertex TraceLineVertex
        {
            get { return traceLineVertex; }
            set { traceLineVertex = value; }
        }
    }
    /// <summary>
    /// StartVertex and the inner TraceLine element share this type, so changing its attributes
    /// changes both elements.
    /// </summary>
    public class Vertex
    {
        private string z;
        [XmlAttribute("Z")]
        public string Z
        {
            get { return z; }
            set { z = value; }
        }
        private string y;
        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }
        private string x;
        [XmlAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }
    }
    /// <summary>
    /// Start and End map to separate elements of the same EndCutFace type, and each is omitted when
    /// null.
    /// </summary>
    public class EndCuts
    {
        private EndCutFace start;
        [XmlElement("Start")]
        public EndCutFace Start
        {
            get { return start; }
            set { start = value; }
        }
        private EndCutFace end;
        [XmlElement("End")]
        public EndCutFace End
        {
            get { return end; }
            set { end = value; }
        }
    }
    /// <summary>
    /// Maps a single Name attribute; an instance whose Name is null writes its element with no
    /// attributes.
    /// </summary>
    public class EndCutTemplate
    {
        private string name;
        [XmlAttribute("Name")]
        public string Name
        {
            get { return name; }
            set { name = value; }
        }
    }
    /// <summary>
    /// Nineteen optional text attributes, each omitted when null. For example, an instance with
    /// only B and G set writes just those two attributes.
    /// </summary>
    public class EndCutParameters
    {
        private string b;
        [XmlAttribute("B")]
        public string B
        {
            get { return b; }
            set { b = value; }
        }
        private string g;
        [XmlAttribute("G")]
        public string G
        {
            get { return g; }
            set { g = value; }
        }
        private string a1;
        [XmlAttribute("A1")]
        public string A1
        {
            get { return a1; }
            set { a1 = value; }
        }
        private string a2;
        [XmlAttribute("A2")]
        public string A2
        {
            get { return a2; }
            set { a2 = value; }
        }
        private string d1;
        [XmlAttribute("D1")]
        public string D1
        {
            get { return d1; }
            set { d1 = value; }
        }
        private string d2;
        [XmlAttribute("D2")]
        public string D2
        {
            get { return d2; }
            set { d2 = value; }
        }
        private string d3;
        [XmlAttribute("D3")]
        public string D3
        {
            get { return d3; }
            set { d3 = value; }
        }
        private string gt;
        [XmlAttribute("Gt")]
        public string Gt
        {
            get { return gt; }
            set { gt = value; }
        }
        private string l1;
        [XmlAttribute("L1")]
        public string L1
        {
            get { return l1; }
            set { l1 = value; }
        }
        private string l2;
        [XmlAttribute("L2")]
        public string L2
        {
            get { return l2; }
            set { l2 = value; }
        }
        private string l3;
        [XmlAttribute("L3")]
        public string L3
        {
            get { return l3; }
            set { l3 = value; }
        }
        private string l4;
        [XmlAttribute("L4")]
        public string L4
        {
            get { return l4; }
            set { l4 = value; }
        }
        private string l5;
        [XmlAttribute("L5")]
        public string L5
        {
            get { return l5; }
            set { l5 = value; }
        }
        private string l6;
        [XmlAttribute("L6")]
        public string L6
        {
            get { return l6; }
            set { l6 = value; }
        }
        private string r1;
        [XmlAttribute("R1")]
        public string R1
        {
            get { return r1; }
            set { r1 = value; }
        }
        private string r2;
        [XmlAttribute("R2")]
        public string R2
        {
            get { return r2; }
            set { r2 = value; }
        }
        private string c1;
        [XmlAttribute("C1")]
        public string C1
        {
            get { return c1; }
            set { c1 = value; }
        }
        private string passagedeliquide;
        /// <summary>
        /// This name and the next contain spaces, unlike every other attribute name in these
        /// classes. Spaces are not allowed in XML names, so these two names cannot appear in the
        /// file exactly as given here.
        /// </summary>
        [XmlAttribute("Passage de liquide")]
        public string Passagedeliquide
        {
            get { return passagedeliquide; }
            set { passagedeliquide = value; }
        }
        private string passagedesoudure;
        [XmlAttribute("Passage de soudure")]
        public string PassagedeSoudure
        {
            get { return passagedesoudure; }
            set { passagedesoudure = value; }
        }
    }
    /// <summary>
    /// Has the same three text attributes as Vertex and COG, in the same Z, Y, X declaration order,
    /// but it is a distinct type, so each can change independently.
    /// </summary>
    public class EndCutPosition
    {
        private string z;
        [XmlAttribute("Z")]
        public string Z
        {
            get { return z; }
            set { z = value; }
        }
        private string y;
        [XmlAttribute("Y")]
        public string Y
        {
            get { return y; }
            set { y = value; }
        }
        private string x;
        [XmlAttribute("X")]
        public string X
        {
            get { return x; }
            set { x = value; }
        }
    }

}
