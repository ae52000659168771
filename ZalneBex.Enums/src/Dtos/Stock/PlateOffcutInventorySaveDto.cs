namespace ZalneBex.Stock
{
	/// <summary>
	/// A plate offcut to count in an inventory, as the back-end API's inventory route (177's InventoryController) reads it from its body.
	/// </summary>
	public class PlateOffcutInventorySaveDto : IPlateOffcutInventorySaveDto
	{
		public int Id { get; set; }
		public double InventoryQuantity { get; set; }
		public double Length { get; set; }
		public int LocationId { get; set; }
		public int MaterialId { get; set; }
		public int ProfileId { get; set; }
		public int? TreatmentId { get; set; }
		public string UsageCode { get; set; }
		// Another version's member: the tracking number 053's offcut screen sends with the offcut (this tree's back end does not read it).
		public string TrackingNumber { get; set; }
		public double Width { get; set; }
	}
}
