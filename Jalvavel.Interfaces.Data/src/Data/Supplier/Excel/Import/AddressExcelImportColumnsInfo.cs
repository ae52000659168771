/*
 * Describes the spreadsheet column layout used when importing supplier addresses. The constructor
 * fills the base collection with thirteen entries. Each entry is built from an internal key, a
 * French caption and a flag, and only the first entry, "SupplierAddressId", sets that flag to
 * true. The twelve properties give typed access to entries through the base GetColumnInfo and
 * SetColumnInfo, each keyed by a literal string. The property name and its key are therefore tied
 * together only by hand.
 */
using System;

namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    /// <summary>
    /// Marked serializable while declaring no fields of its own, so its serialized state is only
    /// what the base class holds.
    /// </summary>
    [Serializable()]
    public class AddressExcelImportColumnsInfo : ElnoRa.ExcelImportColumnsInfo
    {
        /// <summary>
        /// The getter and setter share one literal key. Changing the key in only one accessor would
        /// make reads and writes address different entries.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo AddressNameColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressNameColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressNameColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressDescriptionColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressDescriptionColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressDescriptionColumnNumber", value);
            }
        }

        /// <summary>
        /// Line1 and Line2 use separate keys, so setting one never affects the other.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo AddressLine1ColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressLine1ColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressLine1ColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressLine2ColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressLine2ColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressLine2ColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressCityColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressCityColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressCityColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressZipCodeColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressZipCodeColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressZipCodeColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressStateColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressStateColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressStateColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressCountryColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressCountryColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressCountryColumnNumber", value);
            }
        }

        /// <summary>
        /// Phone, fax and email follow the same pass-through pattern, with no checks on the value
        /// before it reaches SetColumnInfo.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo AddressPhoneColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressPhoneColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressPhoneColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressFaxColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressFaxColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressFaxColumnNumber", value);
            }
        }

        public ElnoRa.ExcelImportColumnInfo AddressEmailColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressEmailColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressEmailColumnNumber", value);
            }
        }

        /// <summary>
        /// This is the last typed accessor. Like the others, it hands value straight to
        /// SetColumnInfo, even when value is null.
        /// </summary>
        public ElnoRa.ExcelImportColumnInfo AddressContactColumnNumber
        {
            get
            {
                return GetColumnInfo("AddressContactColumnNumber");
            }

            set
            {
                SetColumnInfo("AddressContactColumnNumber", value);
            }
        }

        /// <summary>
        /// Add is called once per column in a fixed sequence: identifier, name, description, two
        /// address lines, city, zip code, region, country, phone, fax, email and contact.
        /// </summary>
        public AddressExcelImportColumnsInfo() : base()
        {
            // This is the only entry built with true as its third argument; all twelve that follow
            // pass false.
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierAddressId", "Données Addresse", true));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierAddressName", "Nom", false));
            Add(new ElnoRa.ExcelImportColumnInfo("SupplierAddressDescription", "Description", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressLine1", "Line1", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressLine2", "Line2", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressCity", "Ville", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressZipCode", "Code Postal", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressState", "Région/Etat", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressCountry", "Pays", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressPhone", "Téléphone", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressFax", "Fax", false));
            Add(new ElnoRa.ExcelImportColumnInfo("AddressEmail", "e-Mail", false));
            // This is the last of the thirteen entries. Adding a column means another Add call
            // here, and a property only if callers need typed access to it.
            Add(new ElnoRa.ExcelImportColumnInfo("AddressContact", "Contact", false));
        }
    }
}
