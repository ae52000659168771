using ValvoNia.Base;

namespace NormeLin.Plm.Analysis.GadgetValuesDef
{
	/// <summary>
	/// Représente Une table des rows SpAppGadgetValuesDef.
	/// </summary>
	public class GadgetValuesDef_Table : Table<GadgetValuesDef_Row>
	{
		#region CONSTRUCTOR
		/// <summary>
		/// Crée une nouvelle table SpAppGadgetValuesDef
		/// </summary>
		public GadgetValuesDef_Table():base(){}
        /// <summary>
        /// Wraps a table already loaded by the factory. The parameterless constructor above starts
        /// empty.
        /// </summary>
        public GadgetValuesDef_Table(SP_DataTable dt):base(dt) { }
        #endregion CONSTRUCTOR

        #region METHODS
        protected override void SetDescription()
		{			
			// Sets the table name, the id field, the columns and the key. The key uses the same
			// field as sChampId.
			this.nomTable = lm.iwe(2042654);
			sChampId = lm.iwe(2083419);
			CreateColumn(lm.iwe(2083410), lm.iwe(2083370), lm.iwe(2083381), lm.iwe(2083341), lm.iwe(2083333), lm.iwe(2083358), lm.iwe(2084335));
			
			// Table key
			this.CreateKey(lm.iwe(2083419));
		}


		protected override void GoFactorySave()
		{
			GadgetValuesDef_Factory.Save(this);
		}
        #endregion
    }
}
