using ElnoRa;
using ElnoRa.Link;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Xls;
using System;


namespace Jalvavel.Interfaces.BundleStock.Excel.Import
{
	/// <summary>
	/// Options d'importation des sections depuis un fichier Excel
	/// </summary>
	[Serializable]
	public class ImportOptions : LinkImportFilesOptions
	{
		#region Private Fields

		/// <summary>
		/// Unité d'importation
		/// </summary>
		private Unite unit = Param.Unite;

		/// <summary>
		/// Index de la première ligne de données
		/// </summary>
		private int startRowIndex = 1;

		/// <summary>
		/// Format d'importation
		/// </summary>
		private InterfaceFileFormat format;

		/// <summary>
		/// Informations de mappage des colonnes dans le fichier Excel
		/// </summary>
		private ExcelImportColumnsInfo columnSettings;

		/// <summary>
		/// Separateur CSV
		/// </summary>
		private string csvSeparator = ";";

		#endregion Private Fields

		#region Public Constructors

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ImportOptions()
		{
			// Creates the column mapping with its default column indexes, so a fresh or
			// deserialized-empty option set can be used directly.
			columnSettings = new ExcelImportColumnsInfo();
		}

		#endregion Public Constructors

		#region Public Properties


		/// <summary>
		/// Gets or sets l'index de la première ligne de données
		/// </summary>
		public int StartRowIndex
		{
			// Row index where data starts; the default 1 skips a header row.
			get { return this.startRowIndex; }
			set { this.startRowIndex = value; }
		}

		/// <summary>
		/// Gets or sets l'unité d'importation
		/// </summary>
		public Unite Unit
		{
			get { return this.unit; }
			// Overwritten with the user's default unit by the import link when that user setting
			// is enabled.
			set { this.unit = value; }
		}

		/// <summary>
		/// Gets or sets le format d'importation
		/// </summary>
		public InterfaceFileFormat Format
		{
			get { return this.format; }
			set { this.format = value; }
		}

		/// <summary>
		/// Gets or sets les informations de mappage des colonnes dans le fichier Excel
		/// </summary>
		public ExcelImportColumnsInfo ColumnSettings
		{
			get { return this.columnSettings; }
			set { this.columnSettings = value; }
		}

		/// <summary>
		/// Gets or sets le séparateur pour un fichier csv
		/// </summary>
		public string CSVSeparator
		{
			get { return this.csvSeparator; }
			// Used only when the file is read as CSV; the default is a semicolon.
			set { this.csvSeparator = value; }
		}

		/// <summary>
		/// Get a value indicating if file could be deleted or not
		/// </summary>
		public override bool CanDeleteImportedFiles => false;

		#endregion Public Properties
	}
}
