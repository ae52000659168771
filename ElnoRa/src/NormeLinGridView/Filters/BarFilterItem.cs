/*
 * Provides a toolbar button whose drop-down holds one or more filter rows for a DataGridView and
 * merges their conditions into grid-wide filter strings. Load creates the first row with the grid.
 * Rows are then added just below the row whose add button was pressed, or removed by their own
 * delete button, which never removes the last row. Adding a row after the first, deleting one, or
 * a change raised by any row runs OnFilterChanged. It joins the non-blank conditions with " And ",
 * keeping ordinary and virtual rows apart, and raises FilterChanged or VirtualFilterChanged only
 * when the joined text differs from the stored one. Config read and write rebuild or save the rows
 * in order, along with the Checked state.
 */
using DevComponents.DotNetBar;
using ElnoRa.NormeLinGridView.Config;
using ElnoRa.Properties;
using System;
using System.Collections.Generic;
using System.Windows.Forms;

namespace ElnoRa.NormeLinGridView.Filters
{
    public class BarFilterItem : ButtonItem
    {


        #region Private Fields

        /// <summary>
        /// Grid handed to each new filter row through its Load; set once by Load and cleared on
        /// dispose.
        /// </summary>
        private DataGridView m_dgv;

        /// <summary>
        /// Set only by CreateFirstBarFilterItemContainer, to the row it made, or to null when rows
        /// already existed.
        /// </summary>
        private BarFilterItemContainer m_lastBFC;

        /// <summary>
        /// Makes Load act only once; Dispose resets it to false.
        /// </summary>
        private bool m_loaded;

        /// <summary>
        /// Last joined ordinary filter text raised through FilterChanged; OnFilterChanged compares
        /// each freshly joined text against it to decide whether to raise again.
        /// </summary>
        private string m_filtre;

        /// <summary>
        /// SQL counterpart of m_filtre, compared and updated together with it.
        /// </summary>
        private string m_sqlFiltre;

        /// <summary>
        /// Last joined text of the virtual rows, compared and updated in the same way for
        /// VirtualFilterChanged.
        /// </summary>
        private string m_vfiltre;

        /// <summary>
        /// SQL counterpart of m_vfiltre.
        /// </summary>
        private string m_vsqlFiltre;

        #endregion


        #region Public Events

        /// <summary>
        /// Raised by OnFilterChanged with the per-column dictionary and the joined ordinary filter
        /// when its text or SQL form changes.
        /// </summary>
        public event FilterChangedEventHandler FilterChanged;

        /// <summary>
        /// Same as FilterChanged but built only from rows whose IsVirtualFilter is true.
        /// </summary>
        public event FilterChangedEventHandler VirtualFilterChanged;

        #endregion


        #region Public Properties


        /// <summary>
        /// Builds a new FilterValue on each read from the stored joined strings; both parts are
        /// null when no ordinary row has a non-blank condition.
        /// </summary>
        public FilterValue Filter
        {
            get
            {
                return new FilterValue(m_filtre, m_sqlFiltre);
            }
        }

        /// <summary>
        /// Built the same way from the stored virtual strings.
        /// </summary>
        public FilterValue VirtualFilter
        {
            get
            {
                return new FilterValue(m_vfiltre, m_vsqlFiltre);
            }
        }

        #endregion


        #region Public Methods
        public BarFilterItem()
        {
            Text = Resources.Filter;
            CanCustomize = false;
            GlobalItem = false;
            Tooltip = Resources.Filter;
        }

        /// <summary>
        /// Later calls do nothing, so the grid cannot be swapped without disposing first; the first
        /// row receives the grid passed here.
        /// </summary>
        public void Load(DataGridView dataGridView)
        {
            if (!m_loaded)
            {
                m_dgv = dataGridView;
                CreateFirstBarFilterItemContainer();
                m_loaded = true;
            }
        }

