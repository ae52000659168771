/*
 * Base loop type for face bounds that adds no data and is the XML parent of the edge, poly and
 * vertex loop types. FaceBound creates a Loop by default and copies it through the virtual Clone.
 * Here, Clone returns a plain Loop built by a copy constructor that only calls the base.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(EdgeLoop))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(PolyLoop))]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(VertexLoop))]
    public class Loop : TopologicalRepresentationItem
    {
        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public Loop()
        {
            cadType = CadGeometryType.IfcLoop;
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public Loop(Loop clone) : base( clone )
        {
           
        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new Loop(this);
        }

        #endregion
    }
}
