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

		private ViewportToolbarClickEventHandler aqu;
		/// <summary>
		/// Every event accessor below uses the same lock-free pattern, so subscribers can add or
		/// remove handlers from any thread without a lock. Each event keeps its handlers in its own
		/// backing field.
		/// </summary>
		public event ViewportToolbarClickEventHandler ViewportToolbarClick
		{
			add
			{
				ViewportToolbarClickEventHandler current = aqu;
				// The loop exits only when the swap saw the value it was built from. The
				// comparison uses object casts so that it checks reference identity, not delegate
				// equality.
				ViewportToolbarClickEventHandler previous;
				do
				{
					previous = current;
					// Delegate.Combine returns a new delegate and leaves previous unchanged.
					// Nothing is written to the field until CompareExchange succeeds, so a retry
					// starts from a clean state.
					ViewportToolbarClickEventHandler combined = (ViewportToolbarClickEventHandler)Delegate.Combine(previous, value);
					// CompareExchange stores combined only if aqu still holds previous, and it
					// always returns what the field held. If another thread changed the field
					// meanwhile, that value becomes current and the loop combines again from it,
					// so no concurrent subscription is lost.
					current = System.Threading.Interlocked.CompareExchange(ref aqu, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				// Removal mirrors the add loop, so a remove racing an add on another thread cannot
				// restore a handler that was just removed or drop one that was just added.
				ViewportToolbarClickEventHandler current = aqu;
				ViewportToolbarClickEventHandler previous;
				do
				{
					previous = current;
					// Delegate.Remove returns previous unchanged if value is not subscribed, and
					// returns null once the last handler goes. Either way the swap below still
					// runs.
					ViewportToolbarClickEventHandler removed = (ViewportToolbarClickEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqu, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		private ViewportEventHandler aqv;
		/// <summary>
		/// Same compare-and-swap loop as ViewportToolbarClick, using the aqv field.
		/// </summary>
		public event ViewportEventHandler ViewportRefreshed
		{
			add
			{
				ViewportEventHandler current = aqv;
				ViewportEventHandler previous;
				do
				{
					previous = current;
					ViewportEventHandler combined = (ViewportEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqv, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				ViewportEventHandler current = aqv;
				ViewportEventHandler previous;
				do
				{
					previous = current;
					ViewportEventHandler removed = (ViewportEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqv, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		private ViewportMouseEventHandler aqw;
		/// <summary>
		/// Same loop, using aqw. Each mouse event has its own field, so subscribing to down does
		/// not touch up, move or wheel.
		/// </summary>
		public event ViewportMouseEventHandler ViewportMouseDown
		{
			add
			{
				ViewportMouseEventHandler current = aqw;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqw, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				ViewportMouseEventHandler current = aqw;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqw, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		private ViewportMouseEventHandler aqx;
		/// <summary>
		/// Same loop, using aqx.
		/// </summary>
		public event ViewportMouseEventHandler ViewportMouseUp
		{
			add
			{
				ViewportMouseEventHandler current = aqx;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqx, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				ViewportMouseEventHandler current = aqx;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqx, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		private ViewportMouseEventHandler aqy;
		/// <summary>
		/// Same loop, using aqy.
		/// </summary>
		public event ViewportMouseEventHandler ViewportMouseMove
		{
			add
			{
				ViewportMouseEventHandler current = aqy;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqy, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				ViewportMouseEventHandler current = aqy;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqy, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}

		private ViewportMouseEventHandler aqz;
		/// <summary>
		/// Same loop, using aqz.
		/// </summary>
		public event ViewportMouseEventHandler ViewportMouseWheel
		{
			add
			{
				ViewportMouseEventHandler current = aqz;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler combined = (ViewportMouseEventHandler)Delegate.Combine(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqz, combined, previous);
				}
				while ((object)current != (object)previous);
			}
			remove
			{
				ViewportMouseEventHandler current = aqz;
				ViewportMouseEventHandler previous;
				do
				{
					previous = current;
					ViewportMouseEventHandler removed = (ViewportMouseEventHandler)Delegate.Remove(previous, value);
					current = System.Threading.Interlocked.CompareExchange(ref aqz, removed, previous);
				}
				while ((object)current != (object)previous);
			}
		}
	}
}
