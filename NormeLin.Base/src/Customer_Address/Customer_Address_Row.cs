/*
 * Wraps a data row that links a customer to an address. Name and description are stored in this
 * row. The address fields (lines, city, zip, state, country, phone, fax, email, contact) are read
 * from and written to a linked Address_Row. That linked row is found by ADR_ID in the parent
 * Customer_Address_Table's AddressTable and cached in addressRow. When no linked row can be found,
 * getters read this row's own columns, setters keep nothing, and most properties report read-only.
 * Validation through IDataErrorInfo requires a name that is not empty and not repeated elsewhere
 * in the same table.
 */
using System;
using System.ComponentModel;
using System.Data;

using ValvoNia.Base.Data;
using ValvoNia.Base.Extensions;
using ValvoNia.Base.Tools;
using NormeLin.Base.Address;
using ZalneBex.Enums;

namespace NormeLin.Base.Customer_Address
{
    public class Customer_Address_Row : Row, IUsedAddressRow, IMandatoryPropertyObject, IReadOnlyPropertyObject, IDataErrorInfo
    {
        /// <summary>
        /// Cache for the linked address row. GetAddressRow replaces it when its ADR_ID no longer
        /// matches this row's ADR_ID.
        /// </summary>
        public Address_Row addressRow;

        public object CLI_ID { get => this[global::ed.azm(259639)]; set => this[global::ed.azm(259599)] = value; }
        public object ADR_ID { get => this[global::ed.azm(198425)]; set => this[global::ed.azm(197856)] = value; }

        public object CUAD_NAM
        {
            get => this[global::ed.azm(197867)];
            set
            {
                // Null or DBNull is stored as an empty string, so a name set through this property
                // is never null.
                if (CompareFunctions.NullOrDbNull(value))
                {
                    this[global::ed.azm(197872)] = string.Empty;
                }
                else
                {
                    this[global::ed.azm(197872)] = value;
                }
            }
        }

        public object CUAD_DES
        {
            get => this[global::ed.azm(212122)];
            set => this[global::ed.azm(212075)] = value;
        }

        /// <summary>
        /// The address interface's name and description map to this row's own name and description
        /// columns, not to the linked address row.
        /// </summary>
        public object ADR_NAM { get => CUAD_NAM; set => CUAD_NAM = value; }
        public object ADR_DES { get => CUAD_DES; set => CUAD_DES = value; }
        /// <summary>
        /// There is never a link id here; the value is always DBNull.
        /// </summary>
        public object ADR_LNK_ID => DBNull.Value;

        public object ADR_AD1
        {
            // With a linked row the value comes from it; without one, this row's own column is
            // returned. Each GetAddressRow call may run a table lookup.
            get => GetAddressRow() is { } ? GetAddressRow().ADR_AD1 : this[global::ed.azm(212080)];
            set
            {
                // With no linked row, the assigned value is not stored anywhere, in this setter
                // and in each address setter below.
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_AD1 = value;
                }
            }
        }

