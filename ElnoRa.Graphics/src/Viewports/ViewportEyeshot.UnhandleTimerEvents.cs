/*
 * Attaches and detaches the viewport's handlers for the graphics timer, the work unit, the draft
 * list, selection changes and the entity list, and turns raw control events (focus, visibility,
 * toolbar, paint, keys, mouse) into the viewport's own events. Each Handle method has an Unhandle
 * counterpart that removes the same handlers, so the two should be called in pairs. The key and
 * mouse handlers first update shared state such as pressedKey, dimensioningToggled, draftList and
 * entityList, and then raise the matching public event built with GetEventArgs().
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Engines;
using ElnoRa.Graphics.Supervisor;
using ElnoRa.Graphics.Tools;
using Jalvavel.Fnc;
using String = Jalvavel.Fnc.Resources.String;

#endregion

namespace ElnoRa.Graphics.Viewports
{
	/// <summary>
	///     Class ViewportEyeshot.
	/// </summary>
	/// <seealso cref="EyeshotEngine" />
	/// <seealso cref="IGraphicViewport" />
	public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
	{
		#region Member methods: Methods: Eyeshot

		protected virtual void UnhandleTimerEvents()
		{
			// With no timer assigned there is nothing to detach.
			if (timer != null)
			{
				timer.GraphicsTimerElapsed -= GraphicsTimerElapsed;
			}
		}

		protected virtual void HandleWorkUnitEvents()
		{
			if (workUnit != null)
			{
				// Each += adds another subscription, so calling this twice without
				// UnhandleWorkUnitEvents would run every handler twice; the unhandle method
				// removes exactly these five.
				workUnit.WorkUnitCompleted += WorkUnitCompleted;
				workUnit.WorkUnitFailed += WorkUnitFailed;
				workUnit.WorkUnitAborted += WorkUnitAborted;
				workUnit.WorkUnitCancelled += WorkUnitCancelled;
				workUnit.WorkUnitStarted += WorkUnitStarted;
			}
		}

		protected virtual void UnhandleWorkUnitEvents()
		{
			if (workUnit != null)
			{
				workUnit.WorkUnitCompleted -= WorkUnitCompleted;
				workUnit.WorkUnitFailed -= WorkUnitFailed;
				workUnit.WorkUnitAborted -= WorkUnitAborted;
				workUnit.WorkUnitCancelled -= WorkUnitCancelled;
				workUnit.WorkUnitStarted -= WorkUnitStarted;
			}
		}

		protected virtual void HandleDraftEvents()
		{
			if (draftList != null)
			{
				draftList.ListChanged += List_ListChanged;
			}
		}

		protected virtual void UnHandleDraftEvents()
		{
			if (draftList != null)
			{
				draftList.ListChanged -= List_ListChanged;
			}
		}

		protected virtual void HandleSelectionEvents()
		{
			// Handlers are attached only while ActivateSelection is true, and
			// UnHandleSelectionEvents uses the same test, so the flag should have the same value
			// when both are called.
			if (ActivateSelection)
			{
				SelectionChanged += LinqSelectionHandler;
				if (entityList != null)
				{
					// ListChanging runs before the entity list is modified and ListChanged runs
					// after it.
					entityList.ListChanging += LinqSelectHandler;
					entityList.ListChanged += BindingEntityListSelectionChangedHandler;
				}
			}
		}

		protected virtual void UnHandleSelectionEvents()
		{
			if (ActivateSelection)
			{
				SelectionChanged -= LinqSelectionHandler;
				if (entityList != null)
				{
					entityList.ListChanging -= LinqSelectHandler;
					entityList.ListChanged -= BindingEntityListSelectionChangedHandler;
				}
			}
		}

		protected virtual void ViewportSoftStyleChangedHandler(object sender, EventArgs e)
		{
			UpdateControlStyle();
		}

		protected virtual void ManagerGraphicsChanged(object sender, GraphicsChangedEventArgs e)
		{
			UpdateViewport(e.Graphics);
		}

		protected virtual void GraphicsTimerElapsed(object sender, GraphicTimerElapsedEventArgs e)
		{
			// Stopping the timer first means each start of the timer forwards the graphics to
			// InvokeGraphicsTimerChanged once.
			timer.Stop();
			InvokeGraphicsTimerChanged(e.Graphics);
		}

		protected virtual void ViewportGotFocusHandler(object sender, EventArgs e)
		{
			// isActivated is updated before the event is raised, so subscribers already see the
			// new focus state.
			isActivated = true;
			if (ViewportGotFocus != null)
			{
				ViewportGotFocus(this, GetEventArgs());
			}
		}

		protected virtual void ViewportLostFocusHandler(object sender, EventArgs e)
		{
			isActivated = false;
			if (ViewportLostFocus != null)
			{
				ViewportLostFocus(this, GetEventArgs());
			}
		}

		protected virtual void ViewportVisibleChangedHandler(object sender, EventArgs e)
		{
			if (ViewportVisibleChanged != null)
			{
				ViewportVisibleChanged(this, GetEventArgs());
			}
		}

		protected virtual void ViewportToolBarButtonClickHandler(object sender, EventArgs e)
		{
			// The dimensioning reset below is inside this check, so it only happens when the
			// toolbar click has a subscriber.
			if (viewportToolbarClick != null)
			{
				viewportToolbarClick(sender, new ViewportToolbarEventArgs(e, GetEventArgs()));
				if (sender is devDept.Eyeshot.Control.ToolBarButton)
				{
					// A button whose Name equals the resource string Graphics116 recomputes
					// dimensioning state, removes the existing dimensionings and forces a full
					// refresh (true).
					if ((sender as devDept.Eyeshot.Control.ToolBarButton).Name.Equals(String.Graphics116))
					{
						Computer4Dimensioning();
						ClearDimensionings();
						RefreshViewport(true);
					}
				}
			}
		}

		protected virtual void ViewportModelerCompleted(object sender, EventArgs e)
		{
		}

		#endregion

		private void ViewportPaintHandler(object sender, PaintEventArgs e)
		{
			// isResized is set elsewhere; the paint handler does the work once and then clears the
			// flag.
			if (isResized)
			{
				if (Parent != null)
				{
					if (Parent is PanelDockContainer)
					{
						// Without hardware acceleration, the control is taken out of its dock
						// container, its handle is recreated, pending messages are pumped, it is
						// resized to the container and it is added back. d is captured first
						// because Parent becomes null after the removal.
						if (!IsHardwareAccelerated)
						{
							var d = (PanelDockContainer) Parent;
							Parent.Controls.Remove(this);
							RecreateHandle();
							Application.DoEvents();
							Size = d.Size;
							d.Controls.Add(this);
						}
					}
				}

				isResized = false;
			}
		}

		#region Member methods: handlers: UI: Keys

		protected virtual void ViewportKeyDownHandler(object sender, KeyEventArgs e)
		{
			// pressedKey keeps the key until KeyUp; the left-click handler checks it for
			// ControlKey to toggle the selection.
			pressedKey = e.KeyCode;
			if (e.KeyCode == Keys.Delete)
			{
				if (ActivateDraft)
				{
					if (EntitiesDeleted != null)
					{
						EntitiesDeleted(this, new EventArgs());
					}
				}
			}
			else if (e.Control)
			{
				// Ctrl+C enters Copy draft mode only when at least one entity is selected.
				if (e.KeyCode == Keys.C)
				{
					if (ActivateDraft)
					{
						if (entityList.Count > 0)
						{
							((IGraphicDraft) this).EnableDraft(DraftMode.Copy);
						}
					}
				}
			}

			// The public event is raised for every key, after the internal handling.
			if (viewportKeyDown != null)
			{
				viewportKeyDown(this, new ViewportKeyEventArgs(e, GetEventArgs()));
			}
		}

		protected virtual void ViewportKeyUpHandler(object sender, KeyEventArgs e)
		{
			// Clearing the key here keeps a later click from being treated as a Ctrl-click.
			pressedKey = Keys.None;
			if (viewportKeyUp != null)
			{
				viewportKeyUp(this, new ViewportKeyEventArgs(e, GetEventArgs()));
			}
		}

		protected virtual void ViewportKeyPressHandler(object sender, KeyPressEventArgs e)
		{
			// Space toggles dimensioning display in every viewport type except Solid2D.
			if (e.KeyChar == ' ')
			{
				if (DimensioningActivated)
				{
					if (!Type.Equals(ViewportType.Solid2D))
					{
						dimensioningToggled = !dimensioningToggled;
						RefreshViewport(false);
					}
				}
			}
			else if (e.KeyChar == (char) Keys.Escape)
			{
				// Escape first cancels a line that is still being drawn, then clears dimensioning,
				// then clears selection, and last resets the draft mode.
				if (ActivateDraft)
				{
					if (draftMode == DraftMode.Line)
					{
						if (draftLineEntity != null)
						{
							CancelDraftLine();
						}
					}
				}

				if (DimensioningActivated)
				{
					Computer4Dimensioning();
					// Dimensioning entities are the ones whose EntityData equals
					// dimensioningEntityData. ToList copies them before the loop, so Entities is
					// not changed while it is being enumerated.
					var listDimensioning =
						Entities.Where(o => o.EntityData != null).Where(o => o.EntityData.Equals(dimensioningEntityData)).ToList();
					foreach (Entity vDimension in listDimensioning)
					{
						Entities.Remove(vDimension);
					}

					DimensioningAction = DimensioningAction.None;
				}

				if (ActivateSelection)
				{
					Entities.ClearSelection();
					if (selectionByBoxEnabled)
					{
						((IGraphicSelector) this).DeactivateSelection();
					}

					RefreshViewport(false);
					if (selectionByBoxCancelled != null)
					{
						selectionByBoxCancelled(this, new EventArgs());
					}
				}

				if (ActivateDraft)
				{
					// The pending draft operation is cancelled before the mode is set to None.
					CancelDraftOperation();
					((IGraphicDraft) this).EnableDraft(DraftMode.None);

					if (DraftModeCancelled != null)
					{
						DraftModeCancelled(this, new DraftModeCancelledEventArgs(draftMode));
					}
				}
			}

			if (viewportKeyPress != null)
			{
				viewportKeyPress(this, new ViewportKeyPressEventArgs(e, GetEventArgs()));
			}
		}

		#endregion

		#region Member methods: Handlers: UI: Mouse

		protected virtual void ViewportMouseDownHandler(object sender, MouseEventArgs e)
		{
			var mouseButton = e.Button;
			// Other buttons skip the per-button handlers but still raise viewportMouseDown.
			switch (mouseButton)
			{
				case MouseButtons.Left:
					ViewportLeftMouseDownHandler(sender, e);
					break;
				case MouseButtons.Right:
					ViewportRightMouseDownHandler(sender, e);
					break;
				case MouseButtons.Middle:
					ViewportMiddleMouseDownHandler(sender, e);
					break;
			}

			if (viewportMouseDown != null)
			{
				viewportMouseDown(this, new ViewportMouseEventArgs(e, GetEventArgs()));
			}
		}

		protected virtual void ViewportLeftMouseDownHandler(object sender, MouseEventArgs e)
		{
			// Clicks on the toolbar, or made while any toolbar button is pushed, are ignored by
			// this handler.
			if (ActiveViewport.ToolBar.Contains(e.Location))
			{
				return;
			}

			for (int i = 0; i < ActiveViewport.ToolBar.Buttons.Count; i++)
			{
				if (ActiveViewport.ToolBar.Buttons[i].Pushed)
				{
					return;
				}
			}

			if (selectionByBoxEnabled)
			{
				// The start location is stored so the selection box can later be measured from it.
				selectionStartLocation = e.Location;
				ActionMode = actionType.MouseSelect;
			}

			if (ActivateDraft)
			{
				if (draftMode != DraftMode.None)
				{
					// Offset and Perpendicular take a point only when exactly one entity is
					// selected; the other draft modes always try to add one.
					if (draftMode == DraftMode.Offset || draftMode == DraftMode.Perpendicular)
					{
						if (entityList.Count == 1)
						{
							Point3D vCurrentPoint;
							// A snap point takes precedence over the assisted mouse location.
							if (CurrentSnapPoint != null)
							{
								vCurrentPoint = currentSnapPoint.Item1;
							}
							else
							{
								vCurrentPoint = ((Point2D) assistedMouseLocation).Clone() as Point3D;
							}

							// Point3D is a reference type, so its default is null; this skips the
							// add when the as-cast produced no point.
							if (vCurrentPoint != default(Point3D))
							{
								draftList.Add(vCurrentPoint);
							}
						}
					}
					else
					{
						Point3D vCurrentPoint;
						if (CurrentSnapPoint != null)
						{
							vCurrentPoint = currentSnapPoint.Item1;
						}
						else
						{
							vCurrentPoint = ((Point2D) assistedMouseLocation).Clone() as Point3D;
						}

						if (vCurrentPoint != default(Point3D))
						{
							draftList.Add(vCurrentPoint);
						}
					}
				}
			}

			if (ActivateSelection)
			{
				// Click selection is skipped during box selection and during Copy or Rotate
				// drafting.
				if (!selectionByBoxEnabled && (draftMode != DraftMode.Copy && draftMode != DraftMode.Rotate))
				{
					if (clickedEntityOnSelectionBorder != null)
					{
						// A Ctrl-click toggles the entity in or out of the selection, a plain
						// click replaces the selection with that entity, and a click away from any
						// entity clears the selection.
						if (pressedKey == Keys.ControlKey)
						{
							if (entityList.Contains(clickedEntityOnSelectionBorder))
							{
								entityList.Remove(clickedEntityOnSelectionBorder);
							}
							else
							{
								entityList.Add(clickedEntityOnSelectionBorder);
							}
						}
						else
						{
							entityList.Clear();
							entityList.Add(clickedEntityOnSelectionBorder);
						}
					}
					else if (entityList.Count > 0)
					{
						entityList.Clear();
					}

					RefreshViewport(false);
				}
			}

			// entityMouseLeftClick receives the entity as its sender, and it fires even when the
			// selection update above was skipped.
			if (ActivateSelection)
			{
				if (clickedEntityOnSelectionBorder != null)
				{
					if (entityMouseLeftClick != null)
					{
						entityMouseLeftClick(clickedEntityOnSelectionBorder, e);
					}
				}
			}
		}

		#endregion
	}
}
