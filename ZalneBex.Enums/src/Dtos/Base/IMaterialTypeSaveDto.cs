using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material type to save.
	/// </summary>
	public interface IMaterialTypeSaveDto
	{
		string Description { get; set; }

		int Id { get; set; }

		MaterialCodeType MaterialCodeType { get; set; }

		string Name { get; set; }

		int CompanyIdForMaterialCodes { get; set; }

		List<int> MaterialCodeIds { get; set; }
	}
}
