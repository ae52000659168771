/*
 * Implements the add and remove accessors of the control's viewport events with a compare-and-swap
 * retry loop, so handlers can be subscribed or unsubscribed from several threads at once without
 * taking a lock. Each accessor snapshots the backing delegate, builds a new delegate from it
 * (delegates are immutable, so the snapshot is never modified), and publishes the result only if
 * the field still holds the snapshot. If another thread got there first, the loop retries against
 * the newer value, so no concurrent subscription is lost.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        // The fields behind the events below, whose add and remove accessors swap them lock-free.
        private ViewportEventHandler viewportOptionsChanged;
        /// <summary>
        /// Each field starts out null, which stands for no subscribers, and holds a multicast
        /// delegate once handlers are added.
        /// </summary>
        private ViewportMouseEventHandler viewportMouseDown, viewportMouseUp, viewportMouseMove, viewportMouseWheel, viewportMouseClick, viewportMouseDoubleClick;
        private ViewportKeyEventHandler viewportKeyDown, viewportKeyUp;
        private ViewportKeyPressEventHandler viewportKeyPress;

        /// <summary>
        /// Both accessors run the same read, build and publish loop on viewportOptionsChanged,
        /// which is the template the mouse events below copy with their own fields.
        /// </summary>
        public event ViewportEventHandler ViewportOptionsChanged
        {
            add
            {
                // Reading the field once outside the loop gives the first guess; later iterations
                // reuse the value CompareExchange hands back instead of rereading the field.
                ViewportEventHandler current = viewportOptionsChanged;
                ViewportEventHandler previous;
                do
                {
                    previous = current;
                    // Combine returns value itself when previous is null and previous when value
                    // is null, so adding a null handler leaves the list unchanged. Adding the same
                    // handler twice lists it twice, and it is then invoked twice.
                    ViewportEventHandler combined = (ViewportEventHandler)Delegate.Combine(previous, value);
                    // The write happens only if the field still references previous, and the call
                    // returns whatever the field held. For example, thread A reads H1 while thread
                    // B publishes H1+H2; A's exchange then fails and returns H1+H2, so A loops and
                    // combines its handler onto H1+H2.
                    current = Interlocked.CompareExchange(ref viewportOptionsChanged, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ViewportEventHandler current = viewportOptionsChanged;
                ViewportEventHandler previous;
                do
                {
                    previous = current;
                    // Remove takes out the last occurrence of value's invocation list. If value is
                    // absent or null, it returns previous unchanged, so the exchange succeeds at
                    // once and nothing changes. Removing the only handler yields null.
                    ViewportEventHandler reduced = (ViewportEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref viewportOptionsChanged, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same lock-free pattern, applied to viewportMouseDown; only the field and delegate type
        /// differ from ViewportOptionsChanged.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseDown
        {
            add
            {
                ViewportMouseEventHandler current = viewportMouseDown;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseDown, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ViewportMouseEventHandler current = viewportMouseDown;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    // A handler added twice needs two removals before it stops being invoked,
                    // since each Remove drops one occurrence.
                    ViewportMouseEventHandler reduced = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseDown, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern for viewportMouseUp, kept separate so each mouse event has its own
        /// subscriber list.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseUp
        {
            add
            {
                ViewportMouseEventHandler current = viewportMouseUp;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseUp, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ViewportMouseEventHandler current = viewportMouseUp;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler reduced = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseUp, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern for viewportMouseMove; a retry only recomputes the combined delegate, so
        /// contention costs extra allocations but never blocks.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseMove
        {
            add
            {
                ViewportMouseEventHandler current = viewportMouseMove;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseMove, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ViewportMouseEventHandler current = viewportMouseMove;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler reduced = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseMove, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern for viewportMouseWheel.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseWheel
        {
            add
            {
                ViewportMouseEventHandler current = viewportMouseWheel;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseWheel, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ViewportMouseEventHandler current = viewportMouseWheel;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler reduced = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseWheel, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern for viewportMouseClick, the last accessor pair in this file.
        /// </summary>
        public event ViewportMouseEventHandler ViewportMouseClick
        {
            add
            {
                ViewportMouseEventHandler current = viewportMouseClick;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref viewportMouseClick, combined, previous);
                }
                while ((object)current != (object)previous);
            }
            remove
            {
                ViewportMouseEventHandler current = viewportMouseClick;
                ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    ViewportMouseEventHandler reduced = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    // Once this exchange succeeds, any later reader of viewportMouseClick sees the
                    // reduced list, while a snapshot taken earlier still includes the removed
                    // handler.
                    current = Interlocked.CompareExchange(ref viewportMouseClick, reduced, previous);
                }
                while ((object)current != (object)previous);
            }
        }
    }
}
