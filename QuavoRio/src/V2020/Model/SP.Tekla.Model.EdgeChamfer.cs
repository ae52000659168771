/*
 * Adapts a Tekla Structures EdgeChamfer to the IEdgeChamfer interface, forwarding each member to
 * the Tekla object held in obj after casting it to Tekla.Structures.Model.EdgeChamfer. The chamfer
 * carries two end points, a bevel dimension and an end type for each end, a name, and a shared
 * Chamfer description. Getters return null, 0.0, STRAIGHT or an empty string when no object is
 * held, and setters then do nothing. Reads of Chamfer, FirstEnd and SecondEnd build a new wrapper
 * on each call, and writes unwrap the argument's Obj.
 */
namespace QuavoRio.V2020.Model
{
  using System;
  using Tekla = global::Tekla;
  using Geom = QuavoRio.V2020.Geometry3d;
  using Api = QuavoRio.Api;
  using QuavoRio.Api.Model;
  using QuavoRio.Api.Geometry3d;

  [Serializable()]
  public class TEdgeChamfer : TBoolean, QuavoRio.Api.Model.IEdgeChamfer
  {
    #region Constructor ..............................................................

    public TEdgeChamfer() => this.obj = (new Tekla.Structures.Model.EdgeChamfer());

    /// <summary>
    /// Each point's Obj must be a Tekla Point; the two are passed to the Tekla constructor as its
    /// first and second end.
    /// </summary>
    public TEdgeChamfer(IPoint FirstEnd, IPoint SecondEnd) => this.obj = (new Tekla.Structures.Model.EdgeChamfer((Tekla.Structures.Geometry3d.Point)FirstEnd.Obj, (Tekla.Structures.Geometry3d.Point)SecondEnd.Obj));

    /// <summary>
    /// The passed object must be a Tekla EdgeChamfer for the casts in every member to succeed.
    /// </summary>
    public TEdgeChamfer(object obj) : base(obj)
    {
    }
    #endregion

    #region Properties ...............................................................

    public virtual IChamfer Chamfer
    {
      get
      {
        if (this.obj == null)
          return null;
        // Wraps the Tekla Chamfer in the V2020 TChamfer.
        return (IChamfer)new QuavoRio.V2020.Model.TChamfer(((Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer);
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).Chamfer = (Tekla.Structures.Model.Chamfer)value.Obj;
      }
    }

    public virtual double FirstBevelDimension
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).FirstBevelDimension = value;
      }
    }

    public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum FirstChamferEndType
    {
      get
      {
        if (this.obj == null)
          return Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT;
        // The Tekla value is matched by number to an Api.Model.TEdgeChamfer.ChamferEndTypeEnum
        // member, and Parse turns that member's name back into the Api value; a number the Api
        // enum lacks makes GetName return null and Parse throw.
        return (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType));
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).FirstChamferEndType = (Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), (object)value));
      }
    }

    public virtual IPoint FirstEnd
    {
      get
      {
        if (this.obj == null)
          return null;
        // Wraps the point in Api.Geometry3d.TPoint, not in the V2020 Geom.TPoint that TDetail
        // returns.
        return (IPoint)new Api.Geometry3d.TPoint(((Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd);
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).FirstEnd = (Tekla.Structures.Geometry3d.Point)value.Obj;
      }
    }

    public virtual string Name
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        return ((Tekla.Structures.Model.EdgeChamfer)this.obj).Name;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).Name = value;
      }
    }

    public virtual double SecondBevelDimension
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).SecondBevelDimension = value;
      }
    }

    public virtual Api.Model.TEdgeChamfer.ChamferEndTypeEnum SecondChamferEndType
    {
      get
      {
        if (this.obj == null)
          return Api.Model.TEdgeChamfer.ChamferEndTypeEnum.STRAIGHT;
        // Same number-based enum mapping as FirstChamferEndType, applied to the second end.
        return (Api.Model.TEdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Api.Model.TEdgeChamfer.ChamferEndTypeEnum), ((Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType));
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).SecondChamferEndType = (Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum)Enum.Parse(typeof(Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), Enum.GetName(typeof(Tekla.Structures.Model.EdgeChamfer.ChamferEndTypeEnum), (object)value));
      }
    }

    public virtual IPoint SecondEnd
    {
      get
      {
        if (this.obj == null)
          return null;
        // Like FirstEnd, each read yields a new Api.Geometry3d.TPoint wrapper.
        return (IPoint)new Api.Geometry3d.TPoint(((Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd);
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.EdgeChamfer)this.obj).SecondEnd = (Tekla.Structures.Geometry3d.Point)value.Obj;
      }
    }
    #endregion

    #region Methods ..................................................................

    /// <summary>
    /// These operations cast obj without a null check, so they need a held Tekla EdgeChamfer; each
    /// returns Tekla's success flag.
    /// </summary>
    public override bool Delete() => ((Tekla.Structures.Model.EdgeChamfer)this.obj).Delete();

    public override bool Insert() => ((Tekla.Structures.Model.EdgeChamfer)this.obj).Insert();

    public override bool Modify() => ((Tekla.Structures.Model.EdgeChamfer)this.obj).Modify();

    public override bool Select() => ((Tekla.Structures.Model.EdgeChamfer)this.obj).Select();

    #endregion
  }
}
