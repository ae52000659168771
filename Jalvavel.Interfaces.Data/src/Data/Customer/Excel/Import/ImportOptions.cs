/*
 * Defines the options for importing customer Excel files. ImportOptions holds the start row, a
 * data-comparison flag that defaults to on, and a column map. The column map is an
 * ExcelImportColumnsInfo collection that pre-registers sixteen customer columns by key. Its typed
 * properties are thin wrappers that get or set the entry stored under a fixed string key, so the
 * keys in the constructor and in the properties must match. Both classes are marked Serializable,
 * so their field layout is part of any serialized form.
 */
using ElnoRa;
using ElnoRa.Link;
using NormeLin;
using Jalvavel.Forms;
using System;

namespace Jalvavel.Interfaces.Data.Customer.Excel.Import
{
    /// <summary>
    /// Classe des options d'import de fichiers Excel.
    /// </summary>
    [Serializable()]
    public class ImportOptions : LinkImportFilesOptions
    {
        /// <summary>
        /// Created in the constructor, so a fresh instance never starts with null columns; the
        /// setter accepts any value, including null.
        /// </summary>
        private ExcelImportColumnsInfo columnSettings;
        /// <summary>
        /// Starts true, so comparing existing and imported data is on unless a caller turns it off.
        /// </summary>
        private bool compareData = true;
        /// <summary>
        /// No initializer, so the start row defaults to 0; the setter does no range check, so
        /// negative values pass through.
        /// </summary>
        private int startRowIndex;

        /// <summary>
        /// Options supplémentaires.
        /// </summary>
        public ExcelImportColumnsInfo ColumnSettings
        {
            get { return this.columnSettings; }
            set { this.columnSettings = value; }
        }

        /// <summary>
        /// Peut on supprimer les fichiers importés ?
        /// </summary>
        public override bool CanDeleteImportedFiles
        {
            // Overrides the base option with a constant: this import never reports its imported
            // files as deletable, whatever the caller configures.
            get { return false; }
        }

        /// <summary>
        /// Ligne de démarrage.
        /// </summary>
        public int StartRowIndex
        {
            get { return this.startRowIndex; }
            set { this.startRowIndex = value; }
        }

        /// <summary>
        /// Comparaison des données entre l'existant et l'importé.
        /// </summary>
        public bool CompareData
        {
            get { return this.compareData; }
            set { this.compareData = value; }
        }


        /// <summary>
        /// Créé une nouvelle instance de <see cref="ImportOptions"/>.
        /// </summary>
        public ImportOptions()
        {
            // Each ImportOptions gets its own column collection, so editing one instance's columns
            // does not touch another's.
            this.columnSettings = new ExcelImportColumnsInfo();
        }
    }

    /// <summary>
    /// Classe de colonnes à importer.
    /// </summary>
    [Serializable]
    public class ExcelImportColumnsInfo : ElnoRa.ExcelImportColumnsInfo
    {
        /// <summary>
        /// Each of these properties looks up the entry added in the constructor under the same
        /// literal key; a typo in either place would leave the property reading a different or
        /// absent entry.
        /// </summary>
        public ExcelImportColumnInfo CodeColumnInfo
        {
            get { return this.GetColumnInfo("Code"); }
            set { this.SetColumnInfo("Code", value); }
        }

        public ExcelImportColumnInfo NameColumnInfo
        {
            get { return this.GetColumnInfo("Name"); }
            set { this.SetColumnInfo("Name", value); }
        }

        public ExcelImportColumnInfo DescriptionColumnInfo
        {
            get { return this.GetColumnInfo("Description"); }
            set { this.SetColumnInfo("Description", value); }
        }

        public ExcelImportColumnInfo Comment1ColumnInfo
        {
            get { return this.GetColumnInfo("Comment1"); }
            set { this.SetColumnInfo("Comment1", value); }
        }

