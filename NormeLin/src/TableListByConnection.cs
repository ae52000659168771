using System.Collections.Generic;
using System.Data.Common;


namespace NormeLin
{
    /// <summary>
    /// Class TableListByConnection
    /// Custom Dictionary which multiple Key as ConnectionFlavorBase and multiple Value as SOLVEVAN_Table.
    /// </summary>
    public class TableListByConnection: Dictionary<ConnectionFlavorBase, List<SOLVEVAN_Table>>
    {
        /// <summary>
        /// Empties every list before dropping the keys, so a caller still holding one of the lists
        /// sees it emptied too.
        /// </summary>
        internal void DeepClear()
        {
            foreach (var item in this)
            {
                item.Value.Clear();
            }

            Clear();
        }


    }
}
