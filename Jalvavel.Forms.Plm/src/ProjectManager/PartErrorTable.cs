/*
 * A bindable, sortable list of PartErrorRow for the fix dialog. Load fills it from the part errors
 * found for a level and set of ids, and records whether any row has a fix. GetFix later returns
 * the action of each ticked row.
 */
using System.Collections.Generic;
using System.Linq;
using ValvoNia.Base.Collections;
using Jalvavel.Processes.Plm.PartAction.Actions.FixErrorPartAction;
using ValvoNia.Base.TradCombos;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Extensions;

namespace Jalvavel.Forms.Plm.ProjectManager
{
    public class PartErrorTable : SortableBindingList<PartErrorRow>
    {
        public bool fixAvailable;
        public bool FixAvailable
        {
            get { return fixAvailable; }
            private set { fixAvailable = value; }
        }

        private PartErrorTable()
            : base()
        {
            // Users may tick fixes, but they cannot add or remove error rows.
            this.AllowRemove = false;
            this.AllowNew = false;
            this.AllowEdit = true;
        }

        public IFixErrorPartActionType[] GetFix()
        {
            // The result keeps the table's current row order, and unticked rows give null and are
            // skipped. An empty table, or one with no ticks, gives an empty array.
            List<IFixErrorPartActionType> actionsType = new List<IFixErrorPartActionType>();
            foreach (PartErrorRow row in this)
            {
                var actionType = row.GetFix();
                if (actionType != null) actionsType.Add(actionType);
            }
            return actionsType.ToArray();
        }
        
        public static PartErrorTable Load(Level level, int[] ids)
        {
            PartErrorTable partErrorTable = new PartErrorTable();
            partErrorTable.FixAvailable = false;
            PartErrorTypeCollection partErrorTypeCollection = PartErrorTypeCollection.GetAll();
            // Translating the collection first means each row's ErrorType shows translated text.
            partErrorTypeCollection.DoTrad();

            foreach (var item in FixErrorPartActionHelper.GetPartError(level, ids))
            {
                // Each key is an error type code that is looked up in the collection. The value is
                // the array of fix action types for that error.
                PartErrorRow row = new PartErrorRow((PartErrorType)partErrorTypeCollection.GetByValue((int)item.Key), item.Value);
                if (row.FixAvailable)
                {
                    // This becomes true once any row can be fixed and is never reset within the
                    // loop.
                    partErrorTable.FixAvailable = true;
                }
                partErrorTable.Add(row);
            }

            return partErrorTable;
        }
    }
}
