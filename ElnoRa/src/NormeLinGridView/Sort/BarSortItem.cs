/*
 * Builds a sort panel as a DotNetBar button whose sub-items are BarSortItemContainer rows, each
 * giving one SortDescription for a DataGridView. Load binds the grid once and creates the first
 * row. After that, rows are added, deleted and reordered through events each row raises, and every
 * change recomputes the row buttons and calls OnSortChanged. OnSortChanged rebuilds the list from
 * the rows in display order and raises SortChanged when it differs from currentSort.
 * ReadFromConfigFile and WriteInConfigFile rebuild the rows from a NormeLinGridViewSection or
 * store them into it, with Checked mirroring ApplyAdvancedSort.
 */
using System;
using System.Xml.Serialization;
using DevComponents.DotNetBar;
using System.Collections.Generic;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Config;

namespace ElnoRa.NormeLinGridView.Sort
{
    public class BarSortItem : ButtonItem
    {
        #region Fields

        /// <summary>
        /// Set by Load; new rows load against it, and IsPreColumnUsed scans its columns.
        /// </summary>
        private DataGridView grid;
        /// <summary>
        /// Written by the parameterless CreateNewSortItem and cleared on Dispose.
        /// </summary>
        private BarSortItemContainer lastSortItem;
        /// <summary>
        /// Makes Load run only once until Dispose resets it.
        /// </summary>
        private bool loaded;
        /// <summary>
        /// Last list reported through SortChanged, or the one preset by SetSortDescriptionList;
        /// OnSortChanged compares against it.
        /// </summary>
        private SortDescriptionList currentSort;
        /// <summary>
        /// Backing delegate for the explicit SortChanged accessors; only OnSortChanged invokes it.
        /// </summary>
        private EventHandler sortChangedHandler;
        #endregion Fields 

        #region Events

        public event EventHandler SortChanged
        {
            add { sortChangedHandler += value; }
            remove { sortChangedHandler -= value; }
        }

        #endregion Events 

        #region Properties

        /// <summary>
        /// 获取 当前filter组合的SortDescriptionList
        /// </summary>
        public SortDescriptionList SortDescriptionList
        {
            get { return currentSort; }
        }

        #endregion Properties 

        #region Constructors

        /// <summary>
        /// Initializes a new instance of the BarSortItem class.
        /// </summary>
        public BarSortItem()
        {
            Text = "排序";
            Tooltip = "排序";

            GlobalItem = false;

            CanCustomize = false;
        }

        #endregion Constructors 

        #region Methods

        /// <param name="dataGridView"></param>
        public void Load(System.Windows.Forms.DataGridView dataGridView)
        {
            // Later calls are ignored, even with a different grid.
            if (!loaded)
            {
                grid = dataGridView;

                // This adds a row only when SubItems is empty, so rows already read from config
                // are kept.
                CreateNewSortItem();

                loaded = true;
            }
        }

        /// <summary>
        /// 设置初始化的SortDescriptionList组合
        /// </summary>
        /// <param name="sortDescriptionList"></param>
        internal void SetSortDescriptionList(SortDescriptionList sortDescriptionList)
        {
            // Stored without raising SortChanged; the next OnSortChanged compares the rebuilt list
            // against this value.
            currentSort = sortDescriptionList;
        }


        internal void ReadFromConfigFile(NormeLinGridViewSection dgvSection)
        {
            SortElement ele;
            // All existing rows are disposed and removed, so the config replaces the rows rather
            // than adding to them.
            OffEvents();

            if (dgvSection != null)
            {
                for (int i = 0; i < dgvSection.Sort.Count; i++)
                {
                    ele = dgvSection.Sort[i];

                    // The first element goes through the empty-list path of CreateNewSortItem, and
                    // later ones are appended and raise OnSortChanged. Each new row then takes its
                    // values from its element.
                    AddNewSortItem().BarSort.ReadValueFromConfigFile(ele);
                }

                Checked = dgvSection.ApplyAdvancedSort;
            }

            // A null section or an empty Sort collection still leaves one default row.
            if (SubItems.Count == 0)
                AddNewSortItem();
        }

