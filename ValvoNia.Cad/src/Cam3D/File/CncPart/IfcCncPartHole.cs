namespace ValvoNia.Cad.Cam3D.File.CncPart
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;
    using Measurement = ValvoNia.Base.Measurement;

    /// <summary>
    /// Hole record for CNC output. Every optional element is written only when it differs from the
    /// value the constructor sets, so reading the XML back gives the same object.
    /// </summary>
    [Serializable()]
    [DebuggerDisplay("Location={this.Location}, Plane={this.Plane}, Diameter={this.Diameter}, Process={this.Process}]")]
    public class _CncPartHole
    {
        private _CncPoint location;
        private PartPlane plane;
        private Measurement diameter;
        private Measurement radius;
        private Measurement length;
        private Measurement width;
        private double angle;
        private Measurement depth;
        private PartHoleGeometry shape;
        private PartHoleProcess process;
        private _CncPartHoleAttributes attributes;

        [System.Xml.Serialization.XmlElement("Location")]
        public _CncPoint Location { get => this.location; set => this.location = value; }

        [System.Xml.Serialization.XmlElement("Plane")]
        public PartPlane Plane { get => this.plane; set => this.plane = value; }

        [System.Xml.Serialization.XmlElement("Diameter")]
        public Measurement Diameter { get => this.diameter; set => this.diameter = value; }

        [System.Xml.Serialization.XmlElement("Radius")]
        public Measurement Radius { get => this.radius; set => this.radius = value; }

        [System.Xml.Serialization.XmlElement("Length")]
        public Measurement Length { get => this.length; set => this.length = value; }

        [System.Xml.Serialization.XmlElement("Width")]
        public Measurement Width { get => this.width; set => this.width = value; }

        [System.Xml.Serialization.XmlElement("Angle")]
        public double Angle { get => this.angle; set => this.angle = value; }

        [System.Xml.Serialization.XmlElement("Depth")]
        public Measurement Depth { get => this.depth; set => this.depth = value; }

        [System.Xml.Serialization.XmlElement("Shape")]
        public PartHoleGeometry Shape { get => this.shape; set => this.shape = value; }

        [System.Xml.Serialization.XmlElement("Process")]
        public PartHoleProcess Process { get => this.process; set => this.process = value; }

        [System.Xml.Serialization.XmlArray("Attributes")]
        [System.Xml.Serialization.XmlArrayItem("Attribute")]
        public _CncPartHoleAttributes Attributes { get => this.attributes; set => this.attributes = value; }

        public _CncPartHole()
        {
            // These defaults must match the ShouldSerialize checks below. An omitted element keeps
            // its constructor value on read, so changing a default here without changing its check
            // would silently change old files.
            this.Location = new _CncPoint();
            this.Plane = PartPlane.FrontWeb;
            this.Diameter = new Measurement();
            this.Radius = new Measurement();
            this.Length = new Measurement();
            this.Width = new Measurement();
            this.Depth = new Measurement();
            this.Shape = PartHoleGeometry.Circle;
            this.Process = PartHoleProcess.Undefined;
            this.Attributes = new _CncPartHoleAttributes();
        }

        /// <summary>
        /// XmlSerializer calls ShouldSerialize plus the property name before writing that property.
        /// Renaming either side breaks the pairing without any error, and the element is then
        /// always written.
        /// </summary>
        public bool ShouldSerializeDiameter()
        {
            // A null or zero diameter is left out. A stored zero therefore cannot be told apart
            // from "not set".
            return ((this.Diameter != null) && (this.Diameter.Value != 0));
        }

        public bool ShouldSerializeRadius()
        {
            return ((this.Radius != null) && (this.Radius.Value != 0));
        }

        public bool ShouldSerializeLength()
        {
            return ((this.Length != null) && (this.Length.Value != 0));
        }

        public bool ShouldSerializeWidth()
        {
            return ((this.Width != null) && (this.Width.Value != 0));
        }

        public bool ShouldSerializeDepth()
        {
            return ((this.Depth != null) && (this.Depth.Value != 0));
        }

        /// <summary>
        /// Zero means no rotation and is not written. On read the field keeps its default of 0.
        /// </summary>
        public bool ShouldSerializeAngle()
        {
            return (this.Angle != 0);
        }

        /// <summary>
        /// FrontWeb is the default face, so only other faces are written.
        /// </summary>
        public bool ShouldSerializePlane()
        {
            return (this.Plane != PartPlane.FrontWeb);
        }

        public bool ShouldSerializeShape()
        {
            // Circle is the default shape, so only other shapes are written.
            return (this.Shape != PartHoleGeometry.Circle);
        }

        public bool ShouldSerializeProcess()
        {
            return (this.Process != PartHoleProcess.Undefined);
        }

        /// <summary>
        /// An empty or null list writes no Attributes wrapper. Reading such XML leaves the empty
        /// list from the constructor in place.
        /// </summary>
        public bool ShouldSerializeAttributes()
        {
            return ((this.Attributes != null) && (this.Attributes.Count > 0));
        }
    }

    /// <summary>
    /// Extra hole option, such as a type with its own diameter, depth and step, stored in the
    /// Attributes list of a hole.
    /// </summary>
    [Serializable()]
    public class _CncPartHoleAttribute
    {
        private PartHoleOptionType type;
        private PartHoleOptionSide side;
        private Measurement diameter;
        private Measurement depth;
        private Measurement step;
        private bool serializeSideProperty;

        [System.Xml.Serialization.XmlElement("Type")]
        public PartHoleOptionType Type { get => this.type; set => this.type = value; }

        [System.Xml.Serialization.XmlElement("Side")]
        public PartHoleOptionSide Side { get => this.side; set => this.side = value; }

        [System.Xml.Serialization.XmlElement("Diameter")]
        public Measurement Diameter { get => this.diameter; set => this.diameter = value; }

        [System.Xml.Serialization.XmlElement("Depth")]
        public Measurement Depth { get => this.depth; set => this.depth = value; }

        [System.Xml.Serialization.XmlElement("Step")]
        public Measurement Step { get => this.step; set => this.step = value; }

        /// <summary>
        /// Not written to XML. It only controls whether Side is written, and it is true again after
        /// every read because the constructor sets it.
        /// </summary>
        [System.Xml.Serialization.XmlIgnore()]
        public bool SerializeSideProperty { get => this.serializeSideProperty; set => this.serializeSideProperty = value; }

        public _CncPartHoleAttribute()
        {
            this.Type = PartHoleOptionType.Unknown;
            // Front is the default side. Because SerializeSideProperty starts as true, Side is
            // still written unless a caller turns that off.
            this.Side = PartHoleOptionSide.Front;
            this.Diameter = new Measurement();
            this.Depth = new Measurement();
            this.Step = new Measurement();
            this.SerializeSideProperty = true;
        }

        public bool ShouldSerializeType()
        {
            return (this.Type != PartHoleOptionType.Unknown);
        }

        public bool ShouldSerializeDiameter()
        {
            return ((this.Diameter != null) && (this.Diameter.Value != 0));
        }

        public bool ShouldSerializeDepth()
        {
            return ((this.Depth != null) && (this.Depth.Value != 0));
        }

        public bool ShouldSerializeStep()
        {
            return ((this.Step != null) && (this.Step.Value != 0));
        }

        /// <summary>
        /// Unlike the other checks, this one does not compare Side with its default. Setting
        /// SerializeSideProperty to false drops Side even when it is not Front, and it is then read
        /// back as Front.
        /// </summary>
        public bool ShouldSerializeSide()
        {
            return this.SerializeSideProperty;
        }
    }

    /// <summary>
    /// List type for Attributes. The XmlArrayItem name on the hole's property sets the element name
    /// of each entry.
    /// </summary>
    [Serializable()]
    public class _CncPartHoleAttributes : System.Collections.Generic.List<_CncPartHoleAttribute>
    {
        public _CncPartHoleAttributes()
        {
        }
    }

    [Serializable()]
    public class _CncPartHoles : List<_CncPartHole>
    {
        public _CncPartHoles()
        {
        }
    }
}
