// BuildingElementProxy.cs
// BuildingElementProxy implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a BuildingElementProxy geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class BuildingElementProxy : BuildingElement
  {
    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="BuildingElementProxy"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BuildingElementProxy()
    {
      // Only the geometry kind tells this proxy apart from a plain BuildingElement, because it
      // adds no data.
      cadType = CadGeometryType.IfcBuildingElementProxy;
    }


    /// <summary>
    /// Copy constructor for <see cref="BuildingElementProxy"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BuildingElementProxy( BuildingElementProxy clone )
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
      // Overridden so that cloning through a BuildingElement reference still yields a
      // BuildingElement proxy, not its base type.
      return new BuildingElementProxy( this );
    }

    #endregion
  }
}
