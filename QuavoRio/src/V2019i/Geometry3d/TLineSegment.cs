/*
 * Exposes a host line segment with two endpoints through this library's point wrappers. Endpoint
 * setters unwrap the value's Obj onto the host, and both getters and setters fall back to null or
 * do nothing when no host object is set. Equality, hashing, length and direction all come from the
 * host segment, with the direction wrapped in a new TVector.
 */
using System;
using QuavoRio.Api.Geometry3d;
using G3d=Tekla.Structures.Geometry3d;

namespace QuavoRio.V2019i.Geometry3d
{
    /// <summary>
    /// Getters return this assembly's TPoint wrapper around the native endpoint.
    /// </summary>
    [Serializable]
    public class TLineSegment : Api.Geometry3d.TLineSegment
    {
        public override Api.Geometry3d.IPoint Point1 {
            get {
                return this.obj!=null
                    ?new TPoint(((G3d.LineSegment)obj).Point1)
                    :null;
            }
            set {
                if(this.obj!=null) ((G3d.LineSegment)obj).Point1=(G3d.Point)value.Obj;
            }
        }
        public override Api.Geometry3d.IPoint Point2 {
            get {
                return this.obj!=null
                    ?new TPoint(((G3d.LineSegment)obj).Point2)
                    :null;
            }
            set {
                if(this.obj!=null) ((G3d.LineSegment)obj).Point2=(G3d.Point)value.Obj;
            }
        }
        
        public TLineSegment():base()
        {
            obj=new G3d.LineSegment();
        }
        public TLineSegment(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2):base()
        {
            // The endpoints' host points are passed to the host constructor; a point whose Obj is
            // not a host point makes the cast throw InvalidCastException.
            obj=new G3d.LineSegment((G3d.Point)Point1.Obj, (G3d.Point)Point2.Obj);
        }
        public TLineSegment(object obj):base(obj)
        {
        }
        public override bool Equals(object o)
        {
        	// Compares the host segment against the host segment of another wrapper, or against o as it is.
        	TLineSegment other=o as TLineSegment;
        	return ((G3d.LineSegment)obj).Equals(other!=null?other.obj:o);
        }
        public override Api.Geometry3d.IVector GetDirectionVector()
        {
            return new TVector(((G3d.LineSegment)obj).GetDirectionVector());
        }
        /// <summary>
        /// Hashing the host segment keeps GetHashCode in step with Equals, which also compares host
        /// segments.
        /// </summary>
        public override int GetHashCode()
        {
        	return ((G3d.LineSegment)obj).GetHashCode();
        }
        public override double Length()
        {
        	return ((G3d.LineSegment)obj).Length();
        }
    }
}
