/*
 * Wraps one company-address record so it can be edited as an address. Its own name and description
 * columns are exposed under address names, while the street, city, contact and type fields are
 * read from and written to a separate address row found through ADR_ID. GetAddressRow resolves
 * that row from the owning CompanyAddress_Table's AddressTable and caches it in addressRow,
 * looking it up again when ADR_ID changes; SetAddressRow fills the cache and the key together.
 * When no address row resolves, getters fall back to the record's own columns, setters drop the
 * value and IsReadOnlyProperty reports those fields read-only. Validation through IDataErrorInfo
 * requires a non-empty name that is unique within the table.
 */
using System;
using System.Data;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using System.ComponentModel;
using ZalneBex.Enums;

namespace NormeLin.Base.CompanyAddress
{
    public class CompanyAddress_Row : Row, NormeLin.Base.Address.IUsedAddressRow, ValvoNia.Base.Data.IMandatoryPropertyObject, ValvoNia.Base.Data.IReadOnlyPropertyObject, System.ComponentModel.IDataErrorInfo
    {
        /// <summary>
        /// Cached address row. It is public, so any code can replace it, and GetAddressRow looks it
        /// up again only when its ADR_ID no longer matches this record's.
        /// </summary>
        public NormeLin.Base.Address.Address_Row addressRow;

        #region Colonnes

        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        public object ADR_ID { get { return this["ADR_ID"]; } set { this["ADR_ID"] = value; } }

        /// <summary>
        /// Null and DBNull are stored as an empty string, so this setter never leaves the column
        /// missing; the name validation still checks for both.
        /// </summary>
        public object CPA_NAM { get { return this["CPA_NAM"]; } set { if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(value)) { this["CPA_NAM"] = string.Empty; } else { this["CPA_NAM"] = value; } } }
        public object CPA_DES { get { return this["CPA_DES"]; } set { this["CPA_DES"] = value; } }

        /// <summary>
        /// ADR_NAM and ADR_DES alias the company-address columns so the record fits the address-row
        /// interface; writing ADR_NAM goes through the CPA_NAM setter and its null handling.
        /// </summary>
        public object ADR_NAM { get { return CPA_NAM; } set { CPA_NAM = value; } }
        public object ADR_DES { get { return CPA_DES; } set { CPA_DES = value; } }

        /// <summary>
        /// There is no linked address for this kind of row, so the value is always DBNull and has
        /// no setter.
        /// </summary>
        public object ADR_LNK_ID { get { return DBNull.Value; } }

