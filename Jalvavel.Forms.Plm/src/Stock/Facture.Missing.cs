using System;

namespace Jalvavel.Forms.Plm.Stock
{
    /// <summary>
    /// The text key the price-enquiry line edit's debug title reads, in no part; its value did not come with the commit.
    /// </summary>
    internal static class Facture
    {
        internal static string TradCode => throw new NotSupportedException("Facture.TradCode: its value did not come with the commit");
    }
}
