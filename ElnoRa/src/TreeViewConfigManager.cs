/*
 * Ties a tree view's column events to its ConfigTreeView. Resizing or moving a column calls
 * SetConfig, and creating a data column reapplies the stored order and that column's stored width.
 * HandleEvents subscribes after the base handlers and UnhandleEvents removes the same three, so
 * the two lists must be kept matching.
 */
using System.Configuration;
using ElnoRa.ControlConfigManager;

namespace ElnoRa
{
    public class TreeViewConfigManager : ControlConfigManagerBase<SpTreeView>
    {
        protected override IConfigBase GetConfigObject()
        {
            return new ConfigTreeView();
        }

        protected override void HandleEvents()
        {
            base.HandleEvents();
            ManagedControl.ColumnResized += ColumnResizeEvent;
            ManagedControl.ColumnMoved += ColumnMovedEvent;
            ManagedControl.DataColumnCreated += DataColumnCreatedEvent;
        }

        private void ColumnResizeEvent(object sender, System.EventArgs e)
        {
            var config = (ConfigTreeView)Config;
            // Nothing is saved until both the config object and its section exist.
            if (config != null
                && config.ConfigurationSection != null)
            {
                config.SetConfig();
            }
        }

        private void ColumnMovedEvent(object sender, DevComponents.AdvTree.ColumnMovedEventArgs e)
        {
            var config = (ConfigTreeView)Config;
            if (config != null
                && config.ConfigurationSection != null)
            {
                config.SetConfig();
            }
        }

        private void DataColumnCreatedEvent(object sender, DevComponents.DotNetBar.Controls.DataColumnEventArgs e)
        {
            ConfigTreeView config = (ConfigTreeView)Config;

            if (config == null
                || config.ConfigurationSection == null)
            {
                return;
            }
            // This reorders every column, not only the new one, since stored indexes apply to the
            // whole set; then the new column's stored width, if any, replaces its default.
            config.UpdateColumnOrder();
            var col = config.ConfigurationSection.Columns[e.ColumnHeader.Name];
            if (col != null)
            {
                e.ColumnHeader.Width.AutoSize = col.AutoSize;
                e.ColumnHeader.Width.Absolute = col.Width;
            }
        }

        protected override void UnhandleEvents()
        {
            base.UnhandleEvents();
            ManagedControl.DataColumnCreated -= DataColumnCreatedEvent;
            ManagedControl.ColumnResized -= ColumnResizeEvent;
            ManagedControl.ColumnMoved -= ColumnMovedEvent;
        }
    }
}
