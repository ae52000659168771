/*
 * Exposes a host 3D point through this library's point interface and serves as the base of
 * TVector. Coordinate properties return 0 and ignore writes when no host point is set, while the
 * methods cast obj directly. Equality, hashing and text all come from the host point. Translate
 * and Zero change the held host point in place, so every wrapper around that host object sees the
 * change.
 */
using System;

namespace QuavoRio.V2019i.Geometry3d
{
    [Serializable]
    public class TPoint : Api.Geometry3d.TPoint
    {
        public override double X {
            get { return this.obj!=null?((global::Tekla.Structures.Geometry3d.Point)obj).X:0; }
            set { if(this.obj!=null) ((global::Tekla.Structures.Geometry3d.Point)obj).X=value; }
        }
        public override double Y {
            get { return this.obj!=null?((global::Tekla.Structures.Geometry3d.Point)obj).Y:0; }
            set { if(this.obj!=null) ((global::Tekla.Structures.Geometry3d.Point)obj).Y=value; }
        }
        public override double Z {
            get { return this.obj!=null?((global::Tekla.Structures.Geometry3d.Point)obj).Z:0; }
            set { if(this.obj!=null) ((global::Tekla.Structures.Geometry3d.Point)obj).Z=value; }
        }
        
        public TPoint():base()
        {
            obj=new global::Tekla.Structures.Geometry3d.Point();
        }
        /// <summary>
        /// Builds a separate host point from Point's host point, rather than holding Point's host
        /// object.
        /// </summary>
        public TPoint(Api.Geometry3d.IPoint Point):base()
        {
            obj=new global::Tekla.Structures.Geometry3d.Point((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
        }
        /// <summary>
        /// Only X and Y are given here; the host constructor sets Z.
        /// </summary>
        public TPoint(double X, double Y):base()
        {
            obj=new global::Tekla.Structures.Geometry3d.Point(X, Y);
        }
        public TPoint(double X, double Y, double Z):base()
        {
            obj=new global::Tekla.Structures.Geometry3d.Point(X, Y, Z);
        }
        public TPoint(object obj):base(obj)
        {
        }
        public override bool Equals(object obj)
        {
            // this.obj is named explicitly because the parameter obj hides the field; a wrapped
            // argument is unwrapped before it goes to the host.
            return ((global::Tekla.Structures.Geometry3d.Point)this.obj).Equals(obj is Api.Geometry3d.IPoint ? ((Api.Geometry3d.IPoint)obj).Obj : obj);
        }
        /// <summary>
        /// Hashing the same host point that Equals compares keeps the two in step.
        /// </summary>
        public override int GetHashCode()
        {
            return ((global::Tekla.Structures.Geometry3d.Point)obj).GetHashCode();
        }
        public override string ToString()
        {
            return ((global::Tekla.Structures.Geometry3d.Point)obj).ToString();
        }
        public override void Translate(double X, double Y, double Z)
        {
            ((global::Tekla.Structures.Geometry3d.Point)obj).Translate(X, Y, Z);
        }
        public override void Zero()
        {
            ((global::Tekla.Structures.Geometry3d.Point)obj).Zero();
        }
    }
}
