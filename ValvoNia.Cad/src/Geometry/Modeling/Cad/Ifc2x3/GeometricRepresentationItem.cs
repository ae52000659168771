/*
 * The common XML-serializable parent for geometric items such as points, directions, vectors,
 * curves, surfaces, placements, solids and boolean results. It adds no data and sets its own tag
 * on parameterless creation. Copying is handed to RepresentationItem.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    /// Each XmlInclude registers one derived type with XmlSerializer, so a member declared as
    /// GeometricRepresentationItem can hold any of them and round-trip with its concrete type. A
    /// derived type that is not registered is rejected by the serializer when it appears through
    /// such a base-typed member.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BooleanResult))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CsgPrimitive3D))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Direction))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Point))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(HalfSpaceSolid))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Placement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(SolidModel))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Surface))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Curve))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Vector))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CompositeCurveSegment))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(BoundingBox))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(CartesianTransformationOperator))]

    public class GeometricRepresentationItem : RepresentationItem
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public GeometricRepresentationItem()
        {
            cadType = CadGeometryType.IfcGeometricRepresentationItem;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public GeometricRepresentationItem(GeometricRepresentationItem clone)
            : base(clone)
        {
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new GeometricRepresentationItem(this);
        }

        #endregion
    }
}
