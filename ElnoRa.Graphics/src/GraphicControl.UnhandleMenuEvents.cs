/*
 * Detaches the menu's click handlers and relays events coming from the hosted viewports onto this
 * control. UnhandleMenuEvents removes every menu handler, including those on the per-tab viewport
 * entries. The dock-container handler tracks which viewport is active by name and refreshes the
 * menus and that viewport's modeler only when the active viewport really switches. The focus,
 * visibility, toolbar and keyboard handlers update menu state or run local handling first, then
 * raise this control's own event, and for focus and keys they also call the matching base Control
 * override.
 */
namespace ElnoRa.Graphics {
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control;
    using DevComponents.DotNetBar;
    using ElnoRa.Graphics.Options;
    using ValvoNia.Base;
    using ValvoNia.UI;
    using Jalvavel.Graphics;
    using System;
    using System.Windows.Forms;

    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents {
        #region Methods

        #region Protected

        #region Events

        /// <summary>
        /// Removes the Click handlers from the menu items so the menu stops driving this control.
        /// It does nothing when there is no menu or the menu options are disabled. Removing a
        /// delegate that is not in an event's list is a no-op for standard C# events, so a second
        /// call is harmless for those events.
        /// </summary>
        protected virtual void UnhandleMenuEvents() {
            // Both conditions must hold; with the menu disabled in options, no handler on the menu
            // items is touched.
            if (menu != null &&
                 options.ControlOptions.MenuOptions.Enabled) {
                // Top-level menu commands (advanced mode, debug mode, close) are detached first.
                menu.MnuMenuAdvancedMode.Click -= MnuMenuAdvancedModeClick;
                menu.MnuMenuDebugMode.Click -= MnuMenuDebugModeClick;
                menu.MnuMenuClose.Click -= MnuMenuCloseClick;

                // The show-tabs toggle is detached separately from the per-tab entries inside the
                // viewports submenu.
                menu.MnuViewportsShowTabs.Click -= MnuViewportsShowTabsClick;
                // The loop runs only when the submenu has more than one sub item; with zero or one
                // sub item it is skipped.
                if (menu.MnuViewports.SubItems != null &&
                    menu.MnuViewports.SubItems.Count > 1) {
                    // Every sub item is cast to ButtonItem as the loop enumerates it.
                    foreach (ButtonItem item in menu.MnuViewports.SubItems) {
                        // Only tab entries lose the tab handler: a name must contain
                        // "Mnu_Strip_Tab_" and must not contain "_Setting". For example
                        // "Mnu_Strip_Tab_Top" is detached, while "Mnu_Strip_Tab_Top_Setting" and
                        // "Mnu_Viewports_Other" are left as they are.
                        if (item.Name.Contains("Mnu_Strip_Tab_"))
                            if (!item.Name.Contains("_Setting"))
                                item.Click -= MnuViewportsTabClick;
                    }
                }

                // From here each fixed menu item loses its own handler; every removal stands
                // alone, so the order of these lines has no effect on the result.
                menu.MnuOptionsProjectionOrthographic.Click -= MnuOptionsProjectionOrthographicClick;
                menu.MnuOptionsViewsView3ViewFront.Click -= MnuOptionsViewsView3ViewFrontClick;
                menu.MnuOptionsViewsView3ViewRight.Click -= MnuOptionsViewsView3ViewRightClick;
                menu.MnuOptionsViewsView3ViewLeft.Click -= MnuOptionsViewsView3ViewLeftClick;
                menu.MnuOptionsViewsView3ViewRear.Click -= MnuOptionsViewsView3ViewRearClick;
                menu.MnuOptionsViewsView4View3D.Click -= MnuOptionsViewsView4View3DClick;
                menu.MnuOptionsProjectionPerspective.Click -= MnuOptionsProjectionPerspectiveClick;
                menu.MnuOptionsRenderingShaded.Click -= MnuOptionsRenderingShadedClick;
                menu.MnuOptionsRenderingWireframe.Click -= MnuOptionsRenderingWireframeClick;
                menu.MnuOptionsRenderingHiddenLines.Click -= MnuOptionsRenderingHiddenLinesClick;
                menu.MnuOptionsRenderingRendered.Click -= MnuOptionsRenderingRenderedClick;
                menu.MnuOptionsViewsView4ViewTop.Click -= MnuOptionsViewsView4ViewTopClick;
                menu.MnuOptionsViewsView4ViewBottom.Click -= MnuOptionsViewsView4ViewBottomClick;
                menu.MnuOptionsViewsView4ViewFront.Click -= MnuOptionsViewsView4ViewFrontClick;
                menu.MnuOptionsViewsView4ViewRear.Click -= MnuOptionsViewsView4ViewRearClick;
                menu.MnuOptionsViewsView4ViewLeft.Click -= MnuOptionsViewsView4ViewLeftClick;
                menu.MnuOptionsViewsView1ViewBottom.Click -= MnuOptionsViewsView1ViewBottomClick;
                menu.MnuOptionsViewsView1ViewFront.Click -= MnuOptionsViewsView1ViewFrontClick;
                menu.MnuOptionsViewsView1ViewRear.Click -= MnuOptionsViewsView1ViewRearClick;
                menu.MnuOptionsViewsView1ViewLeft.Click -= MnuOptionsViewsView1ViewLeftClick;
                menu.MnuOptionsViewsView1ViewRight.Click -= MnuOptionsViewsView1ViewRightClick;
                // Screenshot and camera zoom/pan commands follow, mixed with display options; the
                // grouping has no bearing on behaviour.
                menu.MnuCommandsScreenShotDefaultView.Click -= MnuCommandsScreenShotDefaultViewClick;
                menu.MnuCommandsCameraZoom.Click -= MnuCommandsCameraZoomClick;
                menu.MnuCommandsCameraZoomFit.Click -= MnuCommandsCameraZoomFitClick;
                menu.MnuCommandsCameraZoomWindow.Click -= MnuCommandsCameraZoomWindowClick;
                menu.MnuCommandsCameraPan.Click -= MnuCommandsCameraPanClick;
                menu.MnuOptionsSystemIcon.Click -= MnuOptionsSystemIconClick;
                menu.MnuOptionsToolbar.Click -= MnuOptionsToolbarClick;
                menu.MnuOptionsViewCube.Click -= MnuOptionsViewCubeClick;
                menu.MnuOptionsDebug.Click -= MnuOptionsDebugClick;
                menu.MnuCommandsScreenShotCurrentView.Click -= MnuCommandsScreenShotCurrentViewClick;
                menu.MnuOptionsViewsView4ViewRight.Click -= MnuOptionsViewsView4ViewRightClick;
                menu.MnuOptionsTransparency.Click -= MnuOptionsTransparencyClick;
                menu.MnuOptionsColors.Click -= MnuOptionsColorsClick;
                menu.MnuOptionsBoundingBox.Click -= MnuOptionsBoundingBoxClick;
                menu.MnuOptionsVertices.Click -= MnuOptionsVerticesClick;
                // Modeling "Activate" and "ShowSolids" entries each have their own handler, and
                // each must be removed separately.
                menu.MnuCommandsModelingActivateBreaks.Click -= MnuCommandsModelingActivateBreaksClick;
                menu.MnuCommandsModelingActivateHoles.Click -= MnuCommandsModelingActivateHolesClick;
                menu.MnuCommandsModelingActivateScribings.Click -= MnuCommandsModelingActivateScribingsClick;
                menu.MnuCommandsModelingActivateMarkings.Click -= MnuCommandsModelingActivateMarkingsClick;
                menu.MnuCommandsModelingActivateLeadcuts.Click -= MnuCommandsModelingActivateLeadcutsClick;
                menu.MnuOptionsViewsType3H.Click -= MnuOptionsViewsType3HClick;
                menu.MnuOptionsViewsType3V.Click -= MnuOptionsViewsType3VClick;
                menu.MnuOptionsViewsType4.Click -= MnuOptionsViewsType4Click;
                menu.MnuOptionsViewsView1View3D.Click -= MnuOptionsViewsView1View3DClick;
                menu.MnuOptionsViewsView1ViewTop.Click -= MnuOptionsViewsView1ViewTopClick;
                menu.MnuCommandsModelingShowSolidsScribings.Click -= MnuCommandsModelingShowSolidsScribingsClick;
                menu.MnuCommandsModelingShowSolidsMarkings.Click -= MnuCommandsModelingShowSolidsMarkingsClick;
                menu.MnuCommandsModelingShowSolidsLeadcuts.Click -= MnuCommandsModelingShowSolidsLeadcutsClick;
                menu.MnuCommandsModelingShowSolidsToolpaths.Click -= MnuCommandsModelingShowSolidsToolpathsClick;
                menu.MnuCommandsModelingShowSolidsMacros.Click -= MnuCommandsModelingShowSolidsMacrosClick;
                menu.MnuCommandsModelingShowSolids.Click -= MnuCommandsModelingShowSolidsClick;
                menu.MnuCommandsModelingShowSolidsOutlines.Click -= MnuCommandsModelingShowSolidsOutlinesClick;
                menu.MnuCommandsModelingShowSolidsInlines.Click -= MnuCommandsModelingShowSolidsInlinesClick;
                menu.MnuCommandsModelingShowSolidsBreaks.Click -= MnuCommandsModelingShowSolidsBreaksClick;
                menu.MnuCommandsModelingShowSolidsHoles.Click -= MnuCommandsModelingShowSolidsHolesClick;
                menu.MnuCommandsModelingCustomPocketings.Click -= MnuCommandsModelingCustomPocketingsClick;
                menu.MnuCommandsShowCAM.Click -= MnuCommandsShowCAMClick;
                menu.MnuCommandsShowSTEP.Click -= MnuCommandsShowSTEPClick;
                menu.MnuCommandsShowCAD.Click -= MnuCommandsShowCADClick;
                menu.MnuCommandsShowGXF.Click -= MnuCommandsShowGXFClick;
                menu.MnuCommandsModelingShowDeformed.Click -= MnuCommandsModelingShowDeformedClick;
                menu.MnuCommandsModelingShowMachined.Click -= MnuCommandsModelingShowMachinedClick;
                menu.MnuCommandsModelingActivate.Click -= MnuCommandsModelingActivateClick;
                menu.MnuCommandsModelingActivateOutlines.Click -= MnuCommandsModelingActivateOutlinesClick;
                menu.MnuCommandsModelingActivateInlines.Click -= MnuCommandsModelingActivateInlinesClick;
                menu.MnuCommandsModelingActivateToolpaths.Click -= MnuCommandsModelingActivateToolpathsClick;
                menu.MnuCommandsModelingActivateMacros.Click -= MnuCommandsModelingActivateMacrosClick;
                menu.MnuCommandsModelingActivateChamfers.Click -= MnuCommandsModelingActivateChamfersClick;
                menu.MnuCommandsModelingActivateFolds.Click -= MnuCommandsModelingActivateFoldsClick;
                menu.MnuCommandsModelingActivatePocketings.Click -= MnuCommandsModelingActivatePocketingsClick;
                menu.MnuOptionsNormals.Click -= MnuOptionsNormalsClick;
                menu.MnuOptionsGrids.Click -= MnuOptionsGridsClick;
                menu.MnuOptionsOrigin.Click -= MnuOptionsOriginClick;
                menu.MnuOptionsLegends.Click -= MnuOptionsLegendsClick;
                menu.MnuOptionsLabels.Click -= MnuOptionsLabelsClick;
                menu.MnuOptionsViewsView2ViewLeft.Click -= MnuOptionsViewsView2ViewLeftClick;
                menu.MnuOptionsViewsView2ViewRight.Click -= MnuOptionsViewsView2ViewRightClick;
                menu.MnuOptionsViewsView3View3D.Click -= MnuOptionsViewsView3View3DClick;
                menu.MnuOptionsViewsView3ViewTop.Click -= MnuOptionsViewsView3ViewTopClick;
                menu.MnuOptionsViewsView3ViewBottom.Click -= MnuOptionsViewsView3ViewBottomClick;
                // The precision levels, from very high to very low plus custom, each carry a
                // separate handler.
                menu.MnuOptionsPrecisionVeryHigh.Click -= MnuOptionsPrecisionVeryHighClick;
                menu.MnuOptionsPrecisionHigh.Click -= MnuOptionsPrecisionHighClick;
                menu.MnuOptionsPrecisionMedium.Click -= MnuOptionsPrecisionMediumClick;
                menu.MnuOptionsPrecisionLow.Click -= MnuOptionsPrecisionLowClick;
                menu.MnuOptionsPrecisionVeryLow.Click -= MnuOptionsPrecisionVeryLowClick;
                menu.MnuOptionsViewsView2View3D.Click -= MnuOptionsViewsView2View3DClick;
                menu.MnuOptionsViewsView2ViewTop.Click -= MnuOptionsViewsView2ViewTopClick;
                menu.MnuOptionsViewsView2ViewBottom.Click -= MnuOptionsViewsView2ViewBottomClick;
                menu.MnuOptionsViewsView2ViewFront.Click -= MnuOptionsViewsView2ViewFrontClick;
                menu.MnuOptionsViewsView2ViewRear.Click -= MnuOptionsViewsView2ViewRearClick;
                menu.MnuOptionsPrecisionCustom.Click -= MnuOptionsPrecisionCustomClick;
                menu.MnuOptionsViewsMultiViewports.Click -= MnuOptionsViewsMultiViewportsClick;
                menu.MnuOptionsViewsTypeSingle.Click -= MnuOptionsViewsTypeSingleClick;
                menu.MnuOptionsViewsType2H.Click -= MnuOptionsViewsType2HClick;
                menu.MnuOptionsViewsType2V.Click -= MnuOptionsViewsType2VClick;
                menu.MnuCommandsCameraRotate.Click -= MnuCommandsCameraRotateClick;
                menu.MnuCommandsCameraView3D.Click -= MnuCommandsCameraView3DClick;
                menu.MnuCommandsCameraViewTop.Click -= MnuCommandsCameraViewTopClick;
                menu.MnuCommandsCameraViewBottom.Click -= MnuCommandsCameraViewBottomClick;
                menu.MnuCommandsCameraViewFront.Click -= MnuCommandsCameraViewFrontClick;
                menu.MnuCommandsModelingCustom.Click -= MnuCommandsModelingCustomClick;
                menu.MnuCommandsModelingCustomProfiles.Click -= MnuCommandsModelingCustomProfilesClick;
                menu.MnuCommandsModelingCustomHoles.Click -= MnuCommandsModelingCustomHolesClick;
                menu.MnuCommandsModelingCustomMarkings.Click -= MnuCommandsModelingCustomMarkingsClick;
                menu.MnuCommandsModelingCustomScribings.Click -= MnuCommandsModelingCustomScribingsClick;
                menu.MnuCommandsCameraViewRear.Click -= MnuCommandsCameraViewRearClick;
                menu.MnuCommandsCameraViewLeft.Click -= MnuCommandsCameraViewLeftClick;
                menu.MnuCommandsCameraViewRight.Click -= MnuCommandsCameraViewRightClick;
                menu.MnuCommandsModelingReal.Click -= MnuCommandsModelingRealClick;
                menu.MnuCommandsModelingFast.Click -= MnuCommandsModelingFastClick;
                menu.MnuCommandsModelingShowSolidsChamfers.Click -= MnuCommandsModelingShowSolidsChamfersClick;
                menu.MnuCommandsModelingShowSolidsFolds.Click -= MnuCommandsModelingShowSolidsFoldsClick;
                menu.MnuCommandsModelingShowSolidsPocketings.Click -= MnuCommandsModelingShowSolidsPocketingsClick;
                // The OpenGL help entry is the last item detached.
                menu.MnuHelpOpenGL.Click -= MnuHelpOpenGLClick;
            }
        }

        /// <summary>
        /// Any change of the shared style re-applies this control's style through
        /// UpdateControlStyle.
        /// </summary>
        protected virtual void SoftStyleChangedHandler(object sender, EventArgs e) {
            UpdateControlStyle();
        }

        /// <summary>
        /// Tracks the active viewport when a dock tab is activated. A viewport is found only when
        /// the tab hosts a control whose first child implements IGraphicViewport. The refresh runs
        /// only when the event activates a tab, a previous viewport name is recorded, and the new
        /// name differs. Example: activeViewport is "A" and tab "B" becomes active, so changed is
        /// true, activeViewport becomes "B", and the menus and B's modeler are refreshed.
        /// Activating "B" again, or deactivating any tab, changes nothing.
        /// </summary>
        private void GraphicControlActiveDockContainerChangedHandler(object sender, ActiveDockContainerChangedEventArgs e) {
            DockContainerItem tab = e.Item;

            // The viewport stays null for tabs with no control, no children, or a first child that
            // is not a viewport; those tabs are ignored completely.
            IGraphicViewport viewport = null;
            if (tab.Control != null &&
                tab.Control.Controls != null &&
                tab.Control.Controls.Count > 0 &&
                tab.Control.Controls[0] is IGraphicViewport)
                viewport = (IGraphicViewport)tab.Control.Controls[0];
            // The flag stays false on the very first activation, while activeViewport is still
            // null or empty. The name is stored then, but no refresh happens.
            bool changed = false;
            if (viewport != null) {
                if (e.IsActive) {
                    if (!string.IsNullOrEmpty(activeViewport))
                        if (viewport.Name != activeViewport) {
                            changed = true;
                        }
                    // The name is recorded on every activation, even when it matches the current
                    // one, so the next switch is compared against it.
                    activeViewport = viewport.Name;
                }
                if (changed) {
                    // Menu activation is updated before the modeler redraws, so the menus match
                    // the newly active viewport.
                    UpdateMenuActivation();
                    // The newly active viewport's modeler is updated with this control's graphics
                    // field.
                    viewport.GetModeler().UpdateViewport(graphics);
                }
            }
        }

        /// <summary>
        /// Moving the control to another form container re-evaluates which menu entries are active.
        /// </summary>
        private void GraphicControlFormContainerChanged(object sender, EventArgs e) {
            UpdateMenuActivation();
        }

        /// <summary>
        /// Updates the commands menu first, then raises ViewportGotFocus with this control as
        /// sender. Subscribers therefore see the control, not the inner viewport. Last,
        /// base.OnGotFocus raises the control's own GotFocus event.
        /// </summary>
        protected virtual void ViewportGotFocusHandler(object sender, ViewportEventArgs e) {
            UpdateCommandsMenu();
            ViewportGotFocus?.Invoke(this, e);
            base.OnGotFocus(e);
        }

        /// <summary>
        /// Mirrors the got-focus path: commands menu, then ViewportLostFocus with this control as
        /// sender, then base.OnLostFocus.
        /// </summary>
        protected virtual void ViewportLostFocusHandler(object sender, ViewportEventArgs e) {
            UpdateCommandsMenu();
            ViewportLostFocus?.Invoke(this, e);
            base.OnLostFocus(e);
        }

        /// <summary>
        /// Visibility changes are only forwarded, with this control as sender; no menu or base
        /// handling runs.
        /// </summary>
        protected virtual void ViewportVisibleChangedHandler(object sender, ViewportEventArgs e) {
            ViewportVisibleChanged?.Invoke(this, e);
        }

        /// <summary>
        /// Handles clicks only from Eyeshot ToolBarButton senders. Any other sender is ignored, and
        /// the event is not forwarded either. Unlike the focus handlers, the forwarded event keeps
        /// the original button as sender.
        /// </summary>
        protected virtual void ViewportToolbarClickHandler(object sender, ViewportToolbarEventArgs e) {
            if (sender != null &&
                sender is devDept.Eyeshot.Control.ToolBarButton) {
                // The button's Name picks the local action. A name not listed, for example a
                // custom button, skips the local handling but is still forwarded below.
                switch (((devDept.Eyeshot.Control.ToolBarButton)sender).Name) {
                    case "Refresh":
                        this.ToolbarClick(ToolbarButton.Refresh);
                        break;

                    case "MenuToggle":
                        this.ToolbarClick(ToolbarButton.Menu);
                        break;

                    case "Preview":
                        this.ToolbarClick(ToolbarButton.PartialPreview);
                        break;

                    case "View3D":
                        this.ToolbarClick(ToolbarButton.View3D);
                        break;

                    case "Minimize":
                        this.ToolbarClick(ToolbarButton.Minimize);
                        break;
                }
                // order is important ONLY for local handler
                ViewportToolbarClick?.Invoke(sender, e);
            }
        }

        /// <summary>
        /// Handles shortcut keys before anything else, so local shortcuts take effect before
        /// subscribers and the base KeyDown see the key. Subscribers receive this control as
        /// sender.
        /// </summary>
        protected virtual void ViewportKeyDownHandler(object sender, ViewportKeyEventArgs e) {
            // Only the key code is passed; modifier state is not looked at here.
            this.HandleShortcutKey(e.KeyEventArgs.KeyCode);
            // order is important ONLY for local handler
            viewportKeyDown?.Invoke(this, e);
            // The wrapped WinForms KeyEventArgs is handed to base.OnKeyDown, which raises this
            // control's KeyDown event.
            base.OnKeyDown(e.KeyEventArgs);
        }

        /// <summary>
        /// Key-up runs no shortcut handling. It only forwards to viewportKeyUp subscribers and then
        /// to base.OnKeyUp with the wrapped arguments.
        /// </summary>
        protected virtual void ViewportKeyUpHandler(object sender, ViewportKeyEventArgs e) {
            viewportKeyUp?.Invoke(this, e);
            base.OnKeyUp(e.KeyEventArgs);
        }

        /// <summary>
        /// Key-press is forwarded the same way: subscribers first, then base.OnKeyPress with the
        /// wrapped KeyPressEventArgs.
        /// </summary>
        protected virtual void ViewportKeyPressHandler(object sender, ViewportKeyPressEventArgs e) {
            viewportKeyPress?.Invoke(this, e);
            base.OnKeyPress(e.KeyPressEventArgs);
        }

        #endregion Events

        #endregion Protected

        #endregion Methods
    }
}