        internal void WriteInConfigFile(NormeLinGridViewSection dgvSection)
        {
            if (dgvSection != null)
            {
                // Cleared first so the stored collection holds exactly the current rows.
                dgvSection.Sort.Clear();
                BarSortItemContainer sortItem;

                for (int i = 0; i < SubItems.Count; i++)
                {
                    sortItem = SubItems[i] as BarSortItemContainer;

                    if (sortItem != null && sortItem.BarSort != null)
                    {
                        // Starts from the row index i and default values, which
                        // WriteValueInConfigFile then overwrites from the row. Non-container items
                        // are skipped but still advance i, so stored indexes can have gaps.
                        SortElement ele = new SortElement(i, 0, "",
                            (int)System.ComponentModel.ListSortDirection.Ascending, false);
                        sortItem.BarSort.WriteValueInConfigFile(ele);
                        dgvSection.Sort.Add(ele);
                    }
                }
                dgvSection.ApplyAdvancedSort = Checked;
            }
        }

        /// <summary>
        /// 判断指定的DataGridViewColumn是否可以添加到vrsSortWindows中（也就是判断尚未添加过）
        /// </summary>
        /// <param name="column"></param>
        /// <param name="ignoreElement">应该忽略的Sort，比如刷新其Column绑定的Sort窗口时，就不应该再判断其自身的Column了</param>
        /// <returns></returns>
        internal bool TestColumn(DataGridViewColumn column, BarSortItemContainer ignoreElement = null)
        {
            // Virtual filter columns are never offered for sorting.
            if (column is Filters.VirtualColumnFilter)
                return false;

            var sort = GetCurrentSort(ignoreElement);
            // Columns with empty header text or the header "Barcode" are rejected; any other
            // column is allowed only if the list's Contain reports false. Example: rows sort on A
            // and B, and A is tested with A's own row as ignoreElement; only B's description is
            // checked, so A passes.
            if (!string.IsNullOrEmpty(column.HeaderText) && column.HeaderText != "Barcode")
            {
                return !sort.Contain(column);
            }
            return false;
        }

        /// <summary>
        /// 获取当前组合中的SortDescriptionList
        /// </summary>
        /// <param name="ignoreSort"></param>
        /// <returns></returns>
        internal SortDescriptionList GetCurrentSort(BarSortItemContainer ignoreSort = null)
        {
            List<SortDescription> list = new List<SortDescription>();
            for (int i = 0; i < SubItems.Count; i++)
            {
                var sort = SubItems[i] as BarSortItemContainer;
                // Skips ignoreSort by reference. The list keeps the SubItems display order, which
                // the move events change.
                if (sort != null && (ignoreSort == null || sort != ignoreSort))
                    list.Add(sort.BarSort.SortDesciption);
            }

            return new SortDescriptionList(list);
        }

        private BarSortItemContainer CreateNewSortItem()
        {
            BarSortItemContainer sortItem=null;

            // Creates and wires a row only when SubItems is empty; otherwise null is returned and
            // stored in lastSortItem. This path does not call OnSortChanged or ChangeBtnState
            // itself.
            if (SubItems.Count == 0)
            {
                sortItem = new BarSortItemContainer(this);

                sortItem.MoveUp += SortWindows_MoveUp;

                sortItem.MoveDown += SortWindows_MoveDown;

                sortItem.SortChanged += SortWindows_SortChanged;

                sortItem.AddNewClick += SortWindows_AddNewClick;

                sortItem.DeleteClick += SortWindows_DeleteClick;

                SubItems.Add(sortItem);

                sortItem.Load(grid);
            }

            lastSortItem = sortItem;
            return sortItem;
        }

        private BarSortItemContainer AddNewSortItem()
        {
            // A null predecessor makes the new row go to the end.
            return CreateNewSortItem(null);
        }

