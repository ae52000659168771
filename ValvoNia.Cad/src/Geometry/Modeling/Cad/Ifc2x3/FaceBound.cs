/*
 * Pairs a loop with an orientation flag as one boundary of a face. New instances start with
 * orientation true and an empty Loop. The copy constructor copies the flag and deep-clones the
 * loop, so Clone returns a bound that shares no Loop with its source.
 */
using System;

using ValvoNia.Cad.Geometry.Modeling.Cad.Ifc;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    /// The include lets XmlSerializer handle FaceOuterBound instances wherever a FaceBound is
    /// declared, for example as entries in Face.Bounds.
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    [System.Xml.Serialization.XmlIncludeAttribute(typeof(FaceOuterBound))]
    public class FaceBound : TopologicalRepresentationItem
    {

        private Loop bound;
        private Boolean orientation;

        public Loop Bound
        {
            get { return this.bound; }
            set { this.bound = value; }
        }

        public Boolean Orientation
        {
            get { return this.orientation; }
            set { this.orientation = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public FaceBound()
        {
            cadType = CadGeometryType.IfcFaceBound;
            this.orientation = true;
            this.bound = new Loop();
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public FaceBound(FaceBound clone)
            : base(clone)
        {

            this.orientation = clone.Orientation;
            // A null source loop leaves the copy's loop null. Otherwise the virtual Loop.Clone
            // keeps the loop's runtime type.
            if (clone.Bound != null)
            {
                this.bound = (Loop)clone.Bound.Clone();
            }

        }

        #endregion
        #region ICloneable Members

        public override object Clone()
        {
            return new FaceBound(this);
        }

        #endregion
    }
}
