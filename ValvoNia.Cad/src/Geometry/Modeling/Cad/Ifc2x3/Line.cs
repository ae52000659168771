using System;
using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
    /// <summary>
    /// Base on Ifc2x3..
    /// </summary>
    [System.Xml.Serialization.XmlRootAttribute(Namespace = "Cad.Ifc2x3")]
    public class Line : Curve
    {
        /// <summary>
        /// Origin and direction are both created in the default constructor, so they are non-null
        /// unless set to null later.
        /// </summary>
        private CartesianPoint pnt;
        private Vector dir;

        /// <summary>
        ///  The position of the origin of the line. 
        /// </summary>
        public CartesianPoint Pnt
        {
            get { return this.pnt; }
            set { this.pnt = value; }
        }

        /// <summary>
        /// The direction (vector) of the line. 
        /// </summary>
        public Vector Dir
        {
            get { return this.dir; }
            set { this.dir = value; }
        }

        #region Specific Constructors...

        /// <summary>
        /// for xml serialize
        /// </summary>
        public Line()
        {
            cadType = CadGeometryType.IfcLine;
            this.pnt = new CartesianPoint();
            this.dir = new Vector();
        }
        /// <summary>
        /// copy constructor.
        /// </summary>
        /// <param name="clone">the object to copy</param>
        public Line( Line clone)
            : base( clone )
        {

            // Each part is cloned only when present, so a null origin or direction stays null in
            // the copy.
            if (clone.Pnt != null)
            {
                this.pnt = (CartesianPoint)clone.Pnt.Clone();
            }
            if (clone.Dir != null)
            {
                this.dir = (Vector)clone.Dir.Clone();
            }
        }

        #endregion
        #region ICloneable Members

        /// <summary>
        /// Returns a Line so that callers holding a Curve still get the right type.
        /// </summary>
        public override object Clone()
        {
            return new Line(this);
        }

        #endregion



    }
}
