namespace ZalneBex.Nesting
{
	/// <summary>
	/// An item placed in a nesting.
	/// </summary>
	public interface INestItemDto
	{
		int BarId { get; set; }

		int Id { get; set; }

		int? KeyDiGUID { get; set; }

		int? KeyRiGUID { get; set; }

		int? NestDetId { get; set; }

		int Order { get; set; }

		int? PartRevision { get; set; }

		int Position { get; set; }

		string PositionType { get; set; }

		int? Quantity { get; set; }

		int Revision { get; set; }

		double? RightNotchDistance { get; set; }

		double? RightNotchDistanceAuto { get; set; }

		int SpaceCommonCut { get; set; }

		int? SubAssemblyId { get; set; }

		int? SubBarId { get; set; }
	}
}
