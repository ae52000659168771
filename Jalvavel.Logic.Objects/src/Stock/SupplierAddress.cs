/*
 * Links a supplier to an address by their ids, and also carries the loaded address object plus a
 * name and description for the link.
 */
#region Using

using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("SupplierId={this.SupplierId}, AddressId={this.AddressId}, Name={this.Name}")]
    public class SupplierAddress : ISupplierAddress
    {
        #region Public Properties

        public int SupplierId { get; set; }

        public int AddressId { get; set; }

        /// <summary>
        /// Not set by any constructor, so null until assigned; nothing here keeps it in step with
        /// AddressId.
        /// </summary>
        public IAddress Address { get; set; }

        public string Name { get; set; }

        public string Description { get; set; }

        #endregion

    }
}
