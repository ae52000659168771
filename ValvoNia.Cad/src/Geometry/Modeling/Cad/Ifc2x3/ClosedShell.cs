// ClosedShell.cs
// ClosedShell implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Closed Shell geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot(Namespace = "Cad.Ifc2x3")]
  public class ClosedShell : ConnectedFaceSet
  {
    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="ClosedShell"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public ClosedShell()
    {
      // Adds no data; the faces it holds are copied by the ConnectedFaceSet copy constructor.
      cadType = CadGeometryType.IfcClosedShell;
    }


    /// <summary>
    /// Copy constructor for <see cref="ClosedShell"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public ClosedShell( ClosedShell clone )
      : base( clone )
    {

    }


    /// <summary>
    /// Creates an Identical Clone of this class, providing a framework for copying
    /// derived objects.
    /// </summary>
    /// <returns>Copy of this object, including derived parameters.</returns>
    public override object Clone()
    {
      // Overridden so that the copy stays a ClosedShell and does not become its base type.
      return new ClosedShell( this );
    }

    #endregion
  }
}
