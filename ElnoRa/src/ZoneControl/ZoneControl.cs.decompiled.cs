/*
 * A rectangular zone on a manager's host control that receives mouse and paint input through the
 * internal Raise methods. Those forward to virtual On methods, which track pressed state, fire the
 * public events and repaint. Hover and pressed state interact: leaving the zone clears pressed.
 * Dispose releases the tooltip provider and drops the manager, so Invalidate and Refresh need a
 * live manager.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace ElnoRa.ZoneControl;

public class ZoneControl : IDisposable
{
	private RectangleF bound = Rectangle.Empty;

	private ZoneControlManager manager;

	private ZoneControlSuperTooltipProvider provider;

	private bool isOver;

	private bool visible = true;

	private bool enabled = true;

	private bool isPressed;

	private bool disposed;

	public event MouseEventHandler MouseMove;

	public event MouseEventHandler MouseDown;

	public event MouseEventHandler MouseUp;

	public event PaintEventHandler Paint;

	public ZoneControlManager Manager => manager;

	public RectangleF Bound
	{
		get
		{
			return bound;
		}
		set
		{
			bound = value;
		}
	}

	public ZoneControlSuperTooltipProvider Provider
	{
		get
		{
			// Created on first read; after Dispose the getter returns null instead of recreating.
			if (provider == null && !disposed)
			{
				provider = new ZoneControlSuperTooltipProvider(this);
			}
			return provider;
		}
	}

	internal virtual bool IsOver
	{
		get
		{
			return isOver;
		}
		set
		{
			if (isOver != value)
			{
				// Only a true-to-false change clears the pressed state, so a press dragged out of
				// the zone stops counting.
				if (isOver)
				{
					isPressed = false;
				}
				isOver = value;
				Refresh();
			}
		}
	}

	internal virtual bool IsPressed => isPressed;

	public bool Visible
	{
		get
		{
			return visible;
		}
		set
		{
			if (visible != value)
			{
				visible = value;
				// Only invalidates, leaving the repaint for later, whereas Enabled and hover
				// changes repaint at once.
				Invalidate();
			}
		}
	}

	public bool Enabled
	{
		get
		{
			return enabled;
		}
		set
		{
			if (enabled != value)
			{
				enabled = value;
				Refresh();
			}
		}
	}

	public ZoneControl(ZoneControlManager manager)
		: this(manager, Rectangle.Empty)
	{
	}

	public ZoneControl(ZoneControlManager manager, Rectangle bound)
	{
		this.bound = bound;
		this.manager = manager;
	}

	protected virtual void OnMouseMove(MouseEventArgs e)
	{
		if (MouseMove != null)
		{
			MouseMove(this, e);
		}
	}

	protected virtual void OnMouseDown(MouseEventArgs e)
	{
		// Set before the handlers run, so MouseDown handlers already see IsPressed as true.
		isPressed = true;
		if (MouseDown != null)
		{
			MouseDown(this, e);
		}
		Refresh();
	}

	protected virtual void OnMouseUp(MouseEventArgs e)
	{
		// Cleared before the handlers run.
		isPressed = false;
		if (MouseUp != null)
		{
			MouseUp(this, e);
		}
		Refresh();
	}

	protected virtual void OnPaint(PaintEventArgs e)
	{
		if (Paint != null)
		{
			Paint(this, e);
		}
	}

	protected virtual void OnDisposed()
	{
		if (provider != null)
		{
			provider.Dispose();
			provider = null;
		}
		manager = null;
	}

	internal void RaiseMouseMove(MouseEventArgs e)
	{
		OnMouseMove(e);
	}

	internal void RaiseMouseDown(MouseEventArgs e)
	{
		OnMouseDown(e);
	}

	internal void RaiseMouseUp(MouseEventArgs e)
	{
		OnMouseUp(e);
	}

	internal void RaisePaint(PaintEventArgs e)
	{
		OnPaint(e);
	}

	public void Invalidate()
	{
		Rectangle bounds = Rectangle.Round(bound);
		// Example: bound (10.4, 5.6, 20, 8) rounds to (10, 6, 20, 8), then grows by 2 on every
		// side to (8, 4, 24, 12).
		bounds.Inflate(new Size(2, 2));
		manager.Control.Invalidate(bounds);
	}

	public void Refresh()
	{
		Invalidate();
		manager.Control.Refresh();
	}

	public void Dispose()
	{
		OnDisposed();
		// Set after OnDisposed, so the Provider getter cannot rebuild the provider that was just
		// released.
		disposed = true;
	}
}
