/*
 * Keeps a bindable list of GrpFabLinkRow wrappers, one for each WsPathGrp child row of a single
 * WsPath row, found through the view table's WsPath-to-WsPathGrp relation. The constructor stores
 * the view table and path row and fills the list at once. AddGrpFab creates a new WsPathGrp data
 * row and its wrapper, unless a wrapper for the same GrpFab row already exists. Removing an item
 * also removes its WsPathGrp row from the table and disposes the wrapper.
 */
using System.Collections;
using System.Data;
using System.ComponentModel;
using System.Xml.Serialization;
using System.Collections.Generic;

using NormeLin;
using NormeLin.Plm;
using NormeLin.Plm.WsPath;


namespace NormeLin.Plm.WsPathViewView
{
	/// <summary>
	///		Represents a strongly typed in-memory cache of GrpFabLinkRow objects.
	/// </summary>
	public class GrpFabLinkTable: BindingList < GrpFabLinkRow >
	{
		/// <summary>
		/// Finds a wrapper by reference equality on its GrpFabRow, so an equal but distinct row
		/// object does not match; gives the first match, or null if none.
		/// </summary>
		new public GrpFabLinkRow this[NormeLin.Plm.GrpFab.GrpFab_Row GrpFabRow]
		{
			get
			{
				GrpFabLinkRow q_GrpFabLinkRow = null;
			    using (System.Collections.Generic.IEnumerator<GrpFabLinkRow> enumerator = this.GetEnumerator())
                {
                    while (enumerator.MoveNext())
                    {
                        GrpFabLinkRow item = enumerator.Current;
                        if (object.ReferenceEquals(item.GrpFabRow, GrpFabRow))
                        {
                            q_GrpFabLinkRow = item;
                            return (q_GrpFabLinkRow);
                        }
                    }
                }
                return null;
			}
		}

		public GrpFabLinkTable(WsPathViewTable wsPathRowViewTable, WsPath.WsPath_Row wsPathRow)
		{
			__wsPathRowViewTable = wsPathRowViewTable;
			__wsPathRow = wsPathRow;
			Fill();
		}

		//- - - - - - - - - - - - -  Fill & Get & Add function - - - - - - - - - - - - - - - -
		private void Fill()
		{
			// List-changed events are off while rebuilding, so bound controls get no notice per
			// added row.
			RaiseListChangedEvents = false;
			DisposeAllRow();
			// Clear goes through ClearItems, not the RemoveItem override, so WsPathGrp rows stay
			// in their table.
			Clear();
			DataRow[] dr = __wsPathRow.DataRow.GetChildRows(__wsPathRowViewTable.DataRelationWsPathWsPathGrpWspId);
			for (int i = 0; i < dr.Length; i++)
			{
				// Child rows that are not SP_DataRow are skipped.
				SP_DataRow normeLinRow = dr[i] as SP_DataRow;
				if (normeLinRow != null)
				{
					WsPathGrp.WsPathGrp_Row WsPathGrpRow = (WsPathGrp.WsPathGrp_Row)normeLinRow.Row;
					GrpFabLinkRow grpFabLinkRow = new GrpFabLinkRow(__wsPathRowViewTable, WsPathGrpRow);
					Add(grpFabLinkRow);
				}
			}
			RaiseListChangedEvents = true;
		}

		public GrpFabLinkRow AddGrpFab(NormeLin.Plm.GrpFab.GrpFab_Row GrpFabRow, int wsgOrd)
		{
			GrpFabLinkRow grpFabLinkRow = null;

			// A duplicate GrpFab adds nothing and returns null.
			if (this[GrpFabRow] == null)
			{
				WsPathGrp.WsPathGrp_Row wsPathGrpRow = new WsPathGrp.WsPathGrp_Row((DataTable)__wsPathRowViewTable.WsPathGrpTable.GetTable());
				wsPathGrpRow.WSP_ID = __wsPathRow.WSP_ID;
				wsPathGrpRow.GRP_ID = GrpFabRow.GRP_ID;
				wsPathGrpRow.WSG_ORD = wsgOrd;
				__wsPathRowViewTable.WsPathGrpTable.NewRow(wsPathGrpRow);
				grpFabLinkRow = new GrpFabLinkRow(__wsPathRowViewTable, wsPathGrpRow);
				Add(grpFabLinkRow);

				return grpFabLinkRow;
			}
			return null;
		}

		protected override void RemoveItem(int index)
		{
			GrpFabLinkRow row = this[index];
			// The backing WsPathGrp row is deleted before the item leaves the list, and the
			// wrapper is disposed only after that.
			__wsPathRowViewTable.WsPathGrpTable.Remove(row.WsPathGrpRow);
			base.RemoveItem(index);
			row.Dispose();
			row = null;
		}
		private WsPathViewTable __wsPathRowViewTable;
		private NormeLin.Plm.WsPath.WsPath_Row __wsPathRow;

        /// <summary>
        /// Disposes each wrapper but leaves it in the list.
        /// </summary>
        public void DisposeAllRow()
        {
            using (System.Collections.Generic.IEnumerator<GrpFabLinkRow> enumerator = this.GetEnumerator())
            {
                while (enumerator.MoveNext())
                    enumerator.Current.Dispose();
            }
        }
     }
}
