/*
 * Declares six viewport mouse events on GraphicControl. Each has explicit add and remove accessors
 * that update that event's own delegate field without taking a lock. Every accessor reads the
 * field and builds a combined or reduced delegate from that value. It then publishes the result
 * with Interlocked.CompareExchange, and only if the field still holds the value it read; otherwise
 * it retries from the value another thread stored in the meantime. Because delegates are
 * immutable, the field only ever holds a complete invocation list, either the old one or the new
 * one.
 */
using System;
using System.Threading;
using System.Windows.Forms;
using cEvent = ValvoNia.UI.Cad.Events;
using ElnoRa;

namespace ValvoNia.UI.Cad.Controls{
    public partial class GraphicControl : Control , cEvent.IGraphicEvents , ICustomTradItem
    {

        #region Event
        /// <summary>
        /// Event on Down on viewport.
        /// </summary>
        public event cEvent.ViewportMouseEventHandler ViewportMouseDown
        {
            // If yw is null and handler h is added, Delegate.Combine(null, h) returns h itself.
            // CompareExchange stores h and returns null, which equals previous, so the loop ends
            // after one pass.
            add
            {
                cEvent.ViewportMouseEventHandler current = yw;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (cEvent.ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    // CompareExchange writes combined only if yw still equals previous, and it
                    // returns whatever yw held at that moment. If another thread changed yw after
                    // the read, that value becomes the new starting point and the combine is
                    // redone, so the other thread's change is not overwritten.
                    current = Interlocked.CompareExchange(ref yw, combined, previous);
                } while (current != previous);
            }
            // Delegate.Remove drops the last occurrence of value's invocation list. If value was
            // never subscribed, it returns previous unchanged, so the exchange succeeds and the
            // subscription list stays as it was.
            remove
            {
                cEvent.ViewportMouseEventHandler current = yw;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (cEvent.ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref yw, reduced, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Event on Up on viewport.
        /// </summary>
        public event cEvent.ViewportMouseEventHandler ViewportMouseUp
        {
            // Same retry scheme as ViewportMouseDown, applied to yx. A handler added twice is
            // stored twice in the combined list and removing it once leaves one copy.
            add
            {
                cEvent.ViewportMouseEventHandler current = yx;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (cEvent.ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref yx, combined, previous);
                } while (current != previous);
            }
            remove
            {
                cEvent.ViewportMouseEventHandler current = yx;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    // If yx holds only h and h is removed, Delegate.Remove returns null, so the
                    // field ends up null rather than holding an empty list.
                    var reduced = (cEvent.ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref yx, reduced, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Event on move on viewport.
        /// </summary>
        public event cEvent.ViewportMouseEventHandler ViewportMouseMove
        {
            // Adding a null handler is harmless here: Delegate.Combine(previous, null) returns
            // previous, so the exchange stores the same value and the loop exits.
            add
            {
                cEvent.ViewportMouseEventHandler current = yy;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (cEvent.ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref yy, combined, previous);
                } while (current != previous);
            }
            remove
            {
                cEvent.ViewportMouseEventHandler current = yy;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (cEvent.ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref yy, reduced, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Event on wheel mouse on viewport.
        /// </summary>
        public event cEvent.ViewportMouseEventHandler ViewportMouseWheel
        {
            // ViewportMouseWheel works only on yz, so subscribing to or removing from this event
            // never touches the lists of the other five events.
            add
            {
                cEvent.ViewportMouseEventHandler current = yz;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (cEvent.ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref yz, combined, previous);
                } while (current != previous);
            }
            remove
            {
                cEvent.ViewportMouseEventHandler current = yz;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (cEvent.ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref yz, reduced, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Event on click on viewport.
        /// </summary>
        public event cEvent.ViewportMouseEventHandler ViewportMouseClick
        {
            // Under contention, a thread may go round this loop several times. Each pass rebuilds
            // the combined delegate from the latest value stored in za, so no pass works on a
            // stale list.
            add
            {
                cEvent.ViewportMouseEventHandler current = za;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (cEvent.ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref za, combined, previous);
                } while (current != previous);
            }
            remove
            {
                cEvent.ViewportMouseEventHandler current = za;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (cEvent.ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref za, reduced, previous);
                } while (current != previous);
            }
        }

        /// <summary>
        /// Event on Double click on viewport.
        /// </summary>
        public event cEvent.ViewportMouseEventHandler ViewportMouseDoubleClick
        {
            // ViewportMouseDoubleClick repeats the same compare-and-swap pattern on zb. Its remove
            // accessor below mirrors the add.
            add
            {
                cEvent.ViewportMouseEventHandler current = zb;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var combined = (cEvent.ViewportMouseEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref zb, combined, previous);
                } while (current != previous);
            }
            remove
            {
                cEvent.ViewportMouseEventHandler current = zb;
                cEvent.ViewportMouseEventHandler previous;
                do
                {
                    previous = current;
                    var reduced = (cEvent.ViewportMouseEventHandler)Delegate.Remove(previous, value);
                    // Delegate.Remove works on the snapshot held in previous. The reduced list is
                    // published only if zb was not replaced meanwhile; otherwise the removal is
                    // retried against the newer list.
                    current = Interlocked.CompareExchange(ref zb, reduced, previous);
                } while (current != previous);
            }
        }
        #endregion Event
    }
}
