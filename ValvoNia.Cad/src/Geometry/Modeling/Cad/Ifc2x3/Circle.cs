// Circle.cs
// Circle implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Circle geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot(Namespace = "Cad.Ifc2x3")]
  public class Circle : Conic
  {
    #region Properties

    private double radius;

    /// <summary>
    /// Radius of the circle
    /// </summary>
    public double Radius
    {
      get { return radius; }
      set { radius = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="Circle"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public Circle()
    {
      cadType = CadGeometryType.IfcCircle;
      // Radius starts at 0, so a new circle has no extent until the radius is set.
      radius = 0;
    }


    /// <summary>
    /// Copy constructor for <see cref="Circle"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public Circle( Circle clone )
      : base( clone )
    {
      // The inherited conic data is copied by the Conic copy constructor first.
      radius = clone.Radius;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new Circle( this );
    }

    #endregion
  }
}
