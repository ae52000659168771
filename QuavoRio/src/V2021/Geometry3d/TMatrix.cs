/*
 * Wraps a Tekla Matrix, forwarding element access, transposition, point transformation and text
 * output. Methods that yield a matrix or a point return new TMatrix or TPoint wrappers.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2021.Geometry3d {

   [System.Serializable()]
   public class TMatrix : QuavoRio.Api.Geometry3d.TMatrix {
      /// <summary>
      /// Reads return 0 and writes are dropped while obj is null; row and column go to Tekla with
      /// no range check here.
      /// </summary>
      public override double this[int row, int column] {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column] = value; }
         get {
            if (obj == null) return 0;
            return ((global::Tekla.Structures.Geometry3d.Matrix)obj)[row, column];
         }
      }
      public TMatrix() {
         obj = new global::Tekla.Structures.Geometry3d.Matrix();
      }
      public TMatrix(IMatrix m) {
         obj = new global::Tekla.Structures.Geometry3d.Matrix((global::Tekla.Structures.Geometry3d.Matrix)m.Obj);
      }
      public TMatrix(object obj)
      : base(obj) {

      }
      /// <summary>
      /// GetTranspose hands back the Tekla result in a new TMatrix, while Transpose returns nothing
      /// and acts on the wrapped matrix itself.
      /// </summary>
      public override IMatrix GetTranspose() {
         return new TMatrix(((global::Tekla.Structures.Geometry3d.Matrix)obj).GetTranspose());
      }
      public override string ToString() {
         return ((global::Tekla.Structures.Geometry3d.Matrix)obj).ToString();
      }
      public override IPoint Transform(IPoint p) {
         return new TPoint(((global::Tekla.Structures.Geometry3d.Matrix)obj).Transform((global::Tekla.Structures.Geometry3d.Point)p.Obj));
      }
      public override void Transpose() {
         ((global::Tekla.Structures.Geometry3d.Matrix)obj).Transpose();
      }
   }
}
