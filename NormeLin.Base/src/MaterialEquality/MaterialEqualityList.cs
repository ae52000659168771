/*
 * Caches MaterialEquality groups built from one table and returns the group that holds a given id,
 * building that group on first request.
 */
using System;
using System.Collections.Generic;

namespace NormeLin.Base.MaterialEquality
{
    public class MaterialEqualityList : List<MaterialEquality>
    {
        private MaterialEquality_Table _MaterialEqualityTable;
        public MaterialEquality_Table MaterialEqualityTable => _MaterialEqualityTable;

        public MaterialEqualityList(MaterialEquality_Table materialEqualityTable)
        {
            _MaterialEqualityTable = materialEqualityTable;
        }

        /// <summary>
        /// Returns null without searching when the table is null or empty. Otherwise it returns the
        /// first cached group that holds matId. On a miss it expands a new group from the table,
        /// adds it to this list and returns it. An id that appears in no row gets a group holding
        /// only that id.
        /// </summary>
        public MaterialEquality Find(int matId)
        {
            MaterialEquality matr = null;
            if (_MaterialEqualityTable != null && _MaterialEqualityTable.Count > 0)
            {
                foreach (var item in this)
                {
                    if (item.BradavanMaterialId.IndexOf(matId) >= 0)
                    {
                        matr = item;
                        break;
                    }
                }
                if (matr == null)
                    Add(matr = new MaterialEquality(matId, _MaterialEqualityTable));
            }
            return matr;
        }
    }
}
