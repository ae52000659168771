/*
 * Wires the viewport control's own events, its active toolbar's buttons, the tab manager and the
 * modeler start/complete events to the viewport's handler methods, and detaches them again.
 * HandleEvents and UnhandleEvents are the entry points, each calling one attach or detach method
 * per event group, so a subscription made in one group has its matching removal in the paired
 * method. The focus, visibility and toolbar handlers re-raise the viewport's own events with
 * arguments built by GetEventArgs, so subscribers see viewport-level events rather than raw
 * control events.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Graphics;
using devDept.Geometry;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Cad.Events;
using ValvoNia.UI.Cad.Viewports.Tabs;
using ValvoNia.UI.Cad.Managers;
using System.Xml.Serialization;
using ValvoNia.UI.Cad.Menu;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    public abstract partial class ViewportEyeshot : UI.Cad.Engines.Eyeshot, UI.Cad.Viewports.IGraphicEyeshotViewport
    {
        #region EVENTS

        /// <summary>
        /// Custom accessors store subscribers in the backing delegate jp, so raising this event
        /// means invoking jp.
        /// </summary>
        public event ViewportEventHandler ModelerCompleted
        {
            add { jp += value; }
            remove { jp -= value; }
        }

        #endregion

        #region EVENT HANDLING

        protected virtual void HandleEvents()
        {
            HandleControlEvents();
            HandleTimerEvents();
            HandleKeyboardEvents();
            // HandleModelerEvents subscribes the viewport's own handlers to its own ModelerStarted
            // and ModelerCompleted events, so they run alongside any outside subscribers.
            HandleModelerEvents();
            HandleMouseEvents();
     
        }
        protected virtual void UnhandleEvents()
        {
            UnhandleControlEvents();
            // Removing a handler that was never added is a no-op for C# events, so this call has
            // no effect if no manager subscription exists.
            UnhandleManagerEvents();
            UnhandleKeyboardEvents();
            UnhandleModelerEvents();
            UnhandleTimerEvents();
            UnhandleMouseEvents();
        }

        protected virtual void HandleControlEvents()
        {
            Variables.SoftStyleChanged += ViewportSoftStyleChangedHandler;

            GotFocus += ViewportGotFocusHandler;

            LostFocus += ViewportLostFocusHandler;

            VisibleChanged += ViewportVisibleChangedHandler;

            // Each level of the toolbar chain may be null, and nothing toolbar-related is wired
            // unless ActiveViewport, its ToolBar and its Buttons collection all exist.
            if(ActiveViewport != null)
            {
                if(ActiveViewport.ToolBar != null)
                {
                    if (ActiveViewport.ToolBar.Buttons != null)
                    {
                        if (ActiveViewport.ToolBar.Buttons.Count > 0)
                        {
                            for (int i = 0; i < ActiveViewport.ToolBar.Buttons.Count; i++)
                            {
                                if(ActiveViewport.ToolBar.Buttons[i] != null)
                                {
                                    // Removing before adding keeps exactly one subscription per
                                    // button, so calling HandleControlEvents again does not make
                                    // one click raise ViewportToolbarClick twice.
                                    ActiveViewport.ToolBar.Buttons[i].Click
                                        -= ViewportToolBarButtonClickHandler;

                                    ActiveViewport.ToolBar.Buttons[i].Click
                                        += ViewportToolBarButtonClickHandler;
                                }
                            }
                        }
                    }
                }
            }


            this.Paint += PaintAllHandler;
        }

        
        protected virtual void UnhandleControlEvents()
        {
            Variables.SoftStyleChanged -= ViewportSoftStyleChangedHandler;

            GotFocus -= ViewportGotFocusHandler;

            VisibleChanged -= ViewportVisibleChangedHandler;

            LostFocus -= ViewportLostFocusHandler;

            // Buttons are detached from whatever toolbar ActiveViewport holds now, so buttons on a
            // toolbar that was active earlier keep their handler.
            if (ActiveViewport != null)
            {
                if (ActiveViewport.ToolBar != null)
                {
                    if (ActiveViewport.ToolBar.Buttons != null)
                    {
                        if (ActiveViewport.ToolBar.Buttons.Count > 0)
                        {
                            for (int i = 0; i < ActiveViewport.ToolBar.Buttons.Count; i++)
                            {
                                if (ActiveViewport.ToolBar.Buttons[i] != null)
                                {
                                    ActiveViewport.ToolBar.Buttons[i].Click
                                        -= ViewportToolBarButtonClickHandler;
                                }
                            }
                        }
                    }
                }
            }

            this.Paint -= PaintAllHandler;
        }

        protected virtual void HandleKeyboardEvents()
        {
            KeyDown += ViewportKeyDownHandler;
            KeyUp += ViewportKeyUpHandler;
            KeyPress += ViewportKeyPressHandler;
        }

        protected virtual void UnhandleKeyboardEvents()
        {
            KeyDown -= ViewportKeyDownHandler;
            KeyPress -= ViewportKeyPressHandler;
            KeyUp -= ViewportKeyUpHandler;
        }

        protected virtual void HandleMouseEvents()
        {
            MouseDown += ViewportMouseDownHandler;
            MouseDoubleClick += ViewportMouseDoubleClickHandler;
            MouseClick += ViewportMouseClickHandler;
            MouseMove += ViewportMouseMoveHandler;
            MouseUp += ViewportMouseUpHandler;
            MouseWheel += ViewportMouseWheelHandler;
        }
        protected virtual void UnhandleMouseEvents()
        {
            MouseDown -= ViewportMouseDownHandler;
            MouseClick -= ViewportMouseClickHandler;
            MouseDoubleClick -= ViewportMouseDoubleClickHandler;
            MouseWheel -= ViewportMouseWheelHandler;
            MouseMove -= ViewportMouseMoveHandler;
            MouseUp -= ViewportMouseUpHandler;
        }
        protected virtual void HandleModelerEvents()
        {
            ModelerStarted += ModelerStartedHandler;
            ModelerCompleted += ModelerCompletedHandler;
        }
        protected virtual void UnhandleModelerEvents()
        {
            ModelerStarted -= ModelerStartedHandler;
            ModelerCompleted -= ModelerCompletedHandler;
        }

        protected virtual void HandleManagerEvents()
        {
            // With no tab or no manager nothing is subscribed, and data source changes will not
            // reach UpdateViewport.
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    tab.Manager.DataSourceChanged += ManagerDataSourceChanged;
                }
            }
        }
        protected virtual void UnhandleManagerEvents()
        {
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    // Detaches from the manager held by tab at this moment, so if tab or its
                    // Manager was replaced after subscribing, the earlier manager keeps the
                    // handler.
                    tab.Manager.DataSourceChanged -= ManagerDataSourceChanged;
                }
            }
        }

        #endregion

        #region EVENT HANDLERS

        #region CONTROL EVENT HANDLER
        protected virtual void ViewportSoftStyleChangedHandler(System.Object sender, System.EventArgs e)
        {
            this.UpdateControlStyle();
        }

        protected virtual void ManagerDataSourceChanged(System.Object sender, DataSourceChangedEventArgs e)
        {
            // The changed data carried in the event arguments is passed straight to
            // UpdateViewport.
            this.UpdateViewport(e.Data);
        }

        protected virtual void ViewportGotFocusHandler(object sender, EventArgs e)
        {
            // The flag is set before subscribers are notified, so handlers of ViewportGotFocus
            // already see the viewport as activated.
            isActivated = true;

            // The null check avoids invoking an event with no subscribers, which would throw a
            // NullReferenceException; the same pattern guards each re-raise below.
            if (ViewportGotFocus != null)
            {
                ViewportGotFocus(this, GetEventArgs());
            }
        }
 
        protected virtual void ViewportLostFocusHandler(object sender, EventArgs e)
        {
            // Cleared before notifying, so ViewportLostFocus subscribers see the viewport as
            // inactive.
            isActivated = false;

            if(ViewportLostFocus != null)
            {
                ViewportLostFocus(this, GetEventArgs());
            }
        }
        protected virtual void ViewportVisibleChangedHandler(object sender, EventArgs e)
        {
            if(ViewportVisibleChanged != null)
            {
                ViewportVisibleChanged(this, GetEventArgs());
            }
        }

        protected virtual void ViewportToolBarButtonClickHandler(object sender, EventArgs e)
        {
            if(ViewportToolbarClick != null)
            {
                // The clicked button stays the sender, and the original click arguments are
                // wrapped together with this viewport's event arguments.
                ViewportToolbarClick(sender,
                    new ViewportToolbarEventArgs(e, GetEventArgs()));
            }
        }

        #endregion

        #endregion
    }
}
