/*
 * Carries one piece of the XML job data: identifying strings, leg measurements, length, quantity,
 * cut values, a Profile, and a PreparationOperations holding holes and notches. XmlSerializer
 * creates it through the parameterless constructor and public setters, and Root gathers many of
 * these as repeated Piece elements. Strings are stored exactly as read, with no trimming or
 * validation, and a missing element leaves its field null or 0.
 */
using System;
using System.Diagnostics;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    /// <summary>
    /// The debugger shows the project number, requisition, mark and file name instead of the type
    /// name.
    /// </summary>
    [Serializable, DebuggerDisplay("ProjectNumber={this.ProjectNumber} Requisition={this.Requisition} Mark={this.Mark} FileName={this.FileName}]")]
    public class Piece
    {
        private string pieceGuid;
        private string projectNumber;
        private string requisition;
        private string mark;
        private string componentType;
        private ZSide zSide;
        private string material;
        /// <summary>
        /// XmlSerializer reads and writes doubles in XML schema form, so the decimal separator is
        /// always a dot regardless of machine culture. A value written as 12,5 fails to parse.
        /// </summary>
        private double longLegLength;
        private double longLegThickness;
        private double shortLegLength;
        private double shortLegThickness;
        private string spliceSection;
        private double length;
        /// <summary>
        /// Quantity must be an integer in the XML; a value such as 2.5 makes Deserialize throw.
        /// </summary>
        private int quantity;
        /// <summary>
        /// Kept as raw text; nothing in this class parses it.
        /// </summary>
        private string reversedPositions;
        private string componentId;
        private string fileName;
        private string jobNumber;
        /// <summary>
        /// Stored as text, not as a number; nothing here converts it.
        /// </summary>
        private string priority;
        /// <summary>
        /// Name lookup checks this namespace before the using directives, so an Action type
        /// declared here would be used instead of System.Action.
        /// </summary>
        private Action action;
        /// <summary>
        /// Unlike the lists inside PreparationOperations, this field and profile are not preset. A
        /// piece read without those elements has null values here.
        /// </summary>
        private PreparationOperations preparationOperations;
        private Profile profile;
        /// <summary>
        /// Start and end cut values for web and flange are independent doubles that are 0 when
        /// absent; no relation between them is enforced.
        /// </summary>
        private double webStartCut;
        private double webEndCut;
        private double flangeStartCut;
        private double flangeEndCut;
        private string pieceName;

        /// <summary>
        /// The XML element is PieceGUID, which differs in case from the property name. Renaming the
        /// property is harmless, but changing the attribute text changes the format.
        /// </summary>
        [XmlElement("PieceGUID")]
        public string PieceGuid
        {
            get { return this.pieceGuid; }
            set { this.pieceGuid = value; }
        }

        [XmlElement("ProjectNumber")]
        public string ProjectNumber
        {
            get { return this.projectNumber; }
            set { this.projectNumber = value; }
        }

        [XmlElement("Requisition")]
        public string Requisition
        {
            get { return this.requisition; }
            set { this.requisition = value; }
        }

        [XmlElement("Mark")]
        public string Mark
        {
            get { return this.mark; }
            set { this.mark = value; }
        }

        [XmlElement("ComponentType")]
        public string ComponentType
        {
            get { return this.componentType; }
            set { this.componentType = value; }
        }

        [XmlElement("ZSide")]
        public ZSide ZSide
        {
            get { return this.zSide; }
            set { this.zSide = value; }
        }

        [XmlElement("Material")]
        public string Material
        {
            get { return this.material; }
            set { this.material = value; }
        }

        [XmlElement("LongLegLength")]
        public double LongLegLength
        {
            get { return this.longLegLength; }
            set { this.longLegLength = value; }
        }

        [XmlElement("LongLegThickness")]
        public double LongLegThickness
        {
            get { return this.longLegThickness; }
            set { this.longLegThickness = value; }
        }

        [XmlElement("ShortLegLength")]
        public double ShortLegLength
        {
            get { return this.shortLegLength; }
            set { this.shortLegLength = value; }
        }

        [XmlElement("ShortLegThickness")]
        public double ShortLegThickness
        {
            get { return this.shortLegThickness; }
            set { this.shortLegThickness = value; }
        }

        [XmlElement("SpliceSection")]
        public string SpliceSection
        {
            get { return this.spliceSection; }
            set { this.spliceSection = value; }
        }

        [XmlElement("Length")]
        public double Length
        {
            get { return this.length; }
            set { this.length = value; }
        }

        [XmlElement("Quantity")]
        public int Quantity
        {
            get { return this.quantity; }
            set { this.quantity = value; }
        }

        [XmlElement("ReversedPositions")]
        public string ReversedPositions
        {
            get { return this.reversedPositions; }
            set { this.reversedPositions = value; }
        }

        /// <summary>
        /// The element name ends in ID with a capital D, unlike the field name.
        /// </summary>
        [XmlElement("ComponentID")]
        public string ComponentID
        {
            get { return this.componentId; }
            set { this.componentId = value; }
        }

        [XmlElement("FileName")]
        public string FileName
        {
            get { return this.fileName; }
            set { this.fileName = value; }
        }

        [XmlElement("JobNumber")]
        public string JobNumber
        {
            get { return this.jobNumber; }
            set { this.jobNumber = value; }
        }

        [XmlElement("Priority")]
        public string Priority
        {
            get { return this.priority; }
            set { this.priority = value; }
        }

        [XmlElement("Action")]
        public Action Action
        {
            get { return this.action; }
            set { this.action = value; }
        }

        [XmlElement("PreparationOperations")]
        public PreparationOperations PreparationOperations
        {
            get { return this.preparationOperations; }
            set { this.preparationOperations = value; }
        }

        [XmlElement("Profile")]
        public Profile Profile
        {
            get { return this.profile; }
            set { this.profile = value; }
        }

        [XmlElement("WebStartCut")]
        public double WebStartCut
        {
            get { return this.webStartCut; }
            set { this.webStartCut = value; }
        }

        [XmlElement("WebEndCut")]
        public double WebEndCut
        {
            get { return this.webEndCut; }
            set { this.webEndCut = value; }
        }

        [XmlElement("FlangeStartCut")]
        public double FlangeStartCut
        {
            get { return this.flangeStartCut; }
            set { this.flangeStartCut = value; }
        }

        [XmlElement("FlangeEndCut")]
        public double FlangeEndCut
        {
            get { return this.flangeEndCut; }
            set { this.flangeEndCut = value; }
        }

        [XmlElement("PieceName")]
        public string PieceName
        {
            get { return this.pieceName; }
            set { this.pieceName = value; }
        }
    }
}
