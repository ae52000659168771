/*
 * Three placement classes. Axis2Placement carries no data of its own and is the base,
 * Axis2Placement2D adds a reference direction, and Axis2Placement3D adds both an axis and a
 * reference direction. The XmlInclude attributes let the serializer write either subtype wherever
 * an Axis2Placement is expected. Each copy constructor chains through base(clone), so copying a 3D
 * placement runs the Axis2Placement and Placement copy constructors in turn.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Axis2Placement2D))]
    [XmlInclude(typeof(ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3.Axis2Placement3D))]
    public class Axis2Placement : Placement
    {
        public Axis2Placement() : base()
        {
            cadType = CadGeometryType.IfcAxis2Placement;
        }

        public Axis2Placement(Axis2Placement clone) : base(clone)
        {
        }

        /// <summary>
        /// Each subtype overrides Clone with its own copy constructor. Cloning through an
        /// Axis2Placement reference therefore keeps the 2D or 3D type.
        /// </summary>
        public override object Clone()
        {
            return new Axis2Placement(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Axis2Placement2D : Axis2Placement
    {
        private Direction refDirection;

        public Direction RefDirection
        {
            get { return refDirection; }
            set { refDirection = value; }
        }

        public Axis2Placement2D() : base()
        {
            cadType = CadGeometryType.IfcAxis2Placement2D;
            // Null means the reference direction is unset.
            refDirection = null;
        }

        public Axis2Placement2D(Axis2Placement2D clone) : base(clone)
        {
            // A null source direction leaves the copy's direction null. A set one is deep-copied.
            if (clone.RefDirection != null) { refDirection = (Direction)clone.RefDirection.Clone(); }
        }

        public override object Clone()
        {
            return new Axis2Placement2D(this);
        }
    }

    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Axis2Placement3D : Axis2Placement
    {
        private Direction axis;

        private Direction refDirection;

        public Direction Axis
        {
            get { return axis; }
            set { axis = value; }
        }

        public Direction RefDirection
        {
            get { return refDirection; }
            set { refDirection = value; }
        }

        public Axis2Placement3D() : base()
        {
            cadType = CadGeometryType.IfcAxis2Placement3D;
            // Both directions start unset, and either one may be null later.
            axis = null;
            refDirection = null;
        }

        public Axis2Placement3D(Axis2Placement3D clone) : base(clone)
        {
            // The two checks are independent, so a source with only a reference direction gives a
            // copy with a null axis and a cloned reference direction.
            if (clone.Axis != null) { axis = (Direction)clone.Axis.Clone(); }
            if (clone.RefDirection != null) { refDirection = (Direction)clone.RefDirection.Clone(); }
        }

        public override object Clone()
        {
            return new Axis2Placement3D(this);
        }
    }
}