        /// <summary>
        /// Each address field below follows the same pattern. With a resolved address row, get and
        /// set pass through to it; without one, the getter reads a same-named column of this row
        /// and the setter discards the value. Each access runs GetAddressRow again, which throws if
        /// ADR_ID points to a missing address.
        /// </summary>
        public object ADR_AD1 { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_AD1; } return this["ADR_AD1"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_AD1 = value; } } }
        public object ADR_AD2 { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_AD2; } return this["ADR_AD2"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_AD2 = value; } } }
        public object ADR_CIT { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_CIT; } return this["ADR_CIT"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_CIT = value; } } }
        public object ADR_ZIP { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_ZIP; } return this["ADR_ZIP"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_ZIP = value; } } }
        public object ADR_STA { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_STA; } return this["ADR_STA"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_STA = value; } } }
        public object CTY_ID { get { if (GetAddressRow() != null) { return this.GetAddressRow().CTY_ID; } return this["CTY_ID"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().CTY_ID = value; } } }
        public object ADR_TEL { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_TEL; } return this["ADR_TEL"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_TEL = value; } } }
        public object ADR_FAX { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_FAX; } return this["ADR_FAX"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_FAX = value; } } }
        public object ADR_EML { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_EML; } return this["ADR_EML"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_EML = value; } } }
        public object ADR_CNT { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_CNT; } return this["ADR_CNT"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_CNT = value; } } }
        public object ADR_TYP_ID { get { if (GetAddressRow() != null) { return this.GetAddressRow().ADR_TYP_ID; } return this["ADR_TYP_ID"]; } set { if (GetAddressRow() != null) { this.GetAddressRow().ADR_TYP_ID = value; } } }
        #endregion

        public CompanyAddress_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public CompanyAddress_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            // Set after the base defaults so a new row starts with an empty name rather than a
            // missing one.
            CPA_NAM = string.Empty;
        }

        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            // Raising the dependent names keeps bound views of the linked address and company in
            // step with key changes; the nested call matches neither branch, so the recursion
            // stops after one level.
            if (sProp == "ADR_ID")
            {
                //TheAddress_ADR
                NotifyPropertyChanged("TheAddress_ADR");
            }
            else if (sProp == "CPY_ID")
            {
                NotifyPropertyChanged("TheCompany_CPY");
            }

        }


        /// <summary>
        /// Returns null when ADR_ID is null or DBNull, when this row's table is not a
        /// CompanyAddress_Table, or when that table has no AddressTable. Otherwise it reuses the
        /// cache when both keys convert to the same int, for example a cached ADR_ID of 5 with
        /// ADR_ID 5. It looks the row up again when they differ, for example a cached 5 with ADR_ID
        /// now 7.
        /// </summary>
        public Address.IAddressRow GetAddressRow()
        {
            if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(ADR_ID))
            {
                var dt = this.Table as CompanyAddress_Table;
                if (dt != null)
                {
                    if (dt.AddressTable != null)
                    {
                        if (addressRow == null)
                        {
                            addressRow = dt.AddressTable.FindPrimaryKey(ADR_ID);
                        }
                        else if (addressRow.ADR_ID.ToInt32(-1) != ADR_ID.ToInt32(-1))
                        {
                            addressRow = dt.AddressTable.FindPrimaryKey(ADR_ID);
                        }
                        // A set key with no matching address is treated as an error rather than as
                        // having no address.
                        if (addressRow == null)
                        {
                            throw new InvalidOperationException(string.Format("ADR_ID  {0} not found", ADR_ID));
                        }
                        return addressRow;
                    }
                }
            }
            return null;
        }

        public void SetAddressRow(NormeLin.Base.Address.IAddressRow addressRow)
        {
            // The cache is set before the key so the next GetAddressRow finds matching ids and
            // skips the lookup. The argument must be a non-null Address_Row: any other
            // implementation fails the cast, and null fails on the next line.
            this.addressRow = (NormeLin.Base.Address.Address_Row)addressRow;
            this.ADR_ID = this.addressRow.ADR_ID;
        }

        public bool IsMandatoryField(string columnName)
        {
            // Only the name is reported as mandatory.
            return (columnName == "ADR_NAM");
        }
        public bool IsReadOnlyProperty(string PropertyName)
        {
            // Name and description live on this row and stay editable; every other field is
            // read-only when no address row resolves, which matches the setters that would drop
            // its value.
            if (PropertyName != "ADR_NAM" && PropertyName != "ADR_DES")
            {
                if (GetAddressRow() == null) { return true; }
            }
            return false;
        }

        #region Overriden methods
        /// <summary>
        /// Returns whether an object can be deleted.
        /// </summary>
        public bool CanDeleteObject()
        {
            return true;
        }
        #endregion
        #region IDataErrorInfo Membres

        string System.ComponentModel.IDataErrorInfo.Error
        {
            // The row-level error goes through the indexer with "Table", which has no check of its
            // own and so yields null.
            get { return ((System.ComponentModel.IDataErrorInfo)this)["Table"]; }
        }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == "CPA_NAM")
                {
                    if (ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(this.CPA_NAM) || string.IsNullOrEmpty(this.CPA_NAM.ToString()))
                    {
                        return Traduction.TradWord("Le nom est obligatoire.");
                    }
                    var dt = this.Table as NormeLin.Base.CompanyAddress.CompanyAddress_Table;
                    if (dt != null)
                    {
                        // Every other row of the table, skipped by reference, is compared after
                        // trimming both names, so 'Acme ' and ' Acme' collide; rows with empty or
                        // missing names are ignored.
                        for (int i = 0; i < dt.Count; i++)
                        {
                            if (dt[i] == this) { continue; }
                            if (!ValvoNia.Base.Tools.CompareFunctions.NullOrDbNull(dt[i].CPA_NAM) && !string.IsNullOrEmpty(dt[i].CPA_NAM.ToString()))
                            {
                                if (dt[i].CPA_NAM.ToString().Trim() == CPA_NAM.ToString().Trim())
                                {
                                    return Traduction.TradWord("Ce nom est déjà utilisé");
                                }
                            }
                        }
                    }

                    return null;
                }
                return null;
            }
        }
        #endregion

    }
}
