/*
 * Connects each item of the control's menu to the handler method on this control that matches it,
 * so that a click on the item runs that handler. HandleMenuEvents first reads two pieces of shared
 * state: the menu field and options.ControlOptions.MenuOptions.Enabled. If either check fails, it
 * returns without attaching anything and menu clicks then do nothing. Otherwise it attaches
 * exactly one handler to each listed item's Click event. Because the method is protected virtual,
 * a derived control can override it to replace or extend this wiring. The menu and options objects
 * must exist before the call, and the method must run once per menu instance, because each call
 * adds another subscription.
 */
using System;
using System.Windows.Forms;
using ElnoRa.Graphics.Options;

namespace ElnoRa.Graphics;

public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
{

    #region services
    /// <summary>
    /// Only adds subscriptions and never removes any. C# events are multicast delegates, so a
    /// second call on the same menu runs each handler twice per click. For example, two calls mean
    /// one click on MnuMenuClose runs MnuMenuCloseClick twice. An override that calls the base
    /// method and also attaches its own handlers gets both on the same item.
    /// </summary>
    protected virtual void HandleMenuEvents()
    {
        #region checks

        // The null menu test comes first, so the options path is read only when a menu exists.
        // Without this test, the first dereference of this.menu would throw
        // NullReferenceException.
        if (menu == null) return;
        // options, ControlOptions and MenuOptions are dereferenced with no null check, so all
        // three must already be assigned. Enabled is read only at this moment. Setting it to true
        // later does not wire the items, and setting it to false after wiring leaves the handlers
        // attached.
        if (!options.ControlOptions.MenuOptions.Enabled) return;

        #endregion

        // Each subscription wraps the target method in an explicit EventHandler, which is the same
        // as passing the method group. Every target must therefore have the (object sender,
        // EventArgs e) signature. Detaching a handler requires -= on the same item with the same
        // method on this instance.
        this.menu.MnuMenuAdvancedMode.Click +=
            new System.EventHandler(this.MnuMenuAdvancedModeClick);
        this.menu.MnuMenuDebugMode.Click +=
            new System.EventHandler(this.MnuMenuDebugModeClick);
        this.menu.MnuMenuClose.Click +=
            new System.EventHandler(this.MnuMenuCloseClick);
        // MnuViewportsShowTabs gets its own handler, separate from the view-layout items wired
        // further down.
        this.menu.MnuViewportsShowTabs.Click +=
            new System.EventHandler(this.MnuViewportsShowTabsClick);
        // The two projection items, Orthographic and Perspective, each get their own handler.
        // Nothing here links them, so a handler that must keep one choice active has to clear the
        // other itself.
        this.menu.MnuOptionsProjectionOrthographic.Click +=
            new System.EventHandler(this.MnuOptionsProjectionOrthographicClick);
        this.menu.MnuOptionsProjectionPerspective.Click +=
            new System.EventHandler(this.MnuOptionsProjectionPerspectiveClick);

        // There are four rendering items: Shaded, Wireframe, HiddenLines and Rendered. As with
        // projection, each one raises only its own event.
        this.menu.MnuOptionsRenderingShaded.Click +=
            new System.EventHandler(this.MnuOptionsRenderingShadedClick);
        this.menu.MnuOptionsRenderingWireframe.Click +=
            new System.EventHandler(this.MnuOptionsRenderingWireframeClick);
        this.menu.MnuOptionsRenderingHiddenLines.Click +=
            new System.EventHandler(this.MnuOptionsRenderingHiddenLinesClick);
        this.menu.MnuOptionsRenderingRendered.Click +=
            new System.EventHandler(this.MnuOptionsRenderingRenderedClick);
        // There are six precision items, from VeryHigh down to VeryLow plus Custom. This statement
        // and the five that follow give one handler per level.
        this.menu.MnuOptionsPrecisionVeryHigh.Click +=
            new System.EventHandler(this.MnuOptionsPrecisionVeryHighClick);

        this.menu.MnuOptionsPrecisionHigh.Click +=
            new System.EventHandler(this.MnuOptionsPrecisionHighClick);
        this.menu.MnuOptionsPrecisionMedium.Click +=
            new System.EventHandler(this.MnuOptionsPrecisionMediumClick);
        this.menu.MnuOptionsPrecisionLow.Click +=
            new System.EventHandler(this.MnuOptionsPrecisionLowClick);
        this.menu.MnuOptionsPrecisionVeryLow.Click +=
            new System.EventHandler(this.MnuOptionsPrecisionVeryLowClick);
        this.menu.MnuOptionsPrecisionCustom.Click +=
            new System.EventHandler(this.MnuOptionsPrecisionCustomClick);

        // MnuOptionsViewsMultiViewports is wired on its own, apart from the six layout items that
        // follow. Those are TypeSingle, Type2H, Type2V, Type3H, Type3V and Type4.
        this.menu.MnuOptionsViewsMultiViewports.Click +=
            new System.EventHandler(this.MnuOptionsViewsMultiViewportsClick);
        // Each layout item maps to a handler whose name is the item name plus "Click". A new
        // layout item needs both a menu entry and a matching line here.
        this.menu.MnuOptionsViewsTypeSingle.Click +=
            new System.EventHandler(this.MnuOptionsViewsTypeSingleClick);
        this.menu.MnuOptionsViewsType2H.Click +=
            new System.EventHandler(this.MnuOptionsViewsType2HClick);
        this.menu.MnuOptionsViewsType2V.Click +=
            new System.EventHandler(this.MnuOptionsViewsType2VClick);
        this.menu.MnuOptionsViewsType3H.Click +=
            new System.EventHandler(this.MnuOptionsViewsType3HClick);

        this.menu.MnuOptionsViewsType3V.Click +=
            new System.EventHandler(this.MnuOptionsViewsType3VClick);
        this.menu.MnuOptionsViewsType4.Click +=
            new System.EventHandler(this.MnuOptionsViewsType4Click);
        // From here to the end of the View4 block, each of the four viewports (View1 to View4)
        // gets seven direction items. Those are View3D, ViewTop, ViewBottom, ViewFront, ViewRear,
        // ViewLeft and ViewRight, for 4 × 7 = 28 subscriptions. A handler is tied to one viewport
        // and one direction by its name alone.
        this.menu.MnuOptionsViewsView1View3D.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1View3DClick);
        this.menu.MnuOptionsViewsView1ViewTop.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1ViewTopClick);
        this.menu.MnuOptionsViewsView1ViewBottom.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1ViewBottomClick);

        this.menu.MnuOptionsViewsView1ViewFront.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1ViewFrontClick);
        this.menu.MnuOptionsViewsView1ViewRear.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1ViewRearClick);
        this.menu.MnuOptionsViewsView1ViewLeft.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1ViewLeftClick);
        this.menu.MnuOptionsViewsView1ViewRight.Click +=
            new System.EventHandler(this.MnuOptionsViewsView1ViewRightClick);
        // This is the View2 block. It uses the same seven directions in the same order as View1.
        this.menu.MnuOptionsViewsView2View3D.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2View3DClick);

        this.menu.MnuOptionsViewsView2ViewTop.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2ViewTopClick);
        this.menu.MnuOptionsViewsView2ViewBottom.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2ViewBottomClick);
        this.menu.MnuOptionsViewsView2ViewFront.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2ViewFrontClick);
        this.menu.MnuOptionsViewsView2ViewRear.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2ViewRearClick);
        this.menu.MnuOptionsViewsView2ViewLeft.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2ViewLeftClick);

        this.menu.MnuOptionsViewsView2ViewRight.Click +=
            new System.EventHandler(this.MnuOptionsViewsView2ViewRightClick);
        // This is the View3 block, again with seven direction items.
        this.menu.MnuOptionsViewsView3View3D.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3View3DClick);
        this.menu.MnuOptionsViewsView3ViewTop.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3ViewTopClick);
        this.menu.MnuOptionsViewsView3ViewBottom.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3ViewBottomClick);
        this.menu.MnuOptionsViewsView3ViewFront.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3ViewFrontClick);

        this.menu.MnuOptionsViewsView3ViewRear.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3ViewRearClick);
        this.menu.MnuOptionsViewsView3ViewLeft.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3ViewLeftClick);
        this.menu.MnuOptionsViewsView3ViewRight.Click +=
            new System.EventHandler(this.MnuOptionsViewsView3ViewRightClick);
        // This is the View4 block, which closes the 28 per-viewport subscriptions.
        this.menu.MnuOptionsViewsView4View3D.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4View3DClick);
        this.menu.MnuOptionsViewsView4ViewTop.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4ViewTopClick);

        this.menu.MnuOptionsViewsView4ViewBottom.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4ViewBottomClick);
        this.menu.MnuOptionsViewsView4ViewFront.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4ViewFrontClick);
        this.menu.MnuOptionsViewsView4ViewRear.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4ViewRearClick);
        this.menu.MnuOptionsViewsView4ViewLeft.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4ViewLeftClick);
        this.menu.MnuOptionsViewsView4ViewRight.Click +=
            new System.EventHandler(this.MnuOptionsViewsView4ViewRightClick);

        // There are thirteen display items, from Transparency through Debug, each with its own
        // handler. MnuOptionsDebug here is a different item from MnuMenuDebugMode wired at the
        // top.
        this.menu.MnuOptionsTransparency.Click +=
            new System.EventHandler(this.MnuOptionsTransparencyClick);
        this.menu.MnuOptionsColors.Click +=
            new System.EventHandler(this.MnuOptionsColorsClick);
        this.menu.MnuOptionsBoundingBox.Click +=
            new System.EventHandler(this.MnuOptionsBoundingBoxClick);
        this.menu.MnuOptionsVertices.Click +=
            new System.EventHandler(this.MnuOptionsVerticesClick);
        this.menu.MnuOptionsNormals.Click +=
            new System.EventHandler(this.MnuOptionsNormalsClick);

        this.menu.MnuOptionsLabels.Click +=
            new System.EventHandler(this.MnuOptionsLabelsClick);
        this.menu.MnuOptionsLegends.Click +=
            new System.EventHandler(this.MnuOptionsLegendsClick);
        this.menu.MnuOptionsGrids.Click +=
            new System.EventHandler(this.MnuOptionsGridsClick);
        this.menu.MnuOptionsOrigin.Click +=
            new System.EventHandler(this.MnuOptionsOriginClick);
        this.menu.MnuOptionsSystemIcon.Click +=
            new System.EventHandler(this.MnuOptionsSystemIconClick);

        this.menu.MnuOptionsToolbar.Click +=
            new System.EventHandler(this.MnuOptionsToolbarClick);
        this.menu.MnuOptionsViewCube.Click +=
            new System.EventHandler(this.MnuOptionsViewCubeClick);
        this.menu.MnuOptionsDebug.Click +=
            new System.EventHandler(this.MnuOptionsDebugClick);
        // The two screenshot items, CurrentView and DefaultView, get separate handlers.
        this.menu.MnuCommandsScreenShotCurrentView.Click +=
            new System.EventHandler(this.MnuCommandsScreenShotCurrentViewClick);
        this.menu.MnuCommandsScreenShotDefaultView.Click +=
            new System.EventHandler(this.MnuCommandsScreenShotDefaultViewClick);

        // There are five camera-mode items: Zoom, ZoomFit, ZoomWindow, Pan and Rotate.
        this.menu.MnuCommandsCameraZoom.Click +=
            new System.EventHandler(this.MnuCommandsCameraZoomClick);
        this.menu.MnuCommandsCameraZoomFit.Click +=
            new System.EventHandler(this.MnuCommandsCameraZoomFitClick);
        this.menu.MnuCommandsCameraZoomWindow.Click +=
            new System.EventHandler(this.MnuCommandsCameraZoomWindowClick);
        this.menu.MnuCommandsCameraPan.Click +=
            new System.EventHandler(this.MnuCommandsCameraPanClick);
        this.menu.MnuCommandsCameraRotate.Click +=
            new System.EventHandler(this.MnuCommandsCameraRotateClick);

        // These seven camera view commands use the same direction set as the per-viewport items.
        // They are wired to their own MnuCommandsCamera… handlers, not to the viewport handlers.
        this.menu.MnuCommandsCameraView3D.Click +=
            new System.EventHandler(this.MnuCommandsCameraView3DClick);
        this.menu.MnuCommandsCameraViewTop.Click +=
            new System.EventHandler(this.MnuCommandsCameraViewTopClick);
        this.menu.MnuCommandsCameraViewBottom.Click +=
            new System.EventHandler(this.MnuCommandsCameraViewBottomClick);
        this.menu.MnuCommandsCameraViewFront.Click +=
            new System.EventHandler(this.MnuCommandsCameraViewFrontClick);
        this.menu.MnuCommandsCameraViewRear.Click +=
            new System.EventHandler(this.MnuCommandsCameraViewRearClick);

        this.menu.MnuCommandsCameraViewLeft.Click +=
            new System.EventHandler(this.MnuCommandsCameraViewLeftClick);
        this.menu.MnuCommandsCameraViewRight.Click +=
            new System.EventHandler(this.MnuCommandsCameraViewRightClick);
        // The modeling level items are Real, Fast and Custom. The five Custom sub-items that
        // follow (Profiles, Holes, Markings, Scribings, Pocketings) each get their own handler as
        // well.
        this.menu.MnuCommandsModelingReal.Click +=
            new System.EventHandler(this.MnuCommandsModelingRealClick);
        this.menu.MnuCommandsModelingFast.Click +=
            new System.EventHandler(this.MnuCommandsModelingFastClick);
        this.menu.MnuCommandsModelingCustom.Click +=
            new System.EventHandler(this.MnuCommandsModelingCustomClick);

        this.menu.MnuCommandsModelingCustomProfiles.Click +=
            new System.EventHandler(this.MnuCommandsModelingCustomProfilesClick);
        this.menu.MnuCommandsModelingCustomHoles.Click +=
            new System.EventHandler(this.MnuCommandsModelingCustomHolesClick);
        this.menu.MnuCommandsModelingCustomMarkings.Click +=
            new System.EventHandler(this.MnuCommandsModelingCustomMarkingsClick);
        this.menu.MnuCommandsModelingCustomScribings.Click +=
            new System.EventHandler(this.MnuCommandsModelingCustomScribingsClick);
        this.menu.MnuCommandsModelingCustomPocketings.Click +=
            new System.EventHandler(this.MnuCommandsModelingCustomPocketingsClick);

        // These four items show CAM, STEP, CAD and GXF, each through a separate handler.
        this.menu.MnuCommandsShowCAM.Click +=
            new System.EventHandler(this.MnuCommandsShowCAMClick);
        this.menu.MnuCommandsShowSTEP.Click +=
            new System.EventHandler(this.MnuCommandsShowSTEPClick);
        this.menu.MnuCommandsShowCAD.Click +=
            new System.EventHandler(this.MnuCommandsShowCADClick);
        this.menu.MnuCommandsShowGXF.Click +=
            new System.EventHandler(this.MnuCommandsShowGXFClick);
        // ShowDeformed and ShowMachined are wired as two independent items.
        this.menu.MnuCommandsModelingShowDeformed.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowDeformedClick);

        this.menu.MnuCommandsModelingShowMachined.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowMachinedClick);
        // MnuCommandsModelingActivate gets its own handler, apart from its twelve feature
        // sub-items. Those are Outlines, Inlines, Breaks, Holes, Scribings, Markings, Leadcuts,
        // Toolpaths, Macros, Chamfers, Folds and Pocketings.
        this.menu.MnuCommandsModelingActivate.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateClick);
        this.menu.MnuCommandsModelingActivateOutlines.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateOutlinesClick);
        this.menu.MnuCommandsModelingActivateInlines.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateInlinesClick);
        this.menu.MnuCommandsModelingActivateBreaks.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateBreaksClick);

        this.menu.MnuCommandsModelingActivateHoles.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateHolesClick);
        this.menu.MnuCommandsModelingActivateScribings.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateScribingsClick);
        this.menu.MnuCommandsModelingActivateMarkings.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateMarkingsClick);
        this.menu.MnuCommandsModelingActivateLeadcuts.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateLeadcutsClick);
        this.menu.MnuCommandsModelingActivateToolpaths.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateToolpathsClick);

        this.menu.MnuCommandsModelingActivateMacros.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateMacrosClick);
        this.menu.MnuCommandsModelingActivateChamfers.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateChamfersClick);
        this.menu.MnuCommandsModelingActivateFolds.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivateFoldsClick);
        this.menu.MnuCommandsModelingActivatePocketings.Click +=
            new System.EventHandler(this.MnuCommandsModelingActivatePocketingsClick);
        // MnuCommandsModelingShowSolids follows the same pattern as Activate. It has its own
        // handler plus twelve sub-items in the same order, from Outlines through Pocketings.
        this.menu.MnuCommandsModelingShowSolids.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsClick);

        this.menu.MnuCommandsModelingShowSolidsOutlines.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsOutlinesClick);
        this.menu.MnuCommandsModelingShowSolidsInlines.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsInlinesClick);
        this.menu.MnuCommandsModelingShowSolidsBreaks.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsBreaksClick);
        this.menu.MnuCommandsModelingShowSolidsHoles.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsHolesClick);
        this.menu.MnuCommandsModelingShowSolidsScribings.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsScribingsClick);

        this.menu.MnuCommandsModelingShowSolidsMarkings.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsMarkingsClick);
        this.menu.MnuCommandsModelingShowSolidsLeadcuts.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsLeadcutsClick);
        this.menu.MnuCommandsModelingShowSolidsToolpaths.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsToolpathsClick);
        this.menu.MnuCommandsModelingShowSolidsMacros.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsMacrosClick);
        this.menu.MnuCommandsModelingShowSolidsChamfers.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsChamfersClick);

        this.menu.MnuCommandsModelingShowSolidsFolds.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsFoldsClick);
        this.menu.MnuCommandsModelingShowSolidsPocketings.Click +=
            new System.EventHandler(this.MnuCommandsModelingShowSolidsPocketingsClick);
        // This is the last subscription. The order between items does not matter, because each
        // Click event is separate. An item not listed in this method raises Click with no handler
        // from this control.
        this.menu.MnuHelpOpenGL.Click +=
            new System.EventHandler(this.MnuHelpOpenGLClick);
    }
    #endregion
}
