using System.Collections.Generic;
using ZalneBex.Enums.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material to save, as the back-end API's save route (177's BaseInfosController) reads it from its body.
	/// </summary>
	public class MaterialSaveDto : IMaterialSaveDto
	{
		public double Density { get; set; }

		public string Description { get; set; }

		public int Id { get; set; }

		public MaterialScope? MaterialScope { get; set; }

		public string Name { get; set; }

		public string ShortCode { get; set; }

		public int? TypeId { get; set; }

		public int CompanyIdForMaterialCodes { get; set; }

		public List<int> MaterialCodeIds { get; set; }
	}
}