        /// <summary>
        /// Discards all current rows without raising a change, then rebuilds one row per config
        /// entry in order.
        /// </summary>
        internal void ReadFiltersFromConfigFile(NormeLinGridViewSection m_dgvSection)
        {
            BarFilterItemContainer bfic = null;

            RemoveEventOnSubItems();

            if (m_dgvSection != null)
            {
                for (int i = 0; i < m_dgvSection.Filters.Count; i++)
                {
                    FilterElement infoFilter = m_dgvSection.Filters[i];

                    // The first entry goes through the parameterless overload, which, with no rows
                    // present, creates the first row with its delete button disabled.
                    if (i == 0)
                    {
                        GetBarFilterItemContainer().BarFilter.ReadValueFromConfigFile(infoFilter);
                    }
                    else
                    {
                        // bfic stays null, so each later row is appended at the end, keeping
                        // config order; the add also runs OnFilterChanged before
                        // ReadValueFromConfigFile fills the new row.
                        BarFilterItemContainer currentBarFilter = GetBarFilterItemContainer(bfic);
                        currentBarFilter.BarFilter.ReadValueFromConfigFile(infoFilter);
                    }
                }

                Checked = m_dgvSection.ApplyFilters;
            }

            // With a null section or no saved filters, one empty row is still created so the
            // drop-down always has a row.
            if (SubItems.Count == 0)
            {
                GetBarFilterItemContainer();
            }
        }

        /// <summary>
        /// Replaces all saved filters with one element per filter row, in drop-down order.
        /// </summary>
        internal void WriteFiltersInConfigFile(NormeLinGridViewSection m_dgvSection)
        {
            if (m_dgvSection != null)
            {
                m_dgvSection.Filters.Clear();

                for (int i = 0; i < SubItems.Count; i++)
                {
                    BarFilterItemContainer currentBarFilter = SubItems[i] as BarFilterItemContainer;

                    if (currentBarFilter?.BarFilter != null)
                    {
                        // The row's position in SubItems is passed as the first argument; the row
                        // then fills in the rest through WriteValueInConfigFile.
                        FilterElement configItem = new FilterElement(i, 0, 0, "", true);
                        currentBarFilter.BarFilter.WriteValueInConfigFile(configItem);

                        m_dgvSection.Filters.Add(configItem);
                    }
                }

                m_dgvSection.ApplyFilters = Checked;
            }
        }
        #endregion


        #region Private Methods

        /// <summary>
        /// When rows already exist it only clears m_lastBFC and returns null. Otherwise it wires
        /// the row's add, delete and change events before adding and loading it.
        /// </summary>
        private BarFilterItemContainer CreateFirstBarFilterItemContainer()
        {
            BarFilterItemContainer barFilterItemContainer = null;

            if (SubItems.Count == 0)
            {
                barFilterItemContainer = new BarFilterItemContainer();

                barFilterItemContainer.DeleteFilterClick += FilterItemDeleteClick;
                barFilterItemContainer.AddNewFilterClick += FilterItemAddClick;
                barFilterItemContainer.FilterChanged += BarFilterItemContainer_FilterChanged;

                SubItems.Add(barFilterItemContainer);

                barFilterItemContainer.Load(m_dgv);

                // A lone row has its delete button disabled; GetBarFilterItemContainer re-enables
                // it once a second row appears.
                barFilterItemContainer.BtnDeleteEnable = false;
            }

            m_lastBFC = barFilterItemContainer;
            return barFilterItemContainer;
        }

        private BarFilterItemContainer GetBarFilterItemContainer()
        {
            return GetBarFilterItemContainer(null);
        }

        private BarFilterItemContainer GetBarFilterItemContainer(BarFilterItemContainer currentBfic)
        {
            BarFilterItemContainer barFilterItemContainer = null;

            if (SubItems.Count == 0)
            {
                // The first row is made without running OnFilterChanged.
                barFilterItemContainer = CreateFirstBarFilterItemContainer();
            }
            else
            {
                barFilterItemContainer = new BarFilterItemContainer();

                barFilterItemContainer.DeleteFilterClick += FilterItemDeleteClick;
                barFilterItemContainer.AddNewFilterClick += FilterItemAddClick;
                barFilterItemContainer.FilterChanged += BarFilterItemContainer_FilterChanged;

                barFilterItemContainer.Load(m_dgv);

                // The count is read before the new row is inserted, so exactly one existing row
                // means the total is about to become two.
                if (SubItems.Count == 1)
                {
                    ((BarFilterItemContainer)SubItems[0]).BtnDeleteEnable = true;
                }


                if (currentBfic != null)
                {
                    // Places the new row right after the row whose add button was pressed; if that
                    // row is not in SubItems, IndexOf gives -1 and the new row goes first.
                    SubItems.Insert(SubItems.IndexOf(currentBfic) + 1, barFilterItemContainer);
                }
                else
                {
                    SubItems.Add(barFilterItemContainer);
                }

                // Lets the button re-measure its drop-down, then recomputes the filters with the
                // new row counted.
                SubItemSizeChanged(barFilterItemContainer);

                OnFilterChanged();

            }
            return barFilterItemContainer;
        }


