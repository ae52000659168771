// CartesianTransformationOperator2D.cs
// CartesianTransformationOperator2D implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Cartesian Transformation geometry (2D). Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.CartesianTransformationOperator2DnonUniform ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CartesianTransformationOperator2D : CartesianTransformationOperator
  {
    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CartesianTransformationOperator2D"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator2D()
    {
      // The 2D operator adds no fields; it differs from its base only in geometry kind and
      // serialised type.
      cadType = CadGeometryType.IfcCartesianTransformationOperator2D;
    }


    /// <summary>
    /// Copy constructor for <see cref="CartesianTransformationOperator2D"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator2D( CartesianTransformationOperator2D clone )
      : base( clone )
    {

    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Copies through the base copy constructor, which also deep-copies the axes and the origin.
      return new CartesianTransformationOperator2D( this );
    }

    #endregion
  }
}
