/*
 * Adapts a Tekla Structures GridPlane to the IGridPlane interface, forwarding each member to the
 * Tekla object held in obj. A grid plane pairs a model Plane with a label, carries four extensions
 * plus drawing and magnetic flags, and links to its parent grid. Getters return null, 0.0, false
 * or an empty string when nothing is held, and setters then do nothing. Father and Plane build a
 * new wrapper on every read.
 */
namespace QuavoRio.V2020.Model
{
  using System;
  using Tekla = global::Tekla;
  using Geom = QuavoRio.V2020.Geometry3d;
  using Api = QuavoRio.Api;
  using QuavoRio.Api.Model;

  [Serializable()]
  public class TGridPlane : TModelObject, QuavoRio.Api.Model.IGridPlane
  {
    #region Constructor ..............................................................

    /// <summary>
    /// Creates a new Tekla GridPlane to be filled in through the setters.
    /// </summary>
    public TGridPlane() => this.obj = (new Tekla.Structures.Model.GridPlane());

    /// <summary>
    /// Plane.Obj must hold a Tekla Plane, and the label is passed to the Tekla constructor
    /// unchanged.
    /// </summary>
    public TGridPlane(IPlane Plane, string Label) => this.obj = (new Tekla.Structures.Model.GridPlane((Tekla.Structures.Model.Plane)Plane.Obj, Label));

    /// <summary>
    /// The passed object must be a Tekla GridPlane for every member's cast to succeed.
    /// </summary>
    public TGridPlane(object obj) : base(obj)
    {
    }
    #endregion

    #region Properties ...............................................................

    public virtual int Color
    {
      get => 0;
      set
      {
      }
    }

    public virtual bool DrawingVisibility
    {
      get
      {
        if (this.obj == null)
          return false;
        // False is returned both for a hidden plane and when no object is held.
        return ((Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).DrawingVisibility = value;
      }
    }

    public virtual double ExtensionAbove
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        // Extension values pass straight through, and 0.0 also comes back when no object is held.
        return ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionAbove = value;
      }
    }

    public virtual double ExtensionBelow
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionBelow = value;
      }
    }

    public virtual double ExtensionForMagneticArea
    {
      get => 0.0;
      set
      {
      }
    }

    public virtual double ExtensionLeft
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionLeft = value;
      }
    }

    public virtual double ExtensionRight
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).ExtensionRight = value;
      }
    }

    public virtual Api.Model.IGrid Father
    {
      get
      {
        if (this.obj == null)
          return null;
        // Parent is declared on Tekla's GridSurface, so obj is upcast to reach it, and the result
        // is wrapped as a TGrid.
        return (Api.Model.IGrid)new QuavoRio.V2020.Model.TGrid(((Tekla.Structures.Model.GridSurface)(Tekla.Structures.Model.GridPlane)this.obj).Parent);
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridSurface)(Tekla.Structures.Model.GridPlane)this.obj).Parent = (Tekla.Structures.Model.GridBase)(Tekla.Structures.Model.Grid)value.Obj;
      }
    }

    public virtual bool IsMagnetic
    {
      get
      {
        if (this.obj == null)
          return false;
        return ((Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).IsMagnetic = value;
      }
    }

    public virtual string Label
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        return ((Tekla.Structures.Model.GridPlane)this.obj).Label;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).Label = value;
      }
    }

    public virtual Api.Model.IPlane Plane
    {
      get
      {
        if (this.obj == null)
          return null;
        // Wraps the Tekla plane in the V2020 TPlane.
        return (Api.Model.IPlane)new QuavoRio.V2020.Model.TPlane(((Tekla.Structures.Model.GridPlane)this.obj).Plane);
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridPlane)this.obj).Plane = (Tekla.Structures.Model.Plane)value.Obj;
      }
    }
    #endregion

    #region Methods ..................................................................

    /// <summary>
    /// These need a held Tekla GridPlane, since they call through the cast with no null check; each
    /// returns Tekla's success flag.
    /// </summary>
    public override bool Delete() => ((Tekla.Structures.Model.GridPlane)this.obj).Delete();

    public override bool Insert() => ((Tekla.Structures.Model.GridPlane)this.obj).Insert();

    public override bool Modify() => ((Tekla.Structures.Model.GridPlane)this.obj).Modify();

    public override bool Select() => ((Tekla.Structures.Model.GridPlane)this.obj).Select();

    #endregion
  }
}
