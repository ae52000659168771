/*
 * Wraps a release Offset and forwards its three components, Dx, Dy and Dz, which are read and
 * written independently. The parameterless constructor creates a new release offset, and the other
 * constructor adopts an existing one. Without a wrapped object each component reads as 0.0 and
 * writes are dropped, so a write followed by a read on an empty wrapper still gives 0.0.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TOffset : QuavoRio.Api.Model.TOffset
  {
    public override double Dx
    {
      get
      {
        return this.obj == null ? 0.0 : ((global::Tekla.Structures.Model.Offset) this.obj).Dx;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Offset) this.obj).Dx = value;
      }
    }

    public override double Dy
    {
      get
      {
        return this.obj == null ? 0.0 : ((global::Tekla.Structures.Model.Offset) this.obj).Dy;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Offset) this.obj).Dy = value;
      }
    }

    public override double Dz
    {
      get
      {
        return this.obj == null ? 0.0 : ((global::Tekla.Structures.Model.Offset) this.obj).Dz;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Offset) this.obj).Dz = value;
      }
    }

    public TOffset()
    {
      this.obj = (object) new global::Tekla.Structures.Model.Offset();
    }

    public TOffset(object obj)
      : base(obj)
    {
    }
  }
}
