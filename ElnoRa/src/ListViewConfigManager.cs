/*
 * Saves and restores ListView column widths through the ControlConfigManager framework; the
 * manager supplies a ConfigListView as its config object. Columns are matched to section entries
 * by ColumnHeader.Name. OnGetConfig copies stored widths onto the control. OnSetConfig writes the
 * control's current widths into the section.
 */
using ElnoRa.ControlConfigManager;
using System.Windows.Forms;

namespace ElnoRa
{
    public class ListViewConfigManager : ControlConfigManagerBase<ListView>
    {
        public ListViewConfigManager()
        {
        }

        public ListViewConfigManager(System.ComponentModel.IContainer components)
            : base(components)
        {
        }

        /// <summary>
        /// Each call creates a fresh config object.
        /// </summary>
        protected override IConfigBase GetConfigObject()
        {
            return new ConfigListView();
        }
    }

    public class ConfigListView : ConfigBase<ListView, ListViewSection>
    {
        protected override void OnGetConfig(ListViewSection tvSection)
        {
            ListViewColumnElement column = null;
            foreach (ColumnHeader col in Control.Columns)
            {
                // A column with no entry keeps its current width.
                column = tvSection.Columns[col.Name];
                if (column != null)
                {
                    col.Width = column.Width;
                }
            }
        }

        protected override void OnSetConfig(ListViewSection tvSection)
        {
            foreach (ColumnHeader col in Control.Columns)
            {
                ListViewColumnElement column = tvSection.Columns[col.Name];
                if (column != null)
                {
                    column.Width = col.Width;
                }
                else
                {
                    // New columns are appended to the section. Entries for columns no longer on
                    // the control are left in place.
                    column = new ListViewColumnElement(col.Name, col.Width);
                    tvSection.Columns.Add(column);
                }
            }
        }
    }
}
