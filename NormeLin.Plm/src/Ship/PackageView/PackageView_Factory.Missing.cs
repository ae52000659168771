using System;

namespace NormeLin.Plm.Ship.PackageView
{
    /// <summary>
    /// The package selects of another version that PackageView_Factory wraps (with the used quantities,
    /// with the stock remaining). Their text did not come with the commit: each throws
    /// NotSupportedException when reached.
    /// </summary>
    public static partial class PackageView_Factory
    {
        private static string mySqlSelectWithQuantiy()
        {
            throw new NotSupportedException("PackageView_Factory.mySqlSelectWithQuantiy: its body did not come with the commit");
        }

        private static string mySqlSelectWithStockRemain(string sql)
        {
            throw new NotSupportedException("PackageView_Factory.mySqlSelectWithStockRemain: its body did not come with the commit");
        }
    }
}
