/*
 * Base for wrappers of release model objects that carry an identifier. Each read wraps the release
 * identifier in a new TIdentifier. A write unwraps value.Obj, so value must be non-null and must
 * wrap a release Identifier.
 */
using QuavoRio.Api;
using QuavoRio.Api.Model;
using System;

namespace QuavoRio.V2026.Model
{
  [Serializable]
  public abstract class TObject : QuavoRio.Api.Model.TObject
  {
    public override IIdentifier Identifier
    {
      get
      {
        return this.obj == null ? (IIdentifier) null : (IIdentifier) new TIdentifier((object) ((global::Tekla.Structures.Model.Object) this.obj).Identifier);
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.Object) this.obj).Identifier = (global::Tekla.Structures.Identifier) value.Obj;
      }
    }

    public TObject()
    {
    }

    public TObject(object obj)
      : base(obj)
    {
    }
  }
}