        public ExcelImportColumnInfo Comment2ColumnInfo
        {
            get { return this.GetColumnInfo("Comment2"); }
            set { this.SetColumnInfo("Comment2", value); }
        }

        public ExcelImportColumnInfo VatColumnInfo
        {
            get { return this.GetColumnInfo("Vat"); }
            set { this.SetColumnInfo("Vat", value); }
        }

        public ExcelImportColumnInfo CliAd1ColumnInfo
        {
            get { return this.GetColumnInfo("CliAd1"); }
            set { this.SetColumnInfo("CliAd1", value); }
        }

        public ExcelImportColumnInfo CliAd2ColumnInfo
        {
            get { return this.GetColumnInfo("CliAd2"); }
            set { this.SetColumnInfo("CliAd2", value); }
        }

        public ExcelImportColumnInfo CityColumnInfo
        {
            get { return this.GetColumnInfo("City"); }
            set { this.SetColumnInfo("City", value); }
        }

        public ExcelImportColumnInfo ZipColumnInfo
        {
            get { return this.GetColumnInfo("Zip"); }
            set { this.SetColumnInfo("Zip", value); }
        }

        public ExcelImportColumnInfo StaColumnInfo
        {
            get { return this.GetColumnInfo("Sta"); }
            set { this.SetColumnInfo("Sta", value); }
        }

        public ExcelImportColumnInfo CountryColumnInfo
        {
            get { return this.GetColumnInfo("Country"); }
            set { this.SetColumnInfo("Country", value); }
        }

        public ExcelImportColumnInfo TelColumnInfo
        {
            get { return this.GetColumnInfo("Tel"); }
            set { this.SetColumnInfo("Tel", value); }
        }

        public ExcelImportColumnInfo FaxColumnInfo
        {
            get { return this.GetColumnInfo("Fax"); }
            set { this.SetColumnInfo("Fax", value); }
        }

        public ExcelImportColumnInfo MailColumnInfo
        {
            get { return this.GetColumnInfo("Mail"); }
            set { this.SetColumnInfo("Mail", value); }
        }

        public ExcelImportColumnInfo ContactColumnInfo
        {
            get { return this.GetColumnInfo("Contact"); }
            set { this.SetColumnInfo("Contact", value); }
        }

        /// <summary>
        /// Registers the default column set in the same order as the properties; each entry passes
        /// its key twice, as the first and second constructor argument.
        /// </summary>
        public ExcelImportColumnsInfo()
        {
            this.Add(new ExcelImportColumnInfo("Code", "Code", false));
            // Name is the only one of the sixteen entries created with true as its third argument;
            // all others pass false.
            this.Add(new ExcelImportColumnInfo("Name", "Name", true));
            this.Add(new ExcelImportColumnInfo("Description", "Description", false));
            this.Add(new ExcelImportColumnInfo("Comment1", "Comment1", false));
            this.Add(new ExcelImportColumnInfo("Comment2", "Comment2", false));
            this.Add(new ExcelImportColumnInfo("Vat", "Vat", false));
            this.Add(new ExcelImportColumnInfo("CliAd1", "CliAd1", false));
            this.Add(new ExcelImportColumnInfo("CliAd2", "CliAd2", false));
            this.Add(new ExcelImportColumnInfo("City", "City", false));
            this.Add(new ExcelImportColumnInfo("Zip", "Zip", false));
            this.Add(new ExcelImportColumnInfo("Sta", "Sta", false));
            this.Add(new ExcelImportColumnInfo("Country", "Country", false));
            this.Add(new ExcelImportColumnInfo("Tel", "Tel", false));
            this.Add(new ExcelImportColumnInfo("Fax", "Fax", false));
            this.Add(new ExcelImportColumnInfo("Mail", "Mail", false));
            // Contact is the last default entry; adding a column needs both an Add here and a
            // matching wrapper property above that uses the same key.
            this.Add(new ExcelImportColumnInfo("Contact", "Contact", false));
        }
    }
}
