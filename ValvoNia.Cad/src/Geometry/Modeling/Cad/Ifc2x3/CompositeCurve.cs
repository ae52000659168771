// CompositeCurve.cs
// CompositeCurve implementation class

using System.Xml.Serialization;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Composite Curve geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.CompositeCurveOnSurface ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class CompositeCurve : BoundedCurve
  {
    #region Properties

    /// <summary>
    /// Order is kept: segments are cloned one by one in list order.
    /// </summary>
    private List<CompositeCurveSegment> segments;
    private bool selfintersect;

    /// <summary>
    /// Segments making up the curve
    /// </summary>
    public List<CompositeCurveSegment> Segments
    {
      get { return segments; }
      set { segments = value; }
    }

    /// <summary>
    /// Whether the curve intersects itself
    /// </summary>
    public bool Selfintersect
    {
      get { return selfintersect; }
      set { selfintersect = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CompositeCurve"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CompositeCurve()
    {
      cadType = CadGeometryType.IfcCompositeCurve;
      // Starts empty, not null, and does not self-intersect.
      segments = new List<CompositeCurveSegment>();
      selfintersect = false;
    }


    /// <summary>
    /// Copy constructor for <see cref="CompositeCurve"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CompositeCurve( CompositeCurve clone )
      : base( clone )
    {
      selfintersect = clone.Selfintersect;

      // A null segment list stays null on the copy. Otherwise each segment is cloned, so three
      // source segments give three new segment objects in the same order.
      if ( clone.Segments != null )
      {
        segments = new List<CompositeCurveSegment>();
        foreach ( CompositeCurveSegment c in clone.Segments )
        {
          segments.Add( ( CompositeCurveSegment ) c.Clone() );
        }
      }
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // CompositeCurveOnSurface overrides this so that copies keep the basis surface.
      return new CompositeCurve( this );
    }

    #endregion
  }
}
