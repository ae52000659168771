/*
 * Holds one assembly as a plain mutable record for XML serialization. Id and Name are written as
 * attributes and the other scalar values as child elements. Drawings and Items are written as
 * wrapped lists of _AssemblyDrawing and _AssemblyItem records. Every property reads or writes its
 * backing field directly with no checks, so any value from a caller or the serializer is stored as
 * given. The constructor sets the defaults that apply whenever a value is never assigned or its
 * element is absent from the input.
 */
namespace ValvoNia.Cad.Cam3D.File.Default.ProjectStructure
{
    using Newtonsoft.Json;
    using ValvoNia.Cad.Geometry.Array;
    using System;
    using System.Collections.Generic;
    using System.Diagnostics.CodeAnalysis;
    using System.Xml.Serialization;
    [Serializable()]
    public class _Assembly
    {
        #region Private

        /// <summary>
        /// The constructor sets this to -1, so -1 means no other key has been assigned or read.
        /// </summary>
        private int id;
        private string name;
        private string number;
        private string description;
        /// <summary>
        /// Holds an int id for the main part. Nothing in this class checks it against any other
        /// record, and it starts at -1.
        /// </summary>
        private int mainPartId;
        private string comment1;
        private string comment2;
        private string comment3;
        private double length;
        private double width;
        private double depth;
        /// <summary>
        /// The constructor does not set this, so it keeps the default value of the ExecutionClass
        /// type until assigned.
        /// </summary>
        private ExecutionClass executionClass;

        /// <summary>
        /// The constructor creates both lists, so they are non-null on a fresh instance, but a
        /// caller can still assign null through the setter.
        /// </summary>
        private List<_AssemblyDrawing> drawings;
        private List<_AssemblyItem> items;
        #endregion
        #region Public
        /// <summary>
        /// Database primary key
        /// </summary>
        [XmlAttribute("id")]
        public int Id
        {
            get
            {
                return id;
            }
            set
            {
                id = value;
            }
        }
        [XmlAttribute("name")]
        public string Name
        {
            get
            {
                return name;
            }
            set
            {
                name = value;
            }

        }
        [XmlElement("Number")]
        public string Number
        {
            get
            {
                return number;
            }
            set
            {
                number = value;
            }
        }
        /// <summary>
        /// Length, Width and Depth are plain doubles with no unit, range or sign check, and each
        /// defaults to 0.
        /// </summary>
        [XmlElement("Length")]
        public double Length
        {
            get
            {
                return length;
            }
            set
            {
                length = value;
            }
        }
        [XmlElement("Width")]
        public double Width
        {
            get
            {
                return width;
            }
            set
            {
                width = value;
            }
        }
        [XmlElement("Depth")]
        public double Depth
        {
            get
            {
                return depth;
            }
            set
            {
                depth = value;
            }
        }
        [XmlElement("Description")]
        public string Description
        {
            get
            {
                return description;
            }
            set
            {
                description = value;
            }
        }
        [XmlElement("MainPartId")]
        public int MainPartId
        {
            get
            {
                return mainPartId;
            }
            set
            {
                mainPartId = value;
            }
        }
        [XmlElement("Comment1")]
        public string Comment1
        {
            get
            {
                return comment1;
            }
            set
            {
                comment1 = value;
            }
        }
        [XmlElement("Comment2")]
        public string Comment2
        {
            get
            {
                return comment2;
            }
            set
            {
                comment2 = value;
            }
        }
        [XmlElement("Comment3")]
        public string Comment3
        {
            get
            {
                return comment3;
            }
            set
            {
                comment3 = value;
            }
        }
        [XmlElement("ExecutionClass")]
        public ExecutionClass ExecutionClass
        {
            get { return executionClass; }
            set { executionClass = value; }
        }
        /// <summary>
        /// Serialized as an AssemblyDrawings wrapper element with one AssemblyDrawing child per
        /// list entry, in list order.
        /// </summary>
        [XmlArray("AssemblyDrawings")]
        [XmlArrayItem("AssemblyDrawing")]
        public List<_AssemblyDrawing> Drawings
        {
            get
            {
                return drawings;
            }
            set
            {
                drawings = value;
            }
        }
        /// <summary>
        /// Uses the same layout as Drawings: an AssemblyItems wrapper with one AssemblyItem child
        /// per entry. List order is kept, and each item also carries its own Order value.
        /// </summary>
        [XmlArray("AssemblyItems")]
        [XmlArrayItem("AssemblyItem")]
        public List<_AssemblyItem> Items
        {
            get
            {
                return items;
            }
            set
            {
                items = value;
            }
        }
        #endregion
        /// <summary>
        /// XmlSerializer needs this public parameterless constructor. It builds the object here and
        /// then assigns only the values present in the input, so these defaults survive for
        /// anything missing.
        /// </summary>
        public _Assembly()
        {
            id = -1;
            name = string.Empty;
            number = string.Empty;
            description = string.Empty;
            mainPartId = -1;
            comment1 = string.Empty;
            comment2 = string.Empty;
            comment3 = string.Empty;
            length = 0;
            width = 0;
            depth = 0;
            drawings = new List<_AssemblyDrawing>();
            items = new List<_AssemblyItem>();
        }
    }
}
