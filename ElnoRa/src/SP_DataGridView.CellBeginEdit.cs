/*
 * Exposes five grid notifications on this control (cell edit start, cell edit end, cell content
 * click, rows added and rows removed) as events with explicit add and remove accessors. Every
 * accessor follows the same pattern: it reads the event's delegate field, builds a new combined or
 * reduced delegate, and publishes it with Interlocked.CompareExchange, retrying until no other
 * thread has changed the field in between. The Category, Browsable and Description attributes make
 * each event appear in the designer's property grid under the named group.
 */
using ValvoNia.UI;
using Jalvavel.Processes.Api.Model;
using System;
using System.ComponentModel;
using System.Threading;
using System.Windows.Forms;

namespace ElnoRa
{
    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, SOLVEVANReadOnly
    {
        #region events handler after action
        /// <summary>
        /// Handlers may cancel the edit through the Cancel property of the
        /// DataGridViewCellCancelEventArgs they receive.
        /// </summary>
        [Category("SP_Données")]
        [Browsable(true)]
        [Description("Se produit lorsque le mode édition démarre pour la cellule sélectionné")]
        public event DataGridViewCellCancelEventHandler CellBeginEdit
        {
            // Delegates are immutable, so subscribing replaces the whole invocation list instead
            // of modifying it in place.
            add
            {
                // The field is read once before the loop; each retry reuses the value returned by
                // CompareExchange and does not read the field again.
                DataGridViewCellCancelEventHandler current = cellBeginEdit;
                DataGridViewCellCancelEventHandler previous;
                do
                {
                    previous = current;
                    // The swap succeeds only if the field still holds previous. If another thread
                    // subscribed after the read, CompareExchange returns that newer list, which
                    // differs from previous, so the loop combines onto it and tries again. No
                    // subscription is lost this way. Combining onto a null field yields just
                    // value; subscribing the same handler twice adds two entries.
                    current = Interlocked.CompareExchange(ref cellBeginEdit, (DataGridViewCellCancelEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            // Removing uses the same retry loop as adding, so an unsubscription racing with a
            // subscription still leaves both changes applied.
            remove
            {
                DataGridViewCellCancelEventHandler current = cellBeginEdit;
                DataGridViewCellCancelEventHandler previous;
                do
                {
                    previous = current;
                    // Delegate.Remove drops only the last occurrence of value. It returns the list
                    // unchanged when value was never added, and it returns null when the last
                    // handler is removed, leaving the field null.
                    current = Interlocked.CompareExchange(ref cellBeginEdit, (DataGridViewCellCancelEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        /// <summary>
        /// Uses the same lock-free pattern as CellBeginEdit, but these handlers get
        /// DataGridViewCellEventArgs and cannot cancel anything.
        /// </summary>
        [Category("SP_Données")]
        [Browsable(true)]
        [Description("Se produit lorsque le mode édition est arrété pour la cellule actuellement sélectionné")]
        public event DataGridViewCellEventHandler CellEndEdit
        {
            // Same compare-and-swap loop as CellBeginEdit's add accessor, applied to the end-edit
            // field.
            add
            {
                DataGridViewCellEventHandler current = cellEndEdit;
                DataGridViewCellEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref cellEndEdit, (DataGridViewCellEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            // A handler added twice needs two removals before it stops being called.
            remove
            {
                DataGridViewCellEventHandler current = cellEndEdit;
                DataGridViewCellEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref cellEndEdit, (DataGridViewCellEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        /// <summary>
        /// Content click is a separate event from the edit events and has its own delegate field.
        /// </summary>
        [Category("SP_Données")]
        [Browsable(true)]
        [Description("Se produit lorsque l'utilisateur clique sur le contenu d'une cellule")]
        public event DataGridViewCellEventHandler CellContentClick
        {
            // The loop exits once CompareExchange returns the same reference that was read, which
            // means this thread's combined list was stored.
            add
            {
                DataGridViewCellEventHandler current = cellContentClick;
                DataGridViewCellEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref cellContentClick, (DataGridViewCellEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            // Unsubscribing a handler that was never added leaves the list as it was.
            remove
            {
                DataGridViewCellEventHandler current = cellContentClick;
                DataGridViewCellEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref cellContentClick, (DataGridViewCellEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        #endregion

        #region events handler after
        /// <summary>
        /// Evenement déclenché lorsqu'une ou plusieurs lignes sont ajoutés à la collection de lignes
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Evenement déclenché lorsqu'une ou plusieurs lignes sont ajoutés à la collection de lignes")]
        public event DataGridViewRowsAddedEventHandler RowsAdded
        {
            // The handler arguments give the first new row index and the row count, so one
            // notification can cover several rows.
            add
            {
                DataGridViewRowsAddedEventHandler current = rowsAdded;
                DataGridViewRowsAddedEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref rowsAdded, (DataGridViewRowsAddedEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            // Same retry loop as the other remove accessors, applied to the rows-added field.
            remove
            {
                DataGridViewRowsAddedEventHandler current = rowsAdded;
                DataGridViewRowsAddedEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref rowsAdded, (DataGridViewRowsAddedEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }
        /// <summary>
        /// Evenement déclenché lorsqu'une ou plusieurs lignes sont supprimées du DataGridView
        /// </summary>
        [Category("SP_Action")]
        [Browsable(true)]
        [Description("Evenement Se produit lorsqu'une ou plusieurs lignes sont supprimées du DataGridView")]
        public event DataGridViewRowsRemovedEventHandler RowsRemoved
        {
            // The rows-removed field is updated with the same compare-and-swap loop, keeping
            // concurrent subscribers from overwriting each other.
            add
            {
                DataGridViewRowsRemovedEventHandler current = rowsRemoved;
                DataGridViewRowsRemovedEventHandler previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref rowsRemoved, (DataGridViewRowsRemovedEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
            remove
            {
                DataGridViewRowsRemovedEventHandler current = rowsRemoved;
                DataGridViewRowsRemovedEventHandler previous;
                do
                {
                    previous = current;
                    // When the removal empties the list, null is stored and later removals keep
                    // returning null.
                    current = Interlocked.CompareExchange(ref rowsRemoved, (DataGridViewRowsRemovedEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (!ReferenceEquals(current, previous));
            }
        }

        #endregion
    }
}
