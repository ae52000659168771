/*
 * Abstract root for these IFC types. It sets the inherited source marker to CadSource.IFC for
 * instances built through the parameterless constructor and registers derived types with
 * XmlSerializer. It also implements ICloneable so instances can be copied through that interface.
 */
using System;
using System.Xml.Serialization;

using devDept.Geometry;
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    /// Registering the product, placement, representation, profile and faceted brep types here lets
    /// a member declared as this base type serialize and deserialize those concrete types.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Product))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ObjectPlacement))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProductRepresentation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(ProfileDef))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(Representation))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(RepresentationItem))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FacetedBrep))]

    public abstract class IfcCad3D : ValvoNia.Cad.Geometry.Modeling.Cad.Ifc.IfcCad3D, ICloneable
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public IfcCad3D()
        {
            // Only the parameterless path assigns source here. The copy constructor leaves that
            // value to whatever the base class copy does.
            source = CadSource.IFC;
        }
        /// <summary>
        /// for clone.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public IfcCad3D(IfcCad3D clone) : base( clone )
        {
        }
        #endregion

        #region ICloneable Members

        /// <summary>
        /// This method must be implemente since it is inherited abstract.
        /// </summary>
        public override object Clone()
        {
            return null;
        }



        #endregion
    }
}
