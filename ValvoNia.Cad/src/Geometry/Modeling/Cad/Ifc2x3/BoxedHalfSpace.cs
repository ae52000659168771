// BoxedHalfSpace.cs
// BoxedHalfSpace implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Boxed Half Space geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot(Namespace = "Cad.Ifc2x3")]
  public class BoxedHalfSpace : HalfSpaceSolid
  {
    #region Properties

    /// <summary>
    /// Owned by this half space: the copy constructor clones it rather than sharing it.
    /// </summary>
    private BoundingBox enclosure;

    /// <summary>
    /// Box enclosing the half space
    /// </summary>
    public BoundingBox Enclosure
    {
      get { return enclosure; }
      set { enclosure = value; }
    }

    #endregion

    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="BoxedHalfSpace"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BoxedHalfSpace()
    {
      cadType = CadGeometryType.IfcBoxedHalfSpace;
      // Starts as a zero-sized box at an empty corner rather than null.
      enclosure = new BoundingBox();
    }


    /// <summary>
    /// Copy constructor for <see cref="BoxedHalfSpace"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BoxedHalfSpace( BoxedHalfSpace clone )
      : base( clone )
    {
      // A null enclosure on the source stays null on the copy; otherwise the box and its corner
      // point are copied deeply.
      if ( clone.Enclosure != null )
        this.enclosure = ( BoundingBox ) clone.Enclosure.Clone();
    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Returns object, so callers cast the result back to BoxedHalfSpace.
      return new BoxedHalfSpace( this );
    }

    #endregion
  }
}
