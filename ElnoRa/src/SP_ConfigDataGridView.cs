/*
 * Saves and restores a grid's layout in a per-user configuration file: column order, widths and
 * visibility, toolbar flag, sort, filters, alphanumeric setting and search column. GetConfig runs
 * first: it finds or creates the section named after the grid inside a group named after its
 * container and caches it in m_dataGridViewSection. SetConfig and SetColumnConfig do nothing until
 * that field is set. Widths pass through the DPI manager: GetX on load and SetX on save.
 */
using ElnoRa.Config;
using ElnoRa.NormeLinGridView.Config;
using ElnoRa.NormeLinGridView.Filters;
using ValvoNia.Base;
using ValvoNia.Base.Configuration;
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using System.Windows.Forms;

namespace ElnoRa
{
    /// <summary>
    /// Wraps one SP_DataGridView and ties its layout to one configuration section, found from the
    /// grid's container name and its own Name.
    /// </summary>
    public class SP_ConfigDataGridView
    {
        private DpiManager m_dpiManager;
        private SP_DataGridView m_normeLinGridView;
        /// <summary>
        /// Set by GetConfig, and also as a side effect of GetNormeLinGridViewSection; null means no
        /// section was loaded.
        /// </summary>
        private NormeLinGridViewSection m_dataGridViewSection;

        /// <summary>
        /// Filled by GetConfig and reused by SetConfig, so the save goes to the same group the load
        /// read from.
        /// </summary>
        private string m_sContainerName;
        /// <summary>
        /// Holds the SortString read on load; SetConfig saves the grid's own SortString, not this
        /// field.
        /// </summary>
        private string m_sSortStringConfig;
        public string sSortStringConfig
        { get { return m_sSortStringConfig; } set { m_sSortStringConfig = value; } }

        public SP_ConfigDataGridView(SP_DataGridView dgv)
        {
            m_normeLinGridView = dgv;
            m_dpiManager = DpiManager.GetDefault();
        }

