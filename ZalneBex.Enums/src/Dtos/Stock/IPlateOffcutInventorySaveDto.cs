namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic Services/Stock).
	/// </summary>
	public interface IPlateOffcutInventorySaveDto
	{
		int Id { get; set; }
		double InventoryQuantity { get; set; }
		double Length { get; set; }
		int LocationId { get; set; }
		int MaterialId { get; set; }
		int ProfileId { get; set; }
		int? TreatmentId { get; set; }
		string UsageCode { get; set; }
		double Width { get; set; }
	}
}
