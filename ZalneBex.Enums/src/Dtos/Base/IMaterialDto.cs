using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material.
	/// </summary>
	public interface IMaterialDto : IDto
	{
		double Density { get; set; }

		string Description { get; set; }

		int Id { get; set; }

		MaterialScope MaterialScope { get; set; }

		string Name { get; set; }

		string ShortCode { get; set; }

		int? TypeId { get; set; }

		List<MaterialDto> Equivalences { get; set; }

		List<MaterialCodeDto> MaterialCodes { get; set; }

		MaterialTypeDto Type { get; set; }
	}
}