        private void BarFilterItemContainer_FilterChanged(object sender, EventArgs e)
        {
            OnFilterChanged();
        }

        /// <summary>
        /// Adds one value to a per-column list of the form ['a']. Null starts a new list; otherwise
        /// the last two characters are cut and the list reopened: "['a']" with "b" gives "['a" +
        /// "','b']", that is "['a','b']". Every list built in OnFilterChanged ends in "']", as this
        /// needs.
        /// </summary>
        private static string AppendColumnValue(string current, string value)
        {
            if (current == null)
            {
                return "['" + value + "']";
            }
            return current.Substring(0, current.Length - 2) + "','" + value + "']";
        }

        private void FilterItemDeleteClick(object sender, EventArgs e)
        {
            BarFilterItemContainer bfc = sender as BarFilterItemContainer;
            // The last remaining row is never deleted; a lone row also has its delete button
            // disabled.
            if (bfc != null && SubItems.Count > 1)
            {
                SubItems.Remove(bfc);

                if (SubItems.Count == 1)
                {
                    BarFilterItemContainer bfiContainer = (BarFilterItemContainer)SubItems[0];
                    bfiContainer.BtnDeleteEnable = false;
                }

                // Handlers are detached before Dispose so the removed row no longer calls back
                // into this item.
                bfc.DeleteFilterClick -= FilterItemDeleteClick;
                bfc.AddNewFilterClick -= FilterItemAddClick;
                bfc.FilterChanged -= BarFilterItemContainer_FilterChanged;
                bfc.Dispose();

                SubItemSizeChanged(bfc);

                // Recomputes so the removed row's condition drops out of the joined filters.
                OnFilterChanged();
            }
        }

        private void FilterItemAddClick(object sender, EventArgs e)
        {
            // sender is the row whose add button was clicked, so the new row lands just below it.
            GetBarFilterItemContainer(sender as BarFilterItemContainer);
        }

        /// <summary>
        /// Detaches, disposes and removes every row without calling OnFilterChanged, so the stored
        /// joined filters keep their values until the next recompute.
        /// </summary>
        private void RemoveEventOnSubItems()
        {
            for (int i = 0; i < SubItems.Count; i++)
            {
                BarFilterItemContainer bfc = SubItems[i] as BarFilterItemContainer;

                if (bfc != null)
                {
                    bfc.AddNewFilterClick -= FilterItemAddClick;
                    bfc.DeleteFilterClick -= FilterItemDeleteClick;
                    bfc.FilterChanged -= BarFilterItemContainer_FilterChanged;

                    bfc.Dispose();
                    bfc = null;
                }
            }
            SubItems.Clear();
        }

