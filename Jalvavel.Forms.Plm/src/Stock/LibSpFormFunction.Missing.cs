using System;

namespace Jalvavel.Forms.Plm.Stock
{
    // A hidden-text holder of another version that the stock options/bookings column builders (BuildStockColumns.Options/Bookings) read;
    // in no part and with no id to hand on: each text read throws.
    internal static class LibSpFormFunction
    {
        internal static string IDPostExternalUnitWrite => throw new NotSupportedException();
    }
}
