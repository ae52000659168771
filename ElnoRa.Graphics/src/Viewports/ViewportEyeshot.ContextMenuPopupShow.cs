/*
 * Runs the viewport's context menu and attaches or detaches its event handlers. Before the menu
 * opens, ContextMenuPopupShow checks the selection and draft state and either cancels the menu or
 * refills _btnAddItem and raises contextMenuOpen. ContextMenuPopupClosed empties that submenu
 * again, so the entries exist only while one menu is open. _doNotShowDialog is true over that same
 * span. AddContextMenuAction builds one submenu entry. HandleEvents and UnhandleEvents attach and
 * detach handler groups through paired Handle/Unhandle methods, and each Unhandle method removes
 * what its partner added.
 */
using System;
using System.Windows.Forms;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Geometry;
using ValvoNia;
using ValvoNia.Base;
using ValvoNia.UI;
using Jalvavel.Graphics;
using ElnoRa.Graphics.Engines;
using DevComponents.DotNetBar;
using Jalvavel.Fnc;
using ValvoNia.Cad;
using Traduction = ValvoNia.Base.Traduction;
using Variables = ValvoNia.UI.Variables;

namespace ElnoRa.Graphics.Viewports
{
    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        #region Control events

        #region ContextMenuEvents

        /// <summary>
        /// Runs before the menu shows. _doNotShowDialog stays true while the menu is open and goes back to false
        /// when it closes or the open is cancelled.
        /// </summary>
        private void ContextMenuPopupShow(object sender, DevComponents.DotNetBar.PopupOpenEventArgs e)
        {
            _doNotShowDialog = true;
        
            // Every condition must hold for the menu to open; for example, a selected entity on
            // layer "Cibles" cancels it even when selection is active and no draft mode is set.
            if ((!ars) &&
                    (ActivateSelection) &&
                    (draftMode == DraftMode.None) &&
                    (_selectedEntity != null) &&
                    (_selectedEntity.LayerName != "Cibles")
                    )
                {
                        // The buttons are rebuilt on every open, because ContextMenuPopupClosed
                        // clears _btnAddItem.SubItems.
                        AddContextMenuButtons();
                        // The null check skips the event when nothing is subscribed. Subscribers
                        // get the selected entity as sender.
                        if (contextMenuOpen != null)
                        {
                            contextMenuOpen(_selectedEntity, new EventArgs());
                        }
                }
            else
            {
                // Cancelling keeps an empty or unrelated menu from showing, and _doNotShowDialog is reset
                // because no close event will follow.
                e.Cancel = true;
                _doNotShowDialog = false;
            }
        }

        private void ContextMenuPopupClosed(object sender, EventArgs e)
        {
            // Pairs with the assignment at the start of ContextMenuPopupShow, so the flag is true
            // only while a menu is actually shown.
            _doNotShowDialog = false;
            // Without this clear, each open would append a second copy of every entry to the
            // submenu.
            _btnAddItem.SubItems.Clear();
        }

        #endregion

        #region Selection events

