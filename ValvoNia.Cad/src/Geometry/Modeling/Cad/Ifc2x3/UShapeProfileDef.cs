/*
 * Holds the dimensions of a U-shaped parameterized profile as plain doubles, serialized by
 * XmlSerializer in the Cad.Ifc2x3 namespace. The default constructor sets only the CAD geometry
 * type, so every dimension starts at 0.0, and the setters accept any value. Clone returns a new
 * object made by the copy constructor, which copies all eight fields by value after the base copy
 * constructor runs.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class UShapeProfileDef : ParameterizedProfileDef
    {
        private double depth;
        private double flangeWidth;
        private double webThickness;
        private double flangeThickness;
        private double filletRadius;
        private double edgeRadius;
        private double flangeSlope;
        /// <summary>
        /// Serialized under the property name CentreOfGravityInX, unlike the Y-named counterpart on
        /// the T-shaped profile.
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

        public double EdgeRadius
        {
            get => edgeRadius;
            set => edgeRadius = value;
        }

        public double FlangeSlope
        {
            get => flangeSlope;
            set => flangeSlope = value;
        }

        public double CentreOfGravityInX
        {
            get => centreOfGravity;
            set => centreOfGravity = value;
        }

        public UShapeProfileDef()
        {
            cadType = CadGeometryType.IfcUShapeProfileDef;
        }

        /// <summary>
        /// Every field declared here must appear in this list; one left out would read 0.0 in each
        /// clone.
        /// </summary>
        public UShapeProfileDef(UShapeProfileDef clone) : base(clone)
        {
            this.flangeWidth = clone.flangeWidth;
            this.depth = clone.depth;
            this.webThickness = clone.webThickness;
            this.flangeThickness = clone.flangeThickness;
            this.filletRadius = clone.filletRadius;
            this.edgeRadius = clone.edgeRadius;
            this.flangeSlope = clone.flangeSlope;
            this.centreOfGravity = clone.centreOfGravity;
        }

        public override object Clone()
        {
            return new UShapeProfileDef(this);
        }
    }
}