        /// <summary>
        /// If the container name is empty, nothing is read and the section stays null, so a later
        /// SetConfig saves nothing.
        /// </summary>
        public void GetConfig()
        {
            m_sContainerName = GetContainerName();
            if (m_sContainerName != string.Empty)
            {
                var config = SpConfiguration.UserConfigFile;
                //read config :
                m_dataGridViewSection = GetNormeLinGridViewSection(config, m_sContainerName, m_normeLinGridView.Name);
                if (m_dataGridViewSection != null)
                {
                    m_normeLinGridView.ShowToolBar = m_dataGridViewSection.ShowBar;
                    m_normeLinGridView.StringAlphaNumeric = m_dataGridViewSection.StringAlphaNumeric;
                    m_sSortStringConfig = m_dataGridViewSection.SortString;
                    // Both dictionaries map column name to display index; frozen columns are kept
                    // apart so they can be given the leading positions.
                    var dictColumnsAtPosition = new Dictionary<string, int>();
                    var dictFixedColumnsAtPosition = new Dictionary<string, int>();

                    //fill up dictionaries with current columns
                    foreach (DataGridViewColumn column in m_normeLinGridView.Columns)
                    {
                        if(column.Frozen == false)
                        {
                            // When two columns share a name, the first one seen keeps its entry.
                            if (dictColumnsAtPosition.ContainsKey(column.Name) == false)
                                dictColumnsAtPosition.Add(column.Name, column.DisplayIndex);
                        } 
                        else
                        {
                            if (dictFixedColumnsAtPosition.ContainsKey(column.Name) == false)
                                dictFixedColumnsAtPosition.Add(column.Name, column.DisplayIndex);
                        }
                    }

                    //update columns from config file
                    foreach (ColumnElement column in m_dataGridViewSection.Columns)
                    {
                        // A saved DisplayIndex of -1 means no stored position, so the column keeps
                        // its current one; entries naming no current column are ignored.
                        if (column.DisplayIndex != -1)
                        {
                            if (dictColumnsAtPosition.ContainsKey(column.Name))
                            {
                                dictColumnsAtPosition[column.Name] = column.DisplayIndex;
                            }
                            else if (dictFixedColumnsAtPosition.ContainsKey(column.Name))
                            {
                                dictFixedColumnsAtPosition[column.Name] = column.DisplayIndex; //probablement une colonne fixe
                            }

                        }
                    }

                    // Saved values only set the relative order, and the final indexes are
                    // consecutive from zero with frozen columns first. Example: frozen A at 0,
                    // unfrozen B saved as 5 and C as 2 give A=0, C=1, B=2.
                    var iDisplayIndex = 0;
                    //reorder columns depending on files records :
                    foreach (var arColumn in dictFixedColumnsAtPosition.OrderBy(t => t.Value))
                    {
                        // A failed assignment is logged, and the counter still advances so the
                        // remaining columns keep their planned slots.
                        try
                        {
                            m_normeLinGridView.Columns[arColumn.Key].DisplayIndex = iDisplayIndex;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "", false);
                        }
                        iDisplayIndex++;
                    }
                    foreach (var arColumn in dictColumnsAtPosition.OrderBy(t => t.Value))
                    {
                        try
                        {
                            m_normeLinGridView.Columns[arColumn.Key].DisplayIndex = iDisplayIndex;
                        }
                        catch (Exception ex)
                        {
                            Log.WriteLog(ex, "", "", false);
                        }
                        iDisplayIndex++;
                    }

                    //width and visible update :
                    ColumnElement columnFound = null;
                    // Second pass, run after reordering, for width and visibility.
                    foreach (DataGridViewColumn column in m_normeLinGridView.Columns)
                    {
                        // VirtualColumnFilter columns get no saved width or visibility.
                        if(!(column is VirtualColumnFilter))
                        {
                            columnFound = m_dataGridViewSection.Columns[column.Name];
                            if (columnFound != null)
                            {
                                if(column is IFixedWidthColumn)
                                {
                                    // Fixed-width columns ignore the saved width and use their own
                                    // Width, scaled for the current DPI.
                                    column.Width = m_dpiManager.GetX(((IFixedWidthColumn)column).Width);
                                }
                                else
                                {
                                    column.Width = m_dpiManager.GetX(columnFound.Width);
                                }

                                // Columns whose context-menu entry is hidden keep their current
                                // visibility whatever the file says.
                                if(m_normeLinGridView.IsColumnContextMenuHidden(column.Name) == false)
                                {
                                    column.Visible = columnFound.Visible;
                                }
                            }
                        }
                    }


                    // Filters and sort are read from the same section once the columns are in
                    // place.
                    m_normeLinGridView.btnApplyFilter.ReadFiltersFromConfigFile(m_dataGridViewSection);
                    m_normeLinGridView.btnApplySort.ReadFromConfigFile(m_dataGridViewSection);

                    // A negative value means no search column was saved.
                    if (m_dataGridViewSection.ColumnRecherche >= 0)
                    {
                        m_normeLinGridView.SetColumnRecherche(m_dataGridViewSection.ColumnRecherche);
                    }
                }


                // The configuration is closed whether or not a section was found.
                SpConfiguration.Close(ref config);
            }
        }

        /// <summary>
        /// Writes the grid's current state back, but only once GetConfig has cached a section; the
        /// section is fetched again from a freshly opened configuration before being updated.
        /// </summary>
        public void SetConfig()
        {
            if (m_dataGridViewSection != null)
            {
                var config = SpConfiguration.UserConfigFile;
                m_dataGridViewSection = GetNormeLinGridViewSection(config, m_sContainerName, m_normeLinGridView.Name);

                foreach (DataGridViewColumn column in m_normeLinGridView.Columns)
                {
                    if(!(column is VirtualColumnFilter))
                    {
                        ColumnElement columnConfigFound = m_dataGridViewSection.Columns[column.Name];
                        if (columnConfigFound != null)
                        {
                            // An entry with an empty name counts as missing, so a new entry is
                            // added for the column below.
                            if (columnConfigFound.Name != "")
                            {
                                if (column is IFixedWidthColumn)
                                {
                                    // 0 is stored because on load a fixed-width column takes its
                                    // own width, not the saved one.
                                    columnConfigFound.Width = 0; //default width for fixed width column
                                }
                                else
                                {
                                    // SetX turns the on-screen width back into the unscaled value,
                                    // so GetX can rescale it on the next load.
                                    columnConfigFound.Width = m_dpiManager.SetX(column.Width);
                                }


                                columnConfigFound.Visible = column.Visible;
                                columnConfigFound.DisplayIndex = column.DisplayIndex;

                                // Skips the add below, since the existing entry was updated in
                                // place.
                                continue;
                            }
                        }
                        // Reached for columns that have no usable entry; the new entry records the
                        // current width, visibility and position.
                        columnConfigFound = new ColumnElement(column.Name, m_dpiManager.SetX(column.Width), column.Visible, false, column.DisplayIndex);
                        m_dataGridViewSection.Columns.Add(columnConfigFound);
                    }
                }

                // Search column, sort string, filters, toolbar flag, sort button state and
                // alphanumeric setting are stored alongside the columns.
                m_dataGridViewSection.ColumnRecherche = m_normeLinGridView.IndexColumnRecherche;
                m_dataGridViewSection.SortString = m_normeLinGridView.SortString;
                m_normeLinGridView.btnApplyFilter.WriteFiltersInConfigFile(m_dataGridViewSection);
                m_dataGridViewSection.ShowBar = m_normeLinGridView.ShowToolBar;
                m_normeLinGridView.btnApplySort.WriteInConfigFile(m_dataGridViewSection);
                m_dataGridViewSection.StringAlphaNumeric = m_normeLinGridView.StringAlphaNumeric;

                SpConfiguration.Save();
            }
        }

