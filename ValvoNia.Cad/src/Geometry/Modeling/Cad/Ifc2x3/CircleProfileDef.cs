// CircleProfileDef.cs
// CircleProfileDef implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Circle Profile Def geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.CircleHollowProfileDef ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CircleProfileDef : ParameterizedProfileDef
  {
    #region Properties

    /// <summary>
    /// Also used by CircleHollowProfileDef, whose copy depends on this constructor to copy the
    /// radius.
    /// </summary>
    private double radius;

    /// <summary>
    /// Radius of the profile
    /// </summary>
    public double Radius
    {
      get { return radius; }
      set { radius = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CircleProfileDef"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CircleProfileDef()
    {
      // The radius keeps the default 0 of double.
      cadType = CadGeometryType.IfcCircleProfileDef;
    }


    /// <summary>
    /// Copy constructor for <see cref="CircleProfileDef"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CircleProfileDef( CircleProfileDef clone )
      : base( clone )
    {
      this.radius = clone.Radius;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new CircleProfileDef( this );
    }

    #endregion
  }
}
