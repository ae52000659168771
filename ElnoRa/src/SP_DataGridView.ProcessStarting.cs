/*
 * Declares six public events of SP_DataGridView with hand-written add and remove accessors, each
 * of which updates its backing delegate field without a lock. Every accessor reads the field,
 * builds a new delegate from that snapshot with Delegate.Combine or Delegate.Remove, and publishes
 * it with Interlocked.CompareExchange only if the field still holds the snapshot. When another
 * thread changed the field in between, the loop retries from the newer value, so concurrent
 * subscriptions are not lost. The six events share this pattern and differ only in backing field
 * and delegate type.
 */
namespace ElnoRa
{
    using ValvoNia.UI;
    using Jalvavel.Processes.Api.Model;
    using System;
    using System.ComponentModel;
    using System.Threading;

    public partial class SP_DataGridView : SpUserControl, INotifyPropertyChanged, ISupportInitialize, IDisposable, SOLVEVANReadOnly
    {
        /// <summary>
        /// Category, Browsable and Description control how the event is grouped and described in
        /// the designer's property grid; they have no effect at runtime.
        /// </summary>
        [Category("SP_Action"), Browsable(true), Description("Se produit en début de traitement sur la datagridview")]
        public event EventHandler ProcessStarting
        {
            // Combine appends value to the end of the invocation list, so a handler subscribed
            // twice runs twice and needs two removals; a null value leaves the list unchanged.
            add
            {
                // This first read is only a snapshot; the exchange below checks that it is still
                // current before writing.
                EventHandler current = processStarting, previous;
                do
                {
                    previous = current;
                    // CompareExchange stores the new delegate only if the field still equals
                    // previous, and it returns whatever the field held. Example: the snapshot is
                    // H1 and this thread builds H1+H2, but another thread stores H1+H3 first; the
                    // call returns H1+H3, which differs from previous, so the loop runs again and
                    // stores H1+H3+H2.
                    current = Interlocked.CompareExchange(ref processStarting, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            // Remove drops the last occurrence of value from the list. Removing the only handler
            // leaves the field null, and removing a handler that was never added yields the same
            // delegate, so the exchange succeeds on the first pass.
            remove
            {
                EventHandler current = processStarting, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref processStarting, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free accessors as ProcessStarting, applied to the processEnding field.
        /// </summary>
        [Category("SP_Action"), Browsable(true), Description("Se produit en fin de traitement sur la datagridview")]
        public event EventHandler ProcessEnding
        {
            add
            {
                EventHandler current = processEnding, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref processEnding, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = processEnding, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref processEnding, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same pattern again, over the processEnded field.
        /// </summary>
        [Category("SP_Action"), Browsable(true), Description("Se produit lorsqu'un traitement est fini sur la datagridview")]
        public event EventHandler ProcessEnded
        {
            add
            {
                EventHandler current = processEnded, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref processEnded, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = processEnded, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref processEnded, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Uses the NewRowReadOnlyCellStateEventHandler delegate type, so the results of Combine
        /// and Remove are cast to that type to match the field.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Permet de définir la valeur ReadOnly d'une cellule d'un nouveau Row.")]
        public event NewRowReadOnlyCellStateEventHandler NewRowReadOnlyCellState
        {
            add
            {
                NewRowReadOnlyCellStateEventHandler current = newRowReadOnlyCellState, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref newRowReadOnlyCellState, (NewRowReadOnlyCellStateEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                NewRowReadOnlyCellStateEventHandler current = newRowReadOnlyCellState, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref newRowReadOnlyCellState, (NewRowReadOnlyCellStateEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// The handler type is written fully qualified in the declaration, in the local variables
        /// and in both casts.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Se produit avant le lancement de la suppression des lignes sélectionnées. Possiblité d'annuler la suppression.")]
        public event System.ComponentModel.CancelEventHandler BeforeDelete
        {
            add
            {
                System.ComponentModel.CancelEventHandler current = beforeDelete, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref beforeDelete, (System.ComponentModel.CancelEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                System.ComponentModel.CancelEventHandler current = beforeDelete, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref beforeDelete, (System.ComponentModel.CancelEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        /// <summary>
        /// Same lock-free add and remove pattern, over the filterChanged field.
        /// </summary>
        [Category("SelbeRel"), Browsable(true), Description("Se produit lorsque le filtre de la bindingsource a changé.")]
        public event EventHandler FilterChanged
        {
            add
            {
                EventHandler current = filterChanged, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref filterChanged, (EventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                EventHandler current = filterChanged, previous;
                do
                {
                    previous = current;
                    // The loop ends only when the exchange returns the exact snapshot the new
                    // delegate was built from, meaning no other write came in between.
                    current = Interlocked.CompareExchange(ref filterChanged, (EventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }
    }
}
