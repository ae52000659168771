// CartesianTransformationOperator2DnonUniform.cs
// CartesianTransformationOperator2DnonUniform implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Cartesian Transformation geometry (2D nonUniform). Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CartesianTransformationOperator2DnonUniform : CartesianTransformationOperator2D
  {
    #region Properties

    /// <summary>
    /// Used together with the inherited Scale, which covers the first axis. The default of 1 means
    /// no stretch along the second axis.
    /// </summary>
    private double scale2;

    /// <summary>
    /// Scale factor along the second axis
    /// </summary>
    public double Scale2
    {
      get { return scale2; }
      set { scale2 = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CartesianTransformationOperator2DnonUniform"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator2DnonUniform()
    {
      cadType = CadGeometryType.IfcCartesianTransformationOperator2DnonUniform;
      // With Scale and Scale2 both 1, the operator behaves like a uniform 2D operator with a scale
      // of 1.
      scale2 = 1.0f;
    }


    /// <summary>
    /// Copy constructor for <see cref="CartesianTransformationOperator2DnonUniform"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator2DnonUniform( CartesianTransformationOperator2DnonUniform clone )
      : base( clone )
    {
      // Inherited axes, origin and Scale are copied by the base constructors first; only the extra
      // factor is copied here.
      scale2 = clone.Scale2;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new CartesianTransformationOperator2DnonUniform( this );
    }

    #endregion
  }
}
