/*
 * Holds surface data as a degree and a knot list for each of two directions, u and v, with a
 * two-dimensional grid of Point4D control points and optional metadata. The main constructor
 * stores the given lists and array as they are. The copy constructor builds new knot lists and a
 * new control-point array, but that array holds the same Point4D objects. IsValid checks only that
 * the data is present and that both degrees are positive. Both equality entry points call a
 * precision overload with 1e-6, and the hash uses only the degrees.
 */
using Jalvavel.Cad.Geometry.Transformations;
namespace Jalvavel.Cad.Geometry.Surfaces
{
    public partial class NurbsSurface : ISurface, ICloneable, IEquatable<NurbsSurface>
    {
        private int uDegree;
        private int vDegree;
        private List<double> uKnotVector;
        private List<double> vKnotVector;
        /// <summary>
        /// This grid of control points is read by IsValid, which needs both dimensions non-empty
        /// and entry [0,0] non-null.
        /// </summary>
        private Point4D[,] ctrlPts;
        private Jalvavel.Cad.Lib.Metadata.Metadata metadata;
        public int UDegree
        {
            get
            {
                return uDegree;
            }
            set
            {
                uDegree = value;
            }
        }
        public int VDegree
        {
            get
            {
                return vDegree;
            }
            set
            {
                vDegree = value;
            }
        }
        /// <summary>
        /// The getter returns the stored list itself, so callers can change the knots in place.
        /// </summary>
        public List<double> UKnotVectors
        {
            get
            {
                return uKnotVector;
            }
            set
            {
                uKnotVector = value;
            }
        }
        public List<double> VKnotVectors
        {
            get
            {
                return vKnotVector;
            }
            set
            {
                vKnotVector = value;
            }
        }
        public Point4D[,] ControlPoints
        {
            get
            {
                return ctrlPts;
            }
            set
            {
                ctrlPts = value;
            }
        }

        /// <summary>
        /// The arguments are stored without copying, so later edits to these lists or this array by
        /// the caller change this surface. Nothing is checked here; invalid data shows only through
        /// IsValid.
        /// </summary>
        public NurbsSurface(int uDegree, List<double> uKnotVector, int vDegree, List<double> vKnotVector, Point4D[,] ctrlPoints) :
            this()
        {
            this.uDegree = uDegree;
            this.vDegree = vDegree;
            this.uKnotVector = uKnotVector;
            this.vKnotVector = vKnotVector;
            this.ctrlPts = ctrlPoints;
        }

        public NurbsSurface(NurbsSurface surf)
            : this()
        {
            if (surf is not null)
            {
                this.uDegree = surf.UDegree;
                this.vDegree = surf.VDegree;
                // Knot lists are copied value by value, so the copy and the source can be edited
                // separately; a null list stays null.
                if (surf.UKnotVectors is not null)
                {
                    this.uKnotVector = new List<double>();
                    foreach (double v in surf.UKnotVectors)
                        uKnotVector.Add(v);
                }
                if (surf.VKnotVectors is not null)
                {
                    this.vKnotVector = new List<double>();
                    foreach (double v in surf.VKnotVectors)
                        vKnotVector.Add(v);
                }
                if (surf.ControlPoints is not null)
                    ctrlPts = (Point4D[,])surf.ControlPoints.Clone();
                if (surf.Metadata is not null)
                    metadata = (Jalvavel.Cad.Lib.Metadata.Metadata)surf.Metadata.Clone();
            }
        }
        public static bool operator ==(NurbsSurface left, NurbsSurface right)
        {
            if (Object.ReferenceEquals(left, null))
            {
                return (Object.ReferenceEquals(right, null)) ? true : false;
            }
            if (Object.ReferenceEquals(right, null))
            {
                return false;
            }
            return left.Equals(right);
        }
        public static bool operator !=(NurbsSurface left, NurbsSurface right)
        {
            return !(left == right);
        }
        public override bool Equals(object? other)
        {
            if (other is null)
                return false;
            if (other is not NurbsSurface)
                return false;
            return Equals(other as NurbsSurface, 1e-6);
        }
        public override int GetHashCode()
        {
            // Only the exact-valued degrees are hashed, since the rest is compared within a tolerance.
            return (uDegree, vDegree).GetHashCode();
        }
        public override string ToString()
        {
            return "uDegree: " + UDegree.ToString() + " vDegree:" + VDegree.ToString();
        }
        public Jalvavel.Cad.Lib.Enums.Geometry.SurfaceType SurfaceType
        {
            get { return Lib.Enums.Geometry.SurfaceType.Nurbs; }
        }
        public bool IsValid
        {
            get
            {
                // Both knot lists must be non-null and non-empty, and the grid non-null, before
                // its size is read.
                if(this.uKnotVector is not null && uKnotVector.Count > 0 && this.vKnotVector is not null && this.vKnotVector.Count > 0 && this.ctrlPts is not null)
                {
                    if (ctrlPts.GetLength(0) <= 0)
                        return false;
                    if (ctrlPts.GetLength(1) <= 0)
                        return false;
                    // Only the first control point is tested for null; e.g. a 4×4 grid with [0,0]
                    // set and degrees 3 and 3 returns true.
                    Point4D pt = ctrlPts[0, 0];
                    if (pt is not null)
                    {
                        // Degrees must be at least 1 in both directions, so degree 0 fails even
                        // when all data is present.
                        if (uDegree <= 0 || vDegree <= 0)
                            return false;
                        return true;
                    }
                }
                return false;
            }
        }
        public Jalvavel.Cad.Lib.Metadata.Metadata Metadata
        {
            get
            {
                return metadata;
            }
            set
            {
                metadata = value;
            }
        }
        public object Clone()
        {
            return new NurbsSurface(this);
        }

        public bool Equals(NurbsSurface? other)
        {
            return Equals(other, 1e-6);
        }
    }
}
