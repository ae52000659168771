namespace ZalneBex.Handling
{
	/// <summary>
	/// A bar of a nesting that a handling workstation moves.
	/// </summary>
	public class HandlingNestingEntityDto : IHandlingNestingEntityDto
	{
		public int BarId { get; set; }

		public int Number { get; set; }

		public int Quantity { get; set; }

		public double Length { get; set; }

		public double RemnantLength { get; set; }

		public double? Width { get; set; }

		public string ProfileName { get; set; }

		public string MaterialName { get; set; }

		public string TreatmentName { get; set; }

		public string PaintingName { get; set; }

		public string NextWorkstation { get; set; }

		public string TrackingId { get; set; }

		public string Warehouse { get; set; }

		public string StorageLocation { get; set; }
	}
}
