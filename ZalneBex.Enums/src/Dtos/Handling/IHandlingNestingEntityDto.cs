namespace ZalneBex.Handling
{
	/// <summary>
	/// A bar of a nesting that a handling workstation moves.
	/// </summary>
	public interface IHandlingNestingEntityDto
	{
		int BarId { get; set; }

		int Number { get; set; }

		int Quantity { get; set; }

		double Length { get; set; }

		double RemnantLength { get; set; }

		double? Width { get; set; }

		string ProfileName { get; set; }

		string MaterialName { get; set; }

		string TreatmentName { get; set; }

		string PaintingName { get; set; }

		string NextWorkstation { get; set; }

		string TrackingId { get; set; }

		string Warehouse { get; set; }

		string StorageLocation { get; set; }
	}
}
