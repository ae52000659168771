// CartesianTransformationOperator3DnonUniform.cs
// CartesianTransformationOperator3DnonUniform implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Cartesian Transformation geometry (3D nonUniform). Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CartesianTransformationOperator3DnonUniform : CartesianTransformationOperator3D
  {
    #region Properties

    /// <summary>
    /// These add to the inherited Scale, giving one factor per axis. For example, Scale 2, Scale2 1
    /// and Scale3 0.5 give three different per-axis factors.
    /// </summary>
    private double scale2;
    private double scale3;

    /// <summary>
    /// Scale factor along the second axis
    /// </summary>
    public double Scale2
    {
      get { return scale2; }
      set { scale2 = value; }
    }

    /// <summary>
    /// Scale factor along the third axis
    /// </summary>
    public double Scale3
    {
      get { return scale3; }
      set { scale3 = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CartesianTransformationOperator3DnonUniform"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator3DnonUniform()
    {
      cadType = CadGeometryType.IfcCartesianTransformationOperator3DnonUniform;
      // Both extra factors default to 1, so only the inherited Scale has any effect until they are
      // set.
      scale2 = 1.0f;
      scale3 = 1.0f;
    }


    /// <summary>
    /// Copy constructor for <see cref="CartesianTransformationOperator3DnonUniform"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianTransformationOperator3DnonUniform( CartesianTransformationOperator3DnonUniform clone )
      : base( clone )
    {
      // Copied after the base constructors have deep-copied the axes and the origin.
      scale2 = clone.Scale2;
      scale3 = clone.Scale3;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new CartesianTransformationOperator3DnonUniform( this );
    }

    #endregion
  }
}