        private BarSortItemContainer CreateNewSortItem(BarSortItemContainer preSortItem)
        {
            BarSortItemContainer sortItem = null;

            // For an empty list this delegates to the parameterless overload, so no SortChanged is
            // raised for that first row.
            if (SubItems.Count == 0)
                sortItem = CreateNewSortItem();
            else
            {
                sortItem = new BarSortItemContainer(this);

                sortItem.SortChanged += SortWindows_SortChanged;
                sortItem.Load(grid);
                sortItem.MoveDown += SortWindows_MoveDown;
                sortItem.MoveUp += SortWindows_MoveUp;
                sortItem.AddNewClick += SortWindows_AddNewClick;
                sortItem.DeleteClick += SortWindows_DeleteClick;

                // Inserts right after the clicked row: with rows [R0,R1,R2] and preSortItem R1,
                // the index is 2, giving [R0,R1,new,R2].
                if (preSortItem != null)
                    SubItems.Insert(SubItems.IndexOf(preSortItem) + 1, sortItem);

                else
                    SubItems.Add(sortItem);

                SubItemSizeChanged(sortItem);

                OnSortChanged();
            }

            // Runs on both paths so the buttons match the new row count.
            ChangeBtnState();
            return sortItem;
        }

        private bool IsPreColumnUsed()
        {
            // Returns true as soon as one grid column passes TestColumn against every row, meaning
            // some column is still free for a new row. The grid must already be set.
            foreach (DataGridViewColumn col in grid.Columns)
            {
                if (TestColumn(col))
                    return true;
            }

            return false;
        }

        private void ChangeBtnState()
        {
            this.SuspendLayout = true;
            BarSortItemContainer ele;
            // Computed once and used for every row.
            bool canAdd = IsPreColumnUsed();
            for (int i = 0; i < SubItems.Count; i++)
            {
                ele = SubItems[i] as BarSortItemContainer;

                if (ele != null)
                {
                    // isOnly implies isFirst, so delete is disabled only when there is a single
                    // row. Example with three rows: row 0 has up disabled, row 2 has down
                    // disabled, and all three can be deleted.
                    bool isFirst = i == 0;
                    bool isLast = i == SubItems.Count - 1;
                    bool isOnly = SubItems.Count == 1;
                    //上移按钮是否可用
                    ele.BtnMoveUpEnable = !isFirst;
                    //下移按钮是否可用
                    ele.BtnMoveDownEnable = !isLast;
                    //新增按钮的状态
                    ele.BtnAddEnable = canAdd;
                    //减少按钮的状态
                    ele.BtnDeleteEnable = !isFirst || !isOnly;
                }
            }
            this.SuspendLayout = false;
        }

