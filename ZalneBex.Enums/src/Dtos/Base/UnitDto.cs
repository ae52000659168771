namespace ZalneBex.Base
{
	/// <summary>
	/// A unit (BaseInfosApiClient.GetActiveUnits).
	/// </summary>
	public class UnitDto : IUnitDto
	{
		public string Category { get; set; }

		public double Coefficient { get; set; }

		public int Id { get; set; }

		public bool IsBaseUnit { get; set; }

		public bool IsMetricUnit { get; set; }

		public bool IsSystemUnit { get; set; }

		public string Name { get; set; }

		public string Symbol { get; set; }
	}
}
