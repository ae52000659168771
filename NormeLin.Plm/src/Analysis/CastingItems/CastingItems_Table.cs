/*
 * Turns flat query rows into a list of CastingItem parents, with a CastingSubItem child for each
 * row that carries an event id. The source table is kept for GetTable and for the lazy history
 * load.
 */
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using NormeLin.Plm.Extensions;
using NormeLin.Tbl_Histo_Rev;

namespace NormeLin.Plm.Analysis.CastingItems
{
	public partial class CastingItems_Table : SortableExpandBindingList<CastingItems_Row, CastingItem, CastingSubItem>
	{
		private SP_DataTable _directDt;
		private SP_DataTable _HistoDataTable;


        public SP_DataTable HistoDataTable
		{
			get
			{
				// Loaded on first access and then cached; a null result is fetched again on the
				// next access.
				if (_HistoDataTable is null)
				{
                    _HistoDataTable = Tbl_Histo_Rev_Factory.GetHistoricalDataForTable(_directDt, Feedback.FeedbackFbkCsl.FeedbackFbkCsl_Table.Description.BradavanHistoColumns, null);

				}

				return _HistoDataTable;
            }
		}

		#region constructor
		public CastingItems_Table(SP_DataTable dt) : base()
		{
            _directDt = dt;
            string refIte = null;
			CastingItem ite = null;
			for (int i = 0; i < dt.Rows.Count; i++)
			{
                var nowIte = dt.Rows[i][CastingItems_Table.Description.FieldName_ITE_NUM].ToString();
				// A new parent starts only when the item number differs from the previous row's,
				// so rows must arrive grouped by item. For example, the rows A, A, B give two
				// parents.
				if (nowIte != refIte)
				{
					ite = new CastingItem(dt.Rows[i], this);
					InsertItem(Count, ite);
				}

				// Add a childrow when detail event
                if (!dt.Rows[i][CastingItems_Table.Description.FieldName_FBK_EVT_ID].IsNullOrDbNull())
				{
					var child = new CastingSubItem(dt.Rows[i], this, ite);
					ite.ChildRows.Add(child);

				}
				refIte = nowIte;
			}
		}

        public SP_DataTable GetTable()
        {
	        return _directDt;
        }
        #endregion
    }
}
