namespace NormeLin.Base.StockArticle
{
	/// <summary>
	/// Classe de création de la table en mémoire STOCK_ART
	/// </summary>
	public class StockArticle_Table : Table<StockArticle_Row>
	{
		public const string TABLE_NAME = "STOCK_ART";
		public const string TABLE_ID = "STA_ID";
		public const string PRF_ID = "PRF_ID";
		public const string MAT_ID = "MAT_ID";
		public const string TRT_ID = "TRT_ID";
		public const string PNT_ID = "PNT_ID";
		public const string PRD_ID = "PRD_ID";
		public const string PCE_ID = "PCE_ID";
		public const string STA_NAM = "STA_NAM";
		public const string STA_EXT_KEY = "STA_EXT_KEY";
		public const string UNIT_VAL = "UNIT_VAL";



		/// <summary>
		/// Constructeur avec initialiser des données
		/// </summary>
		/// <param name="dt"></param>
		public StockArticle_Table(SP_DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Constructeur
		/// </summary>
		public StockArticle_Table()
		{
		}

		/// <summary>
		/// The key is created before the standard and specific columns, and the same key name is
		/// then set as the main identifier column.
		/// </summary>
		protected override void SetDescription()
		{
			nomTable = global::ed.azm(295658);
			CreateKey(global::ed.azm(295664));

			//colonnes standards
			CreateStandardColumn(false, true, false, false);

			CreateColumn(
				global::ed.azm(295675),
				global::ed.azm(295594),
				global::ed.azm(295597),
				global::ed.azm(295563),
				global::ed.azm(295570),
				global::ed.azm(304704),
				global::ed.azm(304720),
				global::ed.azm(304728),
				global::ed.azm(304676)
			);

			//Colonne principale
			sChampId = global::ed.azm(295664);
		}
		/// <summary>
		/// Effectuer les traitements liés à la sauvegarde
		/// </summary>
		protected override void GoFactorySave()
		{
			// Saving goes through the article factory with no second argument supplied, so every
			// save uses the same path, whatever the caller.
			StockArticle_Factory.Save(this, null);
		}
	}
}
