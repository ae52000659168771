namespace ValvoNia.Base
{
	public static partial class Traduction
	{
		// The key words of the fixed lists (TradCombos): each list item keeps its key word as Text and
		// TradComboListItem.DoTrad looks it up in the dictionary; a key word missing there is shown as is.
		public const string ForServiceCollection_ServiceStartMode_Automatic = "ServiceCollection_ServiceStartMode_Automatic";
		public const string ForServiceCollection_ServiceStartMode_Disable = "ServiceCollection_ServiceStartMode_Disable";
		public const string ForServiceCollection_ServiceStartMode_Manual = "ServiceCollection_ServiceStartMode_Manual";
		public const string ForStockTypeCollection_ChuteOption = "StockTypeCollection_ChuteOption";
		public const string ForStockTypeCollection_NotManagedInStock = "StockTypeCollection_NotManagedInStock";
		public const string ForStockTypeCollection_NotManagedInStockSupplier = "StockTypeCollection_NotManagedInStockSupplier";
		public const string ForStockTypeCollection_OrderPiece = "StockTypeCollection_OrderPiece";
		public const string ForStockTypeCollection_OrderPieceDrawingReservation = "StockTypeCollection_OrderPieceDrawingReservation";
		public const string ForStockTypeCollection_Ordered = "StockTypeCollection_Ordered";
		public const string ForStockTypeCollection_Scrap = "StockTypeCollection_Scrap";
		public const string ForStockTypeCollection_ScrapPiece = "StockTypeCollection_ScrapPiece";
		public const string ForStockTypeCollection_ScrapPieceDrawingReservation = "StockTypeCollection_ScrapPieceDrawingReservation";
		public const string ForStockTypeCollection_StockPiece = "StockTypeCollection_StockPiece";
		public const string ForStockTypeCollection_StockPieceDrawingReservation = "StockTypeCollection_StockPieceDrawingReservation";
		public const string ForStockTypeCollection_StockWorkstationExit = "StockTypeCollection_StockWorkstationExit";
		public const string ForStockTypeCollection_Supply = "StockTypeCollection_Supply";
		public const string ForStockTypeCollection_SupplyToolingLinked = "StockTypeCollection_SupplyToolingLinked";
		public const string ForTool_SubContract_Hyperstatic = "Tool_SubContract_Hyperstatic";
		public const string ForTool_SubContract_HyperstaticWithoutMaterial = "Tool_SubContract_HyperstaticWithoutMaterial";
		public const string ForTool_SubContract_Normal = "Tool_SubContract_Normal";
		public const string ForToolingTypeCollection_AssembledTooling = "ToolingTypeCollection_AssembledTooling";
		public const string ForToolingTypeCollection_BasicTooling = "ToolingTypeCollection_BasicTooling";
		public const string ForTouchKebLayoutCollection_AZERTY = "TouchKebLayoutCollection_AZERTY";
		public const string ForTouchKebLayoutCollection_QWERTY = "TouchKebLayoutCollection_QWERTY";
		public const string ForTypeApproCollection_TypAppro_Pull = "TypeApproCollection_TypAppro_Pull";
		public const string ForTypeApproCollection_TypAppro_Push_Logistics = "TypeApproCollection_TypAppro_Push_Logistics";
		public const string ForTypeApproCollection_TypAppro_Push_Production = "TypeApproCollection_TypAppro_Push_Production";
		public const string ForVehicleTypeCollection_Vehicle_Handling = "VehicleTypeCollection_Vehicle_Handling";
		public const string ForVehicleTypeCollection_Vehicle_Monorail = "VehicleTypeCollection_Vehicle_Monorail";
		public const string ForWsBenchCollection_Area = "WsBenchCollection_Area";
		public const string ForWsBenchCollection_Bench = "WsBenchCollection_Bench";
		public const string ForWsBenchCollection_NonBench = "WsBenchCollection_NonBench";
		public const string ForWsBenchCollection_SortingBench = "WsBenchCollection_SortingBench";
	}
}
