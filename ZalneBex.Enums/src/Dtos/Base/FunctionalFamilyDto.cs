/*
 * Mutable data carrier for a functional family that implements IFunctionalFamilyDto and has no
 * behaviour of its own.
 */
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A functional family.
	/// </summary>
	public class FunctionalFamilyDto : IFunctionalFamilyDto
	{
		public string Description { get; set; }

		public int DimensionCount { get; set; }

		public FunctionalFamilyType FamilyType { get; set; }

		/// <summary>
		/// Id and ParentId are nullable, so either can be left null.
		/// </summary>
		public int? Id { get; set; }

		public string Name { get; set; }

		public int? ParentId { get; set; }

		/// <summary>
		/// The five specifications are separate string properties rather than a collection.
		/// </summary>
		public string Specification1 { get; set; }

		public string Specification2 { get; set; }

		public string Specification3 { get; set; }

		public string Specification4 { get; set; }

		public string Specification5 { get; set; }

		public double SurchargePercentage { get; set; }
	}
}
