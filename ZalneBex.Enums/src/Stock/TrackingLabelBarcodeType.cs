namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Tracking is zero and so the default barcode type.
    /// </summary>
    public enum TrackingLabelBarcodeType
    {
        Tracking,

        StockMovement,
        // Other-version members that Jalvavel.Logic's stock services (Services/Stock) name; own values (chosen).
        Barcode = 2,
        QRCode = 3
    }
}
