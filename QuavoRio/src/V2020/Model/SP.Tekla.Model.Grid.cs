/*
 * Adapts a Tekla Structures Grid to the IGrid interface, forwarding each member to the Tekla
 * object held in obj. The grid's per-axis coordinates and labels travel as strings, exactly as
 * Tekla holds them. The extensions travel as doubles, one for each axis and side. Getters fall
 * back to an empty string, 0.0 or false when no object is held, and setters then do nothing.
 * IsMagnetic and Name are declared on Tekla's GridBase, so those members reach them through a
 * Grid-then-GridBase cast.
 */
namespace QuavoRio.V2020.Model
{
  using System;
  using Tekla = global::Tekla;
  using Geom = QuavoRio.V2020.Geometry3d;
  using Api = QuavoRio.Api;
  using QuavoRio.Api.Model;

  [Serializable()]
  public class TGrid : TModelObject, QuavoRio.Api.Model.IGrid
  {
    #region Constructor ..............................................................

    /// <summary>
    /// Creates a new Tekla Grid whose properties can be set here before Insert adds it to the
    /// model.
    /// </summary>
    public TGrid() => this.obj = (new Tekla.Structures.Model.Grid());

    /// <summary>
    /// The passed object must be a Tekla Grid, since every member casts obj to Grid.
    /// </summary>
    public TGrid(object obj) : base(obj)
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

    public virtual string CoordinateX
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        // The text is passed through unparsed, and an empty result can mean either that no object
        // is held or that the Tekla value is empty.
        return ((Tekla.Structures.Model.Grid)this.obj).CoordinateX;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).CoordinateX = value;
      }
    }

    public virtual string CoordinateY
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        // Same pass-through as CoordinateX, for the Y axis.
        return ((Tekla.Structures.Model.Grid)this.obj).CoordinateY;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).CoordinateY = value;
      }
    }

    public virtual string CoordinateZ
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        // Same pass-through as CoordinateX, for the Z axis.
        return ((Tekla.Structures.Model.Grid)this.obj).CoordinateZ;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).CoordinateZ = value;
      }
    }

    public virtual double ExtensionForMagneticArea
    {
      get => 0.0;
      set
      {
      }
    }

    public virtual double ExtensionLeftX
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        // A 0.0 result cannot tell a missing object from a real zero extension.
        return ((Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).ExtensionLeftX = value;
      }
    }

    public virtual double ExtensionLeftY
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).ExtensionLeftY = value;
      }
    }

    public virtual double ExtensionLeftZ
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).ExtensionLeftZ = value;
      }
    }

    public virtual double ExtensionRightX
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        // Right-side extensions mirror the left-side ones, with one property per axis and the same
        // 0.0 fallback.
        return ((Tekla.Structures.Model.Grid)this.obj).ExtensionRightX;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).ExtensionRightX = value;
      }
    }

    public virtual double ExtensionRightY
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.Grid)this.obj).ExtensionRightY;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).ExtensionRightY = value;
      }
    }

    public virtual double ExtensionRightZ
    {
      get
      {
        if (this.obj == null)
          return 0.0;
        return ((Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).ExtensionRightZ = value;
      }
    }

    public virtual bool IsMagnetic
    {
      get
      {
        if (this.obj == null)
          return false;
        // Upcasting the Grid to GridBase cannot fail once the Grid cast has succeeded; it only
        // selects the base-class member.
        return ((Tekla.Structures.Model.GridBase)(Tekla.Structures.Model.Grid)this.obj).IsMagnetic;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridBase)(Tekla.Structures.Model.Grid)this.obj).IsMagnetic = value;
      }
    }

    public virtual string LabelX
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        // Labels use the same empty-string fallback as the coordinates.
        return ((Tekla.Structures.Model.Grid)this.obj).LabelX;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).LabelX = value;
      }
    }

    public virtual string LabelY
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        return ((Tekla.Structures.Model.Grid)this.obj).LabelY;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).LabelY = value;
      }
    }

    public virtual string LabelZ
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        return ((Tekla.Structures.Model.Grid)this.obj).LabelZ;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.Grid)this.obj).LabelZ = value;
      }
    }

    public virtual string Name
    {
      get
      {
        if (this.obj == null)
          return string.Empty;
        // Name is also declared on GridBase and is read and written through the same double cast
        // as IsMagnetic.
        return ((Tekla.Structures.Model.GridBase)(Tekla.Structures.Model.Grid)this.obj).Name;
      }
      set
      {
        if (this.obj != null)
          ((Tekla.Structures.Model.GridBase)(Tekla.Structures.Model.Grid)this.obj).Name = value;
      }
    }
    #endregion

    #region Methods ..................................................................

    /// <summary>
    /// The model operations call through the cast without a null check, so they need a held Tekla
    /// Grid; each returns Tekla's boolean result.
    /// </summary>
    public override bool Delete() => ((Tekla.Structures.Model.Grid)this.obj).Delete();

    public override bool Insert() => ((Tekla.Structures.Model.Grid)this.obj).Insert();

    public override bool Modify() => ((Tekla.Structures.Model.Grid)this.obj).Modify();

    public override bool Select() => ((Tekla.Structures.Model.Grid)this.obj).Select();

    #endregion
  }
}
