/*
 * Describes a box primitive by width, depth and height relative to a location point, and derives
 * its two bounding corners from those values: the box is centred on the location in X and Y and
 * rises from it in Z.
 */
using Jalvavel.Cad.Geometry;

namespace Jalvavel.Cad.Graphics.Modeling
{
    public partial class BoxSolid : PrimitiveSolid
    {
        #region private fields

        private double boxWidth;

        private double boxDepth;

        private double boxHeight;

        #endregion

        #region public properties

        public double Width
        {
            get => boxWidth;

            set
            {
                boxWidth = value;
            }
        }

        public double Depth
        {
            get => boxDepth;

            set
            {
                boxDepth = value;
            }
        }

        public double Height
        {
            get => boxHeight;

            set
            {
                boxHeight = value;
            }
        }

        public override PrimitiveType Primitive
        {
            get
            {
                return PrimitiveType.Box;
            }
        }

        /// <summary>
        /// Example: width 4, depth 2 and height 3 at location (1, 1, 0) give Min (-1, 0, 0) and Max
        /// (3, 2, 3). The sizes are not checked for sign, so a negative width puts Min.X above
        /// Max.X.
        /// </summary>
        public override Point3D Min
        {
            get
            {
                return new Point3D(-boxWidth / 2 + location.X, -boxDepth / 2 + location.Y, location.Z);
            }
        }

        public override Point3D Max
        {
            get
            {
                return new Point3D(boxWidth / 2 + location.X, boxDepth / 2 + location.Y, boxHeight + location.Z);
            }
        }

        #endregion

        #region constructors

        /// <summary>
        /// A null location falls back to a default-constructed Point3D; a given location is stored
        /// by reference, not copied.
        /// </summary>
        public BoxSolid(double width, double depth, double height, Point3D location = null) : this()
        {
            boxWidth = width;

            boxDepth = depth;

            boxHeight = height;

            this.location = new Point3D();

            if (location != null)
            {
                this.location = location;
            }
        }

        #endregion

        #region public virtual properties
        public override object Clone()
        {
            return new BoxSolid(this);
        }

        #endregion

    }

}
