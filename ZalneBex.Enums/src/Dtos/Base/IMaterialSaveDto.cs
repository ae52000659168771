using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material to save.
	/// </summary>
	public interface IMaterialSaveDto
	{
		double Density { get; set; }

		string Description { get; set; }

		int Id { get; set; }

		MaterialScope? MaterialScope { get; set; }

		string Name { get; set; }

		string ShortCode { get; set; }

		int? TypeId { get; set; }

		int CompanyIdForMaterialCodes { get; set; }

		List<int> MaterialCodeIds { get; set; }
	}
}
