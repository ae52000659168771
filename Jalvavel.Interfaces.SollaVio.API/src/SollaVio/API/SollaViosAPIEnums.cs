namespace Jalvavel.Interfaces.SollaVio.API {
    /// <summary>
    /// Undefined is 0, so an unset field of this type reads as Undefined.
    /// </summary>
    public enum SupplierInfoEnum {
        Undefined,
        PONumber,
        Location,
        SecondaryLocation,
        LocationAnsSubLocation
    }
    public enum SollavioInventoryFilterType {
        Shape,
        Grade,
        ShapeDimensions,
        Width,
        Length,
        JobNumber,
        Location,
        SecondaryLocation,
        Supplier,
        PONumber,
        BillOfLadingNumber,
        CountryOfOrigin,
        HeatNumber,
        HeatSerialNumber,
        DeliveryDate,
        Remarks,
        OnOrder,
        ReferenceNumber,
        PartNumber,
    }

    /// <summary>
    /// Has no ShapeDimensions or OnOrder, so values from Width on differ from
    /// SollavioInventoryFilterType (Width is 2 here, 3 there); convert by name, not by integer
    /// cast.
    /// </summary>
    public enum SollavioInventoryRangeFilterType {
        Shape,
        Grade,
        Width,
        Length,
        JobNumber,
        Location,
        SecondaryLocation,
        Supplier,
        PONumber,
        BillOfLadingNumber,
        CountryOfOrigin,
        HeatNumber,
        HeatSerialNumber,
        DeliveryDate,
        Remarks,
        ReferenceNumber,
        PartNumber,
        RemainingLength,
    }

    /// <summary>
    /// Unknown is last (3), so default(OpMode) is HTTP, not Unknown.
    /// </summary>
    public enum OpMode {
        HTTP,
        TCP,
        Direct,
        Unknown
    }
}
