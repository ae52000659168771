/*
 * Mutable data carrier for a material that implements IMaterialDto, holding its own fields,
 * nullable equivalence links and nested lists of equivalent materials and material codes.
 */
using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material (BaseInfosApiClient.GetMaterials).
	/// </summary>
	public class MaterialDto : IMaterialDto
	{
		public double Density { get; set; }

		public string Description { get; set; }

		/// <summary>
		/// Unlike FunctionalFamilyDto, Id is a non-nullable int and defaults to 0 when unset.
		/// </summary>
		public int Id { get; set; }

		public MaterialScope MaterialScope { get; set; }

		public string Name { get; set; }

		public string ShortCode { get; set; }

		public int? TypeId { get; set; }

		public int? EquivalenceCompanyId { get; set; }

		public int? EquivalenceMaterialId { get; set; }

		public int? EquivalencePriority { get; set; }

		/// <summary>
		/// Neither list is initialized here, so both stay null until assigned.
		/// </summary>
		public List<MaterialDto> Equivalences { get; set; }

		public List<MaterialCodeDto> MaterialCodes { get; set; }

		public MaterialTypeDto Type { get; set; }
	}
}
