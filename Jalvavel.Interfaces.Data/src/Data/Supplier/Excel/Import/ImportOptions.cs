using ElnoRa;
using ElnoRa.Link;
using System;

namespace Jalvavel.Interfaces.Data.Supplier.Excel.Import
{
    [Serializable]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Rows are numbered from 1, matching the dialog's minimum of 1 for this value.
        /// </summary>
        private int firstRowNumberToImport = 1;
        /// <summary>
        /// Address import is on by default, so address columns are sent unless the user unchecks
        /// it.
        /// </summary>
        private bool isAddressImportEnabled = true;

        /// <summary>
        /// First row number to import.
        /// </summary>
        public int FirstRowNumberToImport
        {
            get { return firstRowNumberToImport; }
            set { firstRowNumberToImport = value; }
        }

        /// <summary>
        /// Supplier columns to import.
        /// </summary>
        public SupplierExcelImportColumnsInfo SupplierColumnSettings { get; set; }

        /// <summary>
        /// Whether or not address will be imported.
        /// </summary>
        public bool IsAddressImportEnabled
        {
            get { return isAddressImportEnabled; }
            set { isAddressImportEnabled = value; }
        }

        /// <summary>
        /// Addresses columns to import
        /// </summary>
        public AddressExcelImportColumnsInfo AddressColumnSettings { get; set; }

        /// <summary>
        /// Flag indicating whether or not can delete files are imported.
        /// </summary>
        public override bool CanDeleteImportedFiles => false;

        public ImportOptions() : base()
        {
            // Both column settings are created here so the dialog bindings and the DTO setup never
            // get null settings from a new instance.
            this.SupplierColumnSettings = new SupplierExcelImportColumnsInfo();
            this.AddressColumnSettings = new AddressExcelImportColumnsInfo();
        }
    }
}
