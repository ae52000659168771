namespace ZalneBex.Workstation
{
	/// <summary>
	/// A bench.
	/// </summary>
	public class BenchDto : IBenchDto
	{
		public int Code { get; set; }

		public int Id { get; set; }

		public double? Length { get; set; }

		public double MinimumPositionX { get; set; }

		public string Name { get; set; }

		public string RollsPositions { get; set; }

		public int Type { get; set; }

		public double? Width { get; set; }

		public int WorkstationId { get; set; }

		public int WorkstationIdOut { get; set; }
	}
}
