/*
 * Wraps one product strict row for display, looking up its product and the users it references
 * once, at construction. The bound properties then read from the row and from the cached product.
 * PRD_NAM falls back to an empty string when no product matched. Dispose drops every reference, so
 * the properties that read the row must not be used after it.
 */
namespace ElnoRa.Data
{
    using ValvoNia.Base.Extensions;
    using NormeLin.Base.Product;
    using NormeLin.Base.Product_Strict;
    using NormeLin.Base.Users;
    using System;

    public class ProductStrictNode : IDisposable
    {
        /// <summary>
        /// Source row; PRDS_NAME and DATC read it again on each access.
        /// </summary>
        private NormeLin.Base.Product_Strict.Product_Strict_Row productStrictRow;
        private Product_Table productTable;
        private Users_Table usersTable;
        private Product_Row productRow;
        private Users_Row _userRowCreated;
        private Users_Row _userRowModified;
        /// <summary>
        /// Empty when the constructor's lookup found no product for PRD_ID.
        /// </summary>
        public string PRD_NAM => productRow == null ? string.Empty : productRow.PRD_NAME.ToTrim();
        public string PRDS_NAME => productStrictRow.PRDS_NAME.ToTrim();
        public string DATC => productStrictRow.DATC.ToString();

        /// <summary>
        /// Initializes a new instance of the <see cref="ProductStrictNode" /> class.
        /// </summary>
        public ProductStrictNode(NormeLin.Base.Product_Strict.Product_Strict_Row productStrictRow, Product_Table productTable, Users_Table usersTable)
        {
            this.productStrictRow = productStrictRow;
            this.usersTable = usersTable;
            this.productTable = productTable;
            // Resolved only here, so a product or user row that appears later is not seen until
            // the node is rebuilt, for example by the list's Reset.
            this.productRow = this.productTable.FindPrimaryKey(this.productStrictRow.PRD_ID);
            this._userRowCreated = this.usersTable.FindPrimaryKey(this.productStrictRow.USR_IDC);
            this._userRowModified = this.usersTable.FindPrimaryKey(this.productStrictRow.USR_IDM);
        }

        /// <summary>
        /// Releases all resources used by this <see cref="ProductStrictNode" /> class.
        /// </summary>
        public void Dispose()
        {
            // Only clears references and leaves the shared tables themselves untouched.
            this.productStrictRow = null;
            this.productRow = null;
            this.usersTable = null;
            this.productTable = null;
            this._userRowCreated = null;
            this._userRowModified = null;
        }
    }
}
