using System;

namespace NormeLin.Base.Providers.Mappers.Stock
{
    /// <summary>
    /// The column definitions of an order read with its contact and addresses (OrderMapper reads
    /// those columns by name). The definitions did not come with the commit: reading a column name
    /// throws.
    /// </summary>
    internal static class Orders
    {
        /// <summary>
        /// One column of the order query; its name did not come with the commit.
        /// </summary>
        internal sealed class Column
        {
            private readonly string path;

            internal Column(string path)
            {
                this.path = path;
            }

            internal string Name => throw new NotSupportedException(path + ".Name: its body did not come with the commit");
        }

        internal static class Columns
        {
            internal static class Contact
            {
                internal static readonly Column Description = new Column("Orders.Columns.Contact.Description");
                internal static readonly Column Title = new Column("Orders.Columns.Contact.Title");
                internal static readonly Column FirstName = new Column("Orders.Columns.Contact.FirstName");
                internal static readonly Column Function = new Column("Orders.Columns.Contact.Function");
                internal static readonly Column Phone = new Column("Orders.Columns.Contact.Phone");
                internal static readonly Column Fax = new Column("Orders.Columns.Contact.Fax");
                internal static readonly Column Email = new Column("Orders.Columns.Contact.Email");
                internal static readonly Column Comment1 = new Column("Orders.Columns.Contact.Comment1");
                internal static readonly Column Comment2 = new Column("Orders.Columns.Contact.Comment2");
                internal static readonly Column Comment3 = new Column("Orders.Columns.Contact.Comment3");
            }

            internal static class Addresses
            {
                internal static class Delivery
                {
                    internal static readonly Column Address1 = new Column("Orders.Columns.Addresses.Delivery.Address1");
                    internal static readonly Column Address2 = new Column("Orders.Columns.Addresses.Delivery.Address2");
                    internal static readonly Column City = new Column("Orders.Columns.Addresses.Delivery.City");
                    internal static readonly Column Label = new Column("Orders.Columns.Addresses.Delivery.Label");
                    internal static readonly Column State = new Column("Orders.Columns.Addresses.Delivery.State");
                    internal static readonly Column ZipCode = new Column("Orders.Columns.Addresses.Delivery.ZipCode");
                    internal static readonly Column Phone = new Column("Orders.Columns.Addresses.Delivery.Phone");
                    internal static readonly Column Fax = new Column("Orders.Columns.Addresses.Delivery.Fax");
                    internal static readonly Column Contact = new Column("Orders.Columns.Addresses.Delivery.Contact");
                    internal static readonly Column Email = new Column("Orders.Columns.Addresses.Delivery.Email");

                    internal static class Country
                    {
                        internal static readonly Column Id = new Column("Orders.Columns.Addresses.Delivery.Country.Id");
                        internal static readonly Column Name = new Column("Orders.Columns.Addresses.Delivery.Country.Name");
                    }
                }

                internal static class Billing
                {
                    internal static readonly Column Address1 = new Column("Orders.Columns.Addresses.Billing.Address1");
                    internal static readonly Column Address2 = new Column("Orders.Columns.Addresses.Billing.Address2");
                    internal static readonly Column City = new Column("Orders.Columns.Addresses.Billing.City");
                    internal static readonly Column Label = new Column("Orders.Columns.Addresses.Billing.Label");
                    internal static readonly Column State = new Column("Orders.Columns.Addresses.Billing.State");
                    internal static readonly Column ZipCode = new Column("Orders.Columns.Addresses.Billing.ZipCode");
                    internal static readonly Column Phone = new Column("Orders.Columns.Addresses.Billing.Phone");
                    internal static readonly Column Fax = new Column("Orders.Columns.Addresses.Billing.Fax");
                    internal static readonly Column Contact = new Column("Orders.Columns.Addresses.Billing.Contact");
                    internal static readonly Column Email = new Column("Orders.Columns.Addresses.Billing.Email");

                    internal static class Country
                    {
                        internal static readonly Column Id = new Column("Orders.Columns.Addresses.Billing.Country.Id");
                        internal static readonly Column Name = new Column("Orders.Columns.Addresses.Billing.Country.Name");
                    }
                }
            }
        }
    }
}
