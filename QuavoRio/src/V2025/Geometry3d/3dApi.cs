/*
 * Wraps the vendor's 3D geometry types behind the project's API geometry interfaces: coordinate
 * systems, line segments, matrices, points and vectors. Each wrapper stores its vendor object in
 * the inherited obj field. Arguments are unwrapped by casting their Obj, and every vendor result
 * comes back in a new wrapper, so calling a getter twice gives two wrappers. Property accessors
 * tolerate a null obj by returning null or 0 and ignoring writes, while methods assume obj is set.
 * TVector derives from TPoint, so the point members also work on a wrapped vector.
 */
using System;

namespace QuavoRio.V2025.Geometry3d {
    using global::Tekla.Structures.Geometry3d;

    [Serializable]
    public class TCoordinateSystem : Api.Geometry3d.TCoordinateSystem {

        public override Api.Geometry3d.IVector AxisX {
            // The wrapper adds no copy of its own, and the setter stores value's vendor object
            // directly.
            get => obj == null ? null : new TVector(((CoordinateSystem) obj).AxisX);
            set { if ( obj != null ) ((CoordinateSystem) obj).AxisX = (Vector) value.Obj; }
        }

        public override Api.Geometry3d.IVector AxisY {
            get => obj == null ? null : new TVector(((CoordinateSystem) obj).AxisY);
            set { if ( obj != null ) ((CoordinateSystem) obj).AxisY = (Vector) value.Obj; }
        }

        public override Api.Geometry3d.IPoint Origin {
            get => obj == null ? null : new TPoint(((CoordinateSystem) obj).Origin);
            set { if ( obj != null ) ((CoordinateSystem) obj).Origin = (Point) value.Obj; }
        }

        public TCoordinateSystem() => obj = new CoordinateSystem();

        /// <summary>
        /// Origin, AxisX and AxisY must wrap a vendor Point, Vector and Vector; a null argument
        /// fails when its Obj is read.
        /// </summary>
        public TCoordinateSystem(Api.Geometry3d.IPoint Origin, Api.Geometry3d.IVector AxisX, Api.Geometry3d.IVector AxisY)
            => obj = new CoordinateSystem((Point) Origin.Obj, (Vector) AxisX.Obj, (Vector) AxisY.Obj);

        public TCoordinateSystem(object obj) : base(obj)
        { }
    }

    [Serializable]
    public class TLineSegment : Api.Geometry3d.TLineSegment {

        public override Api.Geometry3d.IPoint Point1 {
            // Returns this namespace's TPoint, as TCoordinateSystem does.
            get => obj == null ? null : new TPoint(((LineSegment) obj).Point1);
            set { if ( obj != null ) ((LineSegment) obj).Point1 = (Point) value.Obj; }
        }

        public override Api.Geometry3d.IPoint Point2 {
            get => obj == null ? null : new TPoint(((LineSegment) obj).Point2);
            set { if ( obj != null ) ((LineSegment) obj).Point2 = (Point) value.Obj; }
        }

        public TLineSegment() => obj = new LineSegment();

        public TLineSegment(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2)
            => obj = new LineSegment((Point) Point1.Obj, (Point) Point2.Obj);

        public TLineSegment(object obj) : base(obj)
        { }

        /// <summary>
        /// Compares the vendor segment with o, another wrapper by its wrapped segment.
        /// </summary>
        public override bool Equals(object o) => ((LineSegment) obj).Equals(o is TLineSegment ? ((TLineSegment) o).obj : o);

        /// <summary>
        /// Returns a new TVector over the vendor direction and, like the other methods here, needs
        /// obj set.
        /// </summary>
        public override Api.Geometry3d.IVector GetDirectionVector() => new TVector(((LineSegment) obj).GetDirectionVector());

        /// <summary>
        /// Hands off to the vendor segment, in step with Equals, which also compares vendor
        /// segments.
        /// </summary>
        public override int GetHashCode() => ((LineSegment) obj).GetHashCode();

        public override double Length() => ((LineSegment) obj).Length();
    }

    [Serializable]
    public class TMatrix : Api.Geometry3d.TMatrix {

        public override double this[int row, int column] {
            // A null obj reads as 0 for any row and column, and indexes out of range are left to
            // the vendor indexer.
            get => obj == null ? 0 : ((Matrix) obj)[row, column];
            set { if ( obj != null ) ((Matrix) obj)[row, column] = value; }
        }

        public TMatrix() => obj = new Matrix();

        /// <summary>
        /// Passes m's vendor matrix to the vendor Matrix constructor, giving this wrapper its own
        /// vendor object.
        /// </summary>
        public TMatrix(Api.Geometry3d.IMatrix m) => obj = new Matrix((Matrix) m.Obj);

        public TMatrix(object obj) : base(obj)
        { }

        /// <summary>
        /// GetTranspose returns a new wrapper over the vendor's result, while Transpose below
        /// returns nothing and works on the wrapped matrix itself.
        /// </summary>
        public override Api.Geometry3d.IMatrix GetTranspose() => new TMatrix(((Matrix) obj).GetTranspose());

        public override string ToString() => ((Matrix) obj).ToString();

        /// <summary>
        /// p must wrap a vendor Point; the transformed point comes back as a new TPoint.
        /// </summary>
        public override Api.Geometry3d.IPoint Transform(Api.Geometry3d.IPoint p) => new TPoint(((Matrix) obj).Transform((Point) p.Obj));

        public override void Transpose() => ((Matrix) obj).Transpose();
    }

