/*
 * Wraps a Point3D together with a radius and a DstvChamferPoint. DstvScribing keeps lists of these
 * and passes them to DstvHelper.GetPath.
 */
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using ValvoNia.Cad.Cam3D;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;


namespace ValvoNia.Cad.Dstv.Graphics
{
    internal class DstvPoint
    {
        #region Private fields

        private DstvChamferPoint chamfer;

        private double radius;

        private Point3D point;

        #endregion

        #region Public properties

        public Point3D Point
        {
            get { return point; }
            set { point = value; }
        }

        public double Radius
        {
            get { return radius; }
            set { radius = value; }
        }
        
        public DstvChamferPoint Chamfer
        {
            get { return chamfer; }
            set { chamfer = value; }
        }
        
        /// <summary>
        /// X, Y and Z return 0.0 when Point has been set to null, so callers can read coordinates
        /// without checking for null.
        /// </summary>
        public double X
        {
            get { return point == null ? 0.0 : point.X; }
        }

        public double Y
        {
            get { return point == null ? 0.0 : point.Y; }
        }

        public double Z
        {
            get { return point == null ? 0.0 : point.Z; }
        }

        #endregion

        #region Constructors

        /// <summary>
        /// Every other constructor chains here first. Point therefore starts at Point3D.Origin,
        /// Radius at 0 and Chamfer at null until an overload replaces them.
        /// </summary>
        internal DstvPoint()
        {
            this.point = Point3D.Origin;
        }

        internal DstvPoint(Point3D point)
            : this()
        {
            this.point = point;
        }

        internal DstvPoint(Point3D point, double radius)
            : this(point)
        {
            this.radius = radius;
        }

        internal DstvPoint(Point3D point, double radius, DstvChamferPoint chamfer)
            : this(point, radius)
        {
            this.chamfer = chamfer;
        }

        #endregion
    }
}
