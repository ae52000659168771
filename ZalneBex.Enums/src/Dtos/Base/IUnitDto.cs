namespace ZalneBex.Base
{
	/// <summary>
	/// A unit.
	/// </summary>
	public interface IUnitDto : IDto
	{
		string Category { get; set; }

		double Coefficient { get; set; }

		int Id { get; set; }

		bool IsBaseUnit { get; set; }

		bool IsMetricUnit { get; set; }

		bool IsSystemUnit { get; set; }

		string Name { get; set; }

		string Symbol { get; set; }
	}
}
