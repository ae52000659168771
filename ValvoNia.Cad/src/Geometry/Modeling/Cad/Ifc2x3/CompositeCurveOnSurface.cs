// CompositeCurveOnSurface.cs
// CompositeCurveOnSurface implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Composite Curve Surface geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.BoundaryCurve ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CompositeCurveOnSurface : CompositeCurve
  {
    #region Properties

    /// <summary>
    /// Left null by default, unlike the segment list, so readers must check it before use.
    /// </summary>
    private Surface basisSurface;

    /// <summary>
    /// Surface the curve lies on
    /// </summary>
    public Surface BasisSurface
    {
      get { return basisSurface; }
      set { basisSurface = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CompositeCurveOnSurface"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CompositeCurveOnSurface()
    {
      cadType = CadGeometryType.IfcCompositeCurveOnSurface;
      // No surface is set by default.
      basisSurface = null;
    }


    /// <summary>
    /// Copy constructor for <see cref="CompositeCurveOnSurface"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CompositeCurveOnSurface( CompositeCurveOnSurface clone )
      : base( clone )
    {
      // The surface is deep-copied only when set; segments and the flag have already been copied
      // by the CompositeCurve constructor.
      if ( clone.BasisSurface != null )
        this.basisSurface = ( Surface ) clone.BasisSurface.Clone();
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Returns object; cast back to CompositeCurveOnSurface when a typed copy is needed.
      return new CompositeCurveOnSurface( this );
    }

    #endregion
  }
}
