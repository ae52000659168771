using System.Collections.Generic;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material type.
	/// </summary>
	public interface IMaterialTypeDto
	{
		int? Id { get; set; }

		List<MaterialCodeDto> MaterialCodes { get; set; }
	}
}
