/*
 * Save form of a supplier-address link: only the two ids plus the link's name and description,
 * without the address object that SupplierAddress carries.
 */
#region Using

using System.Diagnostics;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("SupplierId={this.SupplierId}, AddressId={this.AddressId}, Name={this.Name}")]
    public class SupplierAddressSave : ISupplierAddressSave
    {
        #region Public Properties

        public int SupplierId { get; set; }

        public int AddressId { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        #endregion
        

    }
}
