using DevComponents.DotNetBar;

namespace ElnoRa
{
    public partial class SpTreeView
    {
        /// <summary>
        /// Another version's name of the tree's context menu (112's users-management screen sets it): the Menu property.
        /// </summary>
        public ContextMenuBar ContextMenuBar
        {
            get => Menu;
            set => Menu = value;
        }

        /// <summary>
        /// Another version's designer flag (053's bar-order form sets it on its trees); the tree holds it, nothing reads it.
        /// </summary>
        public bool FormattingEnabled { get; set; }
    }
}
