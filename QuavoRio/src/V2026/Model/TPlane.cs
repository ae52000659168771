/*
 * Wraps a release Plane given by an origin and two axis vectors. Each read wraps the release point
 * or vector in a new V2026 TPoint or TVector. Each write unwraps value.Obj, which must be a
 * release Point or Vector.
 */
using QuavoRio.Api.Geometry3d;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TPlane : QuavoRio.Api.Model.TPlane
  {
    public override IVector AxisX
    {
      get
      {
        // With no wrapped plane, the axes and origin read as null, not as zero vectors, unlike the
        // numeric defaults of TOffset.
        return this.obj == null ? (IVector) null : (IVector) new QuavoRio.V2026.Geometry3d.TVector((object) ((global::Tekla.Structures.Model.Plane) this.obj).AxisX);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Plane) this.obj).AxisX = (global::Tekla.Structures.Geometry3d.Vector) value.Obj;
      }
    }

    public override IVector AxisY
    {
      get
      {
        return this.obj == null ? (IVector) null : (IVector) new QuavoRio.V2026.Geometry3d.TVector((object) ((global::Tekla.Structures.Model.Plane) this.obj).AxisY);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Plane) this.obj).AxisY = (global::Tekla.Structures.Geometry3d.Vector) value.Obj;
      }
    }

    public override IPoint Origin
    {
      get
      {
        return this.obj == null ? (IPoint) null : (IPoint) new QuavoRio.V2026.Geometry3d.TPoint((object) ((global::Tekla.Structures.Model.Plane) this.obj).Origin);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Plane) this.obj).Origin = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
      }
    }

    public TPlane()
    {
      this.obj = (object) new global::Tekla.Structures.Model.Plane();
    }

    public TPlane(object obj)
      : base(obj)
    {
    }
  }
}
