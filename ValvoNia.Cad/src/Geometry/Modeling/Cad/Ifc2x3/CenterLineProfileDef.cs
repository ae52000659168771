// CenterLineProfileDef.cs
// CenterLineProfileDef implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Center Line Profile Def geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CenterLineProfileDef : ArbitraryOpenProfileDef
  {
    #region Properties

    private double thickness;

    /// <summary>
    /// Thickness of the profile
    /// </summary>
    public double Thickness
    {
      get { return thickness; }
      set { thickness = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CenterLineProfileDef"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CenterLineProfileDef()
    {
      // This profile sets the same geometry kind as ArbitraryOpenProfileDef, so code that branches
      // on the geometry kind cannot tell the two apart.
      cadType = CadGeometryType.IfcArbitraryOpenProfileDef;
      thickness = 0;
    }


    /// <summary>
    /// Copy constructor for <see cref="CenterLineProfileDef"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CenterLineProfileDef( CenterLineProfileDef clone )
      : base( clone )
    {
      // The centre line data is copied by the base constructor; only the thickness is added here.
      thickness = clone.Thickness;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new CenterLineProfileDef( this );
    }

    #endregion
  }
}
