/*
 * Declares six events on the viewport: toolbar click, refresh, and mouse down, up, move and wheel.
 * Each event has its own private delegate field and custom add and remove accessors. Every
 * accessor reads its field, builds a new delegate with Delegate.Combine or Delegate.Remove, and
 * publishes it with Interlocked.CompareExchange, retrying until no other thread has changed the
 * field in between. Delegates are immutable, so code that copies one of these fields gets either
 * the old or the new invocation list, never a partly built one.
 */
using System;
using System.Security.Permissions;
using System.Windows.Forms;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Supervisor;
using ValvoNia.Base;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics.Viewports
{
	public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport, IGraphicEngine, IDisposable, IGraphicEvents, IGraphicEyeshotModeler, IGraphicModeler, IGraphicDimensioning, IGraphicAnalysis, IGraphicSelector, IGraphicDraft, IGraphicConverter, IGraphicComputer
	{

		/// <summary>
		/// Holds the whole invocation list for ViewportToolbarClick; null means no subscribers. The
		/// accessors below write it only through CompareExchange.
		/// </summary>
		private ViewportToolbarClickEventHandler viewportToolbarClick;
		/// <summary>
		/// Custom accessors replace the default field-like event so that subscribing and
		/// unsubscribing take no lock.
		/// </summary>
		public event ViewportToolbarClickEventHandler ViewportToolbarClick
		{
			add
			{
				// The field is read once before the loop; each retry starts from the value
				// CompareExchange returned instead of reading the field again.
				ViewportToolbarClickEventHandler current = viewportToolbarClick;
				// previous is the value the current attempt is based on. The loop ends only when
				// the field still held exactly that reference; the comparison is cast to object so
				// it tests identity rather than delegate equality, which compares invocation
				// lists.
				ViewportToolbarClickEventHandler previous;
				do
				{
					previous = current;
					// Combine returns a new delegate and leaves previous unchanged. With no
					// subscribers yet (previous null) the result is value itself, and combining
					// with a null value returns previous.
					ViewportToolbarClickEventHandler combined = (ViewportToolbarClickEventHandler)Delegate.Combine(previous, value);
					// CompareExchange stores combined only if viewportToolbarClick still holds previous, and it
					// always returns what the field held. If another thread changed the field
					// meanwhile, that value becomes current and the loop combines again from it,
					// so no concurrent subscription is lost.
					current = System.Threading.Interlocked.CompareExchange(ref viewportToolbarClick, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				// Removal runs the same retry loop as add, with Delegate.Remove in place of
				// Combine.
				ViewportToolbarClickEventHandler current = viewportToolbarClick;
				ViewportToolbarClickEventHandler previous;
				do
				{
					previous = current;
					// Remove takes out the last occurrence of value's list, so A,B,A minus A gives
					// A,B. If value was never added, previous comes back unchanged and the swap
					// succeeds in one pass. Removing the only handler yields null.
					ViewportToolbarClickEventHandler removed = (ViewportToolbarClickEventHandler)Delegate.Remove(previous, value);
					// If another thread subscribed between the read and this swap, the swap fails
					// and the removal is recomputed from the newer list, so that subscription is
					// kept.
					current = System.Threading.Interlocked.CompareExchange(ref viewportToolbarClick, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Backing list for ViewportRefreshed, with the same rules as viewportToolbarClick: null
		/// when empty, written only by CompareExchange.
		/// </summary>
		private ViewportEventHandler viewportRefreshed;
		/// <summary>
		/// Same compare-and-swap loop as ViewportToolbarClick, using the viewportRefreshed field.
		/// </summary>
		public event ViewportEventHandler ViewportRefreshed
		{
			add
			{
				ViewportEventHandler current = viewportRefreshed;
				ViewportEventHandler previous;
				do
				{
					previous = current;
					ViewportEventHandler combined = (ViewportEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewportRefreshed, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				ViewportEventHandler current = viewportRefreshed;
				ViewportEventHandler previous;
				do
				{
					previous = current;
					ViewportEventHandler removed = (ViewportEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewportRefreshed, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Backing list for ViewportMouseDown; null until the first handler is added.
		/// </summary>
		private ViewportMouseEventHandler viewportMouseDown;
		/// <summary>
		/// Same loop, using viewportMouseDown. Each mouse event has its own field, so subscribing to down does
		/// not touch up, move or wheel.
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
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseDown, combined, previous);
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
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseDown, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Backing list for ViewportMouseUp; a separate field, so contention with down, move or
		/// wheel subscribers never forces a retry here.
		/// </summary>
		private ViewportMouseEventHandler viewportMouseUp;
		/// <summary>
		/// Same loop, using viewportMouseUp.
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
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseUp, combined, previous);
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
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseUp, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Backing list for ViewportMouseMove, updated only by the loops below.
		/// </summary>
		private ViewportMouseEventHandler viewportMouseMove;
		/// <summary>
		/// Same loop, using viewportMouseMove.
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
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseMove, combined, previous);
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
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseMove, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		/// <summary>
		/// Backing list for ViewportMouseWheel, updated only by the loops below.
		/// </summary>
		private ViewportMouseEventHandler viewportMouseWheel;
		/// <summary>
		/// Same loop, using viewportMouseWheel.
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
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseWheel, combined, previous);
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
					// As in every remove accessor, a handler that is not subscribed leaves the
					// wheel list as it was.
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref viewportMouseWheel, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}
	}
}