        private void MoveUpSortWindows(BarSortItemContainer sortWindows)
        {
            if (sortWindows == null)
                throw new ArgumentNullException("sortWindows");
            int index = SubItems.IndexOf(sortWindows);
            // A sender that is not one of this item's rows gives IndexOf -1.
            if (index < 0)
                throw new ArgumentException("sortWindows");
            // Moving the first row up throws; ChangeBtnState disables that row's up button.
            if (index > 0)
            {
                this.SuspendLayout = true;
                // Example: moving index 2 of [A,B,C]; Remove leaves [A,B], and inserting at 1
                // gives [A,C,B].
                SubItems.Remove(sortWindows);
                SubItems.Insert(index - 1, sortWindows);

                this.SuspendLayout = false;

                SubItemSizeChanged(sortWindows);
                ChangeBtnState();
                // Reordering changes the list order, so the sort is rebuilt and compared.
                OnSortChanged();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        private void MoveDownSortWindows(BarSortItemContainer sortWindows)
        {
            if (sortWindows == null)
                throw new ArgumentNullException("sortWindows");
            int index = SubItems.IndexOf(sortWindows);
            if (index < 0)
                throw new ArgumentException("sortWindows");
            // Example: moving index 1 of [A,B,C]; Remove leaves [A,C], and inserting at 2 gives
            // [A,C,B]. Because index < Count-1, index+1 never exceeds the shortened count.
            if (index < SubItems.Count - 1)
            {
                this.SuspendLayout = true;
                SubItems.Remove(sortWindows);
                SubItems.Insert(index + 1, sortWindows);

                this.SuspendLayout = false;

                SubItemSizeChanged(sortWindows);
                ChangeBtnState();
                OnSortChanged();
            }
            else
            {
                throw new InvalidOperationException();
            }
        }

        private void OffEvents()
        {
            // Unhooks the AddNewClick, DeleteClick and SortChanged handlers and disposes each row,
            // then empties SubItems. Used before reloading from config and on Dispose.
            for (int i = 0; i < SubItems.Count; i++)
            {
                BarSortItemContainer obj = SubItems[i] as BarSortItemContainer;

                if (obj != null)
                {
                    obj.AddNewClick -= SortWindows_AddNewClick;
                    obj.DeleteClick -= SortWindows_DeleteClick;
                    obj.SortChanged -= SortWindows_SortChanged;
                    obj.Dispose();
                }
            }
            SubItems.Clear();
        }

        private void SortWindows_MoveUp(object sender, EventArgs e)
        {
            // Direct cast, so a sender that is not a BarSortItemContainer throws
            // InvalidCastException.
            MoveUpSortWindows((BarSortItemContainer)sender);
        }

        private void SortWindows_MoveDown(object sender, EventArgs e)
        {
            MoveDownSortWindows((BarSortItemContainer)sender);
        }

        private void SortWindows_SortChanged(object sender, EventArgs e)
        {
            OnSortChanged();
        }

        private void SortWindows_DeleteClick(object sender, EventArgs e)
        {
            BarSortItemContainer sortWindows = sender as BarSortItemContainer;
            if (sortWindows == null)
                return;
            // The last remaining row cannot be deleted; the click is ignored.
            if (SubItems.Count > 1)
            {
                SubItems.Remove(sortWindows);

                if (SubItems.Count == 1)
                    ((BarSortItemContainer)(SubItems[0])).BtnDeleteEnable = false;

                // Recomputes every row's buttons after the removal; this also keeps delete
                // disabled on a single remaining row.
                ChangeBtnState();

                sortWindows.SortChanged -= SortWindows_SortChanged;
                sortWindows.AddNewClick -= SortWindows_AddNewClick;
                sortWindows.DeleteClick -= SortWindows_DeleteClick;

                // The row is out of SubItems and its handlers are removed before it is disposed.
                sortWindows.Dispose();

                SubItemSizeChanged(sortWindows);
                OnSortChanged();
            }
        }

        private void SortWindows_AddNewClick(object sender, EventArgs e)
        {
            // A sender that is not a container becomes null, and the new row is appended at the
            // end.
            CreateNewSortItem(sender as BarSortItemContainer);
        }

        /// <summary>
        /// 引发SortChanged事件
        /// </summary>
        protected virtual void OnSortChanged()
        {
            // Rebuilds the list from the current rows. SortChanged fires only when it compares
            // unequal to currentSort with !=, and currentSort is updated first so handlers reading
            // SortDescriptionList see the new list.
            SortDescriptionList s = GetCurrentSort();
            if (currentSort != s)
            {
                currentSort = s;
                if (sortChangedHandler != null)
                    sortChangedHandler(this, new EventArgs());
            }
        }

        /// <summary>
        /// 释放非托管资源
        /// </summary>
        /// <param name="disposing"></param>
        protected override void Dispose(bool disposing)
        {
            // Teardown runs only on explicit disposal; resetting loaded and grid allows Load to
            // bind again.
            if (disposing)
            {
                if (SubItems != null)
                {
                    OffEvents();
                    lastSortItem = null;
                    loaded = false;
                    grid = null;
                    currentSort = null;
                }
            }
            base.Dispose(disposing);
        }

        #endregion Methods 
    }
}
