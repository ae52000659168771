/*
 * Wraps a library polygon weld behind the IPolygonWeld interface, keeping it in the inherited obj
 * field and casting it back on each call. Reading Polygon builds a new TPolygon wrapper and
 * writing it unwraps the caller's wrapper; both return null or do nothing while obj is null.
 * Delete, Insert, Modify and Select forward straight to the library object without a null check.
 */
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TPolygonWeld : TBaseWeld, QuavoRio.Api.Model.IPolygonWeld
  {
    public virtual IPolygon Polygon
    {
      get
      {
        return this.obj != null ? (IPolygon) new QuavoRio.V2021.Model.TPolygon((object) ((global::Tekla.Structures.Model.PolygonWeld) this.obj).Polygon) : (IPolygon) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.PolygonWeld) this.obj).Polygon = (global::Tekla.Structures.Model.Polygon) value.Obj;
      }
    }

    /// <summary>
    /// Starts from a new library weld, so the wrapper has an object to fill before Insert.
    /// </summary>
    public TPolygonWeld()
      : base(new global::Tekla.Structures.Model.PolygonWeld())
    {
    }

    public TPolygonWeld(object obj)
      : base(obj)
    {
    }

    public override bool Delete()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolygonWeld) this.obj).Delete();
    }

    public virtual bool GetLogicalWeld(ref ILogicalWeld LogicalWeld)
    {
      // The caller's wrapper is unwrapped into a local, and whatever the library assigns to that
      // local is wrapped back into LogicalWeld.
      global::Tekla.Structures.Model.LogicalWeld LogicalWeld1 = (global::Tekla.Structures.Model.LogicalWeld) LogicalWeld.Obj;
      bool result = ((global::Tekla.Structures.Model.PolygonWeld) this.obj).GetLogicalWeld(ref LogicalWeld1);
      // A null from the library stays null rather than becoming an empty wrapper. LogicalWeld must
      // be non-null on entry, since its Obj is read first.
      LogicalWeld = LogicalWeld1 == null ? null : new TLogicalWeld((object) LogicalWeld1);
      return result;
    }

    public override bool Insert()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolygonWeld) this.obj).Insert();
    }

    public override bool Modify()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolygonWeld) this.obj).Modify();
    }

    public override bool Select()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.PolygonWeld) this.obj).Select();
    }
  }
}
