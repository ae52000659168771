namespace ZalneBex.Stock
{
	/// <summary>
	/// A project line of an order line to save: the existing line and the quantity it keeps
	/// (Jalvavel.Logic's OrderService.SaveOrderAndDetails).
	/// </summary>
	public class OrderDetailProjectSaveDto
	{
		public int Id { get; set; }
		public double Quantity { get; set; }
	}
}
