/*
 * Lists IFC actor roles and, for addresses, assemblies, contracts, customers and drawings, the
 * choices of where a value is taken from. Those sources are an IFC entity, a name, tag, GUID,
 * property, site, layer, spatial structure or description, or no value at all. Members take
 * implicit values from 0 in declared order, except DrawingDescriptionOption.Empty. Every option
 * member but Empty carries a TradKeyWord label, and ActorRole carries none.
 */
using ValvoNia.Base.Attributes;

namespace ValvoNia.Cad.Ifc
{
  /// <summary>
  /// Implicit numbering runs from Supplier = 0 to UserDefined = 22, so inserting a role shifts
  /// every later value.
  /// </summary>
  public enum ActorRole : int
  {
    Supplier,
    Manufacturer,
    Contractor,
    SubContractor,
    Architect,
    StructuralEngineer,
    CostEngineer,
    Client,
    BuildingOwner,
    BuildingOperator,
    MechanicalEngineer,
    ElectricalEngineer,
    ProjectManager,
    FacilitiesManager,
    CivilEngineer,
    CommissioningEngineer,
    Engineer,
    Owner,
    Consultant,
    ConstructionManager,
    FieldConstructionManager,
    Reseller,
    UserDefined,
  }

  /// <summary>
  /// An unset field holds the first member, NoAddress here. Equal names differ in number across
  /// these enums: ByProperty is 2 here, 3 in ContractDescriptionOption and 1 in
  /// DrawingDesignerOption, so convert between option enums by name.
  /// </summary>
  public enum AddressOption : int
  {
    [TradKeyWord("Pas d adresse")]
    NoAddress,
    [TradKeyWord("Entite IFC")]
    ByIfcEntity,
    [TradKeyWord("Propriete")]
    ByProperty
  }

  public enum AssemblyDescriptionOption : int
  {
    [TradKeyWord("Nom")]
    ByName,
    [TradKeyWord("Tag")]
    ByTag,
    [TradKeyWord("Propriete")]
    ByProperty,
    [TradKeyWord("Description")]
    ByDescription
  }

  public enum AssemblyNameOption : int
  {
    [TradKeyWord("Nom")]
    ByName,
    [TradKeyWord("Tag")]
    ByTag,
    [TradKeyWord("Propriete")]
    ByProperty,
    [TradKeyWord("GUID")]
    ByGuid
  }

  public enum ContractDescriptionOption : int
  {
    [TradKeyWord("Pas de contrat")]
    NoContract,
    [TradKeyWord("Nom")]
    ByName,
    [TradKeyWord("Site")]
    BySite,
    [TradKeyWord("Propriete")]
    ByProperty,
    [TradKeyWord("Description")]
    ByDescription,
  }

  public enum ContractNameOption : int
  {
    [TradKeyWord("Pas de contrat")]
    NoContract,
    [TradKeyWord("Nom")]
    ByName,
    [TradKeyWord("Site")]
    BySite,
    [TradKeyWord("Propriete")]
    ByProperty
  }

  public enum CustomerOption : int
  {
    [TradKeyWord("Pas de client")]
    NoCustomer,
    [TradKeyWord("Entite IFC")]
    ByIfcEntity,
    [TradKeyWord("Propriete")]
    ByProperty
  }

  public enum DrawingDescriptionOption : int
  {
    [TradKeyWord("Description")]
    ByDescription,
    [TradKeyWord("Nom")]
    ByName,
    /// <summary>
    /// ByProperty takes the implicit value 2, so the explicit Empty = 3 follows it without sharing
    /// a number.
    /// </summary>
    [TradKeyWord("Propriete")]
    ByProperty,
    /// <summary>No description: chosen (another version's member, which 116's IFC options screen sets for drawings named by layer).</summary>
    Empty = 3
  }

  public enum DrawingDesignerOption : int
  {
    [TradKeyWord("Entite IFC")]
    ByIfcEntity,
    [TradKeyWord("Propriete")]
    ByProperty
  }

  public enum DrawingNameOption : int
  {
    [TradKeyWord("Calque")]
    ByLayer,
    [TradKeyWord("Structure spatiale")]
    BySpatialStructure,
    [TradKeyWord("Propriete")]
    ByProperty
  }

}
