/*
 * Extends TPoint over a Tekla Vector, adding cross and dot products, angle, normal and
 * normalization by forwarding to Tekla. Vector arguments are unwrapped through Obj, and vector
 * results come back in new TVector wrappers. Coordinates, equality and hashing are inherited from
 * TPoint.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2021.Geometry3d {

   [System.Serializable()]
   public class TVector : TPoint, QuavoRio.Api.Geometry3d.IVector {
      /// <summary>
      /// The implicit base call runs TPoint(), which first sets obj to a Tekla Point; this body
      /// then replaces it, so obj ends up a Tekla Vector. The IPoint and coordinate constructors
      /// follow the same order.
      /// </summary>
      public TVector() {
         obj = new global::Tekla.Structures.Geometry3d.Vector();
      }
      public TVector(IPoint Point) {
         obj = new global::Tekla.Structures.Geometry3d.Vector((global::Tekla.Structures.Geometry3d.Point)Point.Obj);
      }
      public TVector(double X, double Y, double Z) {
         obj = new global::Tekla.Structures.Geometry3d.Vector((double)X, (double)Y, (double)Z);
      }
      public TVector(object obj)
      : base(obj) {
      }
      public IVector Cross(IVector Vector) {
         return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).Cross((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj));
      }
      public double Dot(IVector Vector) {
         return ((global::Tekla.Structures.Geometry3d.Vector)obj).Dot((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
      }
      public double GetAngleBetween(IVector Vector) {
         return ((global::Tekla.Structures.Geometry3d.Vector)obj).GetAngleBetween((global::Tekla.Structures.Geometry3d.Vector)Vector.Obj);
      }
      public IVector GetNormal() {
         return new TVector(((global::Tekla.Structures.Geometry3d.Vector)obj).GetNormal());
      }
      public double Normalize() {
         return ((global::Tekla.Structures.Geometry3d.Vector)obj).Normalize();
      }
      public double Normalize(double NewLength) {
         return ((global::Tekla.Structures.Geometry3d.Vector)obj).Normalize((double)NewLength);
      }
      public override string ToString() {
         return ((global::Tekla.Structures.Geometry3d.Vector)obj).ToString();
      }


   }
}