        /// <summary>
        /// Restores one column's saved width and visibility from the cached section. Unlike
        /// GetConfig, it sets visibility without checking the context-menu flag. An unknown name or
        /// a missing entry leaves the column unchanged.
        /// </summary>
        public void SetColumnConfig(string sName)
        {
            ColumnElement columnConfigFound = null;
            DataGridViewColumn dataGridViewColumnFound = null;
            if(m_normeLinGridView == null)
                return;
            if (m_dataGridViewSection == null)
                return;

            if (m_normeLinGridView.Columns.Contains(sName))
            {
                dataGridViewColumnFound = m_normeLinGridView.Columns[sName];
                columnConfigFound = m_dataGridViewSection.Columns[sName];

                if (columnConfigFound != null)
                {
                    if (dataGridViewColumnFound is IFixedWidthColumn)
                    {
                        // As in GetConfig, a fixed-width column keeps its own width rather than
                        // the stored one.
                        dataGridViewColumnFound.Width = m_dpiManager.GetX(((IFixedWidthColumn)dataGridViewColumnFound).Width); //default width for fixed width column
                    }
                    else
                    {
                        dataGridViewColumnFound.Width = m_dpiManager.GetX(columnConfigFound.Width);
                    }

                    dataGridViewColumnFound.Visible = columnConfigFound.Visible;
                }
            }
            
        }

        /// <summary>
        /// When OverridedParent is set, the settings are stored under that control's container
        /// instead of the grid's own.
        /// </summary>
        private string GetContainerName()
        {
            if(m_normeLinGridView.OverridedParent != null)
            {
                return ConfigHelper.InternalGetContainerName(m_normeLinGridView.OverridedParent, string.Empty);
            }
            return ConfigHelper.InternalGetContainerName(m_normeLinGridView, string.Empty);
        }
        
        /// <summary>
        /// Returns the section for the control inside the container's group, creating the group and
        /// the section if either is absent. The result is also stored in m_dataGridViewSection. It
        /// returns null when config is null or any step throws, including a cast failure when the
        /// stored section is of another type.
        /// </summary>
        private NormeLinGridViewSection GetNormeLinGridViewSection(System.Configuration.Configuration config, string containerName, string controlName)
        {
            NormeLinGridViewSection retour = default(NormeLinGridViewSection);
            if(config != null)
            {
                try
                {
                    ConfigurationSectionGroup containerSection = config.GetSectionGroup(containerName);
                    //charge le sous group de section correspondant a la section frm designation
                    if (containerSection == null)
                    {
                        containerSection = new ConfigurationSectionGroup();
                        config.SectionGroups.Add(containerName, containerSection);
                    }

                    //essai de charger la section correspondant au controle
                    m_dataGridViewSection = (NormeLinGridViewSection)containerSection.Sections.Get(controlName);

                    //si on ne peux pas charger la section alors la créer avec la nouvelle DataGridViewSection
                    if (m_dataGridViewSection == null)
                    {
                        m_dataGridViewSection = new NormeLinGridViewSection();
                        // Lets this section be defined in a per-user configuration file rather
                        // than only at machine or application level.
                        m_dataGridViewSection.SectionInformation.AllowExeDefinition = ConfigurationAllowExeDefinition.MachineToLocalUser;

                        containerSection.Sections.Add(controlName, m_dataGridViewSection);
                        // ForceSave makes the new section get written even while it holds only
                        // default values.
                        m_dataGridViewSection.SectionInformation.ForceSave = true;//write any default settings to config file
                    }
                    retour = m_dataGridViewSection;
                }
                catch
                {
                    retour = null;
                }
            }
            return retour;
        }
    }
}
