namespace QuavoRio.V2020.Model
{
  using System;
  using Tekla = global::Tekla;
  using Geom = QuavoRio.V2020.Geometry3d;
  using Api = QuavoRio.Api;
  using QuavoRio.Api.Model;

  /// <summary>
  /// Wraps a Tekla Fitting; the default constructor creates a new Tekla Fitting, and the
  /// properties return their null defaults when no object is held.
  /// </summary>
  [Serializable()]
  public class TFitting : TBoolean, QuavoRio.Api.Model.IFitting
  {

    public virtual IPlane Plane
    {
      get
      {
        if (this.obj == null)
          return null;
        // Each read creates a new TPlane wrapper around the current Tekla plane.
        return (IPlane)new QuavoRio.V2020.Model.TPlane(((Tekla.Structures.Model.Fitting)this.obj).Plane);
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Fitting)this.obj).Plane = (Tekla.Structures.Model.Plane)value.Obj;
      }
    }

    public TFitting()
    {
      this.obj = new Tekla.Structures.Model.Fitting();
    }

    public TFitting(object obj) : base(obj)
    {
    }

    /// <summary>
    /// Casts obj to Fitting; throws when obj is null or of another type.
    /// </summary>
    public override bool Delete() => ((Tekla.Structures.Model.Fitting)this.obj).Delete();

    public override bool Insert() => ((Tekla.Structures.Model.Fitting)this.obj).Insert();

    public override bool Modify() => ((Tekla.Structures.Model.Fitting)this.obj).Modify();

    public override bool Select() => ((Tekla.Structures.Model.Fitting)this.obj).Select();
  }
}
