/*
 * Builds TMatrix wrappers from coordinate systems or a rotation by calling the static Tekla
 * MatrixFactory methods. Each argument is unwrapped through Obj and cast to its Tekla type, and
 * each result comes back in a new TMatrix.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2021.Geometry3d {

   [System.Serializable()]
   public class TMatrixFactory : QuavoRio.Api.Geometry3d.TMatrixFactory {
      /// <summary>
      /// obj gets a Tekla Matrix here, but none of the factory methods read obj; they depend only
      /// on their arguments.
      /// </summary>
      public TMatrixFactory() {
         obj = new global::Tekla.Structures.Geometry3d.Matrix();
      }
      public TMatrixFactory(object obj) 
      : base(obj) {
      }
      /// <summary>
      /// CoordSys1 and CoordSys2 reach Tekla in the order given.
      /// </summary>
      public override IMatrix ByCoordinateSystems(ICoordinateSystem CoordSys1, ICoordinateSystem CoordSys2) {
         return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ByCoordinateSystems((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys1.Obj, (global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys2.Obj));
      }
      public override IMatrix FromCoordinateSystem(ICoordinateSystem CoordSys) {
         return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.FromCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));

      }
      public override IMatrix Rotate(double Angle, IVector Axis) {
         return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.Rotate(Angle, (global::Tekla.Structures.Geometry3d.Vector)Axis.Obj));
      }
      public override IMatrix ToCoordinateSystem(ICoordinateSystem CoordSys) {
         return new TMatrix(global::Tekla.Structures.Geometry3d.MatrixFactory.ToCoordinateSystem((global::Tekla.Structures.Geometry3d.CoordinateSystem)CoordSys.Obj));
      }


   }
}
