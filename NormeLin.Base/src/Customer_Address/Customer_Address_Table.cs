/*
 * Wraps customer address rows in a typed table and exposes them through IUsedAddressList: a
 * name-ordered list of the rows, an address list taken from the attached Address_Table, and a flag
 * that reports linked addresses as disabled. Schema setup and saving are overrides of the Table
 * base, and saving is handed to Customer_Address_Factory.
 */
using System.Linq;
using System.Data;
using System.Data.SqlClient;
using System.Data.SqlTypes;
using NormeLin.Base.Address;
using System.Collections.Generic;
using System.Collections;

namespace NormeLin.Base.Customer_Address
{
    public class Customer_Address_Table : Table<Customer_Address_Row>, IUsedAddressList
    {
        #region Property

        /// <summary>
        /// Stays null until AddressTable is set, and AddressList returns this same reference.
        /// </summary>
        private Address_Table _addressTable;
        public Address_Table AddressTable
        {
            get
            {
                return _addressTable;
            }
            set
            {
                _addressTable = value;
            }
        }
        #endregion


        public List<IUsedAddressRow> SortedList
        {
            get
            {
                // Builds a new list on each read, ordered by CUAD_NAM; OrderBy is a stable sort,
                // so rows with equal names keep table order. The conversion to IUsedAddressRow
                // needs the row type to implement that interface.
                return this.OrderBy(t => t.CUAD_NAM).ToList<IUsedAddressRow>();
            }
        }


        #region "Constructeur"


        public Customer_Address_Table(SP_DataTable dt)
            : base(dt)
        {
        }

        public Customer_Address_Table()
            : base()
        {
        }

        #endregion

        #region BaseProperty

        public static int CUAD_NAM_LENGTH
        {
            get { return 31; }
        }

        public static int CUAD_DES_LENGTH
        {
            get { return 31; }
        }

        protected override void SetDescription()
        {
            this.nomTable = global::ed.azm(240668);
            this.CreateColumn(global::ed.azm(241143), global::ed.azm(241107));
            this.CreateStandardColumn(global::ed.azm(240608), global::ed.azm(240506), global::ed.azm(240409), global::ed.azm(239785));
            this.CreateKey(global::ed.azm(239793), global::ed.azm(239800));
        }

        protected override void GoFactorySave()
        {
            Customer_Address_Factory.Save(this);
        }


        #endregion

        public bool LinkedAddressEnabled
        {
            get
            {
                // Constant false, so consumers of IUsedAddressList never see linked addresses
                // enabled for this table.
                return false;
            }
        }

        public IAddressList AddressList
        {
            get
            {
                return this._addressTable;
            }

        }
    }
}
