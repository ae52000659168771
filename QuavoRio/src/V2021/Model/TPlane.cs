/*
 * Wraps a Tekla Model Plane and exposes its origin and two axes as V2021 geometry wrappers. Each
 * read builds a new TPoint or TVector around the value Tekla returns. Each write unwraps value.Obj
 * into a Tekla Point or Vector. Without obj, reads give null and writes are ignored.
 */
using System;
using ValvoNia.Cad;
using ValvoNia.Base;
using QuavoRio;

namespace QuavoRio.V2021.Model {
  [Serializable]
  public class TPlane : Api.Model.TPlane {

    #region TPlane

    public TPlane() {
      obj = new global::Tekla.Structures.Model.Plane();
    }

    public TPlane(object obj) : base(obj) {
    }

    /// <summary>
    /// A value whose Obj is not a Tekla Vector makes the setter's cast throw; the same holds for
    /// AxisY.
    /// </summary>
    public override Api.Geometry3d.IVector AxisX {
      get {
        return ((null == obj) ? null : new V2021.Geometry3d.TVector(
                                                ((global::Tekla.Structures.Model.Plane)(obj)).AxisX));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Plane)(obj)).AxisX = (
                                                            global::Tekla.Structures.Geometry3d.Vector)(
                                                                                                value.Obj);
      }
    }

    public override Api.Geometry3d.IVector AxisY {
      get {
        return ((null == obj) ? null : new V2021.Geometry3d.TVector(
                                                    ((global::Tekla.Structures.Model.Plane)(obj)).AxisY));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Plane)(obj)).AxisY = (
                                                            global::Tekla.Structures.Geometry3d.Vector)(
                                                                                                value.Obj);
      }
    }

    /// <summary>
    /// Setting Origin stores the Tekla Point taken from value.Obj, so later changes to the wrapper
    /// object itself are not seen here.
    /// </summary>
    public override Api.Geometry3d.IPoint Origin {
      get {
        return ((null == obj) ? null : new V2021.Geometry3d.TPoint(
                                                    ((global::Tekla.Structures.Model.Plane)(obj)).Origin));
      }
      set {
        if(null != obj)
          ((global::Tekla.Structures.Model.Plane)(obj)).Origin = (
                                                            global::Tekla.Structures.Geometry3d.Point)(
                                                                                                value.Obj);
      }
    }

    #endregion
  }
}
