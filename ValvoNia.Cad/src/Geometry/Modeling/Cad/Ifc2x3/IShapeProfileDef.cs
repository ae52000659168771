/*
 * Holds the five dimensions of an I-shaped section on top of the parameterized profile base:
 * overall width, overall depth, web thickness, flange thickness and fillet radius. It also serves
 * as the XML parent of the asymmetric variant. All five dimensions start at 0.0. The copy
 * constructor copies each by value, so Clone returns an independent profile.
 */
using System;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(AsymmetricIShapeProfileDef))]

    public class IShapeProfileDef : ParameterizedProfileDef
    {
        private Double overallWidth;
        private Double overallDepth;
        private Double webThickness;
        private Double flangeThickness;
        private Double filletRadius;

        public Double OverallWidth
        {
            get { return this.overallWidth; }
            set { this.overallWidth = value; }
        }

        public Double OverallDepth
        {
            get { return this.overallDepth; }
            set { this.overallDepth = value; }
        }

        public Double WebThickness
        {
            get { return this.webThickness; }
            set { this.webThickness = value; }
        }

        public Double FlangeThickness
        {
            get { return this.flangeThickness; }
            set { this.flangeThickness = value; }
        }

        public Double FilletRadius
        {
            get { return this.filletRadius; }
            set { this.filletRadius = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public IShapeProfileDef()
        {
            // The five dimensions are not set here and stay at 0.0 until assigned. This also holds
            // after XML deserialization when an element is absent from the input.
            cadType = CadGeometryType.IfcIShapeProfileDef;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public IShapeProfileDef(IShapeProfileDef clone)
            : base(clone)
        {

            // The copy order differs from the declaration order, but each field is a double set
            // from its matching property, so the order has no effect.
            this.overallWidth = clone.OverallWidth;
            this.overallDepth = clone.OverallDepth;
            this.flangeThickness = clone.FlangeThickness;
            this.webThickness = clone.WebThickness;
            this.filletRadius = clone.FilletRadius;

        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new IShapeProfileDef(this);
        }

        #endregion
    }
}
