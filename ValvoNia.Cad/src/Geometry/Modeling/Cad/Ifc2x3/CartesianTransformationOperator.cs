// CartesianTransformationOperator.cs
// CartesianTransformationOperator implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Cartesian Transformation geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.CartesianTransformationOperator3D ) )]
  [XmlInclude( typeof( Ifc2x3.CartesianTransformationOperator2D ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CartesianTransformationOperator : GeometricRepresentationItem
  {
    #region Properties

    /// <summary>
    /// The axes may be null; the default constructor leaves them unset, and cloning keeps null as
    /// null.
    /// </summary>
    private Direction axis1;
    private Direction axis2;
    private CartesianPoint localOrigin;
    private double scale;

    /// <summary>
    /// First axis direction
    /// </summary>
    public Direction Axis1
    {
      get { return axis1; }
      set { axis1 = value; }
    }

    /// <summary>
    /// Second axis direction
    /// </summary>
    public Direction Axis2
    {
      get { return axis2; }
      set { axis2 = value; }
    }

    /// <summary>
    /// Origin of the transformation
    /// </summary>
    public CartesianPoint LocalOrigin
    {
      get { return localOrigin; }
      set { localOrigin = value; }
    }

    /// <summary>
    /// Scale factor of the transformation
    /// </summary>
    public double Scale
    {
      get { return scale; }
      set { scale = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CartesianTransformationOperator"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator()
    {
      cadType = CadGeometryType.IfcCartesianTransformationOperator;
      // A new operator has an empty origin and a scale of 1, so it does not resize anything until
      // it is changed.
      localOrigin = new CartesianPoint();
      scale = 1.0;
    }


    /// <summary>
    /// Copy constructor for <see cref="CartesianTransformationOperator"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator( CartesianTransformationOperator clone )
      : base( clone )
    {
      // Scale is copied directly. Each axis and the origin are cloned only when present, so a null
      // on the source stays null on the copy.
      scale = clone.Scale;

      if ( clone.Axis1 != null )
        axis1 = ( Direction ) clone.Axis1.Clone();

      if ( clone.Axis2 != null )
        axis2 = ( Direction ) clone.Axis2.Clone();

      if ( clone.LocalOrigin != null )
        localOrigin = ( CartesianPoint ) clone.LocalOrigin.Clone();

    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Subclasses such as the 2D and 3D operators override this again so that cloning keeps their
      // exact type.
      return new CartesianTransformationOperator( this );
    }

    #endregion
  }
}
