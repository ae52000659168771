using System;

namespace Jalvavel.Forms.Plm.Stock
{
    // A hidden-text holder of another version that the stock options/bookings column builders (BuildStockColumns.Options/Bookings) read;
    // in no part and with no id to hand on: each text read throws.
    internal static class LibSpLng
    {
        internal static string Barcode_LSF => throw new NotSupportedException();
        internal static string Id => throw new NotSupportedException();
        internal static string Item => throw new NotSupportedException();
        internal static string LoadingUnit_LSF => throw new NotSupportedException();
        internal static string LocationName_LSF => throw new NotSupportedException();
        internal static string Lot => throw new NotSupportedException();
        internal static string Planning => throw new NotSupportedException();
        internal static string QUANTITY => throw new NotSupportedException();
        internal static string Qty => throw new NotSupportedException();
        internal static string Reference => throw new NotSupportedException();
        internal static string Remark1 => throw new NotSupportedException();
        internal static string Sector_LSF => throw new NotSupportedException();
        internal static string Surface => throw new NotSupportedException();
        internal static string SurfaceInSquareMeters => throw new NotSupportedException();
        internal static string Target_LSF => throw new NotSupportedException();
        internal static string Vendor_LSF => throw new NotSupportedException();
        internal static string Weight => throw new NotSupportedException();
        internal static string WeightInKg => throw new NotSupportedException();
    }
}
