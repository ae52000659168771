/*
 * Carries the selection state for one stock article as plain settable values: the article record,
 * its length and width, an optional offcut, tracking, storage and location choices, a display name
 * and an open mode, all built on an optional parent context.
 */
using ZalneBex.Nesting;
using ZalneBex.Stock;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
	public class StockArticleContext : StockContext
	{
		IStockArticleDto stockArticle;
		public IStockArticleDto StockArticle
		{
			get => stockArticle;
			set => stockArticle = value;
		}
		double length;
		public double Length
		{
			get => length;
			set => length = value;
		}
		double width;
		public double Width
		{
			get => width;
			set => width = value;
		}
		IPlateOffcutDto plateOffcut;
		public IPlateOffcutDto PlateOffcut
		{
			get => plateOffcut;
			set => plateOffcut = value;
		}
		/// <summary>
		/// Tracking, storage and location each pair a nullable id with a separate name. The two are
		/// set independently, so nothing here keeps them matching.
		/// </summary>
		int? trackingId;
		public int? TrackingId
		{
			get => trackingId;
			set => trackingId = value;
		}
		string trackingNumber;
		public string TrackingNumber
		{
			get => trackingNumber;
			set => trackingNumber = value;
		}
		int? storageId;
		public int? StorageId
		{
			get => storageId;
			set => storageId = value;
		}
		string storageName;
		public string StorageName
		{
			get => storageName;
			set => storageName = value;
		}
		int? locationId;

		public int? LocationId
		{
			get => locationId;
			set => locationId = value;
		}
		string locationName;
		public string LocationName
		{
			get => locationName;
			set => locationName = value;
		}
		string stockArticleNameDisplay;
		public string StockArticleNameDisplay
		{
			get => stockArticleNameDisplay;
			set => stockArticleNameDisplay = value;
		}

		OriginOpenMode openMode;
		public OriginOpenMode OpenMode
		{
			get => openMode;
			set => openMode = value;
		}

		/// <summary>
		/// Internal, so only code in this assembly can create one.
		/// </summary>
		internal StockArticleContext(StockContext stockContext = null) : base(stockContext)
		{
		}
	}
}
