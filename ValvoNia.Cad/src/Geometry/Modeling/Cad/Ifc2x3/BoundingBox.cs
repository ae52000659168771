// BoundingBox.cs
// BoundingBox implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Bounding Box geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot(Namespace = "Cad.Ifc2x3")]
  public class BoundingBox : GeometricRepresentationItem
  {
    #region Properties

    private CartesianPoint corner;
    private double xDim;
    private double yDim;
    private double zDim;

    /// <summary>
    /// Corner point of the box
    /// </summary>
    public CartesianPoint Corner
    {
      get { return corner; }
      set { corner = value; }
    }

    /// <summary>
    /// Size of the box along the X axis
    /// </summary>
    public double XDim
    {
      get { return xDim; }
      set { xDim = value; }
    }

    /// <summary>
    /// Size of the box along the Y axis
    /// </summary>
    public double YDim
    {
      get { return yDim; }
      set { yDim = value; }
    }

    /// <summary>
    /// Size of the box along the Z axis
    /// </summary>
    public double ZDim
    {
      get { return zDim; }
      set { zDim = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="BoundingBox"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BoundingBox()
    {
      // Each constructor in the chain runs base first, so this assignment overrides whatever
      // geometry kind the base class set; later subclasses override it again in turn.
      cadType = CadGeometryType.IfcBoundingBox;
      // Starts with a point that has no coordinates rather than null, so a new box can be read or
      // filled in without a null check.
      corner = new CartesianPoint();
      xDim = 0.0f;
      yDim = 0.0f;
      zDim = 0.0f;
    }


    /// <summary>
    /// Copy constructor for <see cref="BoundingBox"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BoundingBox( BoundingBox clone )
      : base( clone )
    {
      // The three sizes are value types, so a plain copy already gives the new box its own values.
      xDim = clone.XDim;
      yDim = clone.YDim;
      zDim = clone.ZDim;
      // When the source corner is null the new box's corner is also left null, not replaced by an
      // empty point as the default constructor does.
      if ( clone.Corner != null )
      {
        // The corner is cloned so that moving the copy's corner never shifts the original box.
        corner = ( CartesianPoint ) clone.Corner.Clone();
      }
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Goes through the copy constructor so subclasses can override Clone and still reuse this
      // copying logic through base(clone).
      return new BoundingBox( this );
    }

    #endregion
  }
}
