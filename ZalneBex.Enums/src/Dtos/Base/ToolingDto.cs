using ValvoNia.Base;

namespace ZalneBex.Base
{
	/// <summary>
	/// A tooling.
	/// </summary>
	public class ToolingDto : IToolingDto
	{
		public int? CompanyId { get; set; }

		public int Id { get; set; }

		public string Description { get; set; }

		public bool IsStandard { get; set; }

		public ValvoNia.Base.Enums.Usinage Machining { get; set; }

		public string Name { get; set; }

		public int? PaintingId { get; set; }

		public string ShortCode { get; set; }

		public int? TreatmentId { get; set; }
	}
}
