/*
 * Adapts a Tekla Structures Detail to the IDetail interface by forwarding each member to the Tekla
 * object kept in the inherited obj field, cast to Tekla.Structures.Model.Detail on every access.
 * Getters return a fixed default when obj is null, and setters then do nothing. Enum values cross
 * between the Api and Tekla enum types through Enum.GetName and Enum.Parse. Points, vectors and
 * model objects cross as wrappers whose Obj carries the Tekla instance. Insert, Modify, Select and
 * Delete pass the held Detail to Tekla and return its boolean result.
 */
namespace QuavoRio.V2020.Model
{
  using System;
  using Tekla = global::Tekla;
  using Geom = QuavoRio.V2020.Geometry3d;
  using Api = QuavoRio.Api;
  using QuavoRio.Api.Geometry3d;
  using QuavoRio.Api.Model;

  [Serializable()]
  public class TDetail : TBaseComponent, Api.Model.IDetail
  {
    /// <summary>
    /// Creates a new Tekla Detail to be filled in through the setters before Insert is called.
    /// </summary>
    public TDetail()
    {
      this.obj = (new Tekla.Structures.Model.Detail());
    }

    /// <summary>
    /// The passed object must be a Tekla Detail, because every member casts obj to that type.
    /// </summary>
    public TDetail(object obj) : base(obj)
    {
    }

    public virtual Api.AutoDirectionTypeEnum AutoDirectionType
    {
      get
      {
        if (this.obj == null) return Api.AutoDirectionTypeEnum.AUTODIR_BASIC;
        // GetName finds the Api member whose underlying value equals the Tekla value, and Parse
        // turns that name back into the Api value; a Tekla value of 1, for example, yields the Api
        // member numbered 1. A number with no Api member makes GetName return null and Parse
        // throw.
        return (Api.AutoDirectionTypeEnum)Enum.Parse(typeof(Api.AutoDirectionTypeEnum), Enum.GetName(typeof(Api.AutoDirectionTypeEnum), ((Tekla.Structures.Model.Detail)this.obj).AutoDirectionType));
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Detail)this.obj).AutoDirectionType = (Tekla.Structures.AutoDirectionTypeEnum)Enum.Parse(typeof(Tekla.Structures.AutoDirectionTypeEnum), Enum.GetName(typeof(Tekla.Structures.AutoDirectionTypeEnum), value));
      }
    }

    public virtual int Class
    {
      get
      {
        if (this.obj == null) return 0;
        return ((Tekla.Structures.Model.Detail)this.obj).Class;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Detail)this.obj).Class = value;
      }
    }

    public virtual string Code
    {
      get
      {
        if (this.obj == null) return string.Empty;
        return ((Tekla.Structures.Model.Detail)this.obj).Code;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Detail)this.obj).Code = value;
      }
    }

    public virtual Api.PositionTypeEnum PositionType
    {
      get
      {
        if (this.obj == null) return Api.PositionTypeEnum.MIDDLE_PLANE;
        return (Api.PositionTypeEnum)Enum.Parse(typeof(Api.PositionTypeEnum), Enum.GetName(typeof(Api.PositionTypeEnum), ((Tekla.Structures.Model.Detail)this.obj).PositionType));
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Detail)this.obj).PositionType = (Tekla.Structures.PositionTypeEnum)Enum.Parse(typeof(Tekla.Structures.PositionTypeEnum), Enum.GetName(typeof(Tekla.Structures.PositionTypeEnum), value));
      }
    }

    public virtual Api.ConnectionStatusEnum Status
    {
      get
      {
        if (this.obj == null) return Api.ConnectionStatusEnum.STATUS_UNKNOWN;
        // Status has no setter; it only reports the Tekla value, mapped by number into
        // ConnectionStatusEnum.
        return (Api.ConnectionStatusEnum)Enum.Parse(typeof(Api.ConnectionStatusEnum), Enum.GetName(typeof(Api.ConnectionStatusEnum), ((Tekla.Structures.Model.Detail)this.obj).Status));
      }
    }

    public virtual Api.Geometry3d.IVector UpVector
    {
      get
      {
        if (this.obj == null) return null;
        // Each read wraps the Tekla UpVector in a new TVector.
        return new Geom.TVector(((Tekla.Structures.Model.Detail)this.obj).UpVector);
      }
      set
      {
        // value.Obj must hold a Tekla Vector, or the cast fails.
        if (this.obj != null)
          ((Tekla.Structures.Model.Detail)this.obj).UpVector = (Tekla.Structures.Geometry3d.Vector)value.Obj;
      }
    }

    /// <summary>
    /// Unlike the properties, the model operations expect obj to be set, since they call through
    /// the cast without a null check.
    /// </summary>
    public override bool Delete() => ((Tekla.Structures.Model.Detail)this.obj).Delete();

    /// <summary>
    /// The primary object comes back as a plain TModelObject, whatever its concrete Tekla type.
    /// </summary>
    public virtual IModelObject GetPrimaryObject() => new TModelObject((object)((Tekla.Structures.Model.Detail)this.obj).GetPrimaryObject());

    public virtual IPoint GetReferencePoint() => new Geom.TPoint(((Tekla.Structures.Model.Detail)this.obj).GetReferencePoint());

    public override bool Insert() => ((Tekla.Structures.Model.Detail)this.obj).Insert();

    public override bool Modify() => ((Tekla.Structures.Model.Detail)this.obj).Modify();

    public override bool Select() => ((Tekla.Structures.Model.Detail)this.obj).Select();

    public virtual bool SetPrimaryObject(IModelObject M) => ((Tekla.Structures.Model.Detail)this.obj).SetPrimaryObject((Tekla.Structures.Model.ModelObject)M.Obj);

    /// <summary>
    /// ReferencePoint.Obj must hold a Tekla Point for the cast to succeed.
    /// </summary>
    public virtual bool SetReferencePoint(IPoint ReferencePoint) => ((Tekla.Structures.Model.Detail)this.obj).SetReferencePoint((Tekla.Structures.Geometry3d.Point)ReferencePoint.Obj);
  }
}
