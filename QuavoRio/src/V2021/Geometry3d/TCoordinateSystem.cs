/*
 * Wraps a Tekla CoordinateSystem defined by an origin point and X and Y axis vectors. Getters hand
 * each part back in a new TPoint or TVector wrapper, and setters unwrap the argument through Obj.
 * Both fall back to null or a no-op when obj is null.
 */
using QuavoRio.Api.Geometry3d;

namespace QuavoRio.V2021.Geometry3d {

   [System.Serializable()]
   public class TCoordinateSystem : QuavoRio.Api.Geometry3d.TCoordinateSystem {
      #region Properties

      /// <summary>
      /// The setter casts value.Obj to a Tekla Vector, so a null value throws
      /// NullReferenceException, and a wrapper over anything but a Tekla Vector throws
      /// InvalidCastException. AxisY and Origin behave the same with their types.
      /// </summary>
      public override QuavoRio.Api.Geometry3d.IVector AxisX {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; }
         get {
            if (obj == null) return null;
            return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisX);
         }
      }

      public override QuavoRio.Api.Geometry3d.IVector AxisY {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector)value.Obj; }
         get {
            if (obj == null) return null;
            return new TVector(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).AxisY);
         }
      }

      public override QuavoRio.Api.Geometry3d.IPoint Origin {
         set { if (obj != null) ((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin = (global::Tekla.Structures.Geometry3d.Point)value.Obj; }
         get {
            if (obj == null) return null;
            return new TPoint(((global::Tekla.Structures.Geometry3d.CoordinateSystem)obj).Origin);
         }
      }

      #endregion

      #region Constructors

      public TCoordinateSystem()
      : base() {
         this.obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem();
      }
      public TCoordinateSystem(IPoint Origin, IVector AxisX, IVector AxisY)
      : base() {
         // Each argument's Obj is cast to its Tekla type, so all three must be non-null wrappers
         // of a Tekla Point or Vector.
         this.obj = new global::Tekla.Structures.Geometry3d.CoordinateSystem(((global::Tekla.Structures.Geometry3d.Point)Origin.Obj), ((global::Tekla.Structures.Geometry3d.Vector)AxisX.Obj), ((global::Tekla.Structures.Geometry3d.Vector)AxisY.Obj));
      }
      public TCoordinateSystem(object obj)
      : base(obj) {
      }

      #endregion
   }
}
