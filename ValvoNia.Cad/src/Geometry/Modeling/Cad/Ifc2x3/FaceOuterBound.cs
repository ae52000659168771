/*
 * Marks a face bound as the outer one and adds no fields of its own. The copy constructor relies
 * entirely on FaceBound to copy the orientation and the loop.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    public class FaceOuterBound : FaceBound
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FaceOuterBound()
        {
            // FaceBound's constructor has already run, setting orientation to true and creating a
            // new Loop. Only the type tag changes here, from IfcFaceBound to IfcFaceOuterBound.
            cadType = CadGeometryType.IfcFaceOuterBound;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FaceOuterBound(FaceOuterBound clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FaceOuterBound(this);
        }

        #endregion
    }
}
