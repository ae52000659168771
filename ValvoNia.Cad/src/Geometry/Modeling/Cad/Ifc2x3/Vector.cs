/*
 * Represents a vector as a direction plus a magnitude; Clone copies the magnitude by value and the
 * direction through its own Clone.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Vector : GeometricRepresentationItem
    {
        private Direction orientation;
        private double magnitude;

        public Direction Orientation
        {
            get => orientation;
            set => orientation = value;
        }

        public double Magnitude
        {
            get => magnitude;
            set => magnitude = value;
        }

        public Vector()
        {
            cadType = CadGeometryType.IfcVector;
            orientation = new Direction();
            magnitude = 0.0;
        }

        /// <summary>
        /// This constructor does not chain to the default one, so a source with a null Orientation
        /// yields a copy whose Orientation is also null, not a new Direction.
        /// </summary>
        public Vector(Vector clone) : base(clone)
        {
            this.magnitude = clone.Magnitude;
            if (clone.Orientation != null)
                this.Orientation = (Direction) (clone.Orientation.Clone());
        }

        public override object Clone()
        {
            return new Vector(this);
        }
    }
}
