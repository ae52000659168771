/*
 * Describes one assembly weld for XML storage: the parts and items it joins, its length and flags,
 * the AboveLine and BelowLine symbol values, per-side shape data, tail notes, two 3D paths and an
 * optional placed symbol. It extends _AssemblyTooling, so its output carries the base id,
 * assemblyId, toolingType, status and origin as attributes, with the members here as child
 * elements. The line, shape line, tail and symbol classes each hold a Weld reference back to this
 * type, and nothing here assigns it.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.Toolings
{
    using System;
    using System.Xml.Serialization;
    using System.Collections.Generic;

    using ValvoNia.Cad.Geometry.Geometry3D;

    /// <summary>
    /// Serializable only marks the type for runtime formatters; XmlSerializer ignores it and relies
    /// on the public constructor and read/write properties.
    /// </summary>
    [Serializable]
    public class _AssemblyWeld : _AssemblyTooling
    {
        #region Constructors
        /// <summary>
        /// Numbers, Guids, AboveLine, Tail and both paths start as new empty objects, so callers
        /// can use them without a null check; belowLine, shapeAboveLine, shapeBelowLine and symbol
        /// start null and are left out of XML output until set.
        /// </summary>
        public _AssemblyWeld()
        {
            Numbers = new List<String>();
            guids = new List<String>();
            // All part and item ids start at -1, the same start value the base class uses for its
            // ids.
            assemblyItemId = -1;
            mainPartId = -1;
            mainPartItemId = -1;
            secondaryPartId = -1;
            secondaryPartItemId = -1;
            length = 0d;
            around = false;
            // Shop is the one flag that starts true; around and useAiscSymbol start false.
            shop = true;
            useAiscSymbol = false;
            aboveLine = new _AssemblyWeldLine();
            belowLine = null;
            // Shape starts as Continuous while both shape lines stay null; setting another shape
            // does not create them, so the caller must assign ShapeAboveLine or ShapeBelowLine
            // itself.
            shape = AssemblyWeldShape.Continuous;
            shapeAboveLine = null;
            shapeBelowLine = null;
            tail = new _AssemblyWeldTail();
            abovePath = new Path3D();
            belowPath = new Path3D();
            symbol = null;
        }
        #endregion
        #region Fields
        private List<String> numbers;

        private List<String> guids;

        private Int32 assemblyItemId;

        private Int32 mainPartId;

        private Int32 mainPartItemId;

        private Int32 secondaryPartId;

        private Int32 secondaryPartItemId;

        private Double length;

        private Boolean around;

        private Boolean shop;

        private Boolean useAiscSymbol;

        private _AssemblyWeldLine aboveLine;

        private _AssemblyWeldLine belowLine;

        private AssemblyWeldShape shape;

        private _AssemblyWeldShapeLine shapeAboveLine;

        private _AssemblyWeldShapeLine shapeBelowLine;

        private _AssemblyWeldTail tail;

        private Path3D abovePath;

        private Path3D belowPath;

        private _AssemblyWeldSymbol symbol;
        #endregion

        #region Properties
        /// <summary>
        /// Written as a Numbers element wrapping one Number element per string; an empty list
        /// writes an empty Numbers element, while a null assigned through the setter drops it.
        /// </summary>
        [XmlArray("Numbers")]
        [XmlArrayItem("Number")]
        public List<String> Numbers
        {
            get { return numbers; }
            set { numbers = value; }
        }

        /// <summary>
        /// Same wrapper-and-item layout as Numbers; entries are plain strings, so no GUID format is
        /// checked here.
        /// </summary>
        [XmlArray("Guids")]
        [XmlArrayItem("Guid")]
        public List<String> Guids
        {
            get { return guids; }
            set { guids = value; }
        }

        [XmlElement("AssemblyItemId")]
        public Int32 AssemblyItemId
        {
            get { return assemblyItemId; }
            set { assemblyItemId = value; }
        }

        [XmlElement("MainPartId")]
        public Int32 MainPartId
        {
            get { return mainPartId; }
            set { mainPartId = value; }
        }

        [XmlElement("MainPartItemId")]
        public Int32 MainPartItemId
        {
            get { return mainPartItemId; }
            set { mainPartItemId = value; }
        }

        [XmlElement("SecondaryPartId")]
        public Int32 SecondaryPartId
        {
            get { return secondaryPartId; }
            set { secondaryPartId = value; }
        }

        [XmlElement("SecondaryPartItemId")]
        public Int32 SecondaryPartItemId
        {
            get { return secondaryPartItemId; }
            set { secondaryPartItemId = value; }
        }

        [XmlElement("Length")]
        public Double Length
        {
            get { return length; }
            set { length = value; }
        }

        [XmlElement("Around")]
        public Boolean Around
        {
            get { return around; }
            set { around = value; }
        }

        [XmlElement("Shop")]
        public Boolean Shop
        {
            get { return shop; }
            set { shop = value; }
        }

        [XmlElement("UseAiscSymbol")]
        public Boolean UseAiscSymbol
        {
            get { return useAiscSymbol; }
            set { useAiscSymbol = value; }
        }

        /// <summary>
        /// The line stored here is not linked back to this weld: its own Weld property stays as the
        /// caller left it.
        /// </summary>
        [XmlElement("AboveLine")]
        public _AssemblyWeldLine AboveLine
        {
            get { return aboveLine; }
            set { aboveLine = value; }
        }

        [XmlElement("BelowLine")]
        public _AssemblyWeldLine BelowLine
        {
            get { return belowLine; }
            set { belowLine = value; }
        }

        [XmlElement("Shape")]
        public AssemblyWeldShape Shape
        {
            get { return shape; }
            set { shape = value; }
        }

        [XmlElement("ShapeAboveLine")]
        public _AssemblyWeldShapeLine ShapeAboveLine
        {
            get { return shapeAboveLine; }
            set { shapeAboveLine = value; }
        }

        [XmlElement("ShapeBelowLine")]
        public _AssemblyWeldShapeLine ShapeBelowLine
        {
            get { return shapeBelowLine; }
            set { shapeBelowLine = value; }
        }

        [XmlElement("Tail")]
        public _AssemblyWeldTail Tail
        {
            get { return tail; }
            set { tail = value; }
        }

        [XmlElement("AbovePath")]
        public Path3D AbovePath
        {
            get { return abovePath; }
            set { abovePath = value; }
        }

        [XmlElement("BelowPath")]
        public Path3D BelowPath
        {
            get { return belowPath; }
            set { belowPath = value; }
        }
        
        /// <summary>
        /// Stays null until assigned; once set, it is written with its own Weld element, so that
        /// element must not lead back to this weld when serializing.
        /// </summary>
        [XmlElement("Symbol")]
        public _AssemblyWeldSymbol Symbol
        {
            get { return symbol; }
            set { symbol = value; }
        }
        #endregion
    }
}
