/*
 * Connects this control to a GraphicManager's viewport focus, visibility, toolbar, keyboard, mouse
 * and modeler events, and turns each event into calls on this control that end in the matching
 * base Control On* method. Keyboard, mouse and modeler subscriptions come in Handle/Unhandle pairs
 * that add and remove the same handler sets, so both halves of a pair must be given the same
 * manager. Mouse down, up and move handlers first dispatch by button to virtual per-button hooks,
 * which are empty here and can be overridden by subclasses. Dock container activation tracks the
 * active viewport. The menu code builds the menu bar once and toggles it in the dock site, keeping
 * ShowMenu and each Eyeshot viewport's toolbar button in step.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;

using Microsoft.Win32;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using DevComponents.DotNetBar;
using ElnoRa;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports;
using ValvoNia.UI.Cad.Menu;
using ValvoNia.UI.Cad.Managers;

using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.Graphics.Options;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using ValvoNia.UI.Cad.Properties;
using DevComponents.DotNetBar.Controls;
using System.Linq;
using Graphics2D = System.Drawing.Graphics;
using GraphicsPath = System.Drawing.Drawing2D.GraphicsPath;
using System.Drawing.Drawing2D;
using ValvoNia.Base;
using DataGridView = System.Windows.Forms.DataGridView;
using ToolBarButton = devDept.Eyeshot.Control.ToolBarButton;

using ValvoNia.UI;
using ValvoNia.Cad.Geometry;

namespace ValvoNia.UI.Cad.Controls
{
    public partial class GraphicControl: Control, IGraphicEvents, ICustomTradItem
    {
        /// <summary>
        /// Must get the same manager instance the handlers were added to; the method-group
        /// delegates created here compare equal to the added ones by target and method, which is
        /// what lets -= find and remove them.
        /// </summary>
        protected virtual void UnhandleManagerControlEvents(GraphicManager manager)
        {
            manager.ViewportGotFocus -= this.ManagerGotFocusHandler;
            manager.ViewportLostFocus -= this.ManagerLostFocusHandler;
            manager.ViewportVisibleChanged -= this.ManagerVisibleChangedHandler;
            manager.ViewportToolbarClick -= this.ManagerToolbarClickHandler;
        }

        /// <summary>
        /// With ordinary event accessors, calling this twice on one manager adds each handler
        /// twice, and every key event would then be handled twice, so each call should be balanced
        /// by UnhandleManagerKeyboardEvents.
        /// </summary>
        protected virtual void HandleManagerKeyboardEvents(GraphicManager manager)
        {
            manager.ViewportKeyDown += this.ManagerKeyDownHandler;
            manager.ViewportKeyPress += this.ManagerKeyPressHandler;
            manager.ViewportKeyUp += this.ManagerKeyUpHandler;
        }

        protected virtual void UnhandleManagerKeyboardEvents(GraphicManager manager)
        {
            manager.ViewportKeyDown -= this.ManagerKeyDownHandler;
            manager.ViewportKeyPress -= this.ManagerKeyPressHandler;
            manager.ViewportKeyUp -= this.ManagerKeyUpHandler;
        }

        /// <summary>
        /// Same pairing rule as the keyboard events: subscribe once per manager and undo it with
        /// UnhandleManagerMouseEvents.
        /// </summary>
        protected virtual void HandleManagerMouseEvents(GraphicManager manager)
        {
            manager.ViewportMouseDown += this.ManagerMouseDownHandler;
            manager.ViewportMouseUp += this.ManagerMouseUpHandler;
            manager.ViewportMouseMove += this.ManagerMouseMoveHandler;
            manager.ViewportMouseWheel += this.ManagerMouseWheelHandler;
            manager.ViewportMouseClick += this.ManagerMouseClickHandler;
            manager.ViewportMouseDoubleClick += this.ManagerMouseDoubleClickHandler;
        }

        protected virtual void UnhandleManagerMouseEvents(GraphicManager manager)
        {
            manager.ViewportMouseDown -= this.ManagerMouseDownHandler;
            manager.ViewportMouseUp -= this.ManagerMouseUpHandler;
            manager.ViewportMouseMove -= this.ManagerMouseMoveHandler;
            manager.ViewportMouseWheel -= this.ManagerMouseWheelHandler;
            manager.ViewportMouseClick -= this.ManagerMouseClickHandler;
            manager.ViewportMouseDoubleClick -= this.ManagerMouseDoubleClickHandler;
        }

        /// <summary>
        /// Subscribes to the start and completion of modeler runs; undo it with
        /// UnhandleManagerModelerEvents on the same manager.
        /// </summary>
        protected virtual void HandleManagerModelerEvents(GraphicManager manager)
        {
            manager.ModelerStarted += this.ManagerModelerStartedHandler;
            manager.ModelerCompleted += this.ManagerModelerCompletedHandler;
        }

        protected virtual void UnhandleManagerModelerEvents(GraphicManager manager)
        {
            manager.ModelerStarted -= this.ManagerModelerStartedHandler;
            manager.ModelerCompleted -= this.ManagerModelerCompletedHandler;
        }

        /// <summary>
        /// Any style change simply reapplies the control style; the sender and the arguments are
        /// ignored.
        /// </summary>
        protected internal virtual void SoftStyleChangedHandler(object sender, EventArgs e)
        {
            this.UpdateControlStyle();
        }

        /// <summary>
        /// The viewport is taken as the first child of the dock container's control, and only when
        /// that child implements IGraphicViewport; any other layout leaves viewport null and the
        /// event has no effect.
        /// </summary>
        private void ActiveViewportChangedHandler(object sender, ActiveDockContainerChangedEventArgs e)
        {
            DockContainerItem container = e.Item;
            IGraphicViewport viewport = null;

            if (container.Control != null)
            {
                if (container.Control.Controls != null && container.Control.Controls.Count > 0)
                {
                    if (container.Control.Controls[0] is IGraphicViewport)
                    {
                        viewport = (IGraphicViewport)container.Control.Controls[0];
                    }
                }
            }

            bool changed = false;

            if (viewport != null)
            {
                // A viewport is adopted on activation, or on any event while none is tracked yet,
                // so the first container seen becomes active even when e.IsActive is false; a
                // deactivation while one is tracked changes nothing.
                if (e.IsActive || this.activatedViewport == null)
                {
                    // Viewports are compared by Name, not by reference: with "A" tracked,
                    // activating "B" sets changed, while another viewport also named "A" is stored
                    // silently without a menu update or redraw.
                    if (this.activatedViewport == null || this.activatedViewport.Name != viewport.Name)
                    {
                        changed = true;
                    }

                    this.activatedViewport = viewport;
                }

                // The menu activation is refreshed before the newly active viewport is updated.
                if (changed)
                {
                    this.UpdateMenuActivation();

                    viewport.UpdateViewport(false, true);
                }
            }
        }

        /// <summary>
        /// A new viewport manager triggers only a refresh of the menu activation.
        /// </summary>
        private void NewViewportManagerHandler(object manager, EventArgs e)
        {
            this.UpdateMenuActivation();
        }

        /// <summary>
        /// The command menu is refreshed first, so everything called afterwards sees the updated
        /// menu; the ViewportEventArgs goes to OnGotFocus as plain EventArgs.
        /// </summary>
        protected internal virtual void ManagerGotFocusHandler(object sender, ViewportEventArgs e)
        {
            this.UpdateCommandsMenu();

            if (this.yq != null)
            {
                this.yq(this, e);
            }

            base.OnGotFocus(e);
        }

        /// <summary>
        /// Mirrors the got-focus path: the menu is refreshed first and the base OnLostFocus runs
        /// last.
        /// </summary>
        protected internal virtual void ManagerLostFocusHandler(object sender, ViewportEventArgs e)
        {
            this.UpdateCommandsMenu();

            if (this.yr != null)
            {
                this.yr(this, e);
            }

            base.OnLostFocus(e);
        }

        /// <summary>
        /// Unlike the focus handlers, no base Control method is called here.
        /// </summary>
        protected internal virtual void ManagerVisibleChangedHandler(object sender, ViewportEventArgs e)
        {
            if (this.ys != null)
            {
                this.ys(this, e);
            }
        }

        /// <summary>
        /// Maps the clicked toolbar button to a ToolbarButton value on the active Eyeshot viewport
        /// by comparing its Name with ResourceCore constants; a null or non-ToolBarButton sender,
        /// an unmatched name or no active Eyeshot viewport skips the mapping.
        /// </summary>
        protected internal virtual void ManagerToolbarClickHandler(object sender, ViewportToolbarEventArgs e)
        {
            IGraphicEyeshotViewport viewport = this.GetActivatedEyeshotViewport();
            if (viewport != null)
            {
                if (sender != null)
                {
                    if (sender is ToolBarButton)
                    {
                        ToolBarButton button = ((ToolBarButton)sender);

                        string name = button.Name;
                        switch (name)
                        {
                            case ResourceCore._880_:
                                viewport.SetToolbarButton(ToolbarButton.Refresh);
                                break;
                            case ResourceCore._472_:
                                viewport.SetToolbarButton(ToolbarButton.Menu);
                                break;
                            case ResourceCore._473_:
                                viewport.SetToolbarButton(ToolbarButton.PartialPreview);
                                break;
                            case ResourceCore._474_:
                                viewport.SetToolbarButton(ToolbarButton.View3D);
                                break;
                            case ResourceCore.ex_592_:
                                viewport.SetToolbarButton(ToolbarButton.Minimize);
                                break;
                        }
                    }
                }
            }

            // Runs whether or not a viewport or button was found, and passes the original sender
            // on rather than this control.
            if (this.yt != null)
            {
                this.yt(sender, e);
            }
        }

        /// <summary>
        /// The key code is recorded through SetKeyDown before anything else sees the event; the
        /// key-up and key-press handlers keep no such state here.
        /// </summary>
        protected internal virtual void ManagerKeyDownHandler(object sender, ViewportKeyEventArgs e)
        {
            this.SetKeyDown(e.KeyEventArgs.KeyCode);

            if (this.zc != null)
            {
                this.zc(this, e);
            }

            // The base Control receives the inner KeyEventArgs, not the viewport wrapper.
            base.OnKeyDown(e.KeyEventArgs);
        }

        protected internal virtual void ManagerKeyUpHandler(object sender, ViewportKeyEventArgs e)
        {
            if (this.zd != null)
            {
                this.zd(this, e);
            }

            base.OnKeyUp(e.KeyEventArgs);
        }

        protected internal virtual void ManagerKeyPressHandler(object sender, ViewportKeyPressEventArgs e)
        {
            if (this.ze != null)
            {
                this.ze(this, e);
            }

            base.OnKeyPress(e.KeyPressEventArgs);
        }

        /// <summary>
        /// MouseButtons is a flags enum and the switch matches exact values, so a chord such as
        /// Left|Right, or an XButton, matches no case and reaches no per-button hook.
        /// </summary>
        protected internal virtual void ManagerMouseDownHandler(object sender, ViewportMouseEventArgs e)
        {
            switch (e.MouseEventArgs.Button)
            {
                case MouseButtons.Left:
                    this.ManagerLeftMouseDownHandler(sender, e);
                    break;
                case MouseButtons.Middle:
                    this.ManagerMiddleMouseDownHandler(sender, e);
                    break;
                case MouseButtons.Right:
                    this.ManagerRightMouseDownHandler(sender, e);
                    break;
            }

            if (this.yw != null)
            {
                this.yw(this, e);
            }

            // The base gets the unwrapped MouseEventArgs after the per-button hook and the
            // null-checked call, so subscribers to this control's own MouseDown run last.
            base.OnMouseDown(e.MouseEventArgs);
        }

        /// <summary>
        /// Empty override point for left-button presses; it runs before the rest of the mouse-down
        /// handling.
        /// </summary>
        protected internal virtual void ManagerLeftMouseDownHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        protected internal virtual void ManagerMiddleMouseDownHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        /// <summary>
        /// Empty override point for right-button presses, called only when Button is exactly Right.
        /// </summary>
        protected internal virtual void ManagerRightMouseDownHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        /// <summary>
        /// Same order as mouse down: first the per-button hook, then the null-checked call, then
        /// the base OnMouseUp.
        /// </summary>
        protected internal virtual void ManagerMouseUpHandler(object sender, ViewportMouseEventArgs e)
        {
            switch (e.MouseEventArgs.Button)
            {
                case MouseButtons.Left:
                    this.ManagerLeftMouseUpHandler(sender, e);
                    break;
                case MouseButtons.Middle:
                    this.ManagerMiddleMouseUpHandler(sender, e);
                    break;
                case MouseButtons.Right:
                    this.ManagerRightMouseUpHandler(sender, e);
                    break;
            }

            if (this.yx != null)
            {
                this.yx(this, e);
            }

            base.OnMouseUp(e.MouseEventArgs);
        }

        /// <summary>
        /// Empty override point for left-button releases.
        /// </summary>
        protected internal virtual void ManagerLeftMouseUpHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        protected internal virtual void ManagerMiddleMouseUpHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        protected internal virtual void ManagerRightMouseUpHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        /// <summary>
        /// During a move, Button holds the buttons pressed at the time; plain hovering reports
        /// MouseButtons.None and so reaches no per-button hook.
        /// </summary>
        protected internal virtual void ManagerMouseMoveHandler(object sender, ViewportMouseEventArgs e)
        {
            switch (e.MouseEventArgs.Button)
            {
                case MouseButtons.Left:
                    this.ManagerLeftMouseMoveHandler(sender, e);
                    break;
                case MouseButtons.Middle:
                    this.ManagerMiddleMouseMoveHandler(sender, e);
                    break;
                case MouseButtons.Right:
                    this.ManagerRightMouseMoveHandler(sender, e);
                    break;
            }

            if (this.yy != null)
            {
                this.yy(this, e);
            }

            base.OnMouseMove(e.MouseEventArgs);
        }

        /// <summary>
        /// Empty override point for moves with only the left button held, which in practice means a
        /// left-button drag.
        /// </summary>
        protected internal virtual void ManagerLeftMouseMoveHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        protected internal virtual void ManagerMiddleMouseMoveHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        protected internal virtual void ManagerRightMouseMoveHandler(object sender, ViewportMouseEventArgs e)
        {
        }

        /// <summary>
        /// The wheel has no per-button dispatch; only the null-checked call and the base
        /// OnMouseWheel run.
        /// </summary>
        protected internal virtual void ManagerMouseWheelHandler(object sender, ViewportMouseEventArgs e)
        {
            if (this.yz != null)
            {
                this.yz(this, e);
            }

            base.OnMouseWheel(e.MouseEventArgs);
        }

        protected internal virtual void ManagerMouseClickHandler(object sender, ViewportMouseEventArgs e)
        {
            if (this.za != null)
            {
                this.za(this, e);
            }

            base.OnMouseClick(e.MouseEventArgs);
        }

        /// <summary>
        /// OnDoubleClick takes plain EventArgs, so the base raises DoubleClick here, not
        /// MouseDoubleClick.
        /// </summary>
        protected internal virtual void ManagerMouseDoubleClickHandler(object sender, ViewportMouseEventArgs e)
        {
            if (this.zb != null)
            {
                this.zb(this, e);
            }

            base.OnDoubleClick(e.MouseEventArgs);
        }

        /// <summary>
        /// Modeler events have no base Control counterpart, so no base method is called here.
        /// </summary>
        protected virtual void ManagerModelerStartedHandler(object sender, ViewportEventArgs e)
        {
            if (this.zf != null)
            {
                this.zf(this, e);
            }
        }

        protected virtual void ManagerModelerCompletedHandler(object sender, ViewportEventArgs e)
        {
            if (this.zg != null)
            {
                this.zg(this, e);
            }
        }

        /// <summary>
        /// The bar's presence in the dock site decides the direction of the toggle, and ShowMenu is
        /// set to match, so the two stay in step only while nothing else adds or removes the bar;
        /// without a dock site or a built menu nothing happens.
        /// </summary>
        protected internal void SwitchMenuVisibility()
        {
            if (this.menuDockSite != null)
            {
                if (this.menu != null)
                {
                    if (this.menuDockSite.Contains(this.menu.BarMenu))
                    {
                        this.menuDockSite.Controls.Remove(this.menu.BarMenu);

                        this.ControlOptions.ShowMenu = false;
                    }
                    else
                    {
                        this.menuDockSite.Controls.Add(this.menu.BarMenu);

                        this.ControlOptions.ShowMenu = true;
                    }

                    // Layout is recalculated after the add or the remove so that the dock site
                    // resizes around the bar.
                    this.menuDockSite.RecalcLayout();

                    List<IGraphicViewport> viewports = this.GetViewports();
                    if (viewports != null && viewports.Count > 0)
                    {
                        foreach (IGraphicViewport viewport in viewports)
                        {
                            if (viewport != null)
                            {
                                // Only Eyeshot viewports are cast and synced; viewports of other
                                // engine types are skipped.
                                if (viewport.EngineType == EngineType.Eyeshot)
                                {
                                    ViewportEyeshot eViewport = (ViewportEyeshot)viewport;
                                    if (eViewport.ActiveViewport != null)
                                    {
                                        // Only the first button whose Name equals
                                        // ResourceCore._848_ takes the ShowMenu state, and then
                                        // the loop stops.
                                        foreach (ToolBarButton button in eViewport.ActiveViewport.ToolBar.Buttons)
                                        {
                                            if (button.Name == ResourceCore._848_)
                                            {
                                                button.Pushed = this.ControlOptions.ShowMenu;
                                                break;
                                            }
                                        }
                                    }

                                    // Each Eyeshot viewport is refreshed, including one without an
                                    // active viewport.
                                    eViewport.RefreshViewport(false);
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Builds the menu only once: a later call finds menu set and does nothing, so options
        /// changed afterwards are not applied here.
        /// </summary>
        protected internal virtual void LoadMenu()
        {
            if (this.menu == null)
            {
                this.menu = new GraphicMenu(this);

                // Build runs before HandleEvents and UpdateWithOptions, so events are wired and
                // options applied to items that already exist.
                this.menu.Build();
                this.menu.HandleEvents();

                this.menu.UpdateWithOptions(this.ControlOptions);

                // If the bar is not yet in the dock site, the switch adds it and keeps ShowMenu
                // true; with ShowMenu false or null options, the bar is left out.
                if (this.ControlOptions != null && this.ControlOptions.ShowMenu)
                {
                    this.SwitchMenuVisibility();
                }
            }
        }
    }
}