        /// <summary>
        /// Adds one menu entry for an action. Nothing is added unless both _contextMenuBar and _btnAddItem are set.
        /// </summary>
        protected void AddContextMenuAction(Type actionType, Enum actionEnum, bool newGroup)
        {
            if (_contextMenuBar != null && _btnAddItem != null)
            {
                ButtonItem actionButton = new ButtonItem();
                // The text is tried in three steps: the translation of the enum's keyword, then
                // the translation of the enum name, then a numbered placeholder.
                actionButton.Text = Traduction.TradWord(Traduction.GetTradEnumKeyWord(actionType, actionEnum));

                if (actionButton.Text.Length == 0)
                {
                    actionButton.Text = Traduction.TradWord(actionEnum.ToString());
                }
                // Worked example: if both lookups return empty and the submenu already holds 2
                // items, the text becomes "action3".
                if (actionButton.Text.Length == 0)
                    actionButton.Text = "action" + (_btnAddItem.SubItems.Count + 1).ToString();
                actionButton.Name = actionEnum.ToString();
                // All entries share ButtonItem1_Click. Name and this Tag tuple of type and enum
                // value are what tell one entry from another.
                actionButton.Tag = new Tuple<Type, Enum>(actionType, actionEnum);
                actionButton.BeginGroup = newGroup;
                _btnAddItem.SubItems.Add(actionButton);

                // The handler goes on a button that is discarded when the menu closes and the
                // submenu is cleared.
                actionButton.Click += new EventHandler(ButtonItem1_Click);
            }


        }
        /// <summary>
        /// Manager events are not attached here; HandleManagerEvents has to be called on its own,
        /// while UnhandleEvents does detach them.
        /// </summary>
        protected virtual void HandleEvents()
        {
            HandleControlEvents();
            HandleKeyboardEvents();
            HandleMouseEvents();
            HandleTimerEvents();
            HandleModelerEvents();
            HandleSelectionEvents();

            // UnhandleEvents reads ActivateDraft again, so it must hold the same value at both
            // calls, or the draft handlers stay attached.
            if (ActivateDraft == true)
            {
                HandleDraftEvents();
            }
        }

        protected virtual void UnhandleEvents()
        {
            UnhandleControlEvents();
            UnhandleKeyboardEvents();
            UnhandleMouseEvents();
            UnhandleTimerEvents();
            UnhandleManagerEvents();
            UnhandleModelerEvents();
            UnHandleSelectionEvents();
            // This must match the ActivateDraft check in HandleEvents.
            if (ActivateDraft == true)
            {
                UnHandleDraftEvents();
            }
        }

        #endregion

        #region Modeler events

        protected virtual void HandleModelerEvents()
        {
            // The handler is added once per call, so calling this again without
            // UnhandleModelerEvents attaches it twice.
            ModelerCompleted += new EventHandler(ViewportModelerCompleted);
        }
        protected virtual void UnhandleModelerEvents()
        {
            // Removing through a new delegate works because .NET delegates compare equal when
            // their target and method match.
            ModelerCompleted -= new EventHandler(ViewportModelerCompleted);
        }

        #endregion

        #region Control events

        protected virtual void HandleControlEvents()
        {
            // SoftStyleChanged is reached through a type, so it is a static event and keeps this
            // viewport referenced until UnhandleControlEvents removes the handler.
            Variables.SoftStyleChanged += new EventHandler(ViewportSoftStyleChangedHandler);
            this.GotFocus += new EventHandler(ViewportGotFocusHandler);
            this.LostFocus += new EventHandler(ViewportLostFocusHandler);
            this.VisibleChanged += new EventHandler(ViewportVisibleChangedHandler);

            if (base.ActiveViewport != null)
            {
                // Event (Remove before add for multiple viewport instances)
                if (base.ActiveViewport.ToolBar != null && base.ActiveViewport.ToolBar.Buttons != null && base.ActiveViewport.ToolBar.Buttons.Count > 0)
                {
                    // Only the toolbar buttons are guarded with remove-then-add. The other
                    // handlers in this method are added on each call.
                    for (int i = 0; i < base.ActiveViewport.ToolBar.Buttons.Count; i++)
                    {
                        if (base.ActiveViewport.ToolBar.Buttons[i] != null)
                        {
                            base.ActiveViewport.ToolBar.Buttons[i].Click -= new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(ViewportToolBarButtonClickHandler);
                            base.ActiveViewport.ToolBar.Buttons[i].Click += new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(ViewportToolBarButtonClickHandler);
                        }
                    }
                }
            }
            // Paint is added at the end, after the toolbar wiring. Like the focus and visibility
            // handlers, it has no duplicate guard.
            this.Paint += new PaintEventHandler(ViewportPaintHandler);

        }

