/*
 * Exposes five viewport events whose add and remove accessors update their delegate fields with a
 * lock-free compare-and-swap loop, so two threads subscribing at once cannot overwrite each
 * other's change. It also wires the control to outside event sources. HandleEvents and
 * UnhandleEvents attach and detach style, dock-container and visibility handlers.
 * HandleManagerEvents and UnhandleManagerEvents do the same for a GraphicManager's events through
 * four grouped helpers. Each Handle method has an Unhandle counterpart that removes the same
 * handlers, so calls should be paired to avoid a handler firing twice or staying attached.
 */
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Menu;
using System;
using System.Collections.Generic;
using System.Threading;
using System.Windows.Forms;
using ValvoNia.Base;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Properties;
using ValvoNia.UI.Cad.Viewports;
using ElnoRa;
namespace ValvoNia.UI.Cad.Controls;

public partial class GraphicControl : Control, IGraphicEvents, ICustomTradItem
{
	/// <summary>
	/// Raised for key-down input in a viewport. Its add and remove accessors follow the same retry
	/// pattern as the other four events in this file.
	/// </summary>
	public event ViewportKeyEventHandler ViewportKeyDown
	{
		add
		{
			// Takes a snapshot of the current delegate. The loop below retries until the field is
			// replaced from an unchanged snapshot.
			ViewportKeyEventHandler viewportKeyEventHandler = zc;
			ViewportKeyEventHandler viewportKeyEventHandler2;
			do
			{
				viewportKeyEventHandler2 = viewportKeyEventHandler;
				// Delegate.Combine builds a new invocation list and leaves the snapshot untouched,
				// so a failed exchange loses nothing. Combining with a null field yields the new
				// handler alone.
				ViewportKeyEventHandler value2 = (ViewportKeyEventHandler)Delegate.Combine(viewportKeyEventHandler2, value);
				// CompareExchange stores value2 only if the field still equals the snapshot, and
				// it always returns the value it found. For example, if another thread adds
				// handler B after our snapshot [A], the call returns [A,B]. That differs from [A],
				// so the loop runs again and combines onto [A,B].
				viewportKeyEventHandler = Interlocked.CompareExchange(ref zc, value2, viewportKeyEventHandler2);
			}
			while (viewportKeyEventHandler != viewportKeyEventHandler2);
		}
		remove
		{
			// Removal uses the same snapshot-and-retry loop as add, with Delegate.Remove in place
			// of Combine.
			ViewportKeyEventHandler viewportKeyEventHandler = zc;
			ViewportKeyEventHandler viewportKeyEventHandler2;
			do
			{
				viewportKeyEventHandler2 = viewportKeyEventHandler;
				// Removing a handler that is not in the list returns the list unchanged. Removing
				// the only handler yields null.
				ViewportKeyEventHandler value2 = (ViewportKeyEventHandler)Delegate.Remove(viewportKeyEventHandler2, value);
				viewportKeyEventHandler = Interlocked.CompareExchange(ref zc, value2, viewportKeyEventHandler2);
			}
			while (viewportKeyEventHandler != viewportKeyEventHandler2);
		}
	}

	/// <summary>
	/// Raised for key-up input in a viewport, with the same compare-and-swap subscription as
	/// ViewportKeyDown.
	/// </summary>
	public event ViewportKeyEventHandler ViewportKeyUp
	{
		add
		{
			ViewportKeyEventHandler viewportKeyEventHandler = zd;
			ViewportKeyEventHandler viewportKeyEventHandler2;
			do
			{
				viewportKeyEventHandler2 = viewportKeyEventHandler;
				ViewportKeyEventHandler value2 = (ViewportKeyEventHandler)Delegate.Combine(viewportKeyEventHandler2, value);
				viewportKeyEventHandler = Interlocked.CompareExchange(ref zd, value2, viewportKeyEventHandler2);
			}
			while (viewportKeyEventHandler != viewportKeyEventHandler2);
		}
		remove
		{
			ViewportKeyEventHandler viewportKeyEventHandler = zd;
			ViewportKeyEventHandler viewportKeyEventHandler2;
			do
			{
				viewportKeyEventHandler2 = viewportKeyEventHandler;
				ViewportKeyEventHandler value2 = (ViewportKeyEventHandler)Delegate.Remove(viewportKeyEventHandler2, value);
				viewportKeyEventHandler = Interlocked.CompareExchange(ref zd, value2, viewportKeyEventHandler2);
			}
			while (viewportKeyEventHandler != viewportKeyEventHandler2);
		}
	}

	/// <summary>
	/// Raised for key-press input in a viewport. It uses its own handler type but the same retry
	/// loop.
	/// </summary>
	public event ViewportKeyPressEventHandler ViewportKeyPress
	{
		add
		{
			ViewportKeyPressEventHandler viewportKeyPressEventHandler = ze;
			ViewportKeyPressEventHandler viewportKeyPressEventHandler2;
			do
			{
				viewportKeyPressEventHandler2 = viewportKeyPressEventHandler;
				ViewportKeyPressEventHandler value2 = (ViewportKeyPressEventHandler)Delegate.Combine(viewportKeyPressEventHandler2, value);
				viewportKeyPressEventHandler = Interlocked.CompareExchange(ref ze, value2, viewportKeyPressEventHandler2);
			}
			while (viewportKeyPressEventHandler != viewportKeyPressEventHandler2);
		}
		remove
		{
			ViewportKeyPressEventHandler viewportKeyPressEventHandler = ze;
			ViewportKeyPressEventHandler viewportKeyPressEventHandler2;
			do
			{
				viewportKeyPressEventHandler2 = viewportKeyPressEventHandler;
				ViewportKeyPressEventHandler value2 = (ViewportKeyPressEventHandler)Delegate.Remove(viewportKeyPressEventHandler2, value);
				viewportKeyPressEventHandler = Interlocked.CompareExchange(ref ze, value2, viewportKeyPressEventHandler2);
			}
			while (viewportKeyPressEventHandler != viewportKeyPressEventHandler2);
		}
	}

