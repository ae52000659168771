/*
 * A placement that adds one optional Direction, the axis. A new instance starts with no axis, and
 * a copy clones the axis when the source has one.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Axis1Placement : Placement
    {
        private Direction axis;

        public Direction Axis
        {
            get { return axis; }
            set { axis = value; }
        }

        public Axis1Placement() : base()
        {
            cadType = CadGeometryType.IfcAxis1Placement;
            // Null here means the axis is left unset. Code that reads Axis must handle null.
            axis = null;
        }

        public Axis1Placement(Axis1Placement clone) : base(clone)
        {
            // The direction is cloned so the two placements never share one Direction object.
            if (clone.Axis != null) { axis = (Direction)clone.Axis.Clone(); }
        }

        public override object Clone()
        {
            return new Axis1Placement(this);
        }
    }
}
