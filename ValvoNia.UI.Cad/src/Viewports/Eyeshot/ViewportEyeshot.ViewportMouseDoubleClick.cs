/*
 * Declares five public events: a mouse double-click, key down, key up, key press and
 * modeler-started event. Each event keeps its subscribers in its own delegate field. Every add and
 * remove accessor updates that field with the same lock-free retry loop. The loop reads the
 * current delegate, builds a new combined or reduced delegate, and stores it with
 * Interlocked.CompareExchange only if no other thread changed the field in the meantime. If the
 * field did change, it retries against the newer value.
 */
using System;
using System.Threading;
namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
	public abstract partial class ViewportEyeshot : ValvoNia.UI.Cad.Engines.Eyeshot, ValvoNia.UI.Cad.Events.IGraphicEvents, IGraphicModeler, IGraphicViewport, ValvoNia.UI.Cad.Engines.IGraphicEngine, IDisposable, IEquatable<IGraphicViewport>, IGraphicEyeshotModeler, IGraphicEyeshotViewport
	{
		/// <summary>
		/// Subscribers to this event are held in field jk, which both accessors below update with a
		/// compare-and-swap loop instead of a lock.
		/// </summary>
		public event ValvoNia.UI.Cad.Events.ViewportMouseEventHandler ViewportMouseDoubleClick
		{
			add
			{
				// The field is read once before the loop; after a failed exchange the loop reuses
				// the value CompareExchange returned, so it never needs to read the field again.
				ValvoNia.UI.Cad.Events.ViewportMouseEventHandler viewportMouseEventHandler2 = this.jk;
				while (true)
				{
					// The snapshot is the value this attempt expects to replace. Delegates are
					// immutable, so the stored list is never changed in place, and a concurrent
					// reader sees either the old list or the new one.
					ValvoNia.UI.Cad.Events.ViewportMouseEventHandler viewportMouseEventHandler3 = viewportMouseEventHandler2;
					// Delegate.Combine returns a new delegate. Combining with a null snapshot
					// yields value itself, and combining a null value leaves the snapshot as it
					// is.
					ValvoNia.UI.Cad.Events.ViewportMouseEventHandler viewportMouseEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportMouseEventHandler)(object)Delegate.Combine((Delegate)viewportMouseEventHandler3, (Delegate)value);
					// CompareExchange writes the new delegate only if jk still refers to the
					// snapshot, and it returns whatever it found there either way.
					viewportMouseEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportMouseEventHandler>(ref this.jk, viewportMouseEventHandler4, viewportMouseEventHandler3);
					// Reference equality with the snapshot means the write happened. Otherwise
					// another thread got in first. For example, this thread reads H1 while another
					// thread stores H1+H2. The exchange then returns H1+H2, and the next pass
					// combines onto H1+H2, so the other thread's handler is not lost.
					if ((object)viewportMouseEventHandler2 == viewportMouseEventHandler3)
					{
						break;
					}
				}
			}
			remove
			{
				ValvoNia.UI.Cad.Events.ViewportMouseEventHandler viewportMouseEventHandler2 = this.jk;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportMouseEventHandler viewportMouseEventHandler3 = viewportMouseEventHandler2;
					// Delegate.Remove drops the last occurrence of value's invocation list. If
					// value is not subscribed, it returns the snapshot unchanged. Removing the
					// only handler yields null, which empties the event.
					ValvoNia.UI.Cad.Events.ViewportMouseEventHandler viewportMouseEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportMouseEventHandler)(object)Delegate.Remove((Delegate)viewportMouseEventHandler3, (Delegate)value);
					viewportMouseEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportMouseEventHandler>(ref this.jk, viewportMouseEventHandler4, viewportMouseEventHandler3);
					// The loop still performs one exchange when nothing was removed. It repeats
					// only while other threads keep changing jk between the read and the write.
					if ((object)viewportMouseEventHandler2 == viewportMouseEventHandler3)
					{
						break;
					}
				}
			}
		}
		/// <summary>
		/// The key-down event uses the same add and remove loop, here over field jl.
		/// </summary>
		public event ValvoNia.UI.Cad.Events.ViewportKeyEventHandler ViewportKeyDown
		{
			add
			{
				ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler2 = this.jl;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler3 = viewportKeyEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportKeyEventHandler)(object)Delegate.Combine((Delegate)viewportKeyEventHandler3, (Delegate)value);
					viewportKeyEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportKeyEventHandler>(ref this.jl, viewportKeyEventHandler4, viewportKeyEventHandler3);
					// A retry happens only when another thread has updated jl between the snapshot
					// and the exchange.
					if ((object)viewportKeyEventHandler2 == viewportKeyEventHandler3)
					{
						break;
					}
				}
			}
			remove
			{
				ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler2 = this.jl;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler3 = viewportKeyEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportKeyEventHandler)(object)Delegate.Remove((Delegate)viewportKeyEventHandler3, (Delegate)value);
					viewportKeyEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportKeyEventHandler>(ref this.jl, viewportKeyEventHandler4, viewportKeyEventHandler3);
					if ((object)viewportKeyEventHandler2 == viewportKeyEventHandler3)
					{
						break;
					}
				}
			}
		}
		/// <summary>
		/// The key-up event shares ViewportKeyEventHandler with the key-down event, but its
		/// subscribers are kept apart in field jm, so each list changes independently.
		/// </summary>
		public event ValvoNia.UI.Cad.Events.ViewportKeyEventHandler ViewportKeyUp
		{
			add
			{
				ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler2 = this.jm;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler3 = viewportKeyEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportKeyEventHandler)(object)Delegate.Combine((Delegate)viewportKeyEventHandler3, (Delegate)value);
					viewportKeyEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportKeyEventHandler>(ref this.jm, viewportKeyEventHandler4, viewportKeyEventHandler3);
					if ((object)viewportKeyEventHandler2 == viewportKeyEventHandler3)
					{
						break;
					}
				}
			}
			// Removing a key-up handler touches only jm; a handler also attached to the key-down
			// event stays attached there.
			remove
			{
				ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler2 = this.jm;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler3 = viewportKeyEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportKeyEventHandler viewportKeyEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportKeyEventHandler)(object)Delegate.Remove((Delegate)viewportKeyEventHandler3, (Delegate)value);
					viewportKeyEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportKeyEventHandler>(ref this.jm, viewportKeyEventHandler4, viewportKeyEventHandler3);
					if ((object)viewportKeyEventHandler2 == viewportKeyEventHandler3)
					{
						break;
					}
				}
			}
		}
		/// <summary>
		/// The key-press event uses its own handler type, ViewportKeyPressEventHandler, with
		/// subscribers kept in field jn.
		/// </summary>
		public event ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler ViewportKeyPress
		{
			add
			{
				ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler viewportKeyPressEventHandler2 = this.jn;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler viewportKeyPressEventHandler3 = viewportKeyPressEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler viewportKeyPressEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler)(object)Delegate.Combine((Delegate)viewportKeyPressEventHandler3, (Delegate)value);
					viewportKeyPressEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler>(ref this.jn, viewportKeyPressEventHandler4, viewportKeyPressEventHandler3);
					if ((object)viewportKeyPressEventHandler2 == viewportKeyPressEventHandler3)
					{
						break;
					}
				}
			}
			// Removal follows the same pattern as the other events: compute the reduced list from
			// the snapshot, then publish it only if jn has not moved.
			remove
			{
				ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler viewportKeyPressEventHandler2 = this.jn;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler viewportKeyPressEventHandler3 = viewportKeyPressEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler viewportKeyPressEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler)(object)Delegate.Remove((Delegate)viewportKeyPressEventHandler3, (Delegate)value);
					viewportKeyPressEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportKeyPressEventHandler>(ref this.jn, viewportKeyPressEventHandler4, viewportKeyPressEventHandler3);
					if ((object)viewportKeyPressEventHandler2 == viewportKeyPressEventHandler3)
					{
						break;
					}
				}
			}
		}
		/// <summary>
		/// The modeler-started event uses the general ViewportEventHandler type rather than a mouse
		/// or key handler, with subscribers in field jo.
		/// </summary>
		public event ValvoNia.UI.Cad.Events.ViewportEventHandler ModelerStarted
		{
			add
			{
				ValvoNia.UI.Cad.Events.ViewportEventHandler viewportEventHandler2 = this.jo;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportEventHandler viewportEventHandler3 = viewportEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportEventHandler viewportEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportEventHandler)(object)Delegate.Combine((Delegate)viewportEventHandler3, (Delegate)value);
					viewportEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportEventHandler>(ref this.jo, viewportEventHandler4, viewportEventHandler3);
					if ((object)viewportEventHandler2 == viewportEventHandler3)
					{
						break;
					}
				}
			}
			remove
			{
				ValvoNia.UI.Cad.Events.ViewportEventHandler viewportEventHandler2 = this.jo;
				while (true)
				{
					ValvoNia.UI.Cad.Events.ViewportEventHandler viewportEventHandler3 = viewportEventHandler2;
					ValvoNia.UI.Cad.Events.ViewportEventHandler viewportEventHandler4 = (ValvoNia.UI.Cad.Events.ViewportEventHandler)(object)Delegate.Remove((Delegate)viewportEventHandler3, (Delegate)value);
					// As in the other accessors, a failed exchange hands back the current jo, and
					// the next pass removes value from that newer list.
					viewportEventHandler2 = Interlocked.CompareExchange<ValvoNia.UI.Cad.Events.ViewportEventHandler>(ref this.jo, viewportEventHandler4, viewportEventHandler3);
					if ((object)viewportEventHandler2 == viewportEventHandler3)
					{
						break;
					}
				}
			}
		}
	}
}
