/*
 * Orders rows of a table that is linked to itself by a DataRelation. Rows that share a root are
 * ranked by depth, and rows in different trees follow the position of their roots in the table.
 * GetRoot walks each row's parent chain to find its topmost ancestor and its depth, and Compare
 * combines the two results using the direction chosen at construction.
 */
using System;
using System.Collections.Generic;
using System.Data;

namespace NormeLin
{
    /// <summary>
    /// Compare
    /// </summary>
    public class SelfReferenceComparer : IComparer<DataRow>
    {
        private DataRelation _relation;
        /// <summary>
        /// Holds -1 when children come first and 1 when parents come first, and multiplies the
        /// depth comparison.
        /// </summary>
        private int _childFirst = -1;

        internal SelfReferenceComparer(DataRelation relation, bool childFirst)
        {
            _relation = relation;
            if (childFirst)
                _childFirst = -1;
            else
                _childFirst = 1;
        }

        private DataRow GetRoot(DataRow row, out int distance)
        {
            IDictionary<DataRow, DataRow> dictionary = new Dictionary<DataRow, DataRow>();
            DataRow parent;
            DataRow candidate = row;

            dictionary[row] = row;
            distance = 0;
            parent = row.GetParentRow(_relation, DataRowVersion.Default);
            // The dictionary records the rows already visited, so a cycle in the parent links ends
            // the walk instead of looping.
            while (parent != null && !dictionary.ContainsKey(parent))
            {
                distance++;
                candidate = parent;
                dictionary[parent] = parent;
                parent = parent.GetParentRow(_relation, DataRowVersion.Default);
            }

            // A row with no current parent is tried again through its Original parent values,
            // which finds the former tree of a row whose parent link was changed or cleared.
            if (distance == 0)
            {
                dictionary.Clear();
                dictionary[row] = row;
                parent = row.GetParentRow(_relation, DataRowVersion.Original);
                while (parent != null && !dictionary.ContainsKey(parent))
                {
                    distance++;
                    candidate = parent;
                    dictionary[parent] = parent;
                    parent = parent.GetParentRow(_relation, DataRowVersion.Original);
                }
            }
            return candidate;
        }

        #region IComparer<DataRow> Members

        /// <summary>
        /// Compare two datarow
        /// </summary>
        public int Compare(DataRow row1, DataRow row2)
        {
            if ((object)row1 == (object)row2)
                return 0;

            // A null row sorts before any row.
            if (row1 == null)
                return -1;

            if (row2 == null)
                return 1;

            int distance1;
            DataRow root1 = GetRoot(row1, out distance1);


            int distance2;
            DataRow root2 = GetRoot(row2, out distance2);

            // With the same root and childFirst set, a row at depth 2 against one at depth 0 gives
            // -1 * 1 = -1, so the deeper row sorts first.
            if (root1 == root2)
                return _childFirst * distance1.CompareTo(distance2);

            else
                if (root1.Table.Rows.IndexOf(root1) < root2.Table.Rows.IndexOf(root2))
                return -1;
            else
                return 1;
        }
        #endregion
    }
}
