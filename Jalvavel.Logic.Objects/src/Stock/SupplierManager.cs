/*
 * Gathers batches of pending supplier changes: suppliers and addresses to create or update,
 * supplier-address links to create or update, and supplier-company pairs to create. The
 * constructor fills every list with an empty collection, so callers can add items straight away.
 * The public setters can still replace any list, including with null.
 */
#region Using

using System.Collections.Generic;
using System.Diagnostics;
using Jalvavel.Logic.Objects.Base;

#endregion Using

namespace Jalvavel.Logic.Objects.Stock
{
    [DebuggerDisplay("")]
    public class SupplierManager : ISupplierManager
    {
        #region Public Properties
        public ISupplierSaveKeyList SupplierToCreateList { get; set; }

        public ISupplierSaveKeyList SupplierToUpdateList { get; set; }

        public IAddressSaveKeyList AddressToCreateList { get; set; }

        public IAddressSaveKeyList AddressToUpdateList { get; set; }

        /// <summary>
        /// Suppliers and addresses sit in keyed lists reached by key, while links and company pairs
        /// use plain lists, which keep insertion order and allow duplicates.
        /// </summary>
        public List<ISupplierAddressSave> SupplierAddressToCreateList { get; set; }

        public List<ISupplierAddressSave> SupplierAddressToUpdateList { get; set; }

        public List<ISupplierCpySave> SupplierCpyToCreateList { get; set; }

        #endregion
        #region Constructor

        public SupplierManager()
        {
            this.SupplierToCreateList = new SupplierSaveKeyList();
            this.AddressToCreateList = new AddressSaveKeyList();
            this.SupplierAddressToCreateList = new List<ISupplierAddressSave>();
            this.SupplierToUpdateList = new SupplierSaveKeyList();
            this.AddressToUpdateList = new AddressSaveKeyList();
            this.SupplierAddressToUpdateList = new List<ISupplierAddressSave>();
            this.SupplierCpyToCreateList = new List<ISupplierCpySave>();
        }

        #endregion
    }
}
