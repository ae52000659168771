/*
 * Wraps a release Polygon and exposes its point list. Points is handed back and stored as the same
 * ArrayList, with no copy made here, unlike the line queries of TPart. It reads as null when
 * nothing is wrapped.
 */
using QuavoRio.Api.Model;
using System;
using System.Collections;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public class TPolygon : QuavoRio.Api.Model.TPolygon
  {
    public override ArrayList Points
    {
      get
      {
        return this.obj == null ? (ArrayList) null : ((global::Tekla.Structures.Model.Polygon) this.obj).Points;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Polygon) this.obj).Points = value;
      }
    }

    public TPolygon()
    {
      this.obj = (object) new global::Tekla.Structures.Model.Polygon();
    }

    public TPolygon(object obj)
      : base(obj)
    {
    }
  }
}
