/*
 * Handles the grid's menu and toolbar actions, its background loading and its filtering. A load
 * runs in two steps: backgroundWorker_DoWork raises OnLoadingDataAuto and takes the handler's
 * DataSource as the result, then backgroundWorker_RunWorkerCompleted binds that result to
 * bindingSource, applies the combined filter and raises OnLoadDataAutoCompleted. ApplyFilterString
 * decides between these paths: a changed virtual filter starts a full reload through LoadDataAuto,
 * while a changed plain filter only rewrites bindingSource.Filter. The fields currentFilter,
 * currentVirtualFilter, additionalFilterText and savedSortString hold this state between calls.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;
using ElnoRa.NormeLinGridView.Filters;
using ElnoRa.NormeLinGridView.Sort;
using ValvoNia.Base.Collections;
using ValvoNia.Base.Data;
using ValvoNia.Base.Tools;
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;

namespace ElnoRa;

public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, SOLVEVANReadOnly
{
	/// <summary>
	/// Clears the selection and then selects the whole row of each search result, so results at
	/// RowIndex 3 and 7 leave rows 3 and 7 selected. A null or empty searchResults leaves the
	/// selection unchanged, and each RowIndex must be a valid index into dataGridView.Rows.
	/// </summary>
	private void RestoreSelectedCells(object? sender, EventArgs e)
	{
		if (searchResults != null && searchResults.Count > 0)
		{
			dataGridView.ClearSelection();
			for (int i = 0; i < searchResults.Count; i++)
			{
				dataGridView.Rows[searchResults[i].RowIndex].Selected = true;
			}
		}
	}

	private void NoOperation()
	{
	}

	private void ItemApplyFilter_Click(object? sender, EventArgs e)
	{
		// The handler flips Checked itself. When it is switched off, empty FilterValues go through
		// ApplyFilterString, so the filter falls back to additionalFilterText alone or the data is
		// reloaded.
		btnApplyFilter.Checked = !btnApplyFilter.Checked;
		if (btnApplyFilter.Checked)
		{
			ApplyFilterString(btnApplyFilter.Filter, btnApplyFilter.VirtualFilter);
		}
		else
		{
			ApplyFilterString(new FilterValue(), new FilterValue());
		}
	}

	private void ItemApplyFilter_FilterChanged(object? sender, EventArgs e)
	{
		// Edits made while the toggle is off are ignored, so a cleared filter stays cleared until
		// the toggle is switched on again.
		if (btnApplyFilter.Checked)
		{
			ApplyFilterString(btnApplyFilter.Filter, btnApplyFilter.VirtualFilter);
		}
	}

	private void ItemApplySort_CheckedChanged(object? sender, EventArgs e)
	{
		// The checked state always flips, but sorting changes only when the bound list view
		// supports advanced sorting.
		btnApplySort.Checked = !btnApplySort.Checked;
		if (sourceBindingListView != null && sourceBindingListView.SupportsAdvancedSorting)
		{
			if (btnApplySort.Checked)
			{
				savedSortString = sortString;
				// Switching advanced sort on keeps the current simple sort string in savedSortString, copied
				// from sortString, so that switching it off can put it back through SortString.
				ApplyAdvSort();
				fakeRowCreateButton.Enabled = false;
			}
			else
			{
				// Switching off removes the list sort and hands header-click sorting back to the
				// grid before the saved simple sort is restored.
				sourceBindingListView.RemoveSort();
				foreach (DataGridViewColumn column in dataGridView.Columns)
				{
					column.SortMode = DataGridViewColumnSortMode.Automatic;
					column.HeaderCell.SortGlyphDirection = SortOrder.None;
				}
				SortString = savedSortString;
				fakeRowCreateButton.Enabled = true;
			}
		}
	}

	private void ItemApplySort_PreViewCheckedStatus(object sender, EventArgs e)
	{
		// Re-applies the sort descriptions only while advanced sorting is active, so changes
		// previewed while it is off have no effect on the list.
		if (btnApplySort.Checked && sourceBindingListView != null && sourceBindingListView.SupportsAdvancedSorting)
		{
			ApplyAdvSort();
		}
	}

	private void ApplyAdvSort()
	{
		ApplyAdvSort(btnApplySort.SortDescriptionList);
	}

	private void ApplyAdvSort(SortDescriptionList sortDescriptions)
	{
		// Sorting needs a bound list view, so an unbound grid throws here before any column is
		// changed.
		if (sourceBindingListView == null)
		{
			throw new InvalidOperationException("Unable to set sorting on an unbound DataGridView column.");
		}
		foreach (DataGridViewColumn column in dataGridView.Columns)
		{
			// Programmatic mode stops header clicks from sorting on their own while the advanced
			// sort is in place.
			column.SortMode = DataGridViewColumnSortMode.Programmatic;
			column.HeaderCell.SortGlyphDirection = SortOrder.None;
		}
		List<ListSortDescription> list = new List<ListSortDescription>();
		if (dataGridView.BindingContext[dataGridView.DataSource, dataGridView.DataMember] is CurrencyManager currencyManager)
		{
			PropertyDescriptorCollection itemProperties = currencyManager.GetItemProperties();
			// Only descriptions whose column DataPropertyName matches an item property are
			// applied, and the rest are skipped. For example, with [Name ascending, Date
			// descending] and no Date property, only Name is sorted. If the binding context gives
			// no CurrencyManager, an empty sort collection is applied.
			for (int i = 0; i < sortDescriptions.Count; i++)
			{
				var sortDescription = sortDescriptions[i];
				if (itemProperties[sortDescription.Column.DataPropertyName] != null)
				{
					ListAlphaNumericSortDescription item = new ListAlphaNumericSortDescription(itemProperties[sortDescription.Column.DataPropertyName], sortDescription.Direction, sortDescription.AlphaNumeric);
					list.Add(item);
				}
			}
		}
		sourceBindingListView.ApplySort(new ListSortDescriptionCollection(list.ToArray()));
		// Header glyphs are set only when the list reports itself sorted, and they follow the
		// direction of each entry in sortDescriptions. Any direction other than Ascending or
		// Descending throws.
		if (sourceBindingListView.IsSorted)
		{
			for (int j = 0; j < sortDescriptions.Count; j++)
			{
				ListSortDirection direction = sortDescriptions[j].Direction;
				if (direction != ListSortDirection.Ascending)
				{
					if (direction != ListSortDirection.Descending)
					{
						throw new InvalidOperationException();
					}
					sortDescriptions[j].Column.HeaderCell.SortGlyphDirection = SortOrder.Descending;
				}
				else
				{
					sortDescriptions[j].Column.HeaderCell.SortGlyphDirection = SortOrder.Ascending;
				}
			}
		}
		OnSorted(this, EventArgs.Empty);
	}

	private void ItemExpandAll_Click(object? sender, EventArgs e)
	{
		// Only rows whose bound item implements IExpandObject are changed, and the others are
		// skipped. ItemCollapseAll_Click below does the same with 0.
		foreach (DataGridViewRow row in dataGridView.Rows)
		{
			if (row.DataBoundItem != null && row.DataBoundItem is IExpandObject)
			{
				((IExpandObject)row.DataBoundItem).Expand = 1;
			}
		}
	}

	private void ItemCollapseAll_Click(object? sender, EventArgs e)
	{
		foreach (DataGridViewRow row in dataGridView.Rows)
		{
			if (row.DataBoundItem != null && row.DataBoundItem is IExpandObject)
			{
				((IExpandObject)row.DataBoundItem).Expand = 0;
			}
		}
	}

	private void backgroundWorker_RunWorkerCompleted(object? sender, RunWorkerCompletedEventArgs e)
	{
		LoadDataAutoCompletedEventArgs loadDataAutoCompletedEventArgs = null;
		// loadingThread is cleared first, so it no longer points at the worker thread that has
		// finished.
		loadingThread = null;
		object obj = null;
		// On an error or a null result the binding is left untouched and obj stays null, but the
		// completed event below is still raised with e.Error.
		if (e.Error == null && e.Result != null)
		{
			IBindingListView bindingListView = e.Result as IBindingListView;
			// A default filter (supportFiltering) needs a result that can be filtered, unless the result is a
			// GridTable.
			if (!(e.Result is GridTable) && supportFiltering && (bindingListView == null || !bindingListView.SupportsFiltering))
			{
				// These exceptions leave the handler before EnableWaitAnim is reset and before
				// OnLoadDataAutoCompleted is raised.
				throw new Exception("Can't set default filter on result. No bindable result has been returned from LoadDataAuto");
			}
			if (dataGridView.DataSource != null)
			{
				if (!(dataGridView.DataSource is BindingSource))
				{
					throw new Exception("Unsuitable Datasource. Data source can't be a generic List of anything.");
				}
			}
			else
			{
				BindingSource dataSource = new BindingSource();
				// The BindingSource is bound to the result's type first, so the schema exists
				// before the data itself is assigned to bindingSource.
				dataSource.DataSource = e.Result.GetType();
				DataSource = dataSource;
			}
			// waitCursorShown stays true only while the data source and filter are replaced. If an exception
			// is thrown in between, it stays true.
			waitCursorShown = true;
			bindingSource.DataSource = e.Result;
			if (supportFiltering)
			{
				// The filter is rebuilt after each load from additionalFilterText and the current
				// plain filter, joined with " AND ".
				bindingSource.Filter = ValvoNia.Base.Tools.StringFunctions.JoinIgnoreNull(" AND ", new string[2] { additionalFilterText, currentFilter.Value });
			}
			obj = e.Result;
			waitCursorShown = false;
		}
		EnableWaitAnim = false;
		loadDataAutoCompletedEventArgs = new LoadDataAutoCompletedEventArgs(currentVirtualFilter, currentFilter, obj, e.Error);
		OnLoadDataAutoCompleted(loadDataAutoCompletedEventArgs);
		// The grid takes focus only when a handler set ForceGridFocus and the control is not
		// already focused.
		if (loadDataAutoCompletedEventArgs.ForceGridFocus && !Focused)
		{
			dataGridView.Focus();
		}
		UpdateApplyFilterEnabled();
	}

	private void backgroundWorker_DoWork(object sender, DoWorkEventArgs e)
	{
		LoadingDataAutoEventArgs loadingDataAutoEventArgs = null;
		// The worker thread is stored in loadingThread while loading and cleared on completion. The thread
		// culture is set so that parsing and formatting match the UI.
		loadingThread = Thread.CurrentThread;
		Thread.CurrentThread.CurrentCulture = ValvoNia.Base.Variables.Culture;
		// The worker argument is expected to be LoadingDataAutoEventArgs. Its handlers run on the
		// worker thread and put the loaded data in DataSource, which becomes e.Result.
		loadingDataAutoEventArgs = e.Argument as LoadingDataAutoEventArgs;
		OnLoadingDataAuto(loadingDataAutoEventArgs);
		e.Result = loadingDataAutoEventArgs.DataSource;
	}

	public void SetFilterString(string filterString, string virtualFilterString, bool reinit = false)
	{
		// Each string goes into its own FilterValue: the plain filter in the first argument and
		// the virtual filter in the second.
		FilterValue v = new FilterValue(filterString, null);
		FilterValue virtualFilter = new FilterValue(null, virtualFilterString);
		ApplyFilterString(v, virtualFilter, reinit);
	}

	public void SetAdditionalFilter(string additionalFilter)
	{
		// The text is only stored. It takes effect at the next filter application or load
		// completion.
		additionalFilterText = additionalFilter;
	}

	private void ApplyFilterString(FilterValue filter, FilterValue virtualFilter, bool reinit = false)
	{
		if (filter == null)
		{
			throw new ArgumentNullException("filter");
		}
		if (virtualFilter == null)
		{
			throw new ArgumentNullException("virtualFilter");
		}
		if (reinit)
		{
			// With reinit, currentFilter is replaced by a new empty FilterValue before the
			// comparisons below, so they no longer see the previous filter.
			currentFilter = new FilterValue();
		}
		// A changed virtual filter stores both filters and reloads, and the plain filter is then
		// applied when the load completes.
		if (currentVirtualFilter != virtualFilter)
		{
			currentFilter = filter;
			currentVirtualFilter = virtualFilter;
			LoadDataAuto();
		}
		else if (bindingSource != null && (currentFilter != filter || (filter.Value == null && !string.IsNullOrEmpty(bindingSource.Filter))))
		{
			currentFilter = filter;
			bindingSource.Filter = ValvoNia.Base.Tools.StringFunctions.JoinIgnoreNull(" AND ", new string[2] { additionalFilterText, filter.Value });
			OnSortMainChanged();
		}
	}
}
