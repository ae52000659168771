/*
 * Loads and saves supplier-address rows through a connection object, which defaults to
 * ConnexionManager.Default when none is passed. Every load method stores its data adapter in one
 * static field, and Save writes back through that field, so a table is saved with the adapter of
 * the most recent load. Supplier_Address_Row wraps one row, maps the ADR_NAM and ADR_DES aliases
 * onto its own SUAD_NAM and SUAD_DES columns, and forwards the other address fields to a linked
 * address row. That row is found by ADR_ID in the owning table's AddressTable. Validation through
 * IDataErrorInfo requires SUAD_NAM to be non-empty and unique within the table.
 */
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using NormeLin.Base.Address;
using ValvoNia.Base.Tools;
using ValvoNia.Base.Data;
using System.ComponentModel;
using ValvoNia.Base.Extensions;

namespace NormeLin.Base.Supplier_Address
{
    public static class Supplier_Address_Factory
    {
        /// <summary>
        /// Shared by every caller: each Get method replaces it through ref, and Save uses whatever
        /// it holds, so a load must come before Save, and loads on different connections overwrite
        /// one another's adapter.
        /// </summary>
        static System.Data.Common.DbDataAdapter dapSupplier_Address;

        public static Supplier_Address_Table GetEmptyTable(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Supplier_Address_Table(
                cnxObject.GetEmptyDataTable(Supplier_Address_Table.TABLE_NAME, ref dapSupplier_Address));
        }

        public static Supplier_Address_Table GetAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return new Supplier_Address_Table(
                cnxObject.GetSPAll(Supplier_Address_Table.TABLE_NAME, ref dapSupplier_Address));
        }
        /// <summary>
        /// Unlike the other loaders, this one always queries ConnexionManager.PlmMain and binds the
        /// id to the SUP_ID parameter of the resource query.
        /// </summary>
        public static Supplier_Address_Table GetByIdSupplier(int idSupplier)
        {
            string requete = NormeLin.Base.Properties.Resources.Supplier_Address_Factory_GetByIdSupplier;
            return new Supplier_Address_Table(
                ConnexionManager.PlmMain.GetSP(ref dapSupplier_Address, requete, "SUP_ID", idSupplier));
        }


        /// <summary>
        /// Returns null when supIds is null or empty. Also returns null after logging when any step
        /// throws, including the ArgumentOutOfRangeException raised for a connection that is not a
        /// ConnectionMsSqlBase; callers cannot tell these cases from each other.
        /// </summary>
        public static Supplier_Address_Table GetBySupplierIds(HashSet<int> supIds, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            try
            {

                if (supIds != null && supIds.Any())
                {
                SP_DataTable dtresult = null;

                    // A set of exactly one id gives that id; any larger set gives null, which
                    // selects the id-list path below.
                    int? supId = (supIds == null || supIds.Count != 1
                            ? (int?)null
                            : supIds.First());
                    string requete = Properties.Resources.Supplier_Address_Factory_GetBySupplierIds;

                    // For example, {7} appends "where SUPT.SUP_ID = @SUP_ID" and binds 7, while
                    // {7, 9} appends the IN subquery over #VALUETABLE, which the id-list parameter
                    // fills.
                    if (supId != null) requete += " where SUPT.SUP_ID = @SUP_ID";
                    else requete += " where SUPT.SUP_ID IN ( SELECT IDVALUE FROM #VALUETABLE )";


                    System.Data.Common.DbCommand cmdSelect = cnxObject.GetCommand(requete);
                    if (supId != null)
                        cnxObject.AddIntParameter(cmdSelect, "SUP_ID", supId.Value);
                    else
                    {
                        var cnxMsSqlBase = cnxObject as ConnectionMsSqlBase;
                        if (cnxMsSqlBase != null)
                            cnxMsSqlBase.AddIdListParameter(cmdSelect, supIds);
                        else throw new ArgumentOutOfRangeException("Le paramètre 'cnxObject' n'est pas dans le bon format");
                    }
                    // Fills dtresult through ref and keeps the returned adapter so that a later
                    // Save targets this query.
                    dapSupplier_Address = cnxObject.GetSPTableEtDataAdapter(cmdSelect, ref dtresult);

                    return new Supplier_Address_Table(dtresult);
                }
                return null;
            }
            catch (Exception ex)
            { ValvoNia.Base.Log.WriteLog(ex); }
            return null;
        }


        public static void DeleteAll(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.DeleteAll(Supplier_Address_Table.TABLE_NAME);
        }

        public static int NbEnregistrement(ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            return cnxObject.GetRowCount(Supplier_Address_Table.TABLE_NAME);
        }

