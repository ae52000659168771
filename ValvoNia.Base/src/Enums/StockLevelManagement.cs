namespace ValvoNia.Base.Enums
{
    /// <summary>
    /// The values give the level at which stock is managed, from broadest to narrowest.
    /// </summary>
    public enum StockLevelManagement
    {
        Contract = 0,
        Project = 1,
        Drawing = 2,
        /// <summary>Booking level of a stock article (NormeLin.Base Booking_Factory joins by it).</summary>
        BookingArticle = 3,
        // Other-version members that NormeLin.Plm (NestkImpToNestDorrevik) names; own values (chosen).
        St_country = 4,
        St_groupC = 5,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        PurchaseRequest = 6,
        ProjectLevel = 7,
        ContractLevel = 8,
        Site = 9,
        Predictive = 10,
        ManagementWithWarehouse = 11,
        // Another version's names of Project and Contract (Jalvavel.Logic's ServiceBase).
        ByProject = Project,
        ByContract = Contract,
        // The level 053's stock context falls back to when the company parameter is absent (another version's name); own value (chosen).
        OwnStockLevelManagement = 12,
        // Other-version members that 053's stock column builders (BuildStockColumns) switch their stock columns on; own values (chosen).
        None = 13,
        StockLevel = 14,
        NoManaged = 15,
        MinQty = 16,
        WithoutConsumption = 17,
        WithConsumption = 18,
        ByPackage = 19,
        ByPallet = 20,
        Stock = 21,
        Mono = 22,
        Multi = 23,
        // The equivalence levels that 053's available-stock column builder (BuildStockColumns.AvailableStockForOutput) adds its code column on (another version); own values (chosen).
        MaterialEquivalence = 24,
        ProfileEquivalence = 25,
        // The pallet and loading-unit levels that 053's stock options/bookings column builders (BuildStockColumns.Options/Bookings) add their barcode/serial-number column on (another version); own values (chosen).
        PalletizedBookings = 26,
        LoadingUnits = 27,
        // The unit and group stock levels that 053's level bookings column builder (BuildStockColumns.StockLevelsBookings) adds its order-group and group columns on (another version); own values (chosen).
        STOCK_QUANTITY_BY_UNIT = 28,
        STOCK_QUANTITY_BY_GROUP = 29,
        // The component (bill of materials) and operation-with-component levels that 053's order lines column builder (BuildStockColumns.OrderDetails) adds its component/operation column on (another version); own values (chosen).
        Component = 30,
        OperationWithComponent = 31,
        // The plate and bar levels that 053's price enquiries column builder (BuildStockColumns.PriceEnquiries) adds its weight, resp. length column on (another version); own values (chosen).
        Plate = 32,
        Bar = 33,
        // Another version's French name of None.
        Aucune = None
    }
}
