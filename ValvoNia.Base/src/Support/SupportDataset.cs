using System;
using System.Data;

namespace ValvoNia.Base.Support
{
    /// <summary>
    /// The contents of the support file (see SupportFile): the customer, and one row per product
    /// with the end of its support and the highest version it covers. Written here with the members
    /// that the callers use; the commit holds neither the original data set nor its schema.
    /// </summary>
    public class SupportDataset : DataSet
    {
        public SupportDataset()
        {
            DataSetName = "SupportDataset";
            Customer = new CustomerTable();
            Product = new ProductTable();
            Tables.Add(Customer);
            Tables.Add(Product);
        }

        public CustomerTable Customer { get; }

        public ProductTable Product { get; }

        public class CustomerTable : DataTable
        {
            public CustomerTable() : base("Customer")
            {
                Columns.Add("Name", typeof(string));
            }
        }

        public class ProductTable : DataTable
        {
            public ProductTable() : base("Product")
            {
                Columns.Add("Name", typeof(string));
                Columns.Add("EndDate", typeof(DateTime));
                Columns.Add("MaxMajor", typeof(int));
                Columns.Add("MaxMinor", typeof(int));
                Columns.Add("MaxBuild", typeof(int));
            }

            protected override Type GetRowType()
            {
                return typeof(ProductRow);
            }

            protected override DataRow NewRowFromBuilder(DataRowBuilder builder)
            {
                return new ProductRow(builder);
            }
        }

        public class ProductRow : DataRow
        {
            internal ProductRow(DataRowBuilder builder) : base(builder)
            {
            }

            public string Name => (string)this["Name"];

            public DateTime EndDate => (DateTime)this["EndDate"];

            public int MaxMajor => (int)this["MaxMajor"];

            public int MaxMinor => (int)this["MaxMinor"];

            public int MaxBuild => (int)this["MaxBuild"];
        }
    }
}
