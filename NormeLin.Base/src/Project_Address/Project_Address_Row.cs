/*
 * Represents one project-address row that points to an Address_Row through ADR_ID. CAD_NAM and
 * CAD_DES are exposed again as ADR_NAM and ADR_DES, and ADR_LNK_ID picks CPY_ID or CLI_ID.
 * GetAddressRow caches the row looked up in the owning table's AddressTable, and SetAddressRow
 * stores a given row and copies its id and type.
 */
using System;
using System.Data;
using System.Diagnostics;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Extensions;
using NormeLin.Base.Address;
using NormeLin.Base.Company;
using NormeLin.Base.Enums;

namespace NormeLin.Base.Project_Address
{   
    [DebuggerDisplay("ADR_ID={this.ADR_ID}, ADR_NAM={this.ADR_NAM}")]
    public class Project_Address_Row : Row, IUsedAddressRow
    {
        public object COM_ID { get { return this["COM_ID"]; } set { this["COM_ID"] = value; } }
        public object ADR_ID { get { return this["ADR_ID"]; } set { this["ADR_ID"] = value; } }
        public object CLI_ID { get { return this["CLI_ID"]; } set { this["CLI_ID"] = value; } }
        public object CPY_ID { get { return this["CPY_ID"]; } set { this["CPY_ID"] = value; } }
        public object CAD_NAM { get { return this["CAD_NAM"]; } set { this["CAD_NAM"] = value; } }
        public object CAD_DES { get { return this["CAD_DES"]; } set { this["CAD_DES"] = value; } }

        public object ADR_NAM { get { return CAD_NAM; } set { CAD_NAM = value; } }
        public object ADR_DES { get { return CAD_DES; } set { CAD_DES = value; } }
        
        /// <summary>
        /// CPY_ID wins when ToInt32(-1) gives a value above -1, so CPY_ID 12 yields 12; otherwise
        /// CLI_ID is returned.
        /// </summary>
        public object ADR_LNK_ID { get { return CPY_ID.ToInt32(-1) > -1 ? CPY_ID : CLI_ID; } }
        

        public NormeLin.Base.Address.Address_Row addressRow;

        public Project_Address_Row(DataRow dtRow) : base(dtRow) { }
        public Project_Address_Row(DataTable dt) : base(dt) { }

        public object ADR_TYP
        {
            // When the table has no ADR_TYP column, reads give DBNull and writes are silently
            // dropped.
            get { return this.ContainProperty("ADR_TYP") ? this["ADR_TYP"] : DBNull.Value; }
            set { if (this.ContainProperty("ADR_TYP")) this["ADR_TYP"] = value; }
        }

        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            CAD_NAM = string.Empty;
        }

        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            // These changes also raise notices for the dependent CAD_NAM and CAD_DES. The
            // re-entrant calls match neither test, so the recursion stops after one level.
            if (sProp == "CD_INT_LNG") NotifyPropertyChanged("CAD_NAM");
            if (sProp == "BUI_ADRESS") NotifyPropertyChanged("CAD_DES");
        }

        public IAddressRow GetAddressRow()
        {
            if (!CompareFunctions.NullOrDbNull(ADR_ID) &&
                Table is Project_Address_Table == true &&
                ((Project_Address_Table)Table).AddressTable != null)
            {
                // The lookup reruns when nothing is cached or ADR_ID has changed, for example
                // cached id 5 against row id 8.
                if (addressRow == null || addressRow.ADR_ID.ToInt32(-1) != ADR_ID.ToInt32(-1))
                {
                    this.addressRow = ((Project_Address_Table)this.Table).AddressTable.FindPrimaryKey(ADR_ID);

                    // An ADR_ID missing from AddressTable is treated as inconsistent data and
                    // throws instead of returning null.
                    if (addressRow == null)
                        throw new InvalidOperationException(string.Format("Id de l'addresse Incohérente : {0}", ADR_ID));
                }

                return addressRow;
            }

            // Null is returned when ADR_ID is null or DBNull, when the row's table is not a
            // Project_Address_Table, or when that table has no AddressTable.
            return null;
        }
        public void SetAddressRow(IAddressRow addressRow)
        {
            // The cached row is set before ADR_ID is copied, so a following GetAddressRow finds
            // equal ids and returns it without a lookup. An IAddressRow that is not an Address_Row
            // fails this cast.
            this.addressRow = (NormeLin.Base.Address.Address_Row)addressRow;
            ADR_ID = this.addressRow.ADR_ID;
            ADR_TYP = this.addressRow.ADR_TYP;
        }

    }
}
