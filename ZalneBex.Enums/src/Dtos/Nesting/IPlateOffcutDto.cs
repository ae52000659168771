namespace ZalneBex.Nesting
{
	/// <summary>
	/// A plate offcut.
	/// </summary>
	public interface IPlateOffcutDto : IDto
	{
		int Id { get; set; }

		double Length { get; set; }

		int MaterialId { get; set; }

		string Name { get; set; }

		int ProfileId { get; set; }

		int Reusable { get; set; }

		string TrackingNumber { get; set; }

		int? TreatmentId { get; set; }

		double? Weight { get; set; }

		double Width { get; set; }
	}
}
