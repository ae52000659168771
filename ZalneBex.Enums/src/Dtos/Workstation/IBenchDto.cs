namespace ZalneBex.Workstation
{
	/// <summary>
	/// A bench.
	/// </summary>
	public interface IBenchDto
	{
		int Code { get; set; }

		int Id { get; set; }

		double? Length { get; set; }

		double MinimumPositionX { get; set; }

		string Name { get; set; }

		string RollsPositions { get; set; }

		int Type { get; set; }

		double? Width { get; set; }

		int WorkstationId { get; set; }

		int WorkstationIdOut { get; set; }
	}
}
