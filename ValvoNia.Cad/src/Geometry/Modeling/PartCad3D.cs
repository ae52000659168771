/*
 * A part geometry that wraps a Cad3D in the inherited geometry field and marks itself
 * GeometryType.Cad. Geometry and Cad both read and write that same field. Cad is the one
 * XmlSerializer writes, as an Ifc2x3 element of type IfcCad3D. Cloning copies the wrapped object
 * through its own Clone.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3;

namespace ValvoNia.Cad.Geometry.Modeling
{
    public class PartCad3D : PartGeometry3D
    {
        #region Properties
        [XmlAttribute("cadType")]
        public CadGeometryType CadType
        {
            // Returns Unknown when no geometry is set; the cast throws InvalidCastException if the
            // shared field holds a geometry that is not a Cad3D.
            get { return (this.geometry != null)? ((Cad3D)this.geometry).CadType: CadGeometryType.Unknown; }
            set {}
        }
        [XmlIgnore]
        public Cad3D Geometry
        {
            get { return (Cad3D)this.geometry; }
            set { this.geometry = value; }
        }

        [XmlElement("Ifc2x3", typeof(IfcCad3D),Namespace="Cad.Ifc2x3")]
        public Cad3D Cad
        {
            get { return (Cad3D)this.geometry; }
            set { this.geometry = value; }
        }
        #endregion

        #region Constructors
        public PartCad3D()
            : base()
        {
            this.type = GeometryType.Cad;
        }
        public PartCad3D(CadSource source, CadGeometryType cadType)
            : this()
        {
            this.geometry = null;
        }

        public PartCad3D(Cad3D cadObject)
            : this()
        {
            this.geometry = cadObject;
        }

        /// <summary>
        /// The base copy constructor leaves geometry null, so it stays null when the source part
        /// has none.
        /// </summary>
        public PartCad3D(PartCad3D clone)
            : base(clone)
        {
            // clone the geometry
            if (clone.Geometry != null)
                this.geometry = (Cad3D)clone.Geometry.Clone();

        }
        #endregion

        #region ICloneable
        public override object Clone()
        {
            return new PartCad3D(this);
        }
        #endregion
    }
}
