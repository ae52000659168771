using NormeLin.Plm.Ship.PackageDet;
using NormeLin.Plm.Ship.ShippingFreeProduct;
using ValvoNia.Base.Extensions;
using Xunit;

namespace NormeLin.Plm.Tests
{
    public class PackageDetFreeProductTests
    {
        [Fact]
        public void A_free_product_line_gives_the_product_quantity_and_weight()
        {
            var products = new SP_DataTable("ShippingFreeProduct");
            products.Columns.Add("SFP_ID", typeof(int)).AutoIncrement = true;
            products.Columns.Add("SFP_QTY", typeof(int));
            products.Columns.Add("SFP_PDS", typeof(double));
            products.Rows.Add(5, 3, 12.5);

            var lines = new SP_DataTable("PackageDet");
            lines.Columns.Add("SFP_ID", typeof(int));
            lines.Rows.Add(5);
            var details = new PackageDet_Table(lines);
            details.ShippingFreeProductTable = new ShippingFreeProduct_Table(products);
            PackageDet_Row line = details.GetFirst();

            Assert.Equal(3, line.QTY.ToInt32(-1));
            Assert.Equal(12.5, line.PDS.ToDouble(0));
        }
    }
}