        protected virtual void UnhandleControlEvents()
        {
            Variables.SoftStyleChanged -= new EventHandler(ViewportSoftStyleChangedHandler);
            this.GotFocus -= new EventHandler(ViewportGotFocusHandler);
            this.LostFocus -= new EventHandler(ViewportLostFocusHandler);
            this.VisibleChanged -= new EventHandler(ViewportVisibleChangedHandler);
            if (base.ActiveViewport != null)
            {
                if (base.ActiveViewport.ToolBar != null && base.ActiveViewport.ToolBar.Buttons != null && base.ActiveViewport.ToolBar.Buttons.Count > 0)
                {
                    for (int i = 0; i < base.ActiveViewport.ToolBar.Buttons.Count; i++)
                    {
                        if (base.ActiveViewport.ToolBar.Buttons[i] != null)
                        {
                            // If ActiveViewport or its toolbar changed since HandleControlEvents
                            // ran, the buttons wired earlier keep their handler.
                            base.ActiveViewport.ToolBar.Buttons[i].Click -= new devDept.Eyeshot.Control.ToolBarButton.ClickEventHandler(ViewportToolBarButtonClickHandler);
                        }
                    }
                }
            }
            this.Paint -= new PaintEventHandler(ViewportPaintHandler);
        }
        #endregion

        #region Keyboard events

        protected virtual void HandleKeyboardEvents()
        {
            this.KeyDown += new KeyEventHandler(ViewportKeyDownHandler);
            this.KeyPress += new KeyPressEventHandler(ViewportKeyPressHandler);
            this.KeyUp += new KeyEventHandler(ViewportKeyUpHandler);
        }

        protected virtual void UnhandleKeyboardEvents()
        {
            this.KeyDown -= new KeyEventHandler(ViewportKeyDownHandler);
            this.KeyPress -= new KeyPressEventHandler(ViewportKeyPressHandler);
            this.KeyUp -= new KeyEventHandler(ViewportKeyUpHandler);
        }

        #endregion

        #region Mouse events

        protected virtual void HandleMouseEvents()
        {
            this.MouseDown += new MouseEventHandler(ViewportMouseDownHandler);
            this.MouseUp += new MouseEventHandler(ViewportMouseUpHandler);
            this.MouseMove += new MouseEventHandler(ViewportMouseMoveHandler);
            this.MouseWheel += new MouseEventHandler(ViewportMouseWheelHandler);
            this.MouseClick += new MouseEventHandler(ViewportMouseClickHandler);
            this.MouseDoubleClick += new MouseEventHandler(ViewportMouseDoubleClickHandler);
        }

        protected virtual void UnhandleMouseEvents()
        {
            this.MouseDown -= new MouseEventHandler(ViewportMouseDownHandler);
            this.MouseUp -= new MouseEventHandler(ViewportMouseUpHandler);
            this.MouseMove -= new MouseEventHandler(ViewportMouseMoveHandler);
            this.MouseWheel -= new MouseEventHandler(ViewportMouseWheelHandler);
            this.MouseClick -= new MouseEventHandler(ViewportMouseClickHandler);
            this.MouseDoubleClick -= new MouseEventHandler(ViewportMouseDoubleClickHandler);
        }

        #endregion

        #region Manager events

        protected virtual void HandleManagerEvents()
        {
            // When tab or its Manager is null, nothing is attached, and the matching Unhandle
            // method does nothing either.
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    tab.Manager.GraphicsChanged += new GraphicsChangedEventHandler(ManagerGraphicsChanged);
                }
            }
        }

        protected virtual void UnhandleManagerEvents()
        {
            if (tab != null)
            {
                if (tab.Manager != null)
                {
                    // This detaches from whatever Manager tab holds now. It must be the same
                    // Manager that HandleManagerEvents attached to, or that one keeps the handler.
                    tab.Manager.GraphicsChanged -= new GraphicsChangedEventHandler(ManagerGraphicsChanged);
                }
            }
        }

        #endregion

        #region Timer events

        protected virtual void HandleTimerEvents()
        {
            // With no timer, no handler is attached, and GraphicsTimerElapsed never fires for this
            // viewport.
            if (timer != null)
            {
                // Event
                timer.GraphicsTimerElapsed += new GraphicTimerElapsedEventHandler(GraphicsTimerElapsed);
            }
        }
        #endregion

        #endregion
    }
}