	/// <summary>
	/// Raised when the modeler starts. Subscription uses the same compare-and-swap loop.
	/// </summary>
	public event ViewportEventHandler ModelerStarted
	{
		add
		{
			ViewportEventHandler viewportEventHandler = zf;
			ViewportEventHandler viewportEventHandler2;
			do
			{
				viewportEventHandler2 = viewportEventHandler;
				ViewportEventHandler value2 = (ViewportEventHandler)Delegate.Combine(viewportEventHandler2, value);
				viewportEventHandler = Interlocked.CompareExchange(ref zf, value2, viewportEventHandler2);
			}
			while (viewportEventHandler != viewportEventHandler2);
		}
		remove
		{
			ViewportEventHandler viewportEventHandler = zf;
			ViewportEventHandler viewportEventHandler2;
			do
			{
				viewportEventHandler2 = viewportEventHandler;
				ViewportEventHandler value2 = (ViewportEventHandler)Delegate.Remove(viewportEventHandler2, value);
				viewportEventHandler = Interlocked.CompareExchange(ref zf, value2, viewportEventHandler2);
			}
			while (viewportEventHandler != viewportEventHandler2);
		}
	}

	/// <summary>
	/// Raised when the modeler completes. Subscription uses the same compare-and-swap loop.
	/// </summary>
	public event ViewportEventHandler ModelerCompleted
	{
		add
		{
			ViewportEventHandler viewportEventHandler = zg;
			ViewportEventHandler viewportEventHandler2;
			do
			{
				viewportEventHandler2 = viewportEventHandler;
				ViewportEventHandler value2 = (ViewportEventHandler)Delegate.Combine(viewportEventHandler2, value);
				viewportEventHandler = Interlocked.CompareExchange(ref zg, value2, viewportEventHandler2);
			}
			while (viewportEventHandler != viewportEventHandler2);
		}
		remove
		{
			ViewportEventHandler viewportEventHandler = zg;
			ViewportEventHandler viewportEventHandler2;
			do
			{
				viewportEventHandler2 = viewportEventHandler;
				ViewportEventHandler value2 = (ViewportEventHandler)Delegate.Remove(viewportEventHandler2, value);
				viewportEventHandler = Interlocked.CompareExchange(ref zg, value2, viewportEventHandler2);
			}
			while (viewportEventHandler != viewportEventHandler2);
		}
	}

	protected internal virtual void HandleEvents()
	{
		// The style-change handler is attached whether or not a bar manager exists.
		Variables.SoftStyleChanged += SoftStyleChangedHandler;
		// The dock-container and visibility handlers are attached only when barManager is set.
		// Without it, neither is subscribed.
		if (barManager != null)
		{
			barManager.ActiveDockContainerChanged += ActiveViewportChangedHandler;
			base.VisibleChanged += ControlVisibleChangedHandler;
		}
	}

	/// <summary>
	/// Mirrors HandleEvents. It detaches the same handlers under the same barManager null check.
	/// </summary>
	protected internal virtual void UnhandleEvents()
	{
		Variables.SoftStyleChanged -= SoftStyleChangedHandler;
		if (barManager != null)
		{
			barManager.ActiveDockContainerChanged -= ActiveViewportChangedHandler;
			base.VisibleChanged -= ControlVisibleChangedHandler;
		}
	}

	/// <summary>
	/// Does nothing in this class. Because it is virtual, a derived class may override it, and
	/// likewise its Unhandle counterpart.
	/// </summary>
	protected internal virtual void HandleMenuEvents()
	{
	}

	protected internal virtual void UnhandleMenuEvents()
	{
	}

	/// <summary>
	/// Subscribes to the manager's control, keyboard, mouse and modeler events, one helper per
	/// group.
	/// </summary>
	protected internal virtual void HandleManagerEvents(GraphicManager manager)
	{
		HandleManagerControlEvents(manager);
		HandleManagerKeyboardEvents(manager);
		HandleManagerMouseEvents(manager);
		HandleManagerModelerEvents(manager);
	}

	/// <summary>
	/// Detaches the same four groups in the same order that HandleManagerEvents attached them.
	/// </summary>
	protected internal virtual void UnhandleManagerEvents(GraphicManager manager)
	{
		UnhandleManagerControlEvents(manager);
		UnhandleManagerKeyboardEvents(manager);
		UnhandleManagerMouseEvents(manager);
		UnhandleManagerModelerEvents(manager);
	}

	/// <summary>
	/// Attaches the focus, visibility and toolbar-click handlers for the manager's viewport.
	/// </summary>
	protected virtual void HandleManagerControlEvents(GraphicManager manager)
	{
		manager.ViewportGotFocus += ManagerGotFocusHandler;
		manager.ViewportLostFocus += ManagerLostFocusHandler;
		manager.ViewportVisibleChanged += ManagerVisibleChangedHandler;
		manager.ViewportToolbarClick += ManagerToolbarClickHandler;
	}
}
