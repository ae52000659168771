/*
 * A box primitive given by three edge lengths. A new block has lengths of 0, and a copy takes over
 * the three values.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class Block : CsgPrimitive3D
    {
        private double _xLength;

        private double _yLength;

        private double _zLength;

        public double XLength
        {
            get { return _xLength; }
            set { _xLength = value; }
        }

        public double YLength
        {
            get { return _yLength; }
            set { _yLength = value; }
        }

        public double ZLength
        {
            get { return _zLength; }
            set { _zLength = value; }
        }

        public Block() : base()
        {
            cadType = CadGeometryType.IfcBlock;
            // These zeros match the default value of double, so a new block has no extent until
            // all three lengths are set.
            XLength = 0;
            YLength = 0;
            ZLength = 0;
        }

        public Block(Block clone) : base(clone)
        {
            // Plain double values, so a copy needs no cloning and the two blocks stay independent.
            XLength = clone.XLength;
            YLength = clone.YLength;
            ZLength = clone.ZLength;
        }

        public override object Clone()
        {
            return new Block(this);
        }
    }
}
