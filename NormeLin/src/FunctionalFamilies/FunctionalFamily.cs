/*
 * Describes a functional family with a nullable parent id, a family type, a dimension and an
 * optional shipping surcharge percentage.
 */
using NormeLin.Lib;
using NormeLin.Lib.Enums;

namespace NormeLin.FunctionalFamilies;

public class FunctionalFamily : IFunctionalFamilyShared
{
	public int? ParentId { get; set; }
	public string Name { get; set; } = string.Empty;
	public string Description { get; set; } = string.Empty;
	/// <summary>
	/// The five hint properties have no initializer, so they start null, unlike Name and
	/// Description, which start empty.
	/// </summary>
	public string HintProductSpecification1 { get; set; }
	public string HintProductSpecification2 { get; set; }
	public string HintProductSpecification3 { get; set; }
	public string HintProductSpecification4 { get; set; }
	public string HintProductSpecification5 { get; set; }
	public FunctionalFamilyType FamilyType { get; set; }
	public FunctionalFamilyDimension Dimension { get; set; }
	public double? ShippingSurchargePercentage { get; set; }
}
