// The booking made from a stock level that 053's level bookings list (StockLevelsBookingViewModelList) wraps each level in; written from its callers.
namespace ZalneBex.Stock
{
	public partial class BookingDto
	{
		public BookingDto()
		{
		}

		/// <summary>
		/// A new booking (Id 0) of the level's article, place, tracking, offcut and dimensions, for its available quantity
		/// (the rows book the whole available quantity and cannot book more), under the level's contract and project.
		/// </summary>
		public BookingDto(IStockLevelDto stockLevel)
		{
			Contract = stockLevel.Contract;
			ContractId = stockLevel.Contract?.Id;
			Project = stockLevel.Project;
			ProjectId = stockLevel.Project?.Id;
			StockArticle = stockLevel.StockArticle;
			StockArticleId = stockLevel.StockArticleId;
			Location = stockLevel.Location;
			Tracking = stockLevel.Tracking;
			TrackingNumber = stockLevel.Tracking?.Number;
			PlateOffcut = stockLevel.PlateOffcut;
			Length = stockLevel.Length;
			Width = stockLevel.Width;
			Quantity = stockLevel.AvailableQuantity;
		}
	}
}