        /// <summary>
        /// Passes the static adapter, so the table should come from a load on the same connection,
        /// or rows may be written through an adapter built for another query.
        /// </summary>
        public static void Save(Supplier_Address_Table tblSupplier_Address, ConnectionFlavorBase cnxObject = null)
        {
            if (cnxObject == null) cnxObject = ConnexionManager.Default;
            cnxObject.SaveTable(dapSupplier_Address, tblSupplier_Address);
        }
    }

    public class Supplier_Address_Row : Row, IUsedAddressRow, IMandatoryPropertyObject, IReadOnlyPropertyObject, IDataErrorInfo
    {
        public Supplier_Address_Row(DataRow dtRow) : base(dtRow) { }
        public Supplier_Address_Row(DataTable dt) : base(dt) { }

        public object SUP_ID
        {
            get { return this["SUP_ID"]; }
            set { this["SUP_ID"] = value; }
        }

        public object ADR_ID
        {
            get { return this["ADR_ID"]; }
            set { this["ADR_ID"] = value; }
        }

        public object SUAD_NAM
        {
            get { return this["SUAD_NAM"]; }
            set
            {
                // Null and DBNull are stored as an empty string, so this setter never leaves
                // SUAD_NAM as DBNull.
                if (!CompareFunctions.NullOrDbNull(value)) this["SUAD_NAM"] = value;
                else this["SUAD_NAM"] = string.Empty;
            }
        }
        public object SUAD_DES
        {
            get { return this["SUAD_DES"]; }
            set { this["SUAD_DES"] = value; }
        }

        /// <summary>
        /// ADR_NAM and ADR_DES expose this row's own name and description under the address
        /// interface's names, not those of the linked address row.
        /// </summary>
        public object ADR_NAM
        {
            get { return SUAD_NAM; }
            set { SUAD_NAM = value; }
        }

        public object ADR_DES
        {
            get { return SUAD_DES; }
            set { SUAD_DES = value; }
        }
        public object ADR_LNK_ID
        {
            // Read-only and always DBNull, so the row never reports a linked address of its own.
            get { return System.DBNull.Value; }
        }

        /// <summary>
        /// Each forwarded field reads the linked address row when there is one, and otherwise this
        /// row's column of the same name; the setter writes nothing when no linked row exists, so
        /// the value is dropped. Both accessors can throw through GetAddressRow.
        /// </summary>
        public object ADR_AD1
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_AD1;
                else
                    return this["ADR_AD1"];

            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_AD1 = value;
            }
        }

        public object ADR_AD2
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_AD2;
                else
                    return this["ADR_AD2"];

            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_AD2 = value;
            }
        }

        public object ADR_CIT
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_CIT;
                else
                    return this["ADR_CIT"];

            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_CIT = value;
            }
        }

        public object ADR_ZIP
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_ZIP;
                else
                    return this["ADR_ZIP"];
            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_ZIP = value;
            }
        }

        public object ADR_STA
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_STA;
                else
                    return this["ADR_STA"];
            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_STA = value;
            }
        }

        public object CTY_ID
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().CTY_ID;
                else
                    return this["CTY_ID"];

            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().CTY_ID = value;
            }
        }

        public object ADR_TEL
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_TEL;
                else
                    return this["ADR_TEL"];
            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_TEL = value;
            }
        }

        public object ADR_FAX
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_FAX;
                else
                    return this["ADR_FAX"];
            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_FAX = value;
            }
        }

        public object ADR_EML
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_EML;
                else
                    return this["ADR_EML"];
            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_EML = value;
            }
        }

        public object ADR_CNT
        {
            get
            {
                if (GetAddressRow() != null)
                    return GetAddressRow().ADR_CNT;
                else
                    return this["ADR_CNT"];
            }
            set
            {
                if (GetAddressRow() != null)
                    GetAddressRow().ADR_CNT = value;
            }
        }

        /// <summary>
        /// Cache of the linked address row; GetAddressRow replaces it whenever its ADR_ID no longer
        /// matches this row's ADR_ID.
        /// </summary>
        public Address_Row addressRow;
        /// <summary>
        /// Returns null when ADR_ID is null or DBNull, the row does not belong to a
        /// Supplier_Address_Table, or that table has no AddressTable. The cache is compared with
        /// ToInt32(-1): if it holds ADR_ID 5 and the row now holds 8, row 8 is looked up by primary
        /// key. An ADR_ID that is set but not found raises InvalidOperationException.
        /// </summary>
        public IAddressRow GetAddressRow()
        {
            if (CompareFunctions.NullOrDbNull(ADR_ID)) return null;
            Supplier_Address_Table tbl = Table as Supplier_Address_Table;
            if (tbl == null) return null;
            if (tbl.AddressTable == null) return null;
            if (addressRow == null || addressRow.ADR_ID.ToInt32(-1) != ADR_ID.ToInt32(-1))
                addressRow = tbl.AddressTable.FindPrimaryKey(ADR_ID);
            if (addressRow == null)
            {
                throw new InvalidOperationException(string.Format("La ligne AddressRow de la ligne Supplier_Address_Row n'existe pas!  ADR_ID=[{0}]", ADR_ID));
            }
            return addressRow;
        }

        /// <summary>
        /// Casts to Address_Row, so any other IAddressRow implementation raises
        /// InvalidCastException. Setting the cache before ADR_ID means the next GetAddressRow finds
        /// matching ids and skips the lookup.
        /// </summary>
        public void SetAddressRow(IAddressRow addressRow)
        {
            this.addressRow = (Address_Row)addressRow;
            this.ADR_ID = this.addressRow.ADR_ID;
        }

        public bool IsMandatoryField(string columnName)
        {
            // SUAD_NAM is the only mandatory column.
            return columnName == "SUAD_NAM";
        }

        public bool IsReadOnlyProperty(string PropertyName)
        {
            // ADR_NAM and ADR_COD stay editable in every case; every other property is read-only
            // while no address row is linked. This check can throw when ADR_ID points to a missing
            // address.
            if (PropertyName != nameof(ADR_NAM) && PropertyName != "ADR_COD")
            {
                if (GetAddressRow() == null) return true;
            }
            return false;
        }


        #region ### AJOUTER AUTOMATIQUEMENT CODE DE LA TABLE SUPPLIER_ADDRESS


        #region IDataErrorInfo Members
        /// <summary>
        /// The row-level error is the SUAD_NAM error, so a duplicate or empty name marks the whole
        /// row as invalid.
        /// </summary>
        string System.ComponentModel.IDataErrorInfo.Error
        { get { return ((System.ComponentModel.IDataErrorInfo)this)["SUAD_NAM"]; } }

        string System.ComponentModel.IDataErrorInfo.this[string columnName]
        {
            get
            {
                // The SUAD_NAM and SUP_NAM keys trigger validation. Both check SUAD_NAM.
                if (columnName == "SUAD_NAM" || columnName == "SUP_NAM")
                {
                    // An empty string counts as missing, the same as null or DBNull.
                    if (CompareFunctions.NullOrDbNull(SUAD_NAM) || string.IsNullOrEmpty(SUAD_NAM.ToString()))
                        return ValvoNia.Base.Traduction.TradWord("Mandatory field");


                    Supplier_Address_Table tbl = Table as Supplier_Address_Table;
                    if (tbl == null) return null;

                    // Linear scan of the table, so each validation costs one pass over every row.
                    // Names are compared after trimming, so "Paris " and " Paris" count as
                    // duplicates, and rows with an empty name are never matched.
                    for (int i = 0; i < tbl.Count; i++)
                    {
                        if (CompareFunctions.NullOrDbNull(tbl[i].SUAD_NAM)) continue;
                        if (string.IsNullOrEmpty(tbl[i].SUAD_NAM.ToString())) continue;

                        if (tbl[i].SUAD_NAM.ToString().Trim() == SUAD_NAM.ToString().Trim())
                        {
                            // Reference comparison skips this row itself, so a name that is unique
                            // never reports itself as existing.
                            if ((object)tbl[i] == (object)this) continue;

                            return ValvoNia.Base.Traduction.TradWord("Existing field");
                        }
                    }
                    return null;
                }
                return null;
            }
        }

        #endregion IDataErrorInfo Members

        #endregion ### AJOUTER AUTOMATIQUEMENT CODE DE LA TABLE SUPPLIER_ADDRESS

        #region Méthodes

        /// <summary>
        /// The empty name is set after the base defaults so that a new row starts with SUAD_NAM as
        /// an empty string rather than DBNull; such a row then fails validation as a mandatory
        /// field.
        /// </summary>
        public override void SetDefaultValue()
        {
            base.SetDefaultValue();
            this.SUAD_NAM = string.Empty;
        }



        #endregion Méthodes

        #region Méthodes privées

        /// <summary>
        /// Raises notifications for the alias properties so that bindings refresh: a change to
        /// ADR_ID or SUAD_NAM also raises ADR_NAM, and a change to ADR_DES also raises ADR_COD. The
        /// nested calls use names that match neither test, so the recursion stops after one level.
        /// </summary>
        protected override void NotifyPropertyChanged(string sProp)
        {
            base.NotifyPropertyChanged(sProp);
            if (sProp == "ADR_ID" || sProp == "SUAD_NAM")
                NotifyPropertyChanged("ADR_NAM");
            if (sProp == "ADR_DES")
                NotifyPropertyChanged("ADR_COD");
        }
        /// <summary>
        /// Always true, so deletion is never blocked at row level.
        /// </summary>
        public bool CanDeleteObject()
        {
            return true;
        }

        #endregion Méthodes privées
    }
}
