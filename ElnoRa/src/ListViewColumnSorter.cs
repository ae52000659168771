/*
 * Orders ListView items by the value in one sub-item column, for use as the list's item sorter.
 * Callers register column data types with AddColumnType and set SortColumn and Order. Compare
 * looks up the current column's type and compares the two sub-items in one of three ways: as
 * integers parsed from their Tags, as DateTime Tags, or as case-insensitive text when the column
 * is unregistered. It then applies the sort direction.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoRa
{
    public class ListViewColumnSorter : IComparer
    {
        #region Attributes

        private int columnToSort;
        /// <summary>
        /// Starts as SortOrder.None, under which Compare reports every pair as equal until Order is
        /// set.
        /// </summary>
        private SortOrder orderOfSort;
        private CaseInsensitiveComparer ObjectCompare;
        /// <summary>
        /// Maps a column index to its data type; columns absent from it sort as strings.
        /// </summary>
        private Dictionary<int, DataColumnType> columnsIndex;

        #endregion

        #region Properties 

        public int SortColumn
        {
            set
            {
                columnToSort = value;
            }
            get
            {
                return columnToSort;
            }
        }

        public SortOrder Order
        {
            set
            {
                orderOfSort = value;
            }
            get
            {
                return orderOfSort;
            }
        }

        #endregion

        #region Constructor

        public ListViewColumnSorter()
        {
            ObjectCompare = new CaseInsensitiveComparer();
            columnsIndex = new Dictionary<int, DataColumnType>();
        }

        #endregion

        #region Overridden methods

        /// <summary>
        /// Both arguments must be ListViewItem, and each must have a sub-item at SortColumn, or the
        /// cast or the SubItems index throws.
        /// </summary>
        public int Compare(object x, object y)
        {
            ListViewItem listviewX, listviewY;

            listviewX = (ListViewItem)x;
            listviewY = (ListViewItem)y;


            DataColumnType dataType;

            if (columnsIndex.ContainsKey(columnToSort))
            {
                dataType = columnsIndex[columnToSort];
            }
            else
            {
                dataType = DataColumnType.StringType;
            }

            int compareResult;
            switch (dataType)
            {
                case DataColumnType.Integer:
                    // Compare the two items as a number.
                    int intx = 0;
                    int inty = 0;
                    // Integer columns compare the sub-item Tags, not the shown text, so Tag must
                    // be non-null. For Tags 9 and 10 the result is negative, whereas comparing the
                    // text "9" and "10" would put 10 first. If either Tag fails to parse, the pair
                    // counts as equal.
                    if (int.TryParse(listviewX.SubItems[columnToSort].Tag.ToString(), out intx) && int.TryParse(listviewY.SubItems[columnToSort].Tag.ToString(), out inty))
                    {
                        compareResult = intx.CompareTo(inty);
                    }
                    else
                    {
                        compareResult = 0;
                    }

                    break;
                case DataColumnType.DateTime:
                    // Only Tags holding boxed DateTime values are compared; any other Tag,
                    // including a date stored as a string, makes the pair equal.
                    if (listviewX.SubItems[columnToSort].Tag is DateTime && listviewY.SubItems[columnToSort].Tag is DateTime)
                    {
                        compareResult = DateTime.Compare((DateTime)listviewX.SubItems[columnToSort].Tag, (DateTime)listviewY.SubItems[columnToSort].Tag);
                    }
                    else
                    {
                        compareResult = 0;
                    }

                    break;
                default:
                    // Compare the two items as a string.
                    compareResult = ObjectCompare.Compare(listviewX.SubItems[columnToSort].Text, listviewY.SubItems[columnToSort].Text);
                    break;
            }

            // Calculate correct return value based on object comparison
            if (orderOfSort == SortOrder.Ascending)
            {
                // Ascending sort is selected, return normal result of compare operation
                return compareResult;
            }
            else if (orderOfSort == SortOrder.Descending)
            {
                // Descending sort is selected, return negative result of compare operation
                return (-compareResult);
            }
            else
            {
                // Return '0' to indicate they are equal
                return 0;
            }
        }

        #endregion

        #region Public methods

        /// <summary>
        /// Dictionary.Add throws ArgumentException when the column already has a type, so each
        /// column can be registered only once.
        /// </summary>
        public void AddColumnType(int columnIndex, DataColumnType type)
        {
            columnsIndex.Add(columnIndex, type);
        }

        #endregion
    }
}
