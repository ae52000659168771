// CartesianTransformationOperator3D.cs
// CartesianTransformationOperator3D implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Cartesian Transformation geometry (3D). Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.CartesianTransformationOperator3DnonUniform ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CartesianTransformationOperator3D : CartesianTransformationOperator
  {
    #region Properties

    /// <summary>
    /// Left null by the default constructor and copied by cloning only when set.
    /// </summary>
    private Direction axis3;

    /// <summary>
    /// Third axis direction
    /// </summary>
    public Direction Axis3
    {
      get { return axis3; }
      set { axis3 = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CartesianTransformationOperator3D"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator3D()
    {
      // Axis3 has no default, unlike the origin that the base constructor creates.
      cadType = CadGeometryType.IfcCartesianTransformationOperator3D;
    }


    /// <summary>
    /// Copy constructor for <see cref="CartesianTransformationOperator3D"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator3D( CartesianTransformationOperator3D clone )
      : base( clone )
    {
      // Cloned so that the copy does not share the Direction object with the source.
      if ( clone.Axis3 != null )
        axis3 = ( Direction ) clone.Axis3.Clone();

    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new CartesianTransformationOperator3D( this );
    }

    #endregion
  }
}
