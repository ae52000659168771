// BSplineCurve.cs
// BSplineCurve implementation class

using System.Xml.Serialization;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a BSpline Curve geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.BezierCurve ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class BSplineCurve : BoundedCurve
  {
    #region Properties

    private int degree;
    /// <summary>
    /// Order matters: the list holds the control points in curve order and is copied element by
    /// element in that order.
    /// </summary>
    private List<CartesianPoint> controlPointsList;
    private BSplineCurveForm curveForm;
    private bool closedCurve;
    private bool selfIntersect;

    /// <summary>
    /// Control points of the curve
    /// </summary>
    public List<CartesianPoint> ControlPointsList
    {
      get { return controlPointsList; }
      set { controlPointsList = value; }
    }

    /// <summary>
    /// Degree of the curve
    /// </summary>
    public int Degree
    {
      get { return degree; }
      set { degree = value; }
    }

    /// <summary>
    /// Form of the curve
    /// </summary>
    public BSplineCurveForm CurveForm
    {
      get { return curveForm; }
      set { curveForm = value; }
    }

    /// <summary>
    /// Whether the curve is closed
    /// </summary>
    public bool ClosedCurve
    {
      get { return closedCurve; }
      set { closedCurve = value; }
    }

    /// <summary>
    /// Whether the curve intersects itself
    /// </summary>
    public bool SelfIntersect
    {
      get { return selfIntersect; }
      set { selfIntersect = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="BSplineCurve"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BSplineCurve()
    {
      cadType = CadGeometryType.IfcBSplineCurve;
      // A new curve defaults to degree 1, closed and self-intersecting, with UNSPECIFIED form and
      // no control points. Callers building a real curve are expected to overwrite all of these.
      degree = 1;
      controlPointsList = new List<CartesianPoint>();
      curveForm = BSplineCurveForm.UNSPECIFIED;
      closedCurve = true;
      selfIntersect = true;
    }


    /// <summary>
    /// Copy constructor for <see cref="BSplineCurve"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BSplineCurve( BSplineCurve clone )
      : base( clone )
    {
      this.degree = clone.Degree;

      // A null control point list stays null on the copy. Otherwise each point is cloned, so
      // editing a copied point leaves the source curve unchanged. For example, three points in the
      // source give three new point objects in the same order.
      if ( clone.ControlPointsList != null )
      {
        controlPointsList = new List<CartesianPoint>();
        foreach ( CartesianPoint c in clone.ControlPointsList )
        {
          controlPointsList.Add( ( CartesianPoint ) c.Clone() );
        }
      }
      // Form and flags are value types and are copied directly.
      this.curveForm = clone.CurveForm;
      this.closedCurve = clone.ClosedCurve;
      this.selfIntersect = clone.SelfIntersect;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Dispatches to the copy constructor, which also copies the BoundedCurve base state through
      // base(clone).
      return new BSplineCurve( this );
    }

    #endregion
  }
}
