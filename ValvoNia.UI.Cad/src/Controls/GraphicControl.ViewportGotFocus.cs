/*
 * Declares six public viewport events on GraphicControl, each backed by a delegate field whose add
 * and remove accessors avoid locks. Each accessor reads the field and builds a new combined or
 * reduced delegate. It then publishes that delegate with Interlocked.CompareExchange only if the
 * field still holds the value it read, and otherwise retries with the newer value. Because
 * delegates are immutable, threads that subscribe or unsubscribe at the same time do not overwrite
 * each other's changes.
 */
using ElnoRa;
using ValvoNia.Cad;
using ValvoNia.UI.Cad.Events;
using System;
using System.Threading;
using System.Windows.Forms;
using eyeshotControl = devDept.Eyeshot.Control;

namespace ValvoNia.UI.Cad.Controls
{
    ///<summary>
    ///Component espositore 3D
    ///</summary>
    public partial class GraphicControl : Control, IGraphicEvents , ICustomTradItem
    {
        #region EVENTI

        // The backing fields of the events below and in the other pieces; they came undeclared.
        private ViewportEventHandler yq, yr, ys, yu, yv, zf, zg;
        /// <summary>
        /// yt holds the subscribers of ViewportToolbarClick; like the ViewportEventHandler fields
        /// above, it is null while nobody is subscribed.
        /// </summary>
        private ViewportToolbarClickEventHandler yt;
        private ViewportMouseEventHandler yw, yx, yy, yz, za, zb;
        private ViewportKeyEventHandler zc, zd;
        private ViewportKeyPressEventHandler ze;

        /// <summary>
        /// Same lock-free pattern as ViewportLostFocus, here on yq, the field that
        /// ManagerGotFocusHandler raises; the accessor came missing.
        /// </summary>
        public event ViewportEventHandler ViewportGotFocus
        {
            add
            {
                // previous is the value each attempt assumes yq still holds; current starts as a
                // snapshot of the field.
                ViewportEventHandler current = yq, previous;
                do
                {
                    previous = current;
                    // Delegate.Combine returns a new delegate without touching previous, and with
                    // no subscribers it returns value itself. If two threads add A and B to an
                    // empty field at once, one stores A; the other gets A back from
                    // CompareExchange, loops, and stores A+B.
                    current = Interlocked.CompareExchange(ref yq, (ViewportEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                // Removal follows the same read, rebuild and swap steps as add, so a concurrent
                // add is not lost.
                ViewportEventHandler current = yq, previous;
                do
                {
                    previous = current;
                    // Removing a handler that is not subscribed yields previous unchanged, so the
                    // swap succeeds with no effect; removing the last handler stores null.
                    current = Interlocked.CompareExchange(ref yq, (ViewportEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public event ViewportEventHandler ViewportLostFocus
        {
            add
            {
                // yr uses the identical loop; nothing here blocks, so under contention an accessor
                // may retry a few times but never waits on a lock.
                ViewportEventHandler current = yr, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref yr, (ViewportEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                ViewportEventHandler current = yr, previous;
                do
                {
                    previous = current;
                    // The loop ends when CompareExchange returns the value this attempt was built
                    // from, which means its result was stored.
                    current = Interlocked.CompareExchange(ref yr, (ViewportEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public event ViewportEventHandler ViewportVisibleChanged
        {
            add
            {
                // ys is updated by the same compare-and-swap loop, so subscribers of
                // ViewportVisibleChanged can be added from any thread.
                ViewportEventHandler current = ys, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref ys, (ViewportEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                ViewportEventHandler current = ys, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref ys, (ViewportEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public event ViewportToolbarClickEventHandler ViewportToolbarClick
        {
            add
            {
                // The toolbar event's delegate type differs, so the casts after Combine and Remove
                // name ViewportToolbarClickEventHandler rather than ViewportEventHandler.
                ViewportToolbarClickEventHandler current = yt, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref yt, (ViewportToolbarClickEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                ViewportToolbarClickEventHandler current = yt, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref yt, (ViewportToolbarClickEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public event ViewportEventHandler ViewportShown
        {
            add
            {
                // yu follows the same pattern for ViewportShown.
                ViewportEventHandler current = yu, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref yu, (ViewportEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                ViewportEventHandler current = yu, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref yu, (ViewportEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        public event ViewportEventHandler ViewportOptionsChanged
        {
            add
            {
                // yv follows the same pattern for ViewportOptionsChanged.
                ViewportEventHandler current = yv, previous;
                do
                {
                    previous = current;
                    current = Interlocked.CompareExchange(ref yv, (ViewportEventHandler)Delegate.Combine(previous, value), previous);
                }
                while (current != previous);
            }
            remove
            {
                ViewportEventHandler current = yv, previous;
                do
                {
                    previous = current;
                    // A subscriber that was never added leaves yv as it was, and the loop still
                    // exits after one attempt.
                    current = Interlocked.CompareExchange(ref yv, (ViewportEventHandler)Delegate.Remove(previous, value), previous);
                }
                while (current != previous);
            }
        }

        #endregion EVENTI
    }
}
