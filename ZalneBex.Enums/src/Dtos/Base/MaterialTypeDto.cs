using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material type.
	/// </summary>
	public class MaterialTypeDto : IMaterialTypeDto
	{
		public int? Id { get; set; }

		public string Description { get; set; }

		public MaterialCodeType MaterialCodeType { get; set; }

		public string Name { get; set; }

		public List<MaterialCodeDto> MaterialCodes { get; set; }
	}
}
