/*
 * Declares six events of the Layout panel whose add and remove accessors update their backing
 * delegate fields without a lock. Each accessor reads the field and builds a new delegate from
 * that snapshot with Delegate.Combine or Delegate.Remove. It then publishes the new delegate with
 * Interlocked.CompareExchange only if the field still holds the snapshot, and retries otherwise.
 * Since delegates are immutable, code that has already read a field keeps a stable invocation list
 * while subscriptions change. All six events use the same steps, so a change to one accessor
 * should be mirrored in the others.
 */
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
    /// Each event here keeps its handlers in a private delegate field (innerControlDragStart through resizingChanging) and changes
    /// that field with a compare-and-swap loop, so subscribing or unsubscribing from several
    /// threads at once never loses a handler.
    /// </summary>
    public event EventHandler InnerControlDragStart
    {
        add
        {
            // Snapshot of the current handler list; it is null when nothing is subscribed, and
            // Delegate.Combine then simply returns value.
            EventHandler current = innerControlDragStart;
            EventHandler previous;
            do
            {
                previous = current;
                // CompareExchange writes the new list only if the field still equals previous, and
                // it always returns what the field held. For example, the field holds A and this
                // thread builds A+B, but another thread stores A+C in the meantime; the call
                // returns A+C, nothing is written, and the next pass builds A+C+B.
                current = Interlocked.CompareExchange(ref innerControlDragStart, (EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        // Removing mirrors adding. If value was never subscribed, Delegate.Remove returns previous
        // unchanged, so the exchange writes back the same list and the loop ends.
        remove
        {
            EventHandler current = innerControlDragStart;
            EventHandler previous;
            do
            {
                previous = current;
                // Delegate.Remove takes out only the last occurrence of value, so a handler added
                // twice stays subscribed once; removing the only handler leaves the field null.
                current = Interlocked.CompareExchange(ref innerControlDragStart, (EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field innerControlQueryContinueDrag.
    /// </summary>
    public event QueryContinueDragEventHandler InnerControlQueryContinueDrag
    {
        add
        {
            QueryContinueDragEventHandler current = innerControlQueryContinueDrag;
            QueryContinueDragEventHandler previous;
            do
            {
                previous = current;
                // Combine appends value at the end of the invocation list, so handlers run in
                // subscription order, and subscribing the same handler twice makes it run twice.
                current = Interlocked.CompareExchange(ref innerControlQueryContinueDrag, (QueryContinueDragEventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            QueryContinueDragEventHandler current = innerControlQueryContinueDrag;
            QueryContinueDragEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref innerControlQueryContinueDrag, (QueryContinueDragEventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field currentWorkstationChanged.
    /// </summary>
    public event EventHandler CurrentWorkstationChanged
    {
        add
        {
            EventHandler current = currentWorkstationChanged;
            EventHandler previous;
            do
            {
                previous = current;
                // A null value leaves the list unchanged, so the exchange succeeds on the first
                // pass with the same delegate.
                current = Interlocked.CompareExchange(ref currentWorkstationChanged, (EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler current = currentWorkstationChanged;
            EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref currentWorkstationChanged, (EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field workstationDoubleClic.
    /// </summary>
    public event EventHandler OpenLayout
    {
        add
        {
            EventHandler current = workstationDoubleClic;
            EventHandler previous;
            do
            {
                previous = current;
                // OpenLayout subscribers are stored in workstationDoubleClic, not in a field named
                // after the event, so that field is the one to invoke to reach them.
                current = Interlocked.CompareExchange(ref workstationDoubleClic, (EventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            EventHandler current = workstationDoubleClic;
            EventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref workstationDoubleClic, (EventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field gripResizingChanged.
    /// </summary>
    public event GripResizingChangedEventHandler GripResizingChanged
    {
        add
        {
            GripResizingChangedEventHandler current = gripResizingChanged;
            GripResizingChangedEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref gripResizingChanged, (GripResizingChangedEventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            GripResizingChangedEventHandler current = gripResizingChanged;
            GripResizingChangedEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref gripResizingChanged, (GripResizingChangedEventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }

    /// <summary>
    /// Same lock-free pattern, over the field resizingChanging. The cast after Combine or Remove is needed
    /// because both return the base Delegate type.
    /// </summary>
    public event ResizingChangingEventHandler ResizingChanging
    {
        add
        {
            // Reading the field once before the loop gives the first pass its snapshot; each later
            // pass starts from the value that the failed exchange returned, without reading the
            // field again.
            ResizingChangingEventHandler current = resizingChanging;
            ResizingChangingEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref resizingChanging, (ResizingChangingEventHandler)Delegate.Combine(previous, value), previous);
            }
            while (current != previous);
        }
        remove
        {
            ResizingChangingEventHandler current = resizingChanging;
            ResizingChangingEventHandler previous;
            do
            {
                previous = current;
                current = Interlocked.CompareExchange(ref resizingChanging, (ResizingChangingEventHandler)Delegate.Remove(previous, value), previous);
            }
            while (current != previous);
        }
    }
}
