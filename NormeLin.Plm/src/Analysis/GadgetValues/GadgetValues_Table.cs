using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.GadgetValues
{
	/// <summary>
	/// Représente Une table des rows SpAppGadgetValues.
	/// </summary>
	public class GadgetValues_Table : Table<GadgetValues_Row>
	{
		#region CONSTRUCTOR
		/// <summary>
		/// Crée une nouvelle table SpAppGadgetValues
		/// </summary>
		public GadgetValues_Table():base(){}
        public GadgetValues_Table(SP_DataTable dt):base(dt) { }
        #endregion CONSTRUCTOR

        #region METHODS
        protected override void SetDescription()
		{			
			this.nomTable = lm.iwe(2086444);
			// This table has no single id field. Rows are identified by the three-column composite
			// key instead.
			sChampId = "";
			CreateColumn();

			// Table key
			this.CreateKey(lm.iwe(2086458), lm.iwe(2086417), lm.iwe(2087400));
			// Standard columns are added after the key, as CreateStandardColumn requires.
			CreateStandardColumn(lm.iwe(2091486), lm.iwe(2091430));
		}

		
		/// <summary>
		/// Saving goes through the factory's shared adapter, so it depends on which select ran
		/// last.
		/// </summary>
		protected override void GoFactorySave()
		{
			GadgetValues_Factory.Save(this);
		}
        #endregion
    }
}
