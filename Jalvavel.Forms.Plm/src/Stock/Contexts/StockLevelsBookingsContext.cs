/*
 * Groups a list of stock-level view models with three flags saying whether dimension, tracking and
 * storage detail are present, on top of an optional parent context.
 */
using Jalvavel.Forms.Plm.Stock.ViewModels;
using System.Collections.Generic;

namespace Jalvavel.Forms.Plm.Stock.Contexts
{
	class StockLevelsBookingsContext : StockContext
	{
		/// <summary>
		/// Null until assigned, because the constructor does not create it.
		/// </summary>
		List<StockLevelViewModel> stockLevels;
		public List<StockLevelViewModel> StockLevels
		{
			get => stockLevels;
			set => stockLevels = value;
		}
		bool hasDimensionsDetail;
		public bool HasDimensionsDetail
		{
			get => hasDimensionsDetail;
			set => hasDimensionsDetail = value;
		}
		bool hasTrackingDetail;
		public bool HasTrackingDetail
		{
			get => hasTrackingDetail;
			set => hasTrackingDetail = value;
		}
		bool hasStorageDetail;
		public bool HasStorageDetail
		{
			get => hasStorageDetail;
			set => hasStorageDetail = value;
		}

		internal StockLevelsBookingsContext(StockContext stockContext = null) : base(stockContext)
		{
		}
	}
}
