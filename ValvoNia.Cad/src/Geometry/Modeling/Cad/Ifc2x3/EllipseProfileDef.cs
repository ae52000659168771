/*
 * Holds the two semi-axis lengths of an elliptical profile on top of the parameterized profile
 * base. The parameterless constructor exists for XML serialization and tags the instance as
 * IfcEllipseProfileDef. The copy constructor is what Clone uses to build an independent copy.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    public class EllipseProfileDef : ParameterizedProfileDef
    {
        private Double semiAxis1;
        private Double semiAxis2;

        public Double SemiAxis1
        {
            get { return this.semiAxis1; }
            set { this.semiAxis1 = value; }
        }

        public Double SemiAxis2
        {
            get { return this.semiAxis2; }
            set { this.semiAxis2 = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public EllipseProfileDef()
        {
            // Both semi-axes are not set here, so they stay at 0.0 until a setter assigns them or
            // deserialization fills them in.
            cadType = CadGeometryType.IfcEllipseProfileDef;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public EllipseProfileDef(EllipseProfileDef clone)
            : base(clone)
        {
            // Both values are doubles copied by value, so later changes to the source profile
            // never reach the copy.
            this.semiAxis1 = clone.SemiAxis1;
            this.semiAxis2 = clone.SemiAxis2;

        }

        #endregion

        #region ICloneable Members

        public override object Clone()
        {
            return new EllipseProfileDef(this);
        }

        #endregion
    }
}
