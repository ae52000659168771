using System.ComponentModel;

namespace NormeLin.Plm.Feedback
{
	/// <summary>
	/// Table d'éléments de type <see cref="CheckingProductionDetail_Row">CheckingProductionDetail_Row</see>
	/// </summary>
	public class CheckingProductionDetail_Table : Table<CheckingProductionDetail_Row>
	{
		/// <summary>
		/// Nom de la table SQL
		/// </summary>
		public new const string TABLE_NAME = "CHECKING_PRODUCTION_DET";

		public const string PCS_ID = "PCS_ID";
		// Part key columns that the row reads, each under its own column name.
		public const string PART_KEYRI_ID = "PART_KEYRI_ID";
		public const string PART_KEYDI_ID = "PART_KEYDI_ID";
		public const string PART_PREASSI_ID = "PART_PREASSI_ID";
		public const string CHD_QTY = "CHD_QTY";
		public const string CHJ_ID = "CHJ_ID";
		public const string CHD_TRA = "CHD_TRA";
        public const string CHD_SUPPLIER = "CHD_SUPPLIER";
        public const string CHD_DES = "CHD_DES";
		
		public CheckingProductionDetail_Table(SP_DataTable dt) : base(dt) 
		{}

        public CheckingProductionDetail_Table() : base()
        {
        }

		/// <summary>
		/// Initialise une nouvelle <see cref="CheckingProductionDetail_Row"/> en l'ajoutant à la table. <para/>Appelé par <see cref="BindingList{T}.AddNew">BindingList.AddNew</see>
		/// </summary>
		/// <param name="e">Gestionnaire d'événements AddingNew</param>
		protected override void OnAddingNew(AddingNewEventArgs e)
		{
			CheckingProductionDetail_Row r = new CheckingProductionDetail_Row(base.GetTable());

			e.NewObject = r;
			r.SetDefaultValue();
			NewRow(r);
			base.OnAddingNew(e);
		}

		/// <summary>
		/// Définit le nom et la description de la table, créer les colonnes et les fonctions spécifiques
		/// </summary>
		protected override void SetDescription()
		{
			// The key is the pair CHD_ID and CHP_ID, so a detail line is identified within its
			// parent session. No single id field is set.
			this.nomTable = "CHECKING_PRODUCTION_DET";
			this.sChampId = string.Empty;
			base.CreateKey("CHD_ID", "CHP_ID");
			base.CreateColumn(
                "CHP_ID", 

                "CHD_TYP",
                "CHD_QTY",
                "CHD_ANO"
				);
			// Standard columns are added after the specific ones.
			base.CreateAllStandardColumn();
		}
		
		/// <summary>
		/// Gènere l'appel à <see cref="NormeLin.Plm.Feedback.CheckingProductionDetail_Factory"/>
		/// </summary>
		protected override void GoFactorySave()
		{
			// Saving is delegated to the factory with the whole table.
			CheckingProductionDetail_Factory.Save(this);
		}
	}
	
	
}
