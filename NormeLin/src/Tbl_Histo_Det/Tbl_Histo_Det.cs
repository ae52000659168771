using System.Data.Common;


namespace NormeLin.Tbl_Histo_Det
{
    /// <summary>
    /// Table TBL_HISTORISATION
    /// </summary>
    public class Tbl_Histo_Det_Table : Table<Tbl_Histo_Det_Row>
    {
		#region Description de la table en base de données

		/// <summary>Nom de la table en base de données</summary>
		public const string Name = "TBL_HISTO_DET";
		
		/// <summary>Lien ID historisation</summary>
		public const string THR_REV = "THR_REV";
		
		/// <summary>Nom du champ</summary>
		public const string THD_FIELD = "THD_FIELD";
		
		/// <summary>Valeur entière</summary>
		public const string THD_INT = "THD_INT";
		
		/// <summary>Valeur texte</summary>
		public const string THD_STR = "THD_STR";
		
		/// <summary>Valeur date</summary>
		public const string THD_DATE = "THD_DATE";
		#endregion

		#region Constructeur
		/// <summary>
		/// Constructeur
		/// </summary>
		/// <param name="dt">Table qui va nourrir la structure</param>
		public Tbl_Histo_Det_Table(SP_DataTable dt)
			: base(dt)
        {
        }

		/// <summary>
		/// Constructeur
		/// </summary>
		public Tbl_Histo_Det_Table()
        {
        }
        #endregion
        
		protected override void SetDescription()
		{
			// The table name must match the database table, since the stored procedures and the
			// save operate on it.
			nomTable = Name; // Nom dans la base de données

			// Colonne pour stokcer les ID Créé
			sChampId = string.Empty;

			// Création des colonnes 
			CreateColumn(THR_REV, THD_FIELD, THD_INT, THD_STR, THD_DATE);

			// Propriété de la clé de la table
			CreateKey();

			// Création des colonnes standards
			CreateStandardColumn();
		}
		/// <summary>
		/// Save uses the factory's static adapter, so the table must be saved through the factory
		/// that loaded it.
		/// </summary>
		protected override void GoFactorySave()
		{
			Tbl_Histo_Det_Factory.Save(this);
		}
    }

	/// <summary>
	/// Factory qui fournit les méthodes de base d'accès à la table TBL_HISTORISATION
	/// </summary>
	public static class Tbl_Histo_Det_Factory
	{
		#region Attributs
		/// <summary>
		/// This adapter is separate from the one in Tbl_Histo_Rev_Factory even though both share
		/// the name. Each load here replaces it, and Save uses the latest one.
		/// </summary>
		private static DbDataAdapter daTableTHR;
		#endregion

		#region Méthodes SP
		/// <summary>
		/// Méthode souvent utilisée pour obtenir la table représentant la totalité des enregistrements de la table TBL_HISTORISATION
		/// </summary>
		/// <returns>Table TBL_HISTORISATION</returns>
		public static Tbl_Histo_Det_Table GetAll()
		{
			return new Tbl_Histo_Det_Table(ConnexionManager.PlmMain.GetSPAll("SP_TBL_HISTO_DET_SELECTALL", ref daTableTHR));
		}

		/// <summary>
		/// GetById sur la table TBL_HISTORISATION pour le champ ID
		/// </summary>
		/// <param name="tbhId">Valeur de l'ID servant au filtre</param>
		public static Tbl_Histo_Det_Table GetByTbhId(int tbhId)
		{
			// The @TBH_ID parameter name must match the stored procedure's parameter.
			return new Tbl_Histo_Det_Table(ConnexionManager.PlmMain.GetSPById("SP_TBL_HISTO_DET_SELECTBYTBH_ID", "@TBH_ID", tbhId, ref daTableTHR));
		}
		#endregion
        
		#region Méthodes par défauts
		/// <summary>
		/// Efface la table des TBL_HISTORISATION
		/// </summary>
		public static void DeleteAll()
		{
			ConnexionManager.PlmMain.DeleteAll("SP_TBL_HISTO_DET_DELETEALL");
		}

		/// <summary>
		/// Retourne le nombre d'enregistrement de la table TBL_HISTORISATION
		/// </summary>
		/// <returns>int</returns>
		public static int NbEnregistrement()
		{
			return ConnexionManager.PlmMain.GetRowCount("SP_TBL_HISTO_DET_SELECTSTAT");
		}
        
		/// <summary>
		/// Met à jour la relation ADO.NET depuis une table passée en paramètre
		/// </summary>
		/// <param name="table">Table qui va effectuer la mise à jour</param>
		public static void Save(Tbl_Histo_Det_Table table)
		{
			// Calling Save before any load passes a null adapter.
			ConnexionManager.PlmMain.SaveTable(daTableTHR, table);
		}
		#endregion

	}
}
