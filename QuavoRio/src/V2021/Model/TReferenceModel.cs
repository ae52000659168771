/*
 * Wraps a library ReferenceModel as an IReferenceModel on top of TModelObject, which holds the
 * object in obj. While obj is null, Filename, Scale and Visibility fall back to an empty string,
 * 0.0 and HIDDEN. Position is converted to and from the V2021 TPoint wrapper. Visibility maps enum
 * values by member name, so the API and library enums must share names. Delete, Insert, Modify and
 * Select cast obj to ReferenceModel and forward with no null check.
 */
using QuavoRio.Api.Model;
using QuavoRio.V2021.Geometry3d;
using System;

namespace QuavoRio.V2021.Model
{
  [Serializable]
  public class TReferenceModel : TModelObject, QuavoRio.Api.Model.IReferenceModel
  {
    public virtual string Filename
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Filename : string.Empty;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Filename = value;
      }
    }

    public virtual Guid ModelGUID
    {
      get
      {
        return Guid.Empty;
      }
      set
      {
      }
    }

    public virtual QuavoRio.Api.Geometry3d.IPoint Position
    {
      get
      {
        // Each read returns a new TPoint around the library's point. A value given to the setter
        // must be non-null, because its Obj is read.
        return this.obj != null ? (QuavoRio.Api.Geometry3d.IPoint) new TPoint((object) ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Position) : (QuavoRio.Api.Geometry3d.IPoint) null;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Position = (global::Tekla.Structures.Geometry3d.Point) value.Obj;
      }
    }

    public virtual Guid ProjectGUID
    {
      get
      {
        return Guid.Empty;
      }
      set
      {
      }
    }

    public virtual double Scale
    {
      get
      {
        return this.obj != null ? ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Scale : 0.0;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Scale = value;
      }
    }

    public virtual Guid VersionGUID
    {
      get
      {
        return Guid.Empty;
      }
      set
      {
      }
    }

    public virtual QuavoRio.Api.Model.TReferenceModel.VisibilityEnum Visibility
    {
      get
      {
        // Enum.GetName gives the library value's name and Enum.Parse finds that name in the API
        // enum; a value without a name makes Parse throw.
        return this.obj != null ? (QuavoRio.Api.Model.TReferenceModel.VisibilityEnum) Enum.Parse(typeof (QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), Enum.GetName(typeof (QuavoRio.Api.Model.TReferenceModel.VisibilityEnum), (object) ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Visibility)) : QuavoRio.Api.Model.TReferenceModel.VisibilityEnum.HIDDEN;
      }
      set
      {
        if (this.obj == null)
          return;
        ((global::Tekla.Structures.Model.ReferenceModel) this.obj).Visibility = (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum) Enum.Parse(typeof (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), Enum.GetName(typeof (global::Tekla.Structures.Model.ReferenceModel.VisibilityEnum), (object) value));
      }
    }

    public TReferenceModel()
    {
      this.obj = (object) new global::Tekla.Structures.Model.ReferenceModel();
    }

    /// <summary>
    /// Passes the three values straight to the library constructor. Position must be non-null,
    /// since its Obj is unwrapped here.
    /// </summary>
    public TReferenceModel(string Filename, QuavoRio.Api.Geometry3d.IPoint Position, double Scale)
    {
      this.obj = (object) new global::Tekla.Structures.Model.ReferenceModel(Filename, (global::Tekla.Structures.Geometry3d.Point) Position.Obj, Scale);
    }

    public TReferenceModel(object obj)
      : base(obj)
    {
    }

    /// <summary>
    /// Casting to ReferenceModel first makes a wrapped object of any other type fail with
    /// InvalidCastException before the call.
    /// </summary>
    public override bool Delete()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.ReferenceModel) this.obj).Delete();
    }

    public override bool Insert()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.ReferenceModel) this.obj).Insert();
    }

    public override bool Modify()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.ReferenceModel) this.obj).Modify();
    }

    public override bool Select()
    {
      return ((global::Tekla.Structures.Model.ModelObject) (global::Tekla.Structures.Model.ReferenceModel) this.obj).Select();
    }
  }
}
