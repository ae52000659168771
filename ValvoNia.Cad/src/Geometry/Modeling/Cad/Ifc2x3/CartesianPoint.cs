// CartesianPoint.cs
// CartesianPoint implementation class

using System.Xml.Serialization;
using System.Collections.Generic;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Cartesian Point geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot(Namespace = "Cad.Ifc2x3")]
  public class CartesianPoint : Point
  {
    #region Properties

    /// <summary>
    /// No fixed length is enforced, so a point may hold two, three or no coordinates.
    /// </summary>
    private List<double> coordinates;

    /// <summary>
    /// Coordinates of the point
    /// </summary>
    public List<double> Coordinates
    {
      get { return coordinates; }
      set { coordinates = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CartesianPoint"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianPoint()
    {
      cadType = CadGeometryType.IfcCartesianPoint;
      // Starts empty, not null, so coordinates can be added straight away.
      coordinates = new List<double>();
    }


    /// <summary>
    /// Copy constructor for <see cref="CartesianPoint"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CartesianPoint( CartesianPoint clone )
      : base( clone )
    {

      // Doubles are copied into a new list, so the copy and the source never share the list. A
      // null list stays null.
      if ( clone.Coordinates != null )
      {
        coordinates = new List<double>();
        foreach ( double c in clone.Coordinates )
        {
          this.coordinates.Add( c );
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
      // Nested types such as BoundingBox.Corner rely on this to give each owner its own point.
      return new CartesianPoint( this );
    }

    #endregion
  }
}
