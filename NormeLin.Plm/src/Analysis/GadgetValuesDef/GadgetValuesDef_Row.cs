using System.Data;

using ValvoNia.Base.Data;

namespace NormeLin.Plm.Analysis.GadgetValuesDef
{
	/// <summary>
	/// Represente une ligne de SpAppGadgetValuesDef.
	/// </summary>
	public class GadgetValuesDef_Row : Row
    {		
		#region CONSTRUCTOR
		/// <summary>
		/// Represente une ligne Spécialisée de table SpAppGadgetValuesDef.
		/// </summary>
		public GadgetValuesDef_Row(System.Data.DataRow dtRow) : base(dtRow) 
        {
		}

        /// <summary>
		/// Represente une ligne Spécialisée de table SpAppGadgetValuesDef.
		/// </summary>
		public GadgetValuesDef_Row(System.Data.DataTable dt) : base(dt) {}
		#endregion

	
		#region DATA
		//	Col : GVL_ID
		public object GVL_ID { get { return this[lm.iwe(2086129)]; } }

        //	Col : GVL_NAM
        public object GVL_NAM
        {
            // The getter and the setter each look up their column name separately. Both must
            // resolve to the same column.
            get { return this[lm.iwe(2086088)]; }
            // Writes straight into the underlying row, with no validation.
            set { this[lm.iwe(2086080)] = value; }
        }

        //	Col : GVL_TBL
        public object GVL_TBL
        {
            get { return this[lm.iwe(2086104)]; }
            set { this[lm.iwe(2086096)] = value; }
        }

        //	Col : GVL_CLM
        public object GVL_CLM
        {
            get { return this[lm.iwe(2086056)]; }
            set { this[lm.iwe(2086048)] = value; }
        }

        //	Col : GVL_CAT
        public object GVL_CAT
        {
            get { return this[lm.iwe(2086072)]; }
            // Setter for the category column. Its lookup key must match the one used by the
            // getter.
            set { this[lm.iwe(2086018)] = value; }
        }

        //	Col : GVL_UNIT
        public object GVL_UNIT
        {
            get { return this[lm.iwe(2086622)]; }
            set { this[lm.iwe(2086615)] = value; }
        }

        //	Col : GVL_REGROUP_DATE
        public object GVL_REGROUP_DATE
        {
            get { return this[lm.iwe(2086560)]; }
            set { this[lm.iwe(2086530)] = value; }
        }

        //	Col : GVL_CONDITION
        public object GVL_CONDITION
        {
            // The condition is stored as a raw value, and this row never interprets it.
            get { return this[lm.iwe(2086508)]; }
            set { this[lm.iwe(2086477)] = value; }
        }
		#endregion DATA
		
		#region OTHERS
        /// <summary>
        /// Set default value for this row.
        /// </summary>
        public override void SetDefaultValue()
		{
		}
		
		#endregion OTHERS
    }
}
