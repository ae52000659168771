namespace NormeLin.Base.Certificate
{
	/// <summary>
	/// Classe générée par le logiciel
	/// </summary>
	public class Certificate_Table : Table<Certificate_Row>
	{
		public Certificate_Table(SP_DataTable dt) : base(dt) {}
		public Certificate_Table() : base() {}

		/// <summary>
		/// Initialise la table en décrivant les champs
		/// </summary>
		protected override void SetDescription()
		{
			// Column names come from Description so the schema and field access share one set of
			// constants.
			nomTable = Description.Name;
			this.CreateAllStandardColumn();
			
			// CRT_ID is both the id field and the only key column.
			sChampId = Description.Fields.CRT_ID;
			this.CreateKey(new string[]{Description.Fields.CRT_ID});
			// Columns are created after the key.
			this.CreateColumn(new string[]{Description.Fields.SUP_ID
												,Description.Fields.CRT_DATE_EXP
												,Description.Fields.CRT_DATE_CTRL
												,Description.Fields.CRT_NUMBER
												,Description.Fields.CRT_DOC_FLG
												,Description.Fields.CRT_TYPE
												,Description.Fields.CTY_ID});
		}

		/// <summary>
		/// Initialise la factory sauvegardant la table
		/// </summary>
		protected override void GoFactorySave()
		{
			// Saving the table goes through Certificate_Factory.Save.
			Certificate_Factory.Save(this);
		}

		/// <summary>
		/// Etablit un descriptif pour accéder aux champs
		/// </summary>
		public static class Description
		{
			public const string Name = "CERTIFICATE";
			public static class Fields
			{
				public const string CRT_ID = "CRT_ID";
				public const string SUP_ID = "SUP_ID";
				public const string CRT_DATE_EXP = "CRT_DATE_EXP";
				public const string CRT_DATE_CTRL = "CRT_DATE_CTRL";
                public const string CRT_NUMBER = "CRT_NUMBER";
				public const string CRT_DOC_FLG = "CRT_DOC_FLG";
				public const string CRT_TYPE = "CRT_TYPE";
				public const string CTY_ID = "CTY_ID";
			}
		}
	}
}
