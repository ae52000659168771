/*
 * Abstract base for CAD-derived 3D geometry. The parameterless constructor marks an instance as
 * Geometry3DType.Cad, with Unknown source and Unknown CAD kind. The copy constructor lets
 * Geometry3D copy the type and guid, then copies both CAD values.
 */
using System;
using System.Xml.Serialization;
using ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Geometry.Modeling
{
    [XmlInclude(typeof(Cad.Ifc2x3.IfcCad3D))]
    public abstract class Cad3D : Geometry3D
    {
        #region Fields
        protected CadSource source;
        protected CadGeometryType cadType;
        #endregion

        #region Properties
        [XmlAttribute("source")]
        public CadSource Source
        {
            get { return source; }
            // The empty setter is there because XmlSerializer only writes read/write properties;
            // when reading, the attribute value is dropped and the field keeps its constructor
            // value.
            set { }
        }
        [XmlAttribute("cadType")]
        public CadGeometryType CadType
        {
            get { return cadType; }
            set { }
        }
        #endregion

        #region Constructors
        public Cad3D()
        {
            this.type = Geometry3DType.Cad;
            this.source = CadSource.Unknown;
            this.cadType = CadGeometryType.Unknown;
        }
        public Cad3D(Cad3D clone)
            : base((Geometry3D)clone)
        {
            this.source = clone.Source;
            this.cadType = clone.CadType;
        }
        #endregion

        #region ICloneable
        public override object Clone()
        {
            return base.Clone();
        }
        #endregion
    }
}
