using System.Collections.Generic;
using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material type to save, as the back-end API's save route (177's BaseInfosController) reads it from its body.
	/// </summary>
	public class MaterialTypeSaveDto : IMaterialTypeSaveDto
	{
		public string Description { get; set; }

		public int Id { get; set; }

		public MaterialCodeType MaterialCodeType { get; set; }

		public string Name { get; set; }

		public int CompanyIdForMaterialCodes { get; set; }

		public List<int> MaterialCodeIds { get; set; }
	}
}
