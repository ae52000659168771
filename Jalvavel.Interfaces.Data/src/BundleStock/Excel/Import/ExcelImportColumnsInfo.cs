using ElnoRa;
using ValvoNia.Base;
using System;

namespace Jalvavel.Interfaces.BundleStock.Excel.Import
{
	/// <summary>
	/// Informations de mappage pour les colonnes d'un fichier Excel d'importation
	/// </summary>
	[Serializable]
	public class ExcelImportColumnsInfo : ElnoRa.ExcelImportColumnsInfo
	{
		#region Public Constructors

		/// <summary>
		/// Constructeur par défaut
		/// </summary>
		public ExcelImportColumnsInfo()
		{
			// On créer la collection des types.
			base.Add(new ExcelImportColumnInfo(ImportKey.Ignore, "Ignorer", 0));
			// Default column indexes: profile 1, storage 2, length 3, quantity 4; column 0 is the
			// ignore entry.
			base.Add(new ExcelImportColumnInfo(ImportKey.StorageName, "Nom du storage", 2));
			// The extra true flag is set only on the profile name, the column used to match each
			// row.
			base.Add(new ExcelImportColumnInfo(ImportKey.ProfileName, "Nom du profile", 1, true));
			base.Add(new ExcelImportColumnInfo(ImportKey.Quantity, "Quantité", 4));
			base.Add(new ExcelImportColumnInfo(ImportKey.Length, "Longueur", 3));
			// The increment is optional and off unless chosen (the default layout has no increment column; index chosen).
			base.Add(new ExcelImportColumnInfo(ImportKey.Increment, "Incrément", 5, false) { ImportColumn = false });
		}

		#endregion Public Constructors

		#region Public Properties

		public ExcelImportColumnInfo StorageNameColumnInfo
		{
			get { return this.GetColumnInfo(ImportKey.StorageName); }
			set { this.SetColumnInfo(ImportKey.StorageName, value); }
		}

		public ExcelImportColumnInfo ProfileNameColumnInfo
		{
			get { return this.GetColumnInfo(ImportKey.ProfileName); }
			set { this.SetColumnInfo(ImportKey.ProfileName, value); }
		}

		public ExcelImportColumnInfo QuantityColumnInfo
		{
			get { return this.GetColumnInfo(ImportKey.Quantity); }
			set { this.SetColumnInfo(ImportKey.Quantity, value); }
		}

		public ExcelImportColumnInfo LengthColumnInfo
		{
			get { return this.GetColumnInfo(ImportKey.Length); }
			set { this.SetColumnInfo(ImportKey.Length, value); }
		}

		public ExcelImportColumnInfo IncrementColumnInfo
		{
			get { return this.GetColumnInfo(ImportKey.Increment); }
			set { this.SetColumnInfo(ImportKey.Increment, value); }
		}

		#endregion Public Properties
	}
}
