namespace ZalneBex.Nesting
{
	/// <summary>
	/// An item placed in a nesting.
	/// </summary>
	public class NestItemDto : INestItemDto
	{
		public int BarId { get; set; }

		public int Id { get; set; }

		public int? KeyDiGUID { get; set; }

		public int? KeyRiGUID { get; set; }

		public int? NestDetId { get; set; }

		public int Order { get; set; }

		public int? PartRevision { get; set; }

		public int Position { get; set; }

		public string PositionType { get; set; }

		public int? Quantity { get; set; }

		public int Revision { get; set; }

		public double? RightNotchDistance { get; set; }

		public double? RightNotchDistanceAuto { get; set; }

		public int SpaceCommonCut { get; set; }

		public int? SubAssemblyId { get; set; }

		public int? SubBarId { get; set; }
	}
}
