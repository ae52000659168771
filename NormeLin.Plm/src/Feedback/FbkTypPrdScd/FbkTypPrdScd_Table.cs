namespace NormeLin.Plm.Feedback.FbkTypPrdScd
{
	using System;


	/// <summary>
	/// Cette classe défini les propriétés et fonctions spécifiques pour les table de type "Table"
	/// </summary>
	public class FbkTypPrdScd_Table : Table<FbkTypPrdScd_Row>
	{
		#region CLASSE DESCRIPTION

		/// <summary>
		/// Cette classe décrit la table FBK_TYP_PRD_SCD
		/// Son contenu doit être le reflet exact de la base SQL
		/// </summary>
		public class Description
		{
			/// <summary>
			/// The table name and field names below must match the SQL table exactly, because the
			/// column descriptions are built from these constants.
			/// </summary>
			public const string Name = "FBK_TYP_PRD_SCD";

			public static class Fields
			{
				public const string FDB_TYP_ID = "FDB_TYP_ID";
				public const string FBP_YEAR = "FBP_YEAR";
				public const string FBP_WEEK = "FBP_WEEK";
				public const string FBP_DAY = "FBP_DAY";
				public const string SCE_ID = "SCE_ID";
				public const string FBP_DUR = "FBP_DUR";
				public const string FBP_REAL_DUR = "FBP_REAL_DUR";
				/// <summary>
				/// A decimal that sits alongside the planned and real durations.
				/// </summary>
				public const string FBP_DUR_SUB = "FBP_DUR_SUB";
			}
		}
		#endregion

		// Other-version name that 053's project scheduling rows filter on: the schedule entity column.
		public const string EntitySceID = Description.Fields.SCE_ID;

		#region CONSTRUCTEURS

		public FbkTypPrdScd_Table(SP_DataTable dt)
			: base(dt)
		{
		}

		/// <summary>
		/// Initialise une FbkTypPrdScd_Table vide
		/// </summary>
		public FbkTypPrdScd_Table()
		{
		}
		#endregion

		/// <summary>
		/// Description de la table pour tous les connections 
		/// </summary>
		protected override void SetDescription()
		{
			// Uses the constants so the table name is defined in one place.
			nomTable = Description.Name;														// Nom de la table

            //Nom et types des colonnes

			CreateColumn(Description.Fields.FDB_TYP_ID			    // Id Colonne programmeur
													   , Description.Fields.FDB_TYP_ID			    // Nom de la colonne SQL
													   , typeof(int)
													   , false									// Nullable
													   , false);								// Unicité de la colonne

			CreateColumn(Description.Fields.FBP_YEAR			    // Id Colonne programmeur
													   , Description.Fields.FBP_YEAR			    // Nom de la colonne SQL
													   , typeof(int)
													   , false									// Nullable
													   , false);								// Unicité de la colonne

			CreateColumn(Description.Fields.FBP_WEEK			    // Id Colonne programmeur
													   , Description.Fields.FBP_WEEK			    // Nom de la colonne SQL
													   , typeof(int)
													   , false									// Nullable
													   , false);								// Unicité de la colonne

			// The day is stored as a double yet is part of the primary key. Fractional values
			// therefore become distinct keys, and equality depends on the exact value.
			CreateColumn(Description.Fields.FBP_DAY			        // Id Colonne programmeur
													   , Description.Fields.FBP_DAY			// Nom de la colonne SQL
													   , typeof(double)
													   , false									// Nullable
													   , false);								// Unicité de la colonne

			// SCE_ID is a string and is part of the key. Values that differ only in case or in
			// trailing spaces may or may not collide in the database, but they are different keys
			// in memory.
			CreateColumn(Description.Fields.SCE_ID			        // Id Colonne programmeur
													   , Description.Fields.SCE_ID			// Nom de la colonne SQL
													   , typeof(string)
													   , false									// Nullable
													   , false);								// Unicité de la colonne


			CreateStandardColumn("CREATION_ID"						            // Id Colonne programmeur
													   , "CREATION_ID"							// Nom de la colonne SQL
													   , typeof(int)							// Type de la colonne SQL
													   , false);								// Nullable

			CreateStandardColumn("CREATION_DATE"					            // Id Colonne programmeur
													   , "CREATION_DATE"						// Nom de la colonne SQL
													   , typeof(DateTime)						// Type de la colonne SQL
													   , false);								// Nullable

			CreateStandardColumn("MODIFICATION_ID"					            // Id Colonne programmeur
													   , "MODIFICATION_ID"						// Nom de la colonne SQL
													   , typeof(int)							// Type de la colonne SQL
													   , false);								// Nullable

			CreateStandardColumn("MODIFICATION_DATE"				            // Id Colonne programmeur
													   , "MODIFICATION_DATE"					// Nom de la colonne SQL
													   , typeof(DateTime)						// Type de la colonne SQL
													   , false);								// Nullable

			// The duration columns are declared through the standard-column helper, like the audit
			// columns, not with CreateColumn.
			CreateStandardColumn(Description.Fields.FBP_DUR			            // Id Colonne programmeur
													   , Description.Fields.FBP_DUR			// Nom de la colonne SQL
													   , typeof(decimal)
													   , false);								// Nullable

			// Real duration, kept next to the planned FBP_DUR so the two can be compared for the
			// same type and day.
			CreateStandardColumn(Description.Fields.FBP_REAL_DUR		        // Id Colonne programmeur
													   , Description.Fields.FBP_REAL_DUR	// Nom de la colonne SQL
													   , typeof(decimal)
													   , false);								// Nullable

			CreateStandardColumn(Description.Fields.FBP_DUR_SUB		            // Id Colonne programmeur
													   , Description.Fields.FBP_DUR_SUB	// Nom de la colonne SQL
													   , typeof(decimal)
													   , false);								// Nullable

			//Champ identifiant de la table
			sChampId = "";

			// Création de la clé primaire
			CreateKey(Description.Fields.FDB_TYP_ID,
			          Description.Fields.FBP_YEAR,
					  Description.Fields.FBP_WEEK,
					  Description.Fields.FBP_DAY,
					  Description.Fields.SCE_ID);

			}

		protected override void GoFactorySave()
		{
			// Delegates to the factory, so the save depends on that factory's current adapter.
			FbkTypPrdScd_Factory.Save(this);
		}
	}
}
