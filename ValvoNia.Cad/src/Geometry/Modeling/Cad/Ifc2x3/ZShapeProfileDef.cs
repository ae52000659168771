/*
 * Holds six plain-double dimensions of a Z-shaped parameterized profile for XmlSerializer in the
 * Cad.Ifc2x3 namespace. A new instance carries only its geometry type tag with every dimension at
 * 0.0, and nothing checks the values assigned. Clone relies on the copy constructor, which runs
 * the base copy constructor and then copies each field by value.
 */
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [XmlRoot(Namespace = "Cad.Ifc2x3")]
    public class ZShapeProfileDef : ParameterizedProfileDef
    {
        private double depth;
        private double flangeWidth;
        private double webThickness;
        private double flangeThickness;
        private double filletRadius;
        private double edgeRadius;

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

        public ZShapeProfileDef()
        {
            cadType = CadGeometryType.IfcZShapeProfileDef;
        }

        /// <summary>
        /// Unlike the T- and U-shaped profiles, this one has no slope or centre of gravity fields,
        /// so only these six are copied; a new field must be added here too.
        /// </summary>
        public ZShapeProfileDef(ZShapeProfileDef clone) : base(clone)
        {
            this.flangeWidth = clone.flangeWidth;
            this.depth = clone.depth;
            this.webThickness = clone.webThickness;
            this.flangeThickness = clone.flangeThickness;
            this.filletRadius = clone.filletRadius;
            this.edgeRadius = clone.edgeRadius;
        }

        public override object Clone()
        {
            return new ZShapeProfileDef(this);
        }
    }
}
