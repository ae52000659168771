// Column.cs
// Column implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a Column geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class Column : BuildingElement
  {
    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="Column"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public Column()
    {
      // Adds no data, so a copy is only as deep as the BuildingElement and Element copy
      // constructors make it.
      cadType = CadGeometryType.IfcColumn;
    }


    /// <summary>
    /// Copy constructor for <see cref="Column"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public Column( Column clone )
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
      // Returning the exact type keeps the Column XML element name when the copy is serialised.
      return new Column( this );
    }

    #endregion
  }
}