    [Serializable]
    public class TMatrixFactory : Api.Geometry3d.TMatrixFactory {

        /// <summary>
        /// The vendor factory is reached only through static calls, so no method of this class
        /// reads the Matrix stored here.
        /// </summary>
        public TMatrixFactory() => obj = new Matrix();
        
        public TMatrixFactory(object obj) : base(obj)
        { }

        /// <summary>
        /// Both coordinate systems are unwrapped and passed to the vendor's static
        /// ByCoordinateSystems in the order given.
        /// </summary>
        public override Api.Geometry3d.IMatrix ByCoordinateSystems(Api.Geometry3d.ICoordinateSystem CoordSys1, Api.Geometry3d.ICoordinateSystem CoordSys2)
            => new TMatrix(MatrixFactory.ByCoordinateSystems((CoordinateSystem) CoordSys1.Obj, (CoordinateSystem) CoordSys2.Obj));

        public override Api.Geometry3d.IMatrix FromCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys)
            => new TMatrix(MatrixFactory.FromCoordinateSystem((CoordinateSystem) CoordSys.Obj));

        /// <summary>
        /// Angle is passed through unchanged, so it must be in the unit the vendor Rotate expects.
        /// </summary>
        public override Api.Geometry3d.IMatrix Rotate(double Angle, Api.Geometry3d.IVector Axis) => new TMatrix(MatrixFactory.Rotate(Angle, (Vector) Axis.Obj));

        public override Api.Geometry3d.IMatrix ToCoordinateSystem(Api.Geometry3d.ICoordinateSystem CoordSys) => new TMatrix(MatrixFactory.ToCoordinateSystem((CoordinateSystem) CoordSys.Obj));
    }

    [Serializable]
    public class TPoint : Api.Geometry3d.TPoint {
                
        public override double X {
            // A null obj reads as 0 on each axis and ignores writes.
            get => obj == null ? 0 : ((Point) obj).X;
            set { if ( obj != null ) ((Point) obj).X = value; }
        }
        
        public override double Y {
            get => obj == null ? 0 : ((Point) obj).Y;
            set { if ( obj != null ) ((Point) obj).Y = value; }
        }
        
        public override double Z {
            get => obj == null ? 0 : ((Point) obj).Z;
            set { if ( obj != null ) ((Point) obj).Z = value; }
        }

        public TPoint() => obj = new Point();

        public TPoint(Api.Geometry3d.IPoint Point) => obj = new Point((Point) Point.Obj);

        /// <summary>
        /// Passes no Z, leaving it to the vendor two-argument constructor.
        /// </summary>
        public TPoint(double X, double Y) => obj = new Point(X, Y);

        public TPoint(double X, double Y, double Z) => obj = new Point(X, Y, Z);

        public TPoint(object obj) : base(obj)
        { }
        
        /// <summary>
        /// The parameter hides the field, so this.obj is the wrapped point and obj is the argument,
        /// unwrapped when it is a point wrapper.
        /// </summary>
        public override bool Equals(object obj) => ((Point) this.obj).Equals(obj is Api.Geometry3d.IPoint ? ((Api.Geometry3d.IPoint) obj).Obj : obj);

        /// <summary>
        /// Hands off to the vendor point, matching Equals, which also compares vendor objects.
        /// </summary>
        public override int GetHashCode() => ((Point) obj).GetHashCode();

        public override string ToString() => ((Point) obj).ToString();

        /// <summary>
        /// Moves the wrapped point itself by the given offsets; no new wrapper is made.
        /// </summary>
        public override void Translate(double X, double Y, double Z) => ((Point) obj).Translate(X, Y, Z);

        public override void Zero() => ((Point) obj).Zero();
    }

    [Serializable]
    public class TVector : TPoint, Api.Geometry3d.IVector {

        /// <summary>
        /// TVector constructors other than the object one first run TPoint(), which stores a Point.
        /// The assignment here replaces it, so obj ends up a Vector, which is the type Cross, Dot
        /// and the other methods cast to.
        /// </summary>
        public TVector() => obj = new Vector();

        /// <summary>
        /// Point must wrap a vendor Point, which is passed to the vendor Vector constructor.
        /// </summary>
        public TVector(Api.Geometry3d.IPoint Point) : base() => obj = new Vector((Point) Point.Obj);
        
        public TVector(double X, double Y, double Z) => obj = new Vector(X, Y, Z);

        public TVector(object obj) : base(obj)
        { }

        /// <summary>
        /// Vector must wrap a vendor Vector, and the result comes back in a new TVector.
        /// </summary>
        public Api.Geometry3d.IVector Cross(Api.Geometry3d.IVector Vector) => new TVector(((Vector) obj).Cross((Vector) Vector.Obj));

        public double Dot(Api.Geometry3d.IVector Vector) => ((Vector) obj).Dot((Vector) Vector.Obj);

        public double GetAngleBetween(Api.Geometry3d.IVector Vector) => ((Vector) obj).GetAngleBetween((Vector) Vector.Obj);

        public Api.Geometry3d.IVector GetNormal() => new TVector(((Vector) obj).GetNormal());

        /// <summary>
        /// Both overloads call Normalize on the wrapped vector and return whatever the vendor
        /// returns.
        /// </summary>
        public double Normalize() => ((Vector) obj).Normalize();

        public double Normalize(double NewLength) => ((Vector) obj).Normalize(NewLength);

        public override string ToString() => ((Vector) obj).ToString();
    }
}
