/*
 * Event arguments for address operations, all inheriting cancellation from CancelEventArgs; each
 * carries an address row fixed at construction plus a used address row that stays settable
 * afterwards.
 */
using NormeLin.Base;
using NormeLin.Base.Address;
using System.ComponentModel;

namespace ElnoRa.Data {
    public class AddressEventArgs: CancelEventArgs {
        protected IAddressRow addressRow;
        protected IUsedAddressRow usedAddressRow;

        public IAddressRow AddressRow {
            get { return addressRow; }
        }

        public IUsedAddressRow UsedAddressRow {
            get { return usedAddressRow; }
            set { usedAddressRow = value; }
        }

        public AddressEventArgs(IAddressRow addressRow) {
            this.addressRow = addressRow;
        }
    }

    public class NewAddressNeededEventArgs : AddressEventArgs {
        public NewAddressNeededEventArgs(IAddressRow addressRow) : base(addressRow) { 
        }
    }

    public class RemoveAddressNeededEventArgs : AddressEventArgs {
        /// <summary>
        /// The removal variant fills the used address row at once, while the new-address variant
        /// leaves it unset until assigned.
        /// </summary>
        public RemoveAddressNeededEventArgs(IUsedAddressRow usedAddressRow, IAddressRow addressRow): base(addressRow) {
            this.usedAddressRow = usedAddressRow;
        }
    }

} // namespace
