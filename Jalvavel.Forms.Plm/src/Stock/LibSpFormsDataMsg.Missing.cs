using System;

namespace Jalvavel.Forms.Plm.Stock
{
    // A hidden-text holder of another version that the stock options/bookings column builders (BuildStockColumns.Options/Bookings) read;
    // in no part and with no id to hand on: each text read throws.
    internal static class LibSpFormsDataMsg
    {
        internal static string ctac_out_of_range => throw new NotSupportedException();
        internal static string mn5_lieux_magasin_total => throw new NotSupportedException();
    }
}
