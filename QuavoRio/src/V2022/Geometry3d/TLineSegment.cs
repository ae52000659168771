/*
 * Wraps a native LineSegment between two points. The endpoint getters hand out new TPoint
 * wrappers, or null when there is no native object. The setters unwrap the given point and ignore
 * the call when obj is null. Equals, GetHashCode, Length and GetDirectionVector delegate to the
 * native segment, and GetDirectionVector wraps its result in a TVector.
 */
using System;
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2022.Geometry3d
{
    [Serializable]
    public class TLineSegment : QuavoRio.Api.Geometry3d.TLineSegment
    {
        /// <summary>
        /// The getter returns this namespace's TPoint around the native endpoint.
        /// </summary>
        public override IPoint Point1
        {
            get
            {
                if(obj == null)
                    return null;

                return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1);
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1 = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        public override IPoint Point2
        {
            get
            {
                if(obj == null)
                    return null;

                return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2);
            }
            set
            {
                if(obj != null)
                    ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2 = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }
        public TLineSegment()
        {
            obj = new global::Tekla.Structures.Geometry3d.LineSegment();
        }
        public TLineSegment(IPoint Point1, IPoint Point2)
        {
            // Both endpoints are unwrapped and cast to native Point, and a null argument throws
            // NullReferenceException.
            obj = new global::Tekla.Structures.Geometry3d.LineSegment((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }
        public TLineSegment(object obj) : base(obj)
        {
        }
        /// <summary>
        /// The comparison is handed to the native segment; another TLineSegment wrapper is
        /// unwrapped first.
        /// </summary>
        public override bool Equals(object o)
        {
            // Only this class's own wrapper is unwrapped. Any other argument, including an IPoint
            // or a segment wrapper of another type, reaches the native Equals as it is.
            TLineSegment other = o as TLineSegment;
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Equals(other != null ? other.obj : o);
        }
        public override IVector GetDirectionVector()
        {
            return new TVector(((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetDirectionVector());
        }
        /// <summary>
        /// Hashes the native segment, which is the same object Equals compares.
        /// </summary>
        public override int GetHashCode()
        {
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetHashCode();
        }
        public override double Length()
        {
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Length();
        }
    }
}
