using NormeLin.Units;
using ZalneBex.Core;

namespace NormeLin.Services.DataBase.Units;

/// <summary>
/// Pairs a unit with its own additional properties and expandable links for domain operations.
/// </summary>
public partial class UnitLink : DomainLink<Unit, UnitLink.AdditionalProperties, UnitLink.ExpandLinks>;
