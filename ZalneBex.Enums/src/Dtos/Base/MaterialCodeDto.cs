using ValvoNia.Base.Enums;

namespace ZalneBex.Base
{
	/// <summary>
	/// A material code.
	/// </summary>
	public class MaterialCodeDto : IMaterialCodeDto
	{
		public int? CompanyId { get; set; }

		public int Id { get; set; }

		public string Description { get; set; }

		public string Name { get; set; }

		public MaterialCodeType Type { get; set; }
	}
}
