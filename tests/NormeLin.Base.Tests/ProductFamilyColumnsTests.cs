using NormeLin.Base.Product;
using Xunit;

namespace NormeLin.Base.Tests
{
    public class ProductFamilyColumnsTests
    {
        [Fact]
        public void A_product_row_reads_the_family_name_and_dimension_count_its_query_returns()
        {
            var dt = new NormeLin.SP_DataTable("PRODUCT");
            dt.Columns.Add("FAM_NAME", typeof(string));
            dt.Columns.Add("FAM_DIM_COUNT", typeof(int));
            dt.Rows.Add("PLATE", 2);
            Product_Row row = new Product_Table(dt)[0];

            Assert.Equal("PLATE", row.FAM_NAME);
            Assert.Equal(2, row.FAM_DIM_COUNT);
        }
    }
}
