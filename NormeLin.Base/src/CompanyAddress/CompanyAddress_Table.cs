/*
 * Holds company address rows for table ZB_CPA and exposes them as a used-address list. Saving goes
 * through CompanyAddress_Factory, and the address list is whatever Address_Table the caller
 * assigned.
 */
using System.Collections.Generic;
using ValvoNia.Base;
using System.Data;
using NormeLin.Base.Address;
using ValvoNia.Base.Extensions;
using System.Linq;

namespace NormeLin.Base.CompanyAddress
{
    public class CompanyAddress_Table : Table<CompanyAddress_Row>, IUsedAddressList 
    {
        #region Public Properties

        public Address_Table AddressTable { get; set; }

        /// <summary>
        /// Builds a new list, ordered by CPA_NAM, on every read, so adding or removing items in it
        /// leaves the table unchanged.
        /// </summary>
        public List<IUsedAddressRow> SortedList
        {
            get
            {
                return this.OrderBy(t => t.CPA_NAM).ToList<IUsedAddressRow>();
            }
        }
        #endregion

        #region Constructor
        public CompanyAddress_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public CompanyAddress_Table()
        {
        }
        #endregion

        #region Public Static Methods
        /// <summary>
        /// Fixed maximum of 31 for CPA_NAM, the same as CPA_DES_LENGTH.
        /// </summary>
        public static int CPA_NAM_LENGTH
        {
            get { return 31; }
        }

        public static int CPA_DES_LENGTH
        {
            get { return 31; }
        }
        #endregion

        #region Override Methode
        protected override void SetDescription()
        {
            this.nomTable = "ZB_CPA";
            // CPA_ID and ADD_ID are declared together as the key.
            base.CreateKey("CPA_ID", "ADD_ID");
            base.CreateColumn("CPA_NAM", "CPA_USR_ID");
            base.CreateStandardColumn("CPA_DES", "CPA_PAD_STD", "CPA_PAD_CUR", "CPA_IS_DEFAUT");
        }

        protected override void GoFactorySave()
        {
            CompanyAddress_Factory.Save(this);
        }
        #endregion

        #region IUsedAddressList Members

        /// <summary>
        /// Company addresses never report linked addresses as enabled.
        /// </summary>
        public bool LinkedAddressEnabled
        {
            get
            {
                return false;
            }
        }

        /// <summary>
        /// Returns null unless AddressTable has been set.
        /// </summary>
        public IAddressList AddressList
        {
            get
            {
                return AddressTable;
            }
        }
        #endregion
    }
}
