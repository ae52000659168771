using System;
using System.ComponentModel;
using System.Collections.Generic;
using System.Collections;


namespace ValvoNia.Base.Collections
{
    /// <summary>
    /// A sortable binding list whose parent rows can be expanded to show 
    /// their child rows.
    /// </summary>
    public class SortableExpandBindingList<T, U, V> : SortableBindingList<T> 
		where T : IExpandObject
		where U : T, IExpandParentObject<V>
		where V : T, IExpandChildObject
    {
	    #region Fields (1) 

	    //used to manage expanded rows in a list
	    private List<U> expandedRows = new List<U>();  

	    #endregion Fields 

	    #region Constructors (2) 

	    /// <summary>
	    /// Create an empty instance of the class.
	    /// </summary>
	    public SortableExpandBindingList()
		    : base(new List<T>())
	    {
	    }

	    /// <summary>
	    /// Create an instance of the class with a specified collection of items in 
	    /// its enumeration.
	    /// </summary>
	    /// <param name="enumeration"></param>
	    public SortableExpandBindingList(IEnumerable<T> enumeration)
		    : base(new List<T>(enumeration))
	    {
	    }

	    #endregion Constructors 

	    #region Methods (9) 

	    /// <summary>
	    /// Sorts the list in a specified direction. Defines the sub items as well
	    /// simillar to a recursion
	    /// </summary>
	    /// <param name="prop">The property to sort the list by.</param>
	    /// <param name="direction">The direction to sort the list by.</param> 
		protected override void ApplySortCore(PropertyDescriptor prop, ListSortDirection direction)
	    {
            // Expanded parents are collapsed before the base sort so their child rows are not
            // sorted among the top-level rows.
            U tempRow;
            int rowIndex;

            List<U> tempList = new List<U>();

			// Walks backwards and keeps a copy, because collapsing may remove entries from
			// expandedRows while looping.
			for (int i = expandedRows.Count - 1; i >= 0; i--)
			{
                tempList.Add(expandedRows[i]);
                tempRow = expandedRows[i];
                tempRow.Expand = expandableState.Collapsed;
			}

            // apply the sort to the main list
			base.ApplySortCore(prop, direction);

            // now sort the sub-items (rows)
			for (rowIndex = tempList.Count - 1; rowIndex >= 0; rowIndex--)
			{
                // Each remembered parent has its own children sorted with the same property and
                // direction, then is expanded again.
                SortSubItem(tempList[rowIndex], prop, direction);
                tempRow = tempList[rowIndex];
                tempRow.Expand = expandableState.Expanded; 
			}

			tempList.Clear();
            tempList = null;
	    }


        /// <summary>
        /// Sorts the list based on a SortDescriptionCollection. Defines the sub items as well
        /// simillar to a recursion
        /// </summary>
        /// <param name="sorts">A SortDescriptionCollection containing the 
        /// PropertyDescriptors and sort directions to sort the data source by.</param>
        public override void ApplySort(ListSortDescriptionCollection sorts)
        {
            // Same steps as the single-property sort, using the full sort description collection
            // for parents and children.
            U tempRow;
            int rowIndex;

            List<U> tempList = new List<U>();


            // Backward walk with a copy, since collapsing may change expandedRows during the loop.
            for (int i = expandedRows.Count - 1; i >= 0; i--)
            {
                tempList.Add(expandedRows[i]);
                tempRow = expandedRows[i];
                tempRow.Expand = expandableState.Collapsed;
            }

            // apply the sort to the main list
            base.ApplySort(sorts);

            // now sort the sub-items (rows)
            for (rowIndex = tempList.Count - 1; rowIndex >= 0; rowIndex--)
            {
                // Children get the same multi-column sort as the main list; parents are expanded
                // again afterwards.
                SortSubItem(tempList[rowIndex], sorts);
                tempRow = tempList[rowIndex];
                tempRow.Expand = expandableState.Expanded; 
            }

            tempList.Clear();
            tempList = null;  
        }

	    /// <summary>
	    /// Collapse all the expandable items in the list.
	    /// </summary>
	    public void CollapseAll()
	    {
		    // Only parent rows are touched; child and plain rows are skipped by the type test.
		    foreach (object item in this)
		    {
			    if (item is U)
			    {
				    U row = (U)item;
                    row.Expand = expandableState.Collapsed;
			    }       
		    }
	    }

	    /// <summary>
	    /// Expand all the original items with entries in the inner list.
	    /// </summary>
	    public void ExpandAll()
	    {

		    // Every parent row is marked expanded; rows that are not parents are left alone.
		    foreach (object item in this)
		    {
			    if (item is U)
			    {
				    U row = (U)item;
                    row.Expand = expandableState.Expanded;
			    }

		    }
	    }

        /// <summary>
        /// Expand a specified row in the collection
        /// </summary>
        /// <param name="row"></param>
        /// <param name="value"></param>
        public void ExpandRow(U row, bool value)
        {
            int index, listColumns, i, j;

            // The row must be in this list and have a child list, else nothing can be inserted or
            // removed.
            if ((!base.Contains((T)row)) || (row.ChildRows == null))
            {
                throw new InvalidOperationException();
            }

            // expand
            if ((row.Expand.ToString() == expandableState.Collapsed.ToString()) && value)
            {
                // A row already tracked as expanded is not inserted twice.
                if (!expandedRows.Contains(row))
                {
                    // Children are sorted before insertion so they appear in the list's current
                    // order.
                    if (isSorted)
                    {
                        if (sortType == SortType.Single)
                            SortSubItem(row, this.propertyDescriptor, this.listSortDirection);
                        else if (sortType == SortType.Multi)
                            SortSubItem(row, this.SortDescriptions);
                    }

                    // Children are inserted last to first directly after the parent, so the first
                    // child ends up next to it; the parent index is reread each time.
                    for (i = row.ChildRows.Count - 1; i >= 0; i--)
                    {
                        index = base.IndexOf((T)row);

                        // When the parent is the last row, children are appended instead of
                        // inserted.
                        if (index == (this.Count - 1))
                        {
                            base.Add((T)row.ChildRows[i]);
                        }
                        else
                        {
                            this.InsertItem(index + 1, (T)row.ChildRows[i]);
                        }
                    }
                    this.expandedRows.Add(row);
                }
            }

            // collapse
            else if ((row.Expand.ToString() == expandableState.Expanded.ToString()) && (!value))
            {
                // Only rows tracked as expanded have children in the list to take out.
                if (expandedRows.Contains(row))
                {
                    for (j = row.ChildRows.Count - 1; j >= 0; j--)
                    {
                        // A child that is no longer in the list returns -1 and is skipped.
                        listColumns = base.IndexOf((T)row.ChildRows[j]);

                        // Validity Checks
                        if ((listColumns >= this.Count) || listColumns <= -1)
                            continue;

                        // Calls the base removal so expandedRows is not searched for child rows.
                        base.RemoveItem(listColumns);
                    }
                    expandedRows.Remove(row);
                }
            }
        }

	    /// <summary>
	    /// Remove a row from the list and from the expanded rows.
	    /// </summary>
	    /// <param name="index"></param>
	    protected override void RemoveItem(int index)
	    {

		    // A removed parent is dropped from expandedRows so later sorts do not re-sort or
		    // collapse it.
		    if (this[index] is U)
		    {
			    if (expandedRows.Contains((U)this[index]))
				    expandedRows.Remove((U)this[index]);
		    }

		    base.RemoveItem(index);
	    }


        /// <summary>
        /// Clears all items from the inner collection as well.
        /// </summary>
        protected override void ClearItems()
        {
            // Tracking is cleared together with the rows so no stale parent remains.
            expandedRows.Clear();
            base.ClearItems();
        }


        /// <summary>
        /// Sorts the sub items of one row.  This method may be overriden to 
        /// provide customized sorting of child items.
        /// </summary>
        /// <param name="item">The expanded(parent) item whose child items should be sorted.</param>
        /// <param name="prop">The property to sort the item’s inner list by.</param>
        /// <param name="direction">The direction to sort the item’s inner list by.</param>
        protected virtual void SortSubItem(U item, 
			PropertyDescriptor prop,
			ListSortDirection direction)
        {
            item.ChildRows.Sort(prop, direction);
        }

        /// <summary>
        /// Sorts the sub items of one row.  This method may be overriden to 
        /// provide customized sorting of child items.
        /// </summary>
        /// <param name="item">The expanded(parent) item whose child items should be sorted.</param>
        /// <param name="sorts">A SortDescription containing the PropertyDescriptors and sort directions 
        /// to sort the item’s inner list by.</param>
        protected virtual void SortSubItem(U item, ListSortDescriptionCollection sorts)
        {
            item.ChildRows.ApplySort(sorts);
        }


	    #endregion Methods 
    }
}
