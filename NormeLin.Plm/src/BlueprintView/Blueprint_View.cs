/*
 * Builds a bindable, sortable list of the rows of one blueprint. The blueprint's revisions come
 * first, in ascending revision order, and the blueprint row itself is the last item. The list is
 * filled once in the constructor, and binding cannot add or remove items. InsertPenultimate adds a
 * newly stored revision ahead of the blueprint row.
 */
using System;
using System.Collections.Generic;
using NormeLin.Plm;
using NormeLin.Plm.BlueprintRev;
using NormeLin.Plm.Blueprint;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Extensions;
using ValvoNia.Base;
using System.Linq;

namespace NormeLin.Plm.BlueprintView
{
    public class Blueprint_View : SortableBindingList<BlueprintBase_Row>
    {
		#region Fonction Privée

		private Blueprint_Table bpt;
        private BlueprintRev_Table brt;
        private int _bprId = -1;

        #endregion

        public Blueprint_View(Blueprint_Table bpt,
                              BlueprintRev_Table brt, int bprId)
        {
            this.AllowNew = false;
            this.AllowRemove = false;
            this.bpt = bpt;
            this.brt = brt;
            this._bprId = bprId;

            InitView();
        }

        public void InsertPenultimate(BlueprintBase_Row newlyStoredRevision)
        {
            var bstId = newlyStoredRevision.BST_ID.ToInt32();
            newlyStoredRevision.BST_ID = DBNull.Value;

            // Count - 1 keeps the blueprint row last. With three revisions and the blueprint
            // (Count 4), the new row goes to index 3 and the blueprint moves to index 4. BST_ID is
            // DBNull only while the insertion runs, and the saved integer is then put back.
            InsertItem(Count - 1, newlyStoredRevision);

            newlyStoredRevision.BST_ID = bstId;
        }

        private void InitView()
        {
            //on commence par ajouter les révisions de cotes ou la nomenclature
            this.ClearItems();
            List<BlueprintBase_Row> list;
            list = (from bpr in brt
                    where bpr.BPR_ID.ToInt32() == this._bprId
                    orderby bpr.BPR_REV.ToInt32()
                    select bpr as BlueprintBase_Row).ToList();

            if (list != null && list.Count > 0)
            {
                foreach (var item in list)
                {
                    this.Add(item);
                }
            }

            //on veut également ajouter le plan en lui même.
            BlueprintBase_Row firstBpr;
            firstBpr = (from bpr in bpt
                        where bpr.BPR_ID.ToInt32() == this._bprId
                        select bpr as BlueprintBase_Row).FirstOrDefault();

            // FirstOrDefault yields null when no blueprint matches, and that null is still added
            // as the last item.
            this.Add(firstBpr);
        }
    }
}
