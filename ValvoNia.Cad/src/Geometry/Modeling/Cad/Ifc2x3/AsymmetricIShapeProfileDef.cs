/*
 * An I-shape profile whose top flange can differ from the one described by IShapeProfileDef. It
 * adds a top flange width, thickness and fillet radius, plus a centre of gravity in Y. The default
 * constructor sets only the geometry type, so these four values start at 0 until assigned.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class AsymmetricIShapeProfileDef : IShapeProfileDef
    {
        private double _TopFlangeWidth;

        private double _TopFlangeThickness;

        private double _TopFlangeFilletRadius;

        private double _CentreOfGravityInY;

        public double TopFlangeWidth
        {
            get { return _TopFlangeWidth; }
            set { _TopFlangeWidth = value; }
        }

        public double TopFlangeThickness
        {
            get { return _TopFlangeThickness; }
            set { _TopFlangeThickness = value; }
        }

        public double TopFlangeFilletRadius
        {
            get { return _TopFlangeFilletRadius; }
            set { _TopFlangeFilletRadius = value; }
        }

        public double CentreOfGravityInY
        {
            get { return _CentreOfGravityInY; }
            set { _CentreOfGravityInY = value; }
        }


        public AsymmetricIShapeProfileDef() : base()
        {
            cadType = CadGeometryType.IfcAsymmetricIShapeProfileDef;
        }

        /// <summary>
        /// The body copies only the four values declared here. Every inherited dimension is left to
        /// the IShapeProfileDef copy constructor called through base(clone).
        /// </summary>
        public AsymmetricIShapeProfileDef(AsymmetricIShapeProfileDef clone) : base(clone)
        {
            TopFlangeWidth = clone.TopFlangeWidth;
            TopFlangeThickness = clone.TopFlangeThickness;
            TopFlangeFilletRadius = clone.TopFlangeFilletRadius;
            CentreOfGravityInY = clone.CentreOfGravityInY;
        }

        public override object Clone()
        {
            return new AsymmetricIShapeProfileDef(this);
        }
    }
}
