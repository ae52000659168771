namespace ElnoRa.Data.Alridex.FbkEmployee
{
    using System;
    using System.ComponentModel;
    using System.Runtime.InteropServices;
    using System.Windows.Forms;

    /// <summary>
    /// Colonne types d'employé
    /// </summary>
    [ToolboxItem(false)]
    [ComVisible(false)]
    public class FbkTypEmployeeEditorColumn : DataGridViewColumn
    {
        private bool canClear = true;

        private bool showDelete = true;
        private bool showNull = true;

        /// <summary>
        /// Initialise un nouvelle instance de FbkTypEmployeeEditorColumn
        /// </summary>
        public FbkTypEmployeeEditorColumn(bool showDelete = true, bool showNull = true)
            : base(new FbkTypEmployeeEditorCell())
        {
            // Automatic sorting relies on the cell values being comparable by the grid.
            this.SortMode = DataGridViewColumnSortMode.Automatic;
            // These options are fixed at construction; the matching properties have no setter.
            this.showDelete = showDelete;
            this.showNull = showNull;
        }

        /// <summary>
        /// Gets or sets a value indicating whether CanClear
        /// </summary>
        public bool CanClear { get => this.canClear; set => this.canClear = value; }

        /// <summary>
        /// Gets or sets CellTemplate
        /// </summary>
        public override DataGridViewCell CellTemplate
        {
            get
            {
                return base.CellTemplate;
            }

            set
            {
                if (value != null)
                {
                    // The check only passes for the FbkTypEmployeeEditorCell type itself or a type
                    // derived from it.
                    if (!typeof(FbkTypEmployeeEditorCell).IsAssignableFrom(value.GetType()))
                    {
                        throw new InvalidCastException();
                    }
                }

                base.CellTemplate = value;
            }
        }

        /// <summary>
        /// Gets a value indicating whether ShowDelete
        /// </summary>
        public bool ShowDelete => this.showDelete;

        /// <summary>
        /// Gets a value indicating whether ShowNull
        /// </summary>
        public bool ShowNull => this.showNull;
    }
}
