/*
 * Keeps a generic table of part rows together with a list of 3D managers, each tied to one row or
 * to a whole table. Both constructors create that list bound to this table. After a save, one
 * manager saves itself, while several cause part tables to be deleted and then a bulk update.
 * Removing a row drops its manager. Accepting changes unlocks every managed row's metadata and
 * empties the list, while rejecting only empties it.
 */
using ValvoNia.Cad.Cam3D;
using NormeLin;
using NormeLin.MetaData;
using NormeLin.Plm.Cam3D;
using System;
using System.Collections.Generic;

namespace NormeLin.Plm.Part
{
    public class Part_Base_Table<T>: Table<T> ,SOLVEVAN_Cam3DTableItem, SOLVEVAN_Cam3DManagerItem where T : Part_Base_Row 
    {
        protected Cam3DTableItemManager managers;
        public Part_Base_Table(SP_DataTable dt):base(dt)
        {
            managers = new Cam3DTableItemManager(this);
        }
        public Part_Base_Table()
        {
            managers = new Cam3DTableItemManager(this);
        }
        protected override void OnAfterSave()
        {
            if (managers != null && managers.Count > 0)
            {
                // With two or more managers the bulk path is used instead of saving each one
                // alone.
                if (managers.Count > 1)
                {
                    Cam3DPartManager.DeletePartTables(managers);
                    managers.SaveUpdate();
                }
                else
                {
                    managers[0].Save();
                }
            }
        }
        protected override void RemoveItem(int index)
        {
            if (managers != null && managers.Count > 0)
            {
                for (int find_ix = 0; find_ix < managers.Count; find_ix++)
                {
                    // Casting both sides to object makes this a reference check, so only a manager
                    // for this exact row instance matches.
                    if (managers[find_ix] is SOLVEVAN_Cam3DRowManager
                        && (object)((SOLVEVAN_Cam3DRowManager)managers[find_ix]).Row == (object)this[index])
                    {
                        managers.RemoveAt(find_ix);
                        // Only the first matching manager is removed.
                        break;
                    }
                }
            }
            // The base removal comes last because the loop above still reads this[index].
            base.RemoveItem(index);
        }
        public override void AcceptChanges()
        {
           base.AcceptChanges();

            if (managers != null && managers.Count > 0)
            {
                // Rows are gathered before any unlock, so an unknown manager type throws before
                // anything is unlocked or cleared.
                List<Row> rows = new List<Row>();
                for (int i = 0; i < managers.Count; i++)
                {
                    var mgr = managers[i];
                    if (mgr is SOLVEVAN_Cam3DRowManager)
                    {
                        var row_mgr = (SOLVEVAN_Cam3DRowManager)mgr;
					    rows.Add(row_mgr.Row.Row);
                    }
                    else if (mgr is SOLVEVAN_Cam3DTableManager)
                    {
                        foreach (var item in ((SOLVEVAN_Cam3DTableManager)mgr).Table.GetItemRows())
                        {
                            rows.Add(item.Row);
                        }
                    }
                    else
                        throw new InvalidOperationException();
                }
				foreach (var cur_Row in rows)
				{
					// Rows that are null are skipped rather than unlocked.
					if (cur_Row != null)
					{
						MetaDataManager.UnlockRow(cur_Row);	
					}
				}
                managers.Clear();
            }
        }
        public override void RejectChanges()
        {
            base.RejectChanges();
            if (managers != null && managers.Count > 0)
            {
                managers.Clear();
            }
        }

        public Cam3DTableItemManager Managers
        {
            get
            {
                return managers;
            }

          
        }
        public Cam3DItemType Type
        {
            get
            {
                return Cam3DItemType.Part;
            }
        }
        public List<SOLVEVAN_Cam3DRowItem> GetItemRows()
        {
            List<SOLVEVAN_Cam3DRowItem> items = new List<SOLVEVAN_Cam3DRowItem>();
            // Gives null, not an empty list, when no underlying table is attached.
            if (this.GetTable() != null)
            {
                foreach (Part_Base_Row row in this)
                {
                    items.Add(row);
                }
                return items;
            }
            else
                return null;
        }
    }
}
