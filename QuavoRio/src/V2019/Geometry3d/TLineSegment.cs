/*
 * Wraps a Tekla LineSegment held in the inherited obj field. The endpoint properties wrap and
 * unwrap Tekla points as TPoint objects. The methods forward length, direction vector, equality
 * and hash code to the Tekla segment, and a returned vector is wrapped in TVector. Because Equals
 * and GetHashCode both delegate to the same Tekla object, equality and hashing follow the Tekla
 * segment's own rules.
 */
using System;
using System.Diagnostics.CodeAnalysis;

namespace QuavoRio.V2019.Geometry3d
{
    [Serializable()]
    public class TLineSegment : Api.Geometry3d.TLineSegment
    {
        public override Api.Geometry3d.IPoint Point1
        {
            get
            {
                // Wraps the endpoint in this release's TPoint, which reads its coordinates.
                if (obj != null)
                    return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1);
                else
                    return null;
            }

            set
            {
                // With obj null the write is dropped; a value whose Obj is not a Tekla Point
                // throws on the cast.
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1 = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public override Api.Geometry3d.IPoint Point2
        {
            get
            {
                if (obj != null)
                    return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2);
                else
                    return null;
            }

            set
            {
                if (obj != null)
                    ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2 = (global::Tekla.Structures.Geometry3d.Point)value.Obj;
            }
        }

        public TLineSegment()
            : base()
        {
            obj = new global::Tekla.Structures.Geometry3d.LineSegment();
        }

        public TLineSegment(Api.Geometry3d.IPoint Point1, Api.Geometry3d.IPoint Point2)
        {
            obj = new global::Tekla.Structures.Geometry3d.LineSegment((global::Tekla.Structures.Geometry3d.Point)Point1.Obj, (global::Tekla.Structures.Geometry3d.Point)Point2.Obj);
        }

        public TLineSegment(object obj)
            : base(obj)
        { }

        public override bool Equals(object o)
        {
            // A wrapper passed in is unwrapped so that Tekla's Equals compares the inner segments.
            TLineSegment other = o as TLineSegment;
            if (other != null)
                o = other.obj;
            // When o is not a TLineSegment it reaches Tekla unchanged, so a raw Tekla LineSegment
            // can be compared directly, and a wrapper of any other kind is compared as the wrapper
            // object itself.
            return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Equals(o);
        }

        public override Api.Geometry3d.IVector GetDirectionVector()
        {
            return new TVector(((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetDirectionVector());
        }

        /// <summary>
        /// Delegates so that wrappers found equal by Equals, which compares the inner segments,
        /// also share the inner segment's hash.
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
