// CircleHollowProfileDef.cs
// CircleHollowProfileDef implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Circle Hollow Profile Def geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot(Namespace = "Cad.Ifc2x3")]
  public class CircleHollowProfileDef : CircleProfileDef
  {
    #region Properties

    /// <summary>
    /// This adds to the inherited Radius from CircleProfileDef and relies on that base class for
    /// the outer size.
    /// </summary>
    private double wallThickness;

    /// <summary>
    /// Thickness of the wall
    /// </summary>
    public double WallThickness
    {
      get { return wallThickness; }
      set { wallThickness = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="CircleHollowProfileDef"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CircleHollowProfileDef()
    {
      // The wall thickness keeps the default 0 of double, because this constructor does not assign
      // it.
      cadType = CadGeometryType.IfcCircleHollowProfileDef;
    }


    /// <summary>
    /// Copy constructor for <see cref="CircleHollowProfileDef"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public CircleHollowProfileDef( CircleHollowProfileDef clone )
      : base( clone )
    {
      // The radius has already been copied by the CircleProfileDef constructor, so only the
      // thickness is copied here.
      this.wallThickness = clone.WallThickness;
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      return new CircleHollowProfileDef( this );
    }

    #endregion
  }
}
