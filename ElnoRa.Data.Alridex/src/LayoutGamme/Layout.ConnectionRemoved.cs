/*
 * Gives six public events of the Layout panel (ConnectionRemoved, ConnectionDoubleClic,
 * LayoutWidthChanged, LayoutHeightChanged, InnerControlDragDrop and InnerControlDragOver) custom
 * add and remove accessors that update their private backing delegate fields without taking a
 * lock. Each accessor reads its field, builds a new delegate with Delegate.Combine or
 * Delegate.Remove, and publishes it with Interlocked.CompareExchange. It retries until no other
 * thread has replaced the field in between. All six use the same loop, each over its own field.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.Xml.Serialization;
using System.Drawing.Drawing2D;
using System.Threading;

namespace ElnoRa.Data.Alridex.LayoutGamme {
    public partial class Layout : Panel {
        /// <summary>
        /// Adding and removing handlers both run a compare-and-swap loop on the connectionRemoved
        /// field, so add and remove calls made at the same time from different threads do not lose
        /// each other's handlers.
        /// </summary>
        public event ConnectionRemovedEventHandler ConnectionRemoved {
            add {
                // Snapshot of the field. Delegates are immutable, so this instance is never
                // altered, only replaced, and code that copied the field earlier keeps a
                // consistent list.
                ConnectionRemovedEventHandler current = connectionRemoved;
                ConnectionRemovedEventHandler previous;
                // The exit test casts to object so it compares references, as CompareExchange
                // does. Delegate equality would treat a different list holding the same handlers
                // as equal, end the loop even though combined was never stored, and drop the new
                // handler.
                do {
                    previous = current;
                    // Combine returns value itself when previous is null, so a first subscriber A
                    // makes the field just A. A second subscriber B then yields a new list that
                    // calls A and then B.
                    ConnectionRemovedEventHandler combined = (ConnectionRemovedEventHandler)Delegate.Combine(previous, value);
                    // CompareExchange writes combined only if the field still holds previous, and
                    // it returns whatever it found. For example, this thread reads null, but
                    // another thread stores B first. The call returns B, the check fails, and the
                    // next pass combines B with A.
                    current = Interlocked.CompareExchange(ref connectionRemoved, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                ConnectionRemovedEventHandler current = connectionRemoved;
                ConnectionRemovedEventHandler previous;
                do {
                    previous = current;
                    // Remove drops the last occurrence of value from the list. Removing the only
                    // handler yields null. Removing a handler that is not subscribed returns
                    // previous unchanged, so the exchange succeeds and nothing changes.
                    ConnectionRemovedEventHandler reduced = (ConnectionRemovedEventHandler)Delegate.Remove(previous, value);
                    // This is the same identity check as in add, so a handler that another thread
                    // adds during the removal survives in the list that is finally stored.
                    current = Interlocked.CompareExchange(ref connectionRemoved, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same compare-and-swap pattern as ConnectionRemoved, backed by connectionDoubleClic.
        /// </summary>
        public event ConnectionDoubleClicEventHandler ConnectionDoubleClic {
            add {
                ConnectionDoubleClicEventHandler current = connectionDoubleClic;
                ConnectionDoubleClicEventHandler previous;
                do {
                    previous = current;
                    ConnectionDoubleClicEventHandler combined = (ConnectionDoubleClicEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref connectionDoubleClic, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                ConnectionDoubleClicEventHandler current = connectionDoubleClic;
                ConnectionDoubleClicEventHandler previous;
                do {
                    previous = current;
                    ConnectionDoubleClicEventHandler reduced = (ConnectionDoubleClicEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref connectionDoubleClic, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern, backed by layoutWidthChanged.
        /// </summary>
        public event EventHandler LayoutWidthChanged {
            add {
                EventHandler current = layoutWidthChanged;
                EventHandler previous;
                do {
                    previous = current;
                    // Combine with a null value returns previous, so subscribing null leaves the
                    // field as it was and the loop ends after one pass.
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref layoutWidthChanged, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                EventHandler current = layoutWidthChanged;
                EventHandler previous;
                do {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref layoutWidthChanged, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern, backed by layoutHeightChanged. It stays separate from layoutWidthChanged so width and height subscribers
        /// are tracked apart.
        /// </summary>
        public event EventHandler LayoutHeightChanged {
            add {
                EventHandler current = layoutHeightChanged;
                EventHandler previous;
                do {
                    previous = current;
                    EventHandler combined = (EventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref layoutHeightChanged, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                EventHandler current = layoutHeightChanged;
                EventHandler previous;
                do {
                    previous = current;
                    EventHandler reduced = (EventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref layoutHeightChanged, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern, backed by innerControlDragDrop.
        /// </summary>
        public event DragEventHandler InnerControlDragDrop {
            add {
                DragEventHandler current = innerControlDragDrop;
                DragEventHandler previous;
                do {
                    previous = current;
                    // Drag handlers combined here run in subscription order when the stored list
                    // is invoked.
                    DragEventHandler combined = (DragEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref innerControlDragDrop, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DragEventHandler current = innerControlDragDrop;
                DragEventHandler previous;
                do {
                    previous = current;
                    DragEventHandler reduced = (DragEventHandler)Delegate.Remove(previous, value);
                    current = Interlocked.CompareExchange(ref innerControlDragDrop, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }

        /// <summary>
        /// Same pattern, backed by innerControlDragOver. It is kept apart from innerControlDragDrop so drop and drag-over handlers
        /// can be wired independently.
        /// </summary>
        public event DragEventHandler InnerControlDragOver {
            add {
                DragEventHandler current = innerControlDragOver;
                DragEventHandler previous;
                do {
                    previous = current;
                    DragEventHandler combined = (DragEventHandler)Delegate.Combine(previous, value);
                    current = Interlocked.CompareExchange(ref innerControlDragOver, combined, previous);
                } while ((object)current != (object)previous);
            }
            remove {
                DragEventHandler current = innerControlDragOver;
                DragEventHandler previous;
                do {
                    previous = current;
                    DragEventHandler reduced = (DragEventHandler)Delegate.Remove(previous, value);
                    // The loop never rereads the field directly: the value returned by a failed
                    // exchange is the current state, and it becomes previous for the next attempt.
                    current = Interlocked.CompareExchange(ref innerControlDragOver, reduced, previous);
                } while ((object)current != (object)previous);
            }
        }
    }
}
