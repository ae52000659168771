/*
 * Describes one hole as XML data: where it sits, what shape and size it has, and its slot
 * geometry. XmlSerializer fills it through the public setters. Each element name is fixed by its
 * XmlElement attribute, so renaming a property does not change the file format.
 */
using System;
using System.Xml.Serialization;

namespace Jalvavel.Interfaces.Fenlenix.File
{
    [Serializable]
    public class Hole
    {
        /// <summary>
        /// Reference-type members start null and stay null when their element is absent.
        /// XmlSerializer also omits them when writing while they are null, so readers must check
        /// them before use.
        /// </summary>
        private Point position;
        private Dimensions dimensions;
        private FlashWelderPosition flashWelderPosition;
        private double xPos;
        /// <summary>
        /// This is the only preset value. A hole built in code, or read without
        /// ReferencePlaneParam, gets HolePlane.Web whatever the enum's zero value is.
        /// </summary>
        private HolePlane referencePlaneParam = HolePlane.Web;
        private HoleReference dimensionsReferenceParam;
        private double qPos;
        private HoleType holeTypeParam;
        /// <summary>
        /// Numeric fields are 0 when their element is missing. An element that is present but not
        /// numeric makes deserialization throw, which LoadFromFile catches for its retry.
        /// </summary>
        private double diameter;
        private double depth;
        /// <summary>
        /// With no slot data in the XML, the slot enum keeps its default and width, height and
        /// angle stay 0.
        /// </summary>
        private SlotType slottedRectHoleParam;
        private double slottedRectHoleWidth;
        private double slottedRectHoleHeight;
        private double slottedRectHoleAngle;


        [XmlElement("Position")]
        public Point Position
        {
            get { return position; }
            set { this.position = value; }
        }

        [XmlElement("FlashWelderPosition")]
        public FlashWelderPosition FlashWelderPosition
        {
            get { return flashWelderPosition; }
            set { this.flashWelderPosition = value; }
        }
    
        [XmlElement("Dimensions")]
        public Dimensions Dimensions
        {
            get { return dimensions;}
            set { this.dimensions = value;}
        }

        [XmlElement("ReferencePlaneParam")]
        public HolePlane ReferencePlaneParam
        {
            get { return referencePlaneParam; }
            set { referencePlaneParam = value; }
        }

        [XmlElement("XPos")]
        public double XPos
        {
            get { return xPos; }
            set { this.xPos = value; }
        }

        [XmlElement("DimensionsReferenceParam")]
        public HoleReference DimensionsReferenceParam
        {
            get{return dimensionsReferenceParam;}
            set{this.dimensionsReferenceParam = value;}
        }

        [XmlElement("QPos")]
        public double QPos
        {
            get { return qPos; }
            set { this.qPos = value; }
        }

        [XmlElement("HoleTypeParam")]
        public HoleType HoleTypeParam
        {
            get { return holeTypeParam; }
            set { this.holeTypeParam = value; }
        }

        [XmlElement("Diameter")]
        public double Diameter
        {
            get { return diameter; }
            set { this.diameter = value; }
        }

        [XmlElement("Depth")]
        public double Depth
        {
            get { return depth; }
            set { this.depth = value; }
        }

        [XmlElement("SlottedRectHoleParam")]
        public SlotType SlottedRectHoleParam
        {
            get { return slottedRectHoleParam; }
            set { this.slottedRectHoleParam = value; }
        }
    
        [XmlElement("SlottedRectHoleWidth")]
        public double SlottedRectHoleWidth
        {
            get { return slottedRectHoleWidth; }
            set { this.slottedRectHoleWidth = value; }
        }

        [XmlElement("SlottedRectHoleHeight")]
        public double SlottedRectHoleHeight
        {
            get { return slottedRectHoleHeight; }
            set { this.slottedRectHoleHeight = value; }
        }

        [XmlElement("SlottedRectHoleAngle")]
        public double SlottedRectHoleAngle
        {
            get { return slottedRectHoleAngle; }
            set { this.slottedRectHoleAngle = value; }
        }
    }
}