        public object ADR_AD2
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_AD2 : this[global::ed.azm(212088)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_AD2 = value;
                }
            }
        }

        public object ADR_CIT
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_CIT : this[global::ed.azm(212032)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_CIT = value;
                }
            }
        }

        public object ADR_ZIP
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_ZIP : this[global::ed.azm(212040)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_ZIP = value;
                }
            }
        }

        public object ADR_STA
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_STA : this[global::ed.azm(212048)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_STA = value;
                }
            }
        }

        public object CTY_ID
        {
            get => GetAddressRow() is { } ? GetAddressRow().CTY_ID : this[global::ed.azm(212056)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().CTY_ID = value;
                }
            }
        }

        public object ADR_TEL
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_TEL : this[global::ed.azm(212003)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_TEL = value;
                }
            }
        }

        public object ADR_FAX
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_FAX : this[global::ed.azm(212013)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_FAX = value;
                }
            }
        }

        public object ADR_EML
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_EML : this[global::ed.azm(211988)];
            set
            {
                if (GetAddressRow() is { })
                {
                    GetAddressRow().ADR_EML = value;
                }
            }
        }

        public object ADR_CNT
        {
            get => GetAddressRow() is { } ? GetAddressRow().ADR_CNT : this[global::ed.azm(211996)];
            set
            {
                if (GetAddressRow() is { })
                {

                    GetAddressRow().ADR_CNT = value;
                }
            }
        }

        public Customer_Address_Row(DataRow dtRow) : base(dtRow)
        {
        }

        public Customer_Address_Row(DataTable dt) : base(dt)
        {
        }

        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            // Goes through the name setter after the base defaults have been applied, so the name
            // starts as an empty string.
            CUAD_NAM = string.Empty;
        }

        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            // For two property names, a dependent property notification is raised as well. The
            // recursive call notifies the base again and then stops if the dependent name matches
            // neither branch.
            if (sProp == global::ed.azm(212475))
            {
                NotifyPropertyChanged(global::ed.azm(212416));
            }
            else if (sProp == global::ed.azm(212391))
            {
                NotifyPropertyChanged(global::ed.azm(212396));
            }
        }

        /// <summary>
        ///  Lie un custumer a son addresse
        /// </summary>
        public IAddressRow GetAddressRow()
        {

            // Returns null when ADR_ID is null or DBNull, when the row is not in a
            // Customer_Address_Table, or when that table has no AddressTable. The cache is
            // compared as integers with -1 as the fallback. For example, with a cached ADR_ID of 5
            // and ADR_ID 5, the cached row is returned; after ADR_ID changes to 7, the row is
            // looked up again.
            if (!CompareFunctions.NullOrDbNull(ADR_ID))
            {
                if (base.Table is Customer_Address_Table CustomerAddress && CustomerAddress.AddressTable is not null)
                {
                    if (addressRow is not null && ObjectExtensions.ToInt32(addressRow.ADR_ID, -1) == ObjectExtensions.ToInt32(ADR_ID, -1))
                    {
                        return addressRow;
                    }

                    addressRow = (Address_Row)CustomerAddress.AddressTable.FindPrimaryKey(ADR_ID);

                    if (addressRow is null)
                    {
                        // An ADR_ID that is set but missing from the address table throws here, so
                        // every address property getter and setter also throws in that case.
                        throw new InvalidOperationException(string.Format(global::ed.azm(212404), ADR_ID));
                    }
                    return addressRow;
                }

            }

            return default(IAddressRow);
        }

        /// <summary>
        /// Pour linker des row Adress et Customer Address
        /// </summary>
        public void SetAddressRow(IAddressRow addressRow)
        {
            // Another IAddressRow implementation fails this cast. A null argument makes the next
            // line throw NullReferenceException.
            this.addressRow = (Address_Row)addressRow;
            // Copying the id keeps ADR_ID in step with the cache, so the next GetAddressRow call
            // returns this row without a lookup.
            ADR_ID = this.addressRow.ADR_ID;
        }


        /// <summary>        
        /// Les champs que on rendre readonly en fonction de l'état en cours      
        /// </summary>        
        public bool IsReadOnlyProperty(string PropertyName)
        {

            // Two named properties are always editable. Every other property is read-only only
            // while no address row can be resolved.
            if (PropertyName == global::ed.azm(211533) || PropertyName == global::ed.azm(211546))
            {
                return false;
            }

            if (this.GetAddressRow() == null)
            {
                return true;
            }

            return false;
        }

        /// <summary>
        /// les champs obligatoire de la forme
        /// </summary>
        public bool IsMandatoryField(string columnName)
        {
            // Exactly one column is reported as mandatory.
            return columnName == global::ed.azm(211577);
        }

        /// <summary>
        /// De base la supression est toujours autorisé
        /// </summary>
        public bool CanDeleteObject()
        {
            // Always true; nothing in this row blocks deletion.
            return true;
        }

        /// <summary>
        /// The row-level error is the message for one specific column, and null when that column is
        /// valid.
        /// </summary>
        string IDataErrorInfo.Error => ((IDataErrorInfo)this)[global::ed.azm(211491)];

        string IDataErrorInfo.this[string columnName]
        {
            get
            {
                if (columnName == global::ed.azm(211106))
                {
                    // A null, DBNull or empty name gives the translated "required" message.
                    if (CompareFunctions.NullOrDbNull(CUAD_NAM) || string.IsNullOrEmpty(CUAD_NAM.ToString()))
                        return (ValvoNia.Base.Traduction.TradWord(global::ed.azm(214766)));
                    else
                    {
                        if (Table is Customer_Address_Table CustomerAddress)
                        {
                            // Each call scans the whole table, so validating every row costs
                            // quadratic time.
                            for (var i = 0; i < CustomerAddress.Count; i++)
                            {
                                // The row itself is skipped by reference, so it does not count as
                                // its own duplicate.
                                if (ReferenceEquals(CustomerAddress[i], this))
                                {
                                    continue;
                                }
                                // Names are compared after trimming, so "Home" and " Home " clash.
                                // Case still counts, and rows with empty names are ignored.
                                if (!CompareFunctions.NullOrDbNull(CustomerAddress[i].CUAD_NAM) && !string.IsNullOrEmpty(CustomerAddress[i].CUAD_NAM.ToString()) && CustomerAddress[i].CUAD_NAM.ToString().Trim() == CUAD_NAM.ToString().Trim())
                                {

                                    return (ValvoNia.Base.Traduction.TradWord(global::ed.azm(214734)));
                                }
                            }
                        }

                    }
                }

                // Null tells the binding layer the column has no error.
                return null;
            }
        }
    }
}
