/*
 * XmlSerializer mapping for a manufacturing data document, with ManufacturingData as the entry
 * type whose properties lead to process and IPM headers, fabrication origin, BSU placement,
 * orientation labels, user texts, margins, openings and edge preparations. Every leaf value is a
 * string taken verbatim from an attribute or element, so no numbers, booleans or colours are
 * validated or converted here. Each class keeps public settable properties, which XmlSerializer
 * needs, and any element or attribute missing from the input leaves its property null. Element and
 * attribute names come from the attribute arguments, not the property names, and matching is
 * case-sensitive.
 */
using System.Collections.Generic;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Dorlafen.Xml
{
    public class ManufacturingData
    {
        [XmlElement("Process")]
        public Process Process { get; set; }

        [XmlElement("IPM")]
        public IPM IPM { get; set; }

        [XmlElement("FabricationOrigin")]
        public FabricationOrigin FabricationOrigin { get; set; }

        [XmlElement("BSU")]
        public BSU BSU { get; set; }

        [XmlElement("Orientation")]
        public Orientation Orientation { get; set; }


        /// <summary>
        /// XmlArray plus XmlArrayItem expects a UserDefinedTexts wrapper element holding repeated
        /// Text children, each becoming one list entry.
        /// </summary>
        [XmlArray("UserDefinedTexts")]
        [XmlArrayItem("Text")]
        public List<Text> UserDefinedTexts { get; set; }

        [XmlElement("Margins")]
        public Margins Margins { get; set; }

        /// <summary>
        /// The property name differs from the XML name, so renaming the property leaves the
        /// document format unchanged while editing the string changes it.
        /// </summary>
        [XmlElement("Openings")]
        public ManufacturingOpenings ManufacturingOpenings { get; set; }

        [XmlElement("EdgePreparations")]
        public EdgePreparations EdgePreparations { get; set; }
    }

    public class ManufacturingOpenings
    {
        /// <summary>
        /// XmlElement on a list means OpeningPreparation elements repeat directly inside Openings
        /// with no extra wrapper, unlike UserDefinedTexts.
        /// </summary>
        [XmlElement("OpeningPreparation")]
        public List<OpeningPreparation> OpeningPreparations { get; set; }
    }

    public class OpeningPreparation
    {
        [XmlAttribute("LineType")]
        public string LineType { get; set; }
        [XmlAttribute("LineThickness")]
        public string LineThickness { get; set; }
        [XmlAttribute("COG")]
        public string COG { get; set; }
        [XmlAttribute("DesignName")]
        public string DesignName { get; set; }
        [XmlAttribute("Type")]
        public string Type { get; set; }
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("DistanceFromStart")]
        public string DistanceFromStart { get; set; }
        [XmlAttribute("DistanceFromBottom")]
        public string DistanceFromBottom { get; set; }
        /// <summary>
        /// The attribute is matched as lowercase tooltype, so an input spelling ToolType would not
        /// bind to this property.
        /// </summary>
        [XmlAttribute("tooltype")]
        public string ToolType { get; set; }
    }

    /// <summary>
    /// Process and IPM declare the same five attributes but are separate types, so a change to one
    /// does not carry over to the other.
    /// </summary>
    public class Process
    {
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("LastModification")]
        public string LastModification { get; set; }
        [XmlAttribute("Revision")]
        public string Revision { get; set; }
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Title")]
        public string Title { get; set; }
    }

    public class IPM
    {
        [XmlAttribute("Description")]
        public string Description { get; set; }
        [XmlAttribute("LastModification")]
        public string LastModification { get; set; }
        [XmlAttribute("Revision")]
        public string Revision { get; set; }
        [XmlAttribute("Name")]
        public string Name { get; set; }
        [XmlAttribute("Title")]
        public string Title { get; set; }
    }

    public class FabricationOrigin
    {
        [XmlAttribute("StartExtremity")]
        public string StartExtremity { get; set; }
        [XmlAttribute("EndExtremity")]
        public string EndExtremity { get; set; }
        [XmlAttribute("CuttingLength")]
        public string CuttingLength { get; set; }
    }

    public class BSU
    {
        [XmlAttribute("Position")]
        public string Position { get; set; }
        [XmlAttribute("FlangeOrientation")]
        public string FlangeOrientation { get; set; }
        [XmlAttribute("Location")]
        public string Location { get; set; }
        [XmlAttribute("Orientation")]
        public string Orientation { get; set; }
    }

    /// <summary>
    /// This class is distinct from the string Orientation members on BSU and Text, which share the
    /// name but hold plain text.
    /// </summary>
    public class Orientation
    {
        [XmlElement("UDir")]
        public Dir UDir { get; set; }

        [XmlElement("VDir")]
        public Dir VDir { get; set; }

        [XmlElement("Point")]
        public Point Point { get; set; }
    }

    /// <summary>
    /// Dir wraps a single Text, so UDir and VDir carry text labels rather than numeric vector
    /// components.
    /// </summary>
    public class Dir
    {
        [XmlElement("Text")]
        public Text Text { get; set; }
    }

    public class Text
    {
        [XmlElement("TextValue")]
        public string TextValue { get; set; }

        [XmlElement("Font")]
        public Font Font { get; set; }

        /// <summary>
        /// The element name keeps the capital F exactly, and input spelt Justification would leave
        /// this null.
        /// </summary>
        [XmlElement("JustiFication")]
        public string JustiFication { get; set; }

        [XmlElement("AnchorPoint")]
        public string AnchorPoint { get; set; }

        [XmlElement("Orientation")]
        public string Orientation { get; set; }

        [XmlElement("Point")]
        public Point Point { get; set; }
    }

    public class Font
    {
        /// <summary>
        /// Name is read from an attribute while FontName is a child element, so both can be present
        /// and differ.
        /// </summary>
        [XmlAttribute("Name")]
        public string Name { get; set; }

        [XmlElement("FontName")]
        public string FontName { get; set; }

        [XmlElement("Color")]
        public Color Color { get; set; }

        [XmlElement("FontSize")]
        public string FontSize { get; set; }

        [XmlElement("Bold")]
        public string Bold { get; set; }

        [XmlElement("Italic")]
        public string Italic { get; set; }

        [XmlElement("UnderLine")]
        public string UnderLine { get; set; }
    }

    /// <summary>
    /// Channel values are strings with no range check, so a value outside 0 to 255 passes through
    /// unchanged.
    /// </summary>
    public class Color
    {
        [XmlAttribute("R")]
        public string R { get; set; }
        [XmlAttribute("G")]
        public string G { get; set; }
        [XmlAttribute("B")]
        public string B { get; set; }
    }

    public class Point
    {
        [XmlAttribute("ID")]
        public string ID { get; set; }
        [XmlAttribute("X")]
        public string X { get; set; }
        [XmlAttribute("Y")]
        public string Y { get; set; }
    }

    public class Margins
    {
        [XmlElement("StartFace")]
        public MarginFace StartFace { get; set; }

        [XmlElement("EndFace")]
        public MarginFace EndFace { get; set; }

        /// <summary>
        /// The bottom face uses the flat MarginFaceSimple with attributes directly on it, whereas
        /// start and end faces split into Web and Flange children.
        /// </summary>
        [XmlElement("BottomFace")]
        public MarginFaceSimple BottomFace { get; set; }
    }

    public class MarginFace
    {
        [XmlElement("Web")]
        public MarginDetail Web { get; set; }

        [XmlElement("Flange")]
        public MarginDetail Flange { get; set; }
    }

    public class MarginDetail
    {
        [XmlAttribute("AddedMaterial")]
        public string AddedMaterial { get; set; }
        [XmlAttribute("FitUp")]
        public string FitUp { get; set; }
    }

    /// <summary>
    /// This class has the same two attributes as MarginDetail but is a separate type used only for
    /// the bottom face.
    /// </summary>
    public class MarginFaceSimple
    {
        [XmlAttribute("AddedMaterial")]
        public string AddedMaterial { get; set; }
        [XmlAttribute("FitUp")]
        public string FitUp { get; set; }
    }

    /// <summary>
    /// Unlike Margins, all three faces here share the single EdgeFace type carrying only a bevel
    /// name.
    /// </summary>
    public class EdgePreparations
    {
        [XmlElement("StartFace")]
        public EdgeFace StartFace { get; set; }

        [XmlElement("EndFace")]
        public EdgeFace EndFace { get; set; }

        [XmlElement("BottomFace")]
        public EdgeFace BottomFace { get; set; }
    }

    public class EdgeFace
    {
        [XmlAttribute("BevelName")]
        public string BevelName { get; set; }
    }
}
