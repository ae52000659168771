/*
 * Keeps a tree view's column layout in step with a stored section, matching columns to entries by
 * header name. OnGetConfig pushes stored widths and auto-size flags into the control, first
 * reordering the columns when users may reorder them. OnSetConfig copies each column's current
 * width, auto-size flag and display index back, adding entries for new columns. UpdateColumnOrder
 * merges stored and current display indexes and renumbers them from 0.
 */
using System.Collections.Generic;
using System.Configuration;
using System.Linq;
using ElnoRa.ControlConfigManager;
using ValvoNia.Base;

namespace ElnoRa
{
    public class ConfigTreeView : ConfigBase<SpTreeView, TreeViewSection>
    {

        protected override void OnGetConfig(TreeViewSection section)
        {
            TreeViewColumnElement col = null;
            // Stored positions are applied only when the control lets users reorder columns.
            if (Control.AllowUserToReorderColumns)
            {
                UpdateColumnOrder();
            }
            foreach (DevComponents.AdvTree.ColumnHeader columnHeader in Control.Columns)
            {
                col = section.Columns[columnHeader.Name];

                // Columns with no stored entry keep their current width.
                if (col != null)
                {
                    columnHeader.Width.AutoSize = col.AutoSize;
                    columnHeader.Width.Absolute = col.Width;
                }
            }
        }

        public void UpdateColumnOrder()
        {
            // A repeated column name keeps only its first column's index.
            Dictionary<string, int> tableaux = new Dictionary<string, int>();

            foreach (DevComponents.AdvTree.ColumnHeader columnHeader in Control.Columns)
            {
                if (!tableaux.ContainsKey(columnHeader.Name))
                {
                    tableaux.Add(columnHeader.Name, columnHeader.DisplayIndex);
                }
            }


            foreach (TreeViewColumnElement column in ConfigurationSection.Columns)
            {
                // -1 means no stored position, so the current index stays; stored names with no
                // matching column are skipped.
                if (column.DisplayIndex != -1)
                {
                    if (tableaux.ContainsKey(column.Name))
                    {
                        tableaux[column.Name] = column.DisplayIndex;
                    }
                }
            }
            // Renumbering from 0 closes gaps: current A0, B1, C2 with stored C=0 and A=2 sort to
            // C, B, A and get 0, 1, 2.
            int i = 0;
            foreach (var item in tableaux.OrderBy(t => t.Value))
            {
                try
                {
                    Control.Columns[item.Key].DisplayIndex = i;
                }
                catch (System.Exception ex)
                {
                    // On failure i still advances, so later columns keep their slots.
                    Log.WriteLog(ex);
                }
                i++;
            }
        }

        protected override void OnSetConfig(TreeViewSection tvSection)
        {
            TreeViewColumnElement col = null;
            foreach (DevComponents.AdvTree.ColumnHeader columnHeader in Control.Columns)
            {
                col = tvSection.Columns[columnHeader.Name];

                // An existing entry keeps its stored Visible value; Visible is written only when
                // an entry is created.
                if (col != null)
                {
                    col.AutoSize = columnHeader.Width.AutoSize;
                    col.Width = columnHeader.Width.Absolute;
                    col.DisplayIndex = columnHeader.DisplayIndex;
                }
                else
                {
                    col = new TreeViewColumnElement(
                        columnHeader.Name, columnHeader.Width.Absolute, columnHeader.Visible, columnHeader.Width.AutoSize, columnHeader.DisplayIndex);
                    tvSection.Columns.Add(col);
                }
            }
        }
    }
}
