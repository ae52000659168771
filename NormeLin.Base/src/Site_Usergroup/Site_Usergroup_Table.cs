using NormeLin.Base.Filter;

namespace NormeLin.Base.Site_Usergroup
{
	#region SITE_USERGROUP
	/// <summary>
	/// Cette classe spécialisée représente l'ensemble des lignes de la table SITE_USERGROUP
	/// </summary>
	public class Site_Usergroup_Table : Table<Site_Usergroup_Row>
	{
		/// <summary>
		/// Constructeur de la classe avec un datatable spécifique. Utilisé pour la génération à partir des requetes
		/// </summary>
		/// <param name="dt">Datatable de type SP_DataTable</param>
		public Site_Usergroup_Table(SP_DataTable dt) : base(dt)
		{
		}

		/// <summary>
		/// Constructeur de la classe sans table. Utilisé pour la sauvegarde en bloc après un remplissage partiel ou une suppression.
		/// </summary>
		public Site_Usergroup_Table()
		{
		}

		/// <summary>
		/// Affecte la description de la table
		/// </summary>
		protected override void SetDescription()
		{
			// A pure link table: it has no own columns besides the audit fields.
			this.nomTable = "SITE_USERGROUP";
			this.CreateColumn(new string[0]);
			this.CreateStandardColumn(new string[]
			{
				"ROW_CREAT_DAT",
				"ROW_CREAT_USR_ID"
			});
			// There is no single id column. WS_ID and UGR_ID together form the key, so each site
			// and usergroup pair can appear only once.
			this.sChampId = "";
			this.CreateKey(new string[]
			{
				"WS_ID",
				"UGR_ID"
			});
		}

		protected override void GoFactorySave()
		{
			Site_Usergroup_Factory.Save(this);
		}
	}
	#endregion

}
