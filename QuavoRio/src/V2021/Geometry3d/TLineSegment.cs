/*
 * Wraps a Tekla LineSegment between two points and delegates length, direction, equality and
 * hashing to it. End points are read through new TPoint wrappers and written by unwrapping the
 * given point, with null or no-op results when obj is null.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2021.Geometry3d {

   [System.Serializable()]
   public class TLineSegment : QuavoRio.Api.Geometry3d.TLineSegment {
      #region Properties
      public override IPoint Point1{
         // value must be non-null and wrap a Tekla Point, or value.Obj or the cast throws.
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1 = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
         get {
            if (obj == null) return null;
            // Wraps the end point in this assembly's TPoint.
            return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point1);
         }
      }
      public override IPoint Point2 {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2 = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
         get {
            if (obj == null) return null;
            return new TPoint(((global::Tekla.Structures.Geometry3d.LineSegment)obj).Point2);
         }
      }
      #endregion

      #region Constructors
      public TLineSegment()
         : base() {
         this.obj = new global::Tekla.Structures.Geometry3d.LineSegment();
      }
      public TLineSegment(IPoint Point1, IPoint Point2)
         : base() {
         this.obj = new global::Tekla.Structures.Geometry3d.LineSegment(((global::Tekla.Structures.Geometry3d.Point)Point1.Obj), ((global::Tekla.Structures.Geometry3d.Point)Point2.Obj));
      }
      public TLineSegment(object obj)
         : base(obj) {
      }
      #endregion

      #region Methods
      /// <summary>
      /// Equality is left to Tekla's LineSegment; another TLineSegment wrapper is unwrapped first.
      /// </summary>
      public override bool Equals(object o) {
         // Only this class is unwrapped. Any other object, including a different wrapper type,
         // goes to Tekla unchanged, and a null o is passed as null.
         var other = o as TLineSegment;
         return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Equals(other != null ? other.obj : (object)o);
      }
      public override IVector GetDirectionVector() {
         return new TVector(((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetDirectionVector());
      }
      /// <summary>
      /// Hashes the same wrapped Tekla segment that Equals compares, so the two stay paired.
      /// </summary>
      public override int GetHashCode() {
         return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).GetHashCode();
      }
      public override double Length() {
         return ((global::Tekla.Structures.Geometry3d.LineSegment)obj).Length();
      }
      #endregion
   }
}