        /// <summary>
        /// Rebuilds the filter state from scratch over all rows. Each row goes by IsVirtualFilter
        /// to the ordinary or the virtual set, keyed by its column's DataPropertyName. Text and SQL
        /// conditions that are null or blank after trimming add nothing.
        /// </summary>
        protected virtual void OnFilterChanged()
        {
            Dictionary<string, FilterValue> dfs = new Dictionary<string, FilterValue>();

            bool fchange = false;
            bool fchangeSql = false;
            bool vfchange = false;
            bool vfchangeSql = false;

            string tfiltre = null;
            string tvfiltre = null;
            string tsfiltre = null;
            string tvsfiltre = null;

            BarFilterItemContainer bfic;

            Dictionary<string, FilterValue> vdfs = new Dictionary<string, FilterValue>();

            for (int y = 0; y < SubItems.Count; y++)
            {

                bfic = SubItems[y] as BarFilterItemContainer;

                if (bfic == null)
                {
                    continue;
                }

                // The DataPropertyName is the dictionary key, so two rows on the same column share
                // one entry whose values grow into a list.
                DataGridViewColumn col = bfic.BarFilter.Column;
                if (!bfic.IsVirtualFilter)
                {

                    if (bfic.Filtre != null)
                    {
                        string ftr = bfic.Filtre.Trim();
                        if (!string.IsNullOrEmpty(ftr))
                        {
                            if (dfs.ContainsKey(col.DataPropertyName))
                            {
                                dfs[col.DataPropertyName].Value = AppendColumnValue(dfs[col.DataPropertyName].Value, ftr);
                            }
                            else
                            {
                                // A new entry sets only the text part; a SQL condition on the same
                                // column later in this pass fills the other part, starting from
                                // null in AppendColumnValue.
                                dfs.Add(col.DataPropertyName,
                                    new FilterValue("['" + ftr + "']", null));
                            }

                            // The flag puts " And " between conditions but not before the first:
                            // rows "A=1" and "B=2" give "A=1 And B=2".
                            if (!fchange)
                            {
                                fchange = true;
                            }
                            else
                            {
                                tfiltre += " And ";
                            }

                            tfiltre += ftr;

                        }
                    }

                    if (bfic.SqlFiltre != null)
                    {
                        string sfltr = bfic.SqlFiltre.Trim();
                        if (!string.IsNullOrEmpty(sfltr))
                        {
                            if (dfs.ContainsKey(col.DataPropertyName))
                            {
                                dfs[col.DataPropertyName].SqlValue = AppendColumnValue(dfs[col.DataPropertyName].SqlValue, sfltr);
                            }
                            else
                            {
                                dfs.Add(col.DataPropertyName,
                                    new FilterValue(null, "['" + sfltr + "']"));
                            }

                            if (!fchangeSql)
                            {
                                fchangeSql = true;
                            }
                            else
                            {
                                tsfiltre += " And ";
                            }

                            tsfiltre += sfltr;
                        }
                    }
                }
                else
                {
                    // Virtual rows follow the same steps into vdfs and their own strings, so
                    // ordinary and virtual conditions on one column stay apart.
                    if (bfic.Filtre != null)
                    {
                        string ftr = bfic.Filtre.Trim();
                        if (!string.IsNullOrEmpty(ftr))
                        {
                            if (vdfs.ContainsKey(col.DataPropertyName))
                            {
                                vdfs[col.DataPropertyName].Value = AppendColumnValue(vdfs[col.DataPropertyName].Value, ftr);
                            }
                            else
                            {
                                vdfs.Add(col.DataPropertyName,
                                    new FilterValue("['" + ftr + "']", null));
                            }

                            if (!vfchange)
                            {
                                vfchange = true;
                            }
                            else
                            {
                                tvfiltre += " And ";
                            }

                            tvfiltre += ftr;

                        }
                    }

                    if (bfic.SqlFiltre != null)
                    {
                        string sfltr = bfic.SqlFiltre.Trim();
                        if (!string.IsNullOrEmpty(sfltr))
                        {
                            if (vdfs.ContainsKey(col.DataPropertyName))
                            {
                                vdfs[col.DataPropertyName].SqlValue = AppendColumnValue(vdfs[col.DataPropertyName].SqlValue, sfltr);
                            }
                            else
                            {
                                vdfs.Add(col.DataPropertyName,
                                    new FilterValue(null, "['" + sfltr + "']"));
                            }

                            if (!vfchangeSql)
                            {
                                vfchangeSql = true;
                            }
                            else
                            {
                                tvsfiltre += " And ";
                            }

                            tvsfiltre += sfltr;
                        }
                    }
                }

            }

            // A set with no condition ends as null, which matches a stored null so nothing is
            // raised.
            if (!fchange)
            {
                tfiltre = null;
            }

            if (!vfchange)
            {
                tvfiltre = null;
            }

            if (!fchangeSql)
            {
                tsfiltre = null;
            }

            if (!vfchangeSql)
            {
                tvsfiltre = null;
            }

            // String != compares contents; the event fires once even when both forms changed, and
            // carries dfs with the new joined value.
            if (tfiltre != m_filtre || tsfiltre != m_sqlFiltre)
            {
                m_filtre = tfiltre;
                m_sqlFiltre = tsfiltre;
                FilterChanged?.Invoke(this, new FilterChangedEventArgs(dfs, new FilterValue(m_filtre, m_sqlFiltre)));
            }

            // Raised apart from FilterChanged, so one recompute can raise either event, both or
            // neither.
            if (tvfiltre != m_vfiltre || tvsfiltre != m_vsqlFiltre)
            {
                m_vfiltre = tvfiltre;
                m_vsqlFiltre = tvsfiltre;
                VirtualFilterChanged?.Invoke(this, new FilterChangedEventArgs(vdfs, new FilterValue(m_vfiltre, m_vsqlFiltre)));
            }
        }

        /// <summary>
        /// Detaches and disposes all rows and resets the grid, the load flag and the stored text
        /// filters, so Load can run again afterwards.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && SubItems != null)
            {
                RemoveEventOnSubItems();

                m_lastBFC = null;
                m_filtre = null;
                m_dgv = null;
                m_loaded = false;
                m_vfiltre = null;
            }
            base.Dispose(disposing);
        }

        #endregion
    }
}
