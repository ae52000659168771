/*
 * Keys variables by Name, so the collection rejects a second variable with the same name. It maps
 * each variable to a cell reference from its position.
 */
using System;
using System.Collections.ObjectModel;

namespace Jalvavel.Processes.Plm.CutChecking
{
    public class CutCheckingVarList : KeyedCollection<string, CutCheckingVar>
    {
        public CutCheckingVarList()
        {

        }

        protected override string GetKeyForItem(CutCheckingVar item)
        {
            if (item == null)
                throw new ArgumentNullException(nameof(item));

            return item.Name;
        }

        public string GetCell(CutCheckingVar cutCheckingVar)
        {
            // IndexOf is zero-based, so the first item gives "R1C2". An item not in the list gives
            // -1 + 1, which is "R0C2".
            return string.Format("R{0}C2", IndexOf(cutCheckingVar) + 1);
        }
    }
}
