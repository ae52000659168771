/*
 * Holds the dimensions of a T-shaped parameterized profile as plain doubles, serialized by
 * XmlSerializer under the Cad.Ifc2x3 namespace. The default constructor only tags the object with
 * its CAD geometry type, so every dimension stays at 0.0, and no setter validates its value. Clone
 * builds the copy through the copy constructor, which copies all ten fields after the base copy
 * constructor runs.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class TShapeProfileDef : ParameterizedProfileDef
    {
        private double flangeWidth;
        private double depth;
        private double webThickness;
        private double flangeThickness;
        private double filletRadius;
        private double flangeEdgeRadius;
        private double webEdgeRadius;
        private double flangeSlope;
        private double webSlope;
        /// <summary>
        /// Exposed as CentreOfGravityInY, so XmlSerializer writes that property name, not this
        /// field name.
        /// </summary>
        private double centreOfGravity;

        public double FlangeWidth
        {
            get => flangeWidth;
            set => flangeWidth = value;
        }

        public double Depth
        {
            get => depth;
            set => depth = value;
        }

        public double WebThickness
        {
            get => webThickness;
            set => webThickness = value;
        }

        public double FlangeThickness
        {
            get => flangeThickness;
            set => flangeThickness = value;
        }

        public double FilletRadius
        {
            get => filletRadius;
            set => filletRadius = value;
        }

        public double FlangeEdgeRadius
        {
            get => flangeEdgeRadius;
            set => flangeEdgeRadius = value;
        }

        public double WebEdgeRadius
        {
            get => webEdgeRadius;
            set => webEdgeRadius = value;
        }

        public double FlangeSlope
        {
            get => flangeSlope;
            set => flangeSlope = value;
        }

        public double WebSlope
        {
            get => webSlope;
            set => webSlope = value;
        }

        public double CentreOfGravityInY
        {
            get => centreOfGravity;
            set => centreOfGravity = value;
        }

        public TShapeProfileDef()
        {
            cadType = CadGeometryType.IfcTShapeProfileDef;
        }

        /// <summary>
        /// Doubles copy by value, so the copy shares nothing with the source here; a field added to
        /// this class must also be copied in this list, or clones will carry 0.0 for it.
        /// </summary>
        public TShapeProfileDef(TShapeProfileDef clone) : base(clone)
        {
            this.flangeWidth = clone.flangeWidth;
            this.depth = clone.depth;
            this.webThickness = clone.webThickness;
            this.flangeThickness = clone.flangeThickness;
            this.filletRadius = clone.filletRadius;
            this.flangeEdgeRadius = clone.flangeEdgeRadius;
            this.webEdgeRadius = clone.webEdgeRadius;
            this.flangeSlope = clone.flangeSlope;
            this.webSlope = clone.webSlope;
            this.centreOfGravity = clone.centreOfGravity;
        }

        public override object Clone()
        {
            return new TShapeProfileDef(this);
        }
    }
}
