using DevComponents.DotNetBar.Controls;
using System;
using System.ComponentModel;
using System.Data;
using System.Drawing;
using System.Windows;
using System.Windows.Forms;
using System.Windows.Threading;
using ValvoNia.UI;
using static DevComponents.DotNetBar.TabItem;
using DataTable = System.Data.DataTable;
using Size = System.Windows.Size;

namespace ElnoRa
{
    /// <exclude/>
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, Jalvavel.Processes.Api.Model.SOLVEVANReadOnly
    {
        /// <summary>
        /// Occurs when the <see cref="P:System.Windows.Forms.DataGridView.CurrentRow"/> property changes.
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque la propriété CurrentRow est modifiée.")]
        public event EventHandler CurrentRowChanged
        {
            // Handlers are kept in currentRowChanged rather than on an inner grid, so they fire only where this
            // control invokes currentRowChanged. Adding the same handler twice makes it run twice per change.
            add { currentRowChanged += value; }
            // Removing drops the most recently added matching handler. Removing a handler that was
            // never added leaves currentRowChanged unchanged and throws nothing.
            remove { currentRowChanged -= value; }
        }

        /// <summary>
        /// Occurs when the <see cref="P:System.Windows.Forms.DataGridView.CurrentCell"/> property changes.
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque la propriété CurrentCell est modifiée.")]
        public event EventHandler CurrentCellChanged
        {
            // Uses the same add and remove rules as CurrentRowChanged, stored in currentCellChanged.
            add { currentCellChanged += value; }
            remove { currentCellChanged -= value; }
        }

        /// <summary>
        /// Occurs when a cell needs to be painted.
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque la cellule doit être dessinée")]
        public event DataGridViewCellPaintingEventHandler CellPainting
        {
            // Painting handlers stored in cellPainting can run for every visible cell on each repaint, so
            // slow work here slows drawing.
            add { cellPainting += value; }
            remove { cellPainting -= value; }
        }

        /// <summary>
        /// Occurs when an editing control is showing for a cell that belongs to the <see cref="T:System.Windows.Forms.DataGridView"/>.
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsqu'un contrôle permettant de modifier une cellule s'affiche")]
        public event DataGridViewEditingControlShowingEventHandler EditingControlShowing
        {
            // Handlers stored in editingControlShowing follow the same duplicate and removal rules as the events
            // above.
            add { editingControlShowing += value; }
            remove { editingControlShowing -= value; }
        }

        /// <summary>
        /// When overridden in a derived class, occurs when the selected cells or rows change.
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Se produit lorsque la sélection actuelle change")]
        public event DataGridViewSelectionChangedEventHandler SelectionChanged
        {
            // Uses the same rules, stored in selectionChanged.
            add { selectionChanged += value; }
            remove { selectionChanged -= value; }
        }
    }
}
