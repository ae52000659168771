/*
 * Wraps a release NumberingSeries behind the neutral numbering-series type and forwards the prefix
 * and start number to it. The first two constructors create a fresh release series. The third
 * adopts an existing object, such as one read from a part. With no wrapped object, reads give an
 * empty prefix or 0 and writes are ignored.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TNumberingSeries : QuavoRio.Api.Model.TNumberingSeries
  {
    public override string Prefix
    {
      get
      {
        return this.obj == null ? string.Empty : ((global::Tekla.Structures.Model.NumberingSeries) this.obj).Prefix;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.NumberingSeries) this.obj).Prefix = value;
      }
    }

    public override int StartNumber
    {
      get
      {
        return this.obj == null ? 0 : ((global::Tekla.Structures.Model.NumberingSeries) this.obj).StartNumber;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.NumberingSeries) this.obj).StartNumber = value;
      }
    }

    public TNumberingSeries()
    {
      this.obj = (object) new global::Tekla.Structures.Model.NumberingSeries();
    }

    public TNumberingSeries(string Prefix, int Number)
    {
      this.obj = (object) new global::Tekla.Structures.Model.NumberingSeries(Prefix, Number);
    }

    public TNumberingSeries(object obj)
      : base(obj)
    {
    }
  }
}
