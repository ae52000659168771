namespace ZalneBex.Stock
{
	/// <summary>
	/// A data object of the stock services (Jalvavel.Logic).
	/// </summary>
	public class StockToTermWeekDto
	{
		public double? FinalQuantity { get; set; }
		public string FinalQuantityThresholdMessage { get; set; }
		public double? FinalWeight { get; set; }
		public double? QuantityBooked { get; set; }
		public double? QuantityToBeDelivered { get; set; }

		public double? WeightBooked { get; set; }
		public double? WeightToBeDelivered { get; set; }
	}
}
