using System;

namespace ZalneBex
{
	/// <summary>
	/// The translation keys of the stock import messages (Jalvavel.Logic's InventoryService reads them as Msg.X); their
	/// names did not come with the commit: reading one throws.
	/// </summary>
	public static class Messages
	{
		public static string BatchPriceNotFound => throw new NotSupportedException("Messages.BatchPriceNotFound: its key did not come with the commit");
		public static string CanNotReadPrice => throw new NotSupportedException("Messages.CanNotReadPrice: its key did not come with the commit");
		public static string CanNotReadQuantity => throw new NotSupportedException("Messages.CanNotReadQuantity: its key did not come with the commit");
		public static string LengthNotValidError => throw new NotSupportedException("Messages.LengthNotValidError: its key did not come with the commit");
		public static string LocationDoesNotExistError => throw new NotSupportedException("Messages.LocationDoesNotExistError: its key did not come with the commit");
		public static string MaterialNotFoundError => throw new NotSupportedException("Messages.MaterialNotFoundError: its key did not come with the commit");
		public static string MaximumLength => throw new NotSupportedException("Messages.MaximumLength: its key did not come with the commit");
		public static string PlateOffcutNotCompatibleError => throw new NotSupportedException("Messages.PlateOffcutNotCompatibleError: its key did not come with the commit");
		public static string ProductNotFoundError => throw new NotSupportedException("Messages.ProductNotFoundError: its key did not come with the commit");
		public static string ProfileNotFoundError => throw new NotSupportedException("Messages.ProfileNotFoundError: its key did not come with the commit");
		public static string QuantityNotValidError => throw new NotSupportedException("Messages.QuantityNotValidError: its key did not come with the commit");
		public static string RedundantCertificateOrHeatNumberEntryError => throw new NotSupportedException("Messages.RedundantCertificateOrHeatNumberEntryError: its key did not come with the commit");
		public static string StockaArticleNotFoundError => throw new NotSupportedException("Messages.StockaArticleNotFoundError: its key did not come with the commit");
		public static string StorageDoesNotExistError => throw new NotSupportedException("Messages.StorageDoesNotExistError: its key did not come with the commit");
		public static string SupplierNotFound => throw new NotSupportedException("Messages.SupplierNotFound: its key did not come with the commit");
		public static string TrackingNumberDoesNotExistOrNotCompatibleError => throw new NotSupportedException("Messages.TrackingNumberDoesNotExistOrNotCompatibleError: its key did not come with the commit");
		public static string TreatementNotFoundError => throw new NotSupportedException("Messages.TreatementNotFoundError: its key did not come with the commit");
		public static string WeightedAveragePriceNotFound => throw new NotSupportedException("Messages.WeightedAveragePriceNotFound: its key did not come with the commit");
		public static string WidthNotValidError => throw new NotSupportedException("Messages.WidthNotValidError: its key did not come with the commit");
		// the bundle sequencing menu's item names and captions (053's workload sequencing manager)
		public static string Message15W2031_rssP0_ => throw new NotSupportedException("Messages.Message15W2031_rssP0_: its key did not come with the commit");
		public static string Message15W2041_TakeIntoAccountResource => throw new NotSupportedException("Messages.Message15W2041_TakeIntoAccountResource: its key did not come with the commit");
		public static string Message15_RssP0_ColonSpaceP1_0_Dot1 => throw new NotSupportedException("Messages.Message15_RssP0_ColonSpaceP1_0_Dot1: its key did not come with the commit");
		public static string Message50_finishaftersequence => throw new NotSupportedException("Messages.Message50_finishaftersequence: its key did not come with the commit");
		public static string Message92_alvP0_ => throw new NotSupportedException("Messages.Message92_alvP0_: its key did not come with the commit");
	}
}
