/*
 * Holds a non-negative column/row position of a cell in a grid of text lines, plus helpers that
 * reduce a set of positions to the distinct rows or columns they touch, optionally restricted to
 * one column or row.
 */
using System;
using System.Collections.Generic;

namespace Jalvavel.Interfaces.Pronest.JobImport.File
{
    public class CellLocation
    {
        /// <summary>
        /// Collects the distinct row indexes; with a filter, only cells in that column count, so
        /// cells (2,5), (2,7), (3,5) with filter 2 give {5, 7}, and without a filter give {5, 7}.
        /// </summary>
        public static HashSet<int> GetRows(IEnumerable<CellLocation> cellLocations, int? columnFilter = null)
        {
            if (cellLocations == null)
            {
                throw new ArgumentNullException("cellLocations");
            }
            HashSet<int> rowsIndexes = new HashSet<int>();
            foreach (CellLocation cellLocation in cellLocations)
            {
                if (!columnFilter.HasValue || columnFilter.Value == cellLocation.ColumnIndex)
                {
                    rowsIndexes.Add(cellLocation.RowIndex);
                }
            }
            return rowsIndexes;
        }

        /// <summary>
        /// Mirror of GetRows: the same cells (2,5), (2,7), (3,5) with row filter 5 give columns {2,
        /// 3}.
        /// </summary>
        public static HashSet<int> GetColumns(IEnumerable<CellLocation> cellLocations, int? rowFilter = null)
        {
            if (cellLocations == null)
            {
                throw new ArgumentNullException("cellLocations");
            }
            HashSet<int> columnsIndexes = new HashSet<int>();
            foreach (CellLocation cellLocation in cellLocations)
            {
                if (!rowFilter.HasValue || rowFilter.Value == cellLocation.RowIndex)
                {
                    columnsIndexes.Add(cellLocation.ColumnIndex);
                }
            }
            return columnsIndexes;
        }

        public int ColumnIndex { get; private set; }

        public int RowIndex { get; private set; }

        /// <summary>
        /// Both indexes must be zero or more; negative values throw before any property is set.
        /// </summary>
        public CellLocation(int columnIndex, int rowIndex)
        {
            if (columnIndex < 0)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }
            if (rowIndex < 0)
            {
                throw new ArgumentOutOfRangeException("columnIndex");
            }
            ColumnIndex = columnIndex;
            RowIndex = rowIndex;
        }
    }
}
