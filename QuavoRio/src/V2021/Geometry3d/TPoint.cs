/*
 * Wraps a Tekla Point and exposes its X, Y and Z coordinates, equality, hashing, text, translation
 * and zeroing. Every member casts obj to the Tekla Point type, so TVector, which inherits all of
 * these, relies on its Tekla Vector being usable as a Tekla Point.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2021.Geometry3d {

   [System.Serializable()]
   public class TPoint : QuavoRio.Api.Geometry3d.TPoint {
      /// <summary>
      /// Reads give 0 and writes are dropped while obj is null; Y and Z follow the same rule.
      /// </summary>
      public override double X {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.Point)obj).X = value; } 
         get {
            if (obj == null) return 0;
            return ((global::Tekla.Structures.Geometry3d.Point)obj).X;
         }
      }

      public override double Y {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.Point)obj).Y = value; }
         get {
            if (obj == null) return 0;
            return ((global::Tekla.Structures.Geometry3d.Point)obj).Y;
         }
      }
      public override double Z{
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.Point)obj).Z = value; }
         get {
            if (obj == null) return 0;
            return ((global::Tekla.Structures.Geometry3d.Point)obj).Z;
         }
      }

      public TPoint() {
         obj = new global::Tekla.Structures.Geometry3d.Point();
      }
      /// <summary>
      /// Builds a new Tekla Point from Point.Obj, so the argument must be a non-null wrapper of a
      /// Tekla Point.
      /// </summary>
      public TPoint(IPoint Point) {
         obj = new global::Tekla.Structures.Geometry3d.Point((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
      }
      public TPoint(double X, double Y) {
         obj = new global::Tekla.Structures.Geometry3d.Point((double)X, (double)Y);
      }
      public TPoint(double X, double Y , double Z ) {
         obj = new global::Tekla.Structures.Geometry3d.Point((double)X, (double)Y, (double)Z);
      }
      public TPoint(object obj) 
      : base(obj) {
      }

      /// <summary>
      /// The parameter hides the field, so this.obj is needed. A point wrapper argument is
      /// unwrapped first.
      /// </summary>
      public override bool Equals(object obj) {
         var other = obj as Api.Geometry3d.IPoint;
         return ((global::Tekla.Structures.Geometry3d.Point)this.obj).Equals(other != null ? other.Obj : (object)obj);
      }
      /// <summary>
      /// Hashes the same wrapped Tekla point that Equals compares, so the two stay paired.
      /// </summary>
      public override int GetHashCode() {
         return ((global::Tekla.Structures.Geometry3d.Point)obj).GetHashCode();
      }
      public override string ToString() {
         return ((global::Tekla.Structures.Geometry3d.Point)obj).ToString();
      }
      /// <summary>
      /// X, Y and Z here are the parameters, which hide the properties of the same names inside
      /// this method.
      /// </summary>
      public override void Translate(double X, double Y, double Z) {
         ((global::Tekla.Structures.Geometry3d.Point)obj).Translate((double)X, (double)Y, (double)Z);
      }
      public override void Zero() {
         ((global::Tekla.Structures.Geometry3d.Point)obj).Zero();
      }
   }
}
