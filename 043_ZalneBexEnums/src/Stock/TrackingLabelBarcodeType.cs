namespace ZalneBex.Enums.Stock
{
    /// <summary>
    /// Tracking is zero and so the default barcode type.
    /// </summary>
    public enum TrackingLabelBarcodeType
    {
        Tracking,

        StockMovement,
    }
}
