using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2024.Geometry3d
{
    /// <summary>
    /// Wraps a host coordinate system made of an origin and two axes.
    /// </summary>
    [Serializable]
    public class TCoordinateSystem : QuavoRio.Api.Geometry3d.TCoordinateSystem
    {
        public override IVector AxisX
        {
            get
            {
                if (obj == default)
                    return null;
                // A new vector wrapper is returned; changing it changes the system only after
                // assigning it back through the setter.
                return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public override IVector AxisY
        {
            get
            {
                if (obj == default)
                    return null;
                return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj;
            }
        }

        public override IPoint Origin
        {
            get
            {
                if (obj == default)
                    return null;
                return new TPoint(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public TCoordinateSystem() { obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem(); }

        public TCoordinateSystem(IPoint Origin, IVector AxisX, IVector AxisY)
        {
            // All three arguments must wrap host geometry types, or the casts throw.
            obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem((global::Tekla.Structures.Geometry3d.Point)Origin.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisX.Obj, (global::Tekla.Structures.Geometry3d.Vector)AxisY.Obj);
        }

        public TCoordinateSystem(object obj) : base(obj)
        {
        }
    }

    /// <summary>
    /// Line segment is a portion of a line which is represented by two boundary Points
    /// </summary>
    [Serializable]
    public class TLineSegment : QuavoRio.Api.Geometry3d.TLineSegment
    {
        /// <summary>
        /// Get or sets the start point of this segment.
        /// </summary>
        public override IPoint Point1
        {
            get
            {
                if (obj == default)
                    return null;
                // Wraps the endpoint in this version's TPoint, which reads its coordinates.
                return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1 = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        /// <summary>
        /// Get or sets end point of this segment.
        /// </summary>
        public override IPoint Point2
        {
            get
            {
                if (obj == default)
                    return null;
                return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2);
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2 = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        /// <summary>
        /// Initializes a new LineSegment
        /// </summary>
        public TLineSegment()
        {
            obj = new global::Tekla.Structures.Geometry3d.LineSegment();
        }

        /// <summary>
        /// Initializes a new TLineSegment to a given two points
        /// </summary>
        /// <param name="Point1">The start point of the line</param>
        /// <param name="Point2">The end point of the line</param>
        public TLineSegment(IPoint Point1, IPoint Point2)
        {
            obj = new global::Tekla.Structures.Geometry3d.LineSegment((global::Tekla.Structures.Geometry3d.Point)Point1.Obj,
                (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        public TLineSegment(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Compares the line with another object. Returns false if
        /// the other object is not a line or model comparison fails.
        /// </summary>
        /// <param name="o">Object to compare to</param>
        /// <returns>True if equal</returns>
        public override bool Equals(object o)
        {
            // Another TLineSegment wrapper is unwrapped so the host compares the segments.
            TLineSegment other = o as TLineSegment;
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Equals(other != null ? other.obj : o);
        }

        /// <summary>
        /// Get the directional vector of this line.
        /// </summary>
        /// <returns> A vector representing the line's direction.</returns>
        public override IVector GetDirectionVector()
        {
            return new TVector(((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetDirectionVector());
        }

        /// <summary>
        /// Returns the hash code for this instance.
        /// </summary>
        /// <returns></returns>
        public override int GetHashCode()
        {
            // Follows the host hash so it stays consistent with Equals above.
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetHashCode();
        }

        /// <summary>
        /// Returns the length of this line.
        /// </summary>
        /// <returns></returns>
        public override double Length()
        {
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Length();
        }
    }

    /// <summary>
    /// Wraps a host transformation matrix indexed by row and column.
    /// </summary>
    [Serializable]
    public class TMatrix : QuavoRio.Api.Geometry3d.TMatrix
    {
        public override double this[int row, int column]
        {
            get
            {
                // An empty wrapper reads every entry as zero and ignores writes.
                if (obj == default)
                    return 0;
                return ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column];
            }
            set
            {
                if (obj != default)
                    ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column] = value;
            }
        }

        public TMatrix()
        {
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }

        public TMatrix(IMatrix m)
        {
            // Copies the given matrix, so later changes to m do not affect this one.
            obj = new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj);
        }

        public TMatrix(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Returns a new transposed matrix and leaves this one unchanged, unlike Transpose below.
        /// </summary>
        public override IMatrix GetTranspose()
        {
            return new TMatrix(((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose());
        }

        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Matrix)obj).ToString();
        }

        public override IPoint Transform(IPoint p)
        {
            return new TPoint(((global::Tekla.Structures.Geometry3d.Matrix)obj).Transform((global::Tekla.Structures.Geometry3d.Point)p.Obj));
        }

        public override void Transpose()
        {
            ((global::Tekla.Structures.Geometry3d.Matrix)obj).Transpose();
        }
    }

    /// <summary>
    /// A factory type object to create <see cref="QuavoRio.Api.Geometry3d.IMatrix"/> objects.
    /// </summary>
    [Serializable]
    public class TMatrixFactory : QuavoRio.Api.Geometry3d.TMatrixFactory
    {
        public TMatrixFactory()
        {
            // The stored matrix is never used; every factory method calls the static host factory.
            obj = new global::Tekla.Structures.Geometry3d.Matrix();
        }

        public TMatrixFactory(object obj) : base(obj)
        {
        }

        /// <summary>
        /// Builds the matrix that maps points given in CoordSys1 into CoordSys2.
        /// </summary>
        public override IMatrix ByCoordinateSystems(ICoordinateSystem CoordSys1, ICoordinateSystem CoordSys2)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ByCoordinateSystems((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys1.Obj, (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys2.Obj));
        }

        /// <summary>
        /// Create a transformation matrix that converts local coordinates in the specified CoordSys to global.
        /// </summary>
        /// <param name="CoordSys"></param>
        /// <returns></returns>
        public override IMatrix FromCoordinateSystem(ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.FromCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }

        /// <summary>
        /// Create a transformation matrix to rotate coordinates around a given Axis by Angle radians.
        /// Origin remains unchanged.
        /// </summary>
        /// <param name="Angle"></param>
        /// <param name="Axis"></param>
        /// <returns></returns>
        public override IMatrix Rotate(double Angle, IVector Axis)
        {
            // Angle is in radians, so a quarter turn is about 1.5708, not 90.
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.Rotate(Angle, ( global::Tekla.Structures.Geometry3d.Vector)Axis.Obj));
        }

        /// <summary>
        /// Create a transformation matrix that converts global coordinates to local coordinates in the specified CoordSys.
        /// </summary>
        /// <param name="CoordSys"></param>
        /// <returns></returns>
        public override IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys)
        {
            return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ToCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
        }
    }
}
