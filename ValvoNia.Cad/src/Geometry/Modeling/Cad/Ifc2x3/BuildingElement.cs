// BuildingElement.cs
// BuildingElement implementation class

using System.Xml.Serialization;

namespace ValvoNia.Cad.Geometry.Modeling.Cad.Ifc2x3
{
  /// <summary>
  /// Looks after a BuildingElement geometry. Defined as part of ISO 10303 (SDAI).
  /// </summary>
  [XmlInclude( typeof( Ifc2x3.BuildingElementProxy ) )]
  [XmlInclude( typeof( Ifc2x3.CurtainWall ) )]
  [XmlInclude( typeof( Ifc2x3.Door ) )]
  [XmlInclude( typeof( Ifc2x3.Railing ) )]
  [XmlInclude( typeof( Ifc2x3.RampFlight ) )]
  [XmlInclude( typeof( Ifc2x3.Roof ) )]
  [XmlInclude( typeof( Ifc2x3.Slab ) )]
  [XmlInclude( typeof( Ifc2x3.Stair ) )]
  [XmlInclude( typeof( Ifc2x3.StairFlight ) )]
  [XmlInclude( typeof( Ifc2x3.Wall ) )]
  [XmlInclude( typeof( Ifc2x3.Member ) )]
  [XmlInclude( typeof( Ifc2x3.Plate ) )]
  [XmlInclude( typeof( Ifc2x3.Column ) )]
  [XmlInclude( typeof( Ifc2x3.Beam ) )]
  [XmlRoot( Namespace = "Cad.Ifc2x3" )]
  public class BuildingElement : Element
  {
    #region Constructor, Destructor and Clone

    /// <summary>
    /// Default constructor for <see cref="BuildingElement"/> class, creates empty
    /// object, only setting properties
    /// </summary>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BuildingElement()
    {
      // Listed subtypes in XmlInclude let an XmlSerializer built for BuildingElement read and
      // write those derived elements. A new subtype that is not added to that list cannot be
      // serialised through this base type.
      cadType = CadGeometryType.IfcBuildingElement;
    }


    /// <summary>
    /// Copy constructor for <see cref="BuildingElement"/> class, creates a new object
    /// based on the parameter template <paramref name="clone"/>
    /// </summary>
    /// <param name="clone">A similar object to the one being created</param>
    /// <remarks>References the ISO 10303 (SDAI) Specification</remarks>
    public BuildingElement( BuildingElement clone )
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
      // Holds no fields of its own, so the copy depends entirely on Element's copy constructor.
      return new BuildingElement( this );
    }

    #endregion
  }
}
