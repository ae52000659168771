using System;
using ElnoRa.Data.Alridex.LayoutGamme.ItemList;

namespace ElnoRa.Data.Alridex.LayoutGamme
{
    /// <summary>
    /// Event argument for drag & drop tooling
    /// </summary>
    public class DragDropToolingEventArgs : EventArgs
    {
        /// <summary>
        /// All three values are set once in the constructor and only read after that.
        /// </summary>
        private Workstation workstation;
        private ToolingCollection toolingCollection;
        private ToolingItem toolingItem;

        /// <summary>
        /// Collection de tooling
        /// </summary>
        public ToolingCollection ToolingCollection
        {
            get
            {
                return this.toolingCollection;
            }
        }

        /// <summary>
        /// Tooling item
        /// </summary>
        public ToolingItem ToolingItem
        {
            get
            {
                return this.toolingItem;
            }
        }

        /// <summary>
        /// Workstation
        /// </summary>
        public Workstation Workstation
        {
            get
            {
                return this.workstation;
            }
        }

        /// <summary>
        /// Constructeur
        /// </summary>
        /// <param name="workstation">Indicates the current workstation</param>
        /// <param name="toolingCollection">Indicates a ToolingCollection instance</param>
        /// <param name="toolingItem">Indicates the tooling item</param>
        public DragDropToolingEventArgs(Workstation workstation, ToolingCollection toolingCollection, ToolingItem toolingItem)
        {
            // Values are stored as given, with no null checks.
            this.workstation = workstation;
            this.toolingCollection = toolingCollection;
            this.toolingItem = toolingItem;
        }

    }
}
