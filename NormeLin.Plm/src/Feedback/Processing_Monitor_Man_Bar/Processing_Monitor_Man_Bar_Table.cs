namespace NormeLin.Plm.Feedback.Processing_Monitor_Man_Bar
{
	using System;

	using ValvoNia;
	
	
	/// <summary>
	/// Column layout of PROCESSING_MONITOR_MAN_BAR. Besides the stored columns, it also holds the
	/// profile, material and treatment names.
	/// </summary>
	public class Processing_Monitor_Man_Bar_Table : Table<Processing_Monitor_Man_Bar_Row>
	{
		#region CONSTRUCTEURS

		public Processing_Monitor_Man_Bar_Table(SP_DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Initialise une Processing_Monitor_Man_Bar_Table vide
		/// </summary>
		public Processing_Monitor_Man_Bar_Table()
		{
		}
		#endregion


		/// <summary>
		/// Description de la table pour tous les connections 
		/// </summary>
		protected override void SetDescription()
		{
			// The SQL table name that the column descriptions below are mapped to.
			nomTable = "PROCESSING_MONITOR_MAN_BAR";															// Nom de la table

			//Nom et types des colonnes
			CreateColumn("PMB_ID"															// Id Colonne programmeur
													   , "PMB_ID"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// Each column is declared non-nullable and non-unique. The programmer id and the SQL name
		// are identical, so renaming one means renaming both.
		CreateColumn("PMB_TRA"															// Id Colonne programmeur
													   , "PMB_TRA"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PRF_ID"															// Id Colonne programmeur
													   , "PRF_ID"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("MAT_ID"															// Id Colonne programmeur
													   , "MAT_ID"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("TRT_ID"															// Id Colonne programmeur
													   , "TRT_ID"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// Both the bar length and width are doubles, so compare them with a tolerance.
		CreateColumn("PMB_LEN"															// Id Colonne programmeur
													   , "PMB_LEN"															// Nom de la colonne SQL
													   , typeof(double)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PMB_WDT"															// Id Colonne programmeur
													   , "PMB_WDT"															// Nom de la colonne SQL
													   , typeof(double)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// The CHU columns repeat the dimensions and storage fields for a second item, stored next
		// to the bar's own values.
		CreateColumn("PMB_CHU_LEN"															// Id Colonne programmeur
													   , "PMB_CHU_LEN"															// Nom de la colonne SQL
													   , typeof(double)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PMB_CHU_WDT"															// Id Colonne programmeur
													   , "PMB_CHU_WDT"															// Nom de la colonne SQL
													   , typeof(double)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// Integer duration. New rows start at 0, as set in the row's SetDefaultValue.
		CreateColumn("PMB_DUR"															// Id Colonne programmeur
													   , "PMB_DUR"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// The STR_ID/LOC_ID pairs are ids. The PMB_STR/PMB_LOC strings further down are separate
		// text columns that sit alongside them.
		CreateColumn("STR_ID"															// Id Colonne programmeur
													   , "STR_ID"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("LOC_ID"															// Id Colonne programmeur
													   , "LOC_ID"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("STR_ID_CHU"															// Id Colonne programmeur
													   , "STR_ID_CHU"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("LOC_ID_CHU"															// Id Colonne programmeur
													   , "LOC_ID_CHU"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PMB_STR"															// Id Colonne programmeur
													   , "PMB_STR"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PMB_LOC"															// Id Colonne programmeur
													   , "PMB_LOC"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PMB_STR_CHU"															// Id Colonne programmeur
													   , "PMB_STR_CHU"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("PMB_LOC_CHU"															// Id Colonne programmeur
													   , "PMB_LOC_CHU"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// Validation flag. 1 means validated and any other value means not validated. New rows
		// start at 1.
		CreateColumn("PMB_VAL"															// Id Colonne programmeur
													   , "PMB_VAL"															// Nom de la colonne SQL
													   , typeof(int)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		// Name columns are described here so they can be bound alongside the ids.
		CreateColumn("PRF_NAM"															// Id Colonne programmeur
													   , "PRF_NAM"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("MAT_NAM"															// Id Colonne programmeur
													   , "MAT_NAM"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne

		CreateColumn("TRT_NAM"															// Id Colonne programmeur
													   , "TRT_NAM"															// Nom de la colonne SQL
													   , typeof(string)
													   , false																// Nullable
													   , false);															// Unicité de la colonne
			



			// Audit columns for creation and modification, declared through the standard-column
			// helper rather than as ordinary columns.
			CreateStandardColumn("CREATION_ID"												// Id Colonne programmeur
													   , "CREATION_ID"												// Nom de la colonne SQL
													   , typeof(int)													// Type de la colonne SQL
													   , false);													// Nullable

			CreateStandardColumn("CREATION_DATE"											// Id Colonne programmeur
													   , "CREATION_DATE"											// Nom de la colonne SQL
													   , typeof(DateTime)												// Type de la colonne SQL
													   , false);													// Nullable

			CreateStandardColumn("MODIFICATION_ID"											// Id Colonne programmeur
													   , "MODIFICATION_ID"											// Nom de la colonne SQL
													   , typeof(int)													// Type de la colonne SQL
													   , false);													// Nullable

			CreateStandardColumn("MODIFICATION_DATE"										// Id Colonne programmeur
													   , "MODIFICATION_DATE"										// Nom de la colonne SQL
													   , typeof(DateTime)												// Type de la colonne SQL
													   , false);													// Nullable
			

			//Champ identifiant de la table			
			sChampId = "PMB_ID";


			// Création de la clé primaire
			CreateKey("PMB_ID");

			}


		/// <summary>
		/// Sauve les mmodifications de la table vers la BD
		/// </summary>
		protected override void GoFactorySave()
		{
			// Routes saving through the factory, which writes with the last adapter that factory
			// loaded.
			Processing_Monitor_Man_Bar_Factory.Save(this);
		}

		/// <summary>
		/// Valide toutes les lignes de la table.
		/// </summary>
		public void ValidateAll()
		{
			// Sets every row to 1, whatever its current value.
			foreach (Processing_Monitor_Man_Bar_Row r in this)
			{
				r.Validate();
			}
		}

		/// <summary>
		/// Invalide toutes les lignes de la table quelquesoit leur validité
		/// </summary>
		public void InvalidateAll()
		{
			// Sets every row to 0. A row whose flag holds some other value is also changed to 0.
			foreach (Processing_Monitor_Man_Bar_Row r in this)
			{
				r.Invalidate();
			}
		}

		/// <summary>
		/// Inverse la validité de chaque ligne de la table.
		/// Une ligne non valide devient valide et inversement.
		/// </summary>
		public void InvertValidation()
		{
			// A row with a null or unexpected flag value counts as not validated, so this turns it
			// into 1.
			foreach (Processing_Monitor_Man_Bar_Row r in this)
			{
				if (r.IsValidated())
				{
					r.Invalidate();
				}
				else
				{
					r.Validate();
				}
			}
		}		
	}
}
