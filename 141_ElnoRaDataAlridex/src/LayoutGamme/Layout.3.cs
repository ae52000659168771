using ElnoRa.Data.Alridex.Production;
using ZalneBex;
using ZalneBex.Enums;
using Jalvavel.Processes.Plm;
using System;
using System.Drawing.Printing;
using System.Threading;
using System.Windows.Forms;

namespace ElnoRa.Data.Alridex.LayoutGamme;

public partial class Layout : Panel
{
    /// <summary>
    /// Each event here keeps its handlers in a private delegate field (bnb through bng) and changes
    /// that field with a compare-and-swap loop, so subscribing or unsubscribing from several
    /// threads at once never loses a handler.
    /// </summary>
    public event EventHandler InnerControlDragStart
    {
        add
        {
            // Read the field once. The loop below retries against this snapshot instead of
            // locking.
            EventHandler current = bnb;
            EventHandler previous;
            do
            {
                previous = current;
                // CompareExchange writes the combined delegate only if the field still holds the
                // snapshot. It returns what the field held, so a mismatch means another thread
                // changed it first and the loop tries again with that newer value.
                current = Interlocked.CompareExchange(ref bnb, (EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        // Delegates are immutable, so Remove builds a new delegate rather than editing the old
        // one. Removing a handler that was never added leaves the list unchanged. Removing the
        // last handler leaves the field null.
        remove
        {
            EventHandler current = bnb;
            EventHandler previous;
            do
            {
                previous = current;
                // Same retry rule as in add: the write only takes effect if no other thread
                // replaced the field since it was read.
                current = Interlocked.CompareExchange(ref bnb, (EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field bnc.
    /// </summary>
    public event QueryContinueDragEventHandler InnerControlQueryContinueDrag
    {
        add
        {
            QueryContinueDragEventHandler current = bnc;
            QueryContinueDragEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bnc, (QueryContinueDragEventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            QueryContinueDragEventHandler current = bnc;
            QueryContinueDragEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bnc, (QueryContinueDragEventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field bnd.
    /// </summary>
    public event EventHandler CurrentWorkstationChanged
    {
        add
        {
            EventHandler current = bnd;
            EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bnd, (EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler current = bnd;
            EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bnd, (EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field bne.
    /// </summary>
    public event EventHandler OpenLayout
    {
        add
        {
            EventHandler current = bne;
            EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bne, (EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler current = bne;
            EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bne, (EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field bnf.
    /// </summary>
    public event GripResizingChangedEventHandler GripResizingChanged
    {
        add
        {
            GripResizingChangedEventHandler current = bnf;
            GripResizingChangedEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bnf, (GripResizingChangedEventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            GripResizingChangedEventHandler current = bnf;
            GripResizingChangedEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bnf, (GripResizingChangedEventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field bng. The cast after Combine or Remove is needed
    /// because both return the base Delegate type.
    /// </summary>
    public event ResizingChangingEventHandler ResizingChanging
    {
        add
        {
            ResizingChangingEventHandler current = bng;
            ResizingChangingEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bng, (ResizingChangingEventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            ResizingChangingEventHandler current = bng;
            ResizingChangingEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref bng, (ResizingChangingEventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }
}
