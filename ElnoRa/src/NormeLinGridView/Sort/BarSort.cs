/*
 * Builds one toolbar row where the user picks a grid column, a sort direction and a
 * numeric/alphanumeric flag, and turns that choice into a SortDescription. The column list comes
 * from the attached DataGridView, filtered through container.BarSortItem.TestColumn. It is
 * refreshed when the grid adds or removes columns and when the list gets focus. Any change to
 * column, direction or flag goes through UpdateColumnCombobox, which rebuilds the description and
 * raises SortChanged when it differs. The add, delete and move buttons only raise events for the
 * owner to act on. ReadValueFromConfigFile and WriteValueInConfigFile map the three selections to
 * and from a SortElement.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView.Config;
using Resources = ElnoRa.Properties.Resources;
using ValvoNia.Base;
using static ValvoNia.Base.Traduction;

namespace ElnoRa.NormeLinGridView.Sort;

/// <summary>
///     Fonction de tri sur la donnée du DataGridView
/// </summary>
[ToolboxItem(false)]
internal class BarSort : Bar
{
    #region Attributs privés

    /// <summary>
    /// Used only to scale the width of the column list for the screen DPI.
    /// </summary>
    private DpiManager dpiManager;
    /// <summary>
    /// Items are the grid's DataGridViewColumn objects themselves. The selected one drives
    /// selectedColumn and sortDescription.
    /// </summary>
    private SelectSortFieldComboBox cmbProperty;
    /// <summary>
    /// Holds the ascending and descending items, whose Tag carries the ListSortDirection read by
    /// UpdateColumnCombobox.
    /// </summary>
    private ComboBoxItem cmbSortDirection;

    private ButtonItem itemAdd;
    private ButtonItem itemDelete;
    private ButtonItem itemMoveDown;
    private ButtonItem itemMoveUp;
    /// <summary>
    /// Its checked state is passed as the third argument of SortDescription and persisted as
    /// SortElement.AlphaNumeric.
    /// </summary>
    private CheckBoxItem itemNumericAlphaNumeric;
    private DataGridView gridView;
    /// <summary>
    /// Placeholder column created each time a grid is attached. When it is the selected item,
    /// UpdateColumnCombobox yields a null description instead of a sort.
    /// </summary>
    private DataGridViewColumn gridViewColumnSearch;


    /// <summary>
    /// Current sort. It is null before any column is selected, when the placeholder is selected,
    /// and after Dispose.
    /// </summary>
    private SortDescription sortDescription;
    

    /// <summary>
    /// Last non-null column picked in the list. It keeps its value when the list loses its
    /// selection.
    /// </summary>
    private DataGridViewColumn selectedColumn;
    private readonly ComboBoxItem cmboItemAscending;
    private readonly ComboBoxItem cmboItemDescending;
    /// <summary>
    /// Supplies BarSortItem.TestColumn, which decides which grid columns may appear in the list.
    /// </summary>
    private readonly BarSortItemContainer container;

    #endregion

    #region Evènements publiés

    /// <summary>
    ///     OnMoveDown invoked when the user want to move the item down the hitory.
    /// </summary>
    public event EventHandler MoveDown;
    /// <summary>
    ///     OnMoveUp invoked when the user want to move the item up the hitory.
    /// </summary>
    public event EventHandler MoveUp;
    /// <summary>
    ///     OnDeleteClick invoked when the user want to delete the item of the history.
    /// </summary>
    public event EventHandler DeleteClick;
    /// <summary>
    ///     OnAddNewClick invoked when the user want to add a new element on the search list.
    /// </summary>
    public event EventHandler AddNewClick;
    /// <summary>
    ///     SortChanged invoked when the sort description changes.
    /// </summary>
    public event EventHandler SortChanged;

    #endregion

    #region Constructeurs

    /// <summary>
    ///     Constructeur
    /// </summary>
    public BarSort(BarSortItemContainer container)
    {
        // The container is required because every column eligibility test goes through it.
        if (container == null)
            throw new ArgumentNullException(nameof(container));

        dpiManager = DpiManager.GetDefault();

        this.container = container;
        RoundCorners = false;

        // Wraps cmbProperty, which is a control, so it can be placed among the bar's items.
        var itemBar = new ControlContainerItem();
        cmboItemAscending = new ComboBoxItem();
        cmboItemDescending = new ComboBoxItem();

        cmbProperty = new SelectSortFieldComboBox();
        cmbSortDirection = new ComboBoxItem();

        itemNumericAlphaNumeric = new CheckBoxItem();
        itemAdd = new ButtonItem();
        itemMoveDown = new ButtonItem();
        itemMoveUp = new ButtonItem();

        itemDelete = new ButtonItem();

        // 
        // itemBar
        // 
        itemBar.Control = cmbProperty;

        // 
        // cmboItemAscending
        // 

        cmboItemAscending.Text = Traduction.TradWord("Ascendant");
        // UpdateColumnCombobox reads the direction from the Tag, not from the translated Text.
        cmboItemAscending.Tag = ListSortDirection.Ascending;

        // 
        // cmboItemDescending
        // 
        cmboItemDescending.Text = Traduction.TradWord("Descendant");
        cmboItemDescending.Tag = ListSortDirection.Descending;

        // 
        // cmbProperty
        // 
        cmbProperty.Name = "";
        // Because the items are DataGridViewColumn objects, the list shows each column's
        // HeaderText.
        cmbProperty.DisplayMember = "HeaderText";
        cmbProperty.SelectedIndexChanged += cmbProperty_SelectedIndexChanged;

        cmbProperty.Text = "Propriété";
        cmbProperty.Width = dpiManager.GetX(150);
        // 
        // cmbSortDirection
        // 
        cmbSortDirection.SelectedIndexChanged += cmbType_SelectedIndexChanged;
        cmbSortDirection.ComboWidth = 150;
        cmbSortDirection.Name = "";
        cmbSortDirection.Text = "";
        cmbSortDirection.DropDownStyle = ComboBoxStyle.DropDownList;
        // The add order fixes the indices stored in SortElement.SortDirectionIndex: 0 is Ascending
        // and 1 is Descending.
        cmbSortDirection.Items.Add(cmboItemAscending);
        cmbSortDirection.Items.Add(cmboItemDescending);
        // This fires the handler subscribed above. With no column selected yet, the description
        // stays null.
        cmbSortDirection.SelectedItem = cmbSortDirection.Items[0];
        // Gaining focus re-syncs the list with the grid's current columns before the user opens
        // it.
        cmbProperty.GotFocus += cmbProperty_GotFocus;
        // 
        // itemAdd
        // 
        itemAdd.Icon = Resources.AddIco;
        itemAdd.ItemAlignment = eItemAlignment.Center;
        itemAdd.Name = "";
        itemAdd.Text = "";
        itemAdd.Click += itemAdd_Click;

        // 
        // itemMoveDown
        // 
        itemMoveDown.Icon = Resources.DownArrow;
        itemMoveDown.ItemAlignment = eItemAlignment.Center;
        itemMoveDown.Name = "";
        itemMoveDown.Text = "Déscendre";
        itemMoveDown.Click += itemMoveDown_Click;

        // 
        // itemMoveUp
        // 
        itemMoveUp.Icon = Resources.UpArrow;
        itemMoveUp.ItemAlignment = eItemAlignment.Center;
        itemMoveUp.Name = "";
        itemMoveUp.Text = "Monter";
        itemMoveUp.Click += itemMoveUp_Click;
        // 
        // itemNumericAlphaNumeric
        // 
        itemNumericAlphaNumeric.Name = "";
        itemNumericAlphaNumeric.Text = Traduction.TradWord("Numérique / Alphanumérique");
        itemNumericAlphaNumeric.CheckedChanged += itemNumericAlphaNumeric_CheckedChanged;
        // 
        // itemDelete
        // 
        itemDelete.Icon = Resources.RemoveIco;
        itemDelete.ItemAlignment = eItemAlignment.Center;
        itemDelete.Name = "";
        itemDelete.Text = "";
        itemDelete.Click += itemDelete_Click;
        // 
        // BarSort
        // 
        Items.Add(itemBar);
        Items.Add(cmbSortDirection);
        Items.Add(itemNumericAlphaNumeric);
        Items.Add(itemMoveUp);
        Items.Add(itemMoveDown);
        Items.Add(itemAdd);
        Items.Add(itemDelete);
    }

    #endregion

    #region Propriétés publiques

    /// <summary>
    ///     Gets or sets the DataGridView instance.
    /// </summary>
    public DataGridView DataGridView
    {
        get => gridView;
        set
        {
            // Reassigning the same grid does nothing, so its events are not subscribed twice.
            if (gridView == value) return;
            // The list is emptied before the swap so no columns from the previous grid remain.
            cmbProperty.Items.Clear();

            if (gridView != null)
            {
                // The old grid is detached so its later column changes no longer edit this list.
                gridView.ColumnAdded -= ColumnAdded;
                gridView.ColumnRemoved -= ColumnRemoved;
            }
            gridView = value;

            // Assigning null leaves the bar detached with an empty list.
            if (gridView == null) 
                return;
            gridView.ColumnAdded += ColumnAdded;
            gridView.ColumnRemoved += ColumnRemoved;

            gridViewColumnSearch = new DataGridViewColumn();
            gridViewColumnSearch.HeaderText = TradWord("");
            // The list was just cleared, so any grid with eligible columns makes the counts
            // differ. That forces a full rebuild, which selects the first column. For example, 3
            // eligible columns against 0 items gives modified = true, the list is filled, and item
            // 0 is selected.
            UpdateColumn();
        }
    }

    /// <summary>
    ///     Gets the current column of the grid view.
    /// </summary>
    public DataGridViewColumn Column => selectedColumn;

    /// <summary>
    ///     Gets the current sort description.
    /// </summary>
    public SortDescription SortDesciption => sortDescription;

    /// <summary>
    /// Gets or sets value of the delete button
    /// </summary>
    internal bool BtnDeleteEnable
    {
        get => itemDelete.Enabled;
        set => itemDelete.Enabled = value;
    }

    /// <summary>
    /// Gets or sets value of the add button
    /// </summary>
    internal bool BtnAddEnable
    {
        get => itemAdd.Enabled;
        set => itemAdd.Enabled = value;
    }

    /// <summary>
    /// Gets or sets value of the moveUp button
    /// </summary>
    internal bool BtnMoveUpEnable
    {
        get => itemMoveUp.Enabled;
        set => itemMoveUp.Enabled = value;
    }

    /// <summary>
    /// Gets or sets value of the moveDown button
    /// </summary>
    internal bool BtnMoveDownEnable
    {
        get => itemMoveDown.Enabled;
        set => itemMoveDown.Enabled = value;
    }


    #endregion

    #region Méthodes privées

    /// <summary>
    ///     Met à jour les colonnes
    /// </summary>
    private void UpdateColumn()
    {
        if (gridView == null)
            return;
        // Eligible columns are gathered in the grid's column order.
        var dgvColumnValid = new List<DataGridViewColumn>();
        for (var i = 0; i < gridView.Columns.Count; i++)
        {
            var dgvColumn = gridView.Columns[i];
            if (container.BarSortItem.TestColumn(dgvColumn, container))
                dgvColumnValid.Add(dgvColumn);
        }
        var modified = false;

        // The list counts as modified if its length differs, or if any position holds a different
        // column name. For example, eligible [A,B,C] against items [A,C,B] mismatch at index 1, so
        // the list is rebuilt.
        if (dgvColumnValid.Count != cmbProperty.Items.Count)
        {
            modified = true;
        }
        else
        {
            for (int i = 0; i < dgvColumnValid.Count; i++)
            {
                if (dgvColumnValid[i].Name != ((DataGridViewColumn)cmbProperty.Items[i]).Name)
                {
                    modified = true;
                    break;
                }
            }
        }

        // Items that no longer pass TestColumn are removed even when no rebuild follows.
        var reallyColumn = new List<DataGridViewColumn>();
        foreach (var item in cmbProperty.Items)
        {
            var column = (DataGridViewColumn)item;
            if (!container.BarSortItem.TestColumn(column, container))
                reallyColumn.Add(column);
        }

        foreach (var column in reallyColumn)
            cmbProperty.Items.Remove(column);

        // A rebuild clears the list and re-adds the columns in grid order, then restores the
        // previous selection or picks the first item. cmbProperty_SelectedIndexChanged ignores the
        // empty selection left by Clear.
        if (modified)
        {
            var o = cmbProperty.SelectedItem;
            cmbProperty.Items.Clear();
            foreach (var column in dgvColumnValid)
                AddColumn(column);
            if (o != null)
                cmbProperty.SelectedItem = o;
            else if (cmbProperty.Items.Count > 0)
                cmbProperty.SelectedItem = cmbProperty.Items[0];
        }
    }

    /// <summary>
    ///     Met à jour la description du tri
    /// </summary>
    private void UpdateColumnCombobox()
    {
        // The description is built from the current state of all three controls.
        var column = cmbProperty.SelectedItem as DataGridViewColumn;
        SortDescription newFilter = null;

        if (column != null)
        {
            if (column == gridViewColumnSearch)
            {
                newFilter = null;
            }
            else
            {
                // Ascending is the default when the direction list has no selected item or its Tag
                // is not a ListSortDirection.
                var direction = ListSortDirection.Ascending;
                var tag = cmbSortDirection.SelectedItem as ComboBoxItem;
                if (tag != null)
                {
                    if (tag.Tag is ListSortDirection)
                        direction = (ListSortDirection)tag.Tag;
                }
                newFilter = new SortDescription(column, direction, itemNumericAlphaNumeric.Checked);

            }
        }
        // SortChanged is raised only when the new value differs from the stored one under
        // SortDescription's != comparison.
        if (sortDescription != newFilter)
        {
            sortDescription = newFilter;
            OnSortChanged();
        }
    }

    /// <summary>
    ///     Ajoute une colonne dans la liste
    /// </summary>
    /// <param name="column"></param>
    private void AddColumn(DataGridViewColumn column)
    {
        // Duplicate and ineligible columns are skipped, so both ColumnAdded and UpdateColumn can
        // call this freely.
        if (!cmbProperty.Items.Contains(column) && container.BarSortItem.TestColumn(column, container))
        {
            cmbProperty.Items.Add(column);
        }
    }

    /// <summary>
    ///     Supprime une colonne
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ColumnRemoved(object sender, DataGridViewColumnEventArgs e)
    {
        // Only the list changes here. selectedColumn and sortDescription are not cleared by this
        // handler.
        if (cmbProperty.Items.Contains(e.Column))
        {
            cmbProperty.Items.Remove(e.Column);
        }
    }

    /// <summary>
    ///     Ajoute une colonne
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void ColumnAdded(object sender, DataGridViewColumnEventArgs e)
    {
        // If the list was empty before, the first eligible column added becomes the selection,
        // which produces a description and can raise SortChanged.
        var shouldReset = cmbProperty.Items.Count == 0;
        AddColumn(e.Column);

        if (shouldReset && cmbProperty.Items.Count > 0)
            cmbProperty.SelectedItem = cmbProperty.Items[0];
    }

    private void cmbProperty_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A null selection, such as after a Clear or a removal, is ignored, so the previous column
        // and description stay.
        var newColumn = cmbProperty.SelectedItem as DataGridViewColumn;

        if (newColumn != null)
        {
            selectedColumn = newColumn;
            // The bar is redrawn before the description is rebuilt and SortChanged subscribers
            // run.
            Refresh();

            UpdateColumnCombobox();

        }
    }

    /// <summary>
    /// Toggling the flag rebuilds the description with the new numeric/alphanumeric setting.
    /// </summary>
    private void itemNumericAlphaNumeric_CheckedChanged(object sender, CheckBoxChangeEventArgs e)
    {
        UpdateColumnCombobox();
    }

    private void cmbType_SelectedIndexChanged(object sender, EventArgs e)
    {
        // A direction change rebuilds the description with the new Tag value.
        UpdateColumnCombobox();
    }

    /// <summary>
    ///     Raises the AddNewClick event when the add button is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void itemAdd_Click(object sender, EventArgs e)
    {
        // Exceptions thrown by AddNewClick subscribers are shown in a message box instead of
        // propagating out of the toolbar click. The other three button handlers below follow the
        // same pattern.
        try
        {
            OnAddNewClick();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
    }
    /// <summary>
    ///     Raises the DeleteClick event when the delete button is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void itemDelete_Click(object sender, EventArgs e)
    {
        try
        {
            OnDeleteClick();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
    }
    /// <summary>
    ///     Raises the MoveDown event when the down arrow is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void itemMoveDown_Click(object sender, EventArgs e)
    {
        try
        {
            OnMoveDown();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
    }
    /// <summary>
    ///     Raises the MoveUp event when the up arrow is clicked.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void itemMoveUp_Click(object sender, EventArgs e)
    {
        try
        {
            OnMoveUp();
        }
        catch (Exception ex)
        {
            MessageBox.Show(ex);
        }
    }

    /// <summary>
    ///     Occurs when the property combobox control is got focus.
    /// </summary>
    /// <param name="sender"></param>
    /// <param name="e"></param>
    private void cmbProperty_GotFocus(object sender, EventArgs e)
    {
        // Re-checks eligibility every time the list gains focus, since TestColumn results may
        // change without any column being added or removed.
        UpdateColumn();
    }

    #endregion

    #region Méthodes pour les évènements declenchés

    /// <summary>
    /// These events carry no data. Subscribers read Column or SortDesciption from the sender.
    /// </summary>
    protected virtual void OnMoveDown()
    {
        MoveDown?.Invoke(this, new EventArgs());
    }

    protected virtual void OnMoveUp() => MoveUp?.Invoke(this, new EventArgs());

    protected virtual void OnDeleteClick() => DeleteClick?.Invoke(this, new EventArgs());

    protected virtual void OnSortChanged() => SortChanged?.Invoke(this, new EventArgs());

    protected virtual void OnAddNewClick() => AddNewClick?.Invoke(this, new EventArgs());

    #endregion
    #region Méthode privé de l'interface IDispose
    /// <summary>
    /// Dispose and release resources of the object.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        // Each item's handler is detached before the item is disposed and the field set to null.
        if (disposing)
        {
            if (cmbProperty != null)
            {
                cmbProperty.SelectedIndexChanged -= cmbProperty_SelectedIndexChanged;
                cmbProperty?.Dispose();
                cmbProperty = null;
            }
            if (cmbSortDirection != null)
            {
                cmbSortDirection.SelectedIndexChanged -= cmbType_SelectedIndexChanged;
                cmbSortDirection?.Dispose();
                cmbSortDirection = null;
            }
            if (itemNumericAlphaNumeric != null)
            {
                itemNumericAlphaNumeric.CheckedChanged -= itemNumericAlphaNumeric_CheckedChanged;
                itemNumericAlphaNumeric?.Dispose();
                itemNumericAlphaNumeric = null;
            }
            if (itemAdd != null)
            {
                itemAdd.Click -= itemAdd_Click;
                itemAdd?.Dispose();
                itemAdd = null;
            }
            if (itemDelete != null)
            {
                itemDelete.Click -= itemDelete_Click;
                itemDelete?.Dispose();
                itemDelete = null;
            }
            if (itemMoveDown != null)
            {
                itemMoveDown.Click -= itemMoveDown_Click;
                itemMoveDown?.Dispose();
                itemMoveDown = null;
            }
            if (itemMoveUp != null)
            {
                itemMoveUp.Click -= itemMoveUp_Click;
                itemMoveUp?.Dispose();
                itemMoveUp = null;
            }



            // The bar's item collection is cleared after its child items were disposed.
            Items?.Clear();

            // Detaching from the grid stops its column events from reaching this disposed bar and
            // stops the grid from holding a reference to it through the handlers.
            if (gridView != null)
            {
                gridView.ColumnAdded -= ColumnAdded;
                gridView.ColumnRemoved -= ColumnRemoved;
                gridView = null;
            }

            // References are dropped so Column and SortDesciption return null after disposal.
            gridViewColumnSearch = null;
            selectedColumn = null;
            sortDescription = null;

        }
        base.Dispose(disposing);
    }
    #endregion

    #region Fonction pour la persistence

    /// <summary>
    /// Read persist value of the filters
    /// </summary>
    internal void ReadValueFromConfigFile(SortElement element)
    {
        // -1 means no column has been chosen yet.
        var selectedItemIndex = -1;
        // The column is matched by stored name first, collecting every list index whose column
        // Name equals it.
        if (!String.IsNullOrEmpty(element.PropertyName) && !string.IsNullOrWhiteSpace(element.PropertyName))
        {
            List<int> myIndex = new List<int>();
            for (int i = 0; i < cmbProperty.Items.Count; i++)
            {
                if (cmbProperty.Items[i] is DataGridViewColumn && ((DataGridViewColumn)cmbProperty.Items[i]).Name == element.PropertyName)
                {
                    myIndex.Add(i);
                }
            }
            if (myIndex.Count == 1)
            {
                selectedItemIndex = myIndex[0];
            }
            else if (myIndex.Count > 1)
            {
                // When several columns share the name, the one closest to the stored index wins.
                // Ties keep the earlier index because the test is strictly less. For example,
                // matches at 1 and 5 with stored index 3 both have distance 2, so index 1 is kept.
                if (element.PropertyIndex >= 0)
                {
                    int resolve = int.MaxValue;
                    foreach (var index in myIndex)
                    {
                        if (Math.Abs(index - element.PropertyIndex) < resolve)
                        {
                            selectedItemIndex = index;
                            resolve = Math.Abs(index - element.PropertyIndex);
                        }
                    }
                }
                else
                {
                    // With no valid stored index, the first name match is taken.
                    selectedItemIndex = myIndex[0];
                }
            }
        }

        // With no name match, the stored index is used only if it is inside the current list.
        if ((selectedItemIndex == -1) && (element.PropertyIndex >= 0) && (element.PropertyIndex < cmbProperty.Items.Count))
        {
            selectedItemIndex = element.PropertyIndex;
        }

        if (selectedItemIndex != -1)
        {
            try
            {
                // Setting the index fires cmbProperty_SelectedIndexChanged, which rebuilds the
                // description. Any exception is ignored so the direction and flag still load.
                cmbProperty.SelectedIndex = selectedItemIndex;
            }
            catch { }
        }

        // An out-of-range direction index leaves the current direction unchanged.
        if ((element.SortDirectionIndex >= 0) && (element.SortDirectionIndex < cmbSortDirection.Items.Count))
        {
            try
            {
                cmbSortDirection.SelectedIndex = element.SortDirectionIndex;
            }
            catch { }
        }

        try
        {
            // This can raise CheckedChanged, which rebuilds the description a last time with the
            // loaded flag.
            itemNumericAlphaNumeric.Checked = element.AlphaNumeric;
        }
        catch { }
    }



    /// <summary>
    /// Save persist value of the filters
    /// </summary>
    internal void WriteValueInConfigFile(SortElement element)
    {
        // Both index and name are stored so that reading can match by name and use the index to
        // break ties or fall back. The index is -1 and the name empty when no column is selected.
        element.PropertyIndex = cmbProperty.SelectedIndex;
        element.PropertyName = cmbProperty.SelectedItem is DataGridViewColumn ? ((DataGridViewColumn)cmbProperty.SelectedItem).Name : string.Empty;
        element.SortDirectionIndex = cmbSortDirection.SelectedIndex;
        element.AlphaNumeric = itemNumericAlphaNumeric.Checked;
    }
    #endregion
}
