/*
 * Relays viewport mouse events in a fixed order and handles clicks on the control's menu items. A
 * viewport press, release or move first goes to an empty per-button virtual hook that subclasses
 * can override. It then goes to the matching viewport event field, and last to the base Control
 * event. Wheel, click and double-click skip the hook stage. Menu handlers either pass a fixed enum
 * value to a Set method, or read a flag from the shared options object and pass its negation. Tab
 * and viewport items find their target by the string stored in the clicked item's Tag.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using DevComponents.DotNetBar;
using DevComponents.Editors.DateTimeAdv;
using ElnoRa.Graphics.Options;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : System.Windows.Forms.Control, ICustomTradItem, IGraphicEvents
    {
        #region Ui

        #region Viewports

        #region Mouse down event handling

        /// <summary>
        /// Routes a viewport mouse-down to the per-button hook first, then invokes viewportMouseDown, then raises
        /// the control's own MouseDown. Subclasses see the press before outside code does. Buttons
        /// other than left, middle and right (for example XButton1) skip the hooks but still go
        /// through the last two steps.
        /// </summary>
        protected virtual void ViewportMouseDownHandler(Object sender, ViewportMouseEventArgs e)
        {
            // MouseButtons is a flags enum, and the switch compares the whole value, so only a
            // single clean button value picks a hook. Left alone selects the left hook, but a
            // combined value such as Left | Right matches no case.
            var button = e.MouseEventArgs.Button;
            switch( button)
            {
                case MouseButtons.Left:
                    // The hooks get the original sender, while the event raised below gets this
                    // control as sender.
                    ViewportLeftMouseDownHandler(sender, e);
                    break;
                case MouseButtons.Middle:
                    ViewportMiddleMouseDownHandler(sender, e);
                    break;
                case MouseButtons.Right:
                    ViewportRightMouseDownHandler(sender, e);
                    break;
            }
            // The null test skips the call when no handler is attached; invoking an empty delegate
            // field would throw NullReferenceException. Subscribers receive the full
            // ViewportMouseEventArgs, unlike the base event that follows.
            if (viewportMouseDown != null)
                viewportMouseDown(this, e);
            // Raises the control's ordinary MouseDown with only the inner WinForms MouseEventArgs,
            // so listeners there see no viewport data.
            base.OnMouseDown(e.MouseEventArgs);
        }
        /// <summary>
        /// Empty by default, so an override does not need to call the base method. Whatever an
        /// override does finishes before any external listener hears of the press.
        /// </summary>
        protected virtual void ViewportLeftMouseDownHandler(Object sender, ViewportMouseEventArgs e)
        {
        }
        /// <summary>
        /// Middle-button press hook; empty by default, so overriding it only adds behaviour and
        /// removes none.
        /// </summary>
        protected virtual void ViewportMiddleMouseDownHandler(Object sender, ViewportMouseEventArgs e)
        {

        }
        /// <summary>
        /// Right-button press hook; it runs before viewportMouseDown and the MouseDown event, for
        /// example ahead of any external context handling.
        /// </summary>
        protected virtual void ViewportRightMouseDownHandler(Object sender, ViewportMouseEventArgs e)
        {
        }
        #endregion
        #region Mouse Up event handling and propagation
        /// <summary>
        /// Same order as mouse-down: per-button hook, then viewportMouseUp, then the control's MouseUp event.
        /// </summary>
        protected virtual void ViewportMouseUpHandler(Object sender, ViewportMouseEventArgs e)
        {
            // The same exact-value match as on press: a release reports the single button let go,
            // which picks the hook of that button.
            var button = e.MouseEventArgs.Button;
            switch (button)
            {
                case MouseButtons.Left:
                    ViewportLeftMouseUpHandler(sender, e);
                    break;
                case MouseButtons.Middle:
                    ViewportMiddleMouseUpHandler(sender, e);
                    break;
                case MouseButtons.Right:
                    ViewportRightMouseUpHandler(sender, e);
                    break;
            }
            // Runs after the per-button hook, so subscribers see any state a subclass changed
            // while handling the release.
            if (viewportMouseUp != null)
                viewportMouseUp(this, e);
            // Ends the chain by raising the control's MouseUp with the plain WinForms arguments.
            base.OnMouseUp(e.MouseEventArgs);
        }
        /// <summary>
        /// Left release hook. Pairing it with the left press and move hooks lets a subclass track a
        /// left-button drag from start to end.
        /// </summary>
        protected virtual void ViewportLeftMouseUpHandler(Object sender, ViewportMouseEventArgs e)
        {

        }
        protected virtual void ViewportMiddleMouseUpHandler(Object sender, ViewportMouseEventArgs e)
        {

        }
        protected virtual void ViewportRightMouseUpHandler(Object sender, ViewportMouseEventArgs e)
        {

        }

        #endregion

        #region Mouse move event handling and propagation
        /// <summary>
        /// During a move, Button holds the pressed button, so a drag calls the matching hook. A
        /// plain move with no button, or a chord of several buttons, matches no case and only
        /// reaches viewportMouseMove and MouseMove.
        /// </summary>
        protected virtual void ViewportMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
        {
            // When no button is held, Button is None, so this switch falls through and the move
            // skips every hook.
            var button = e.MouseEventArgs.Button;
            switch (button)
            {
                case MouseButtons.Left:
                    ViewportLeftMouseMoveHandler(sender, e);
                    break;
                case MouseButtons.Middle:
                    ViewportMiddleMouseMoveHandler(sender, e);
                    break;
                case MouseButtons.Right:
                    ViewportRightMouseMoveHandler(sender, e);
                    break;
            }
            // Every move reaches viewportMouseMove, with or without a button held, so hover
            // tracking belongs here or in MouseMove rather than in the hooks.
            if (viewportMouseMove != null)
                viewportMouseMove(this, e);
            // Forwards to the control's MouseMove last, after hooks and viewport listeners.
            base.OnMouseMove(e.MouseEventArgs);
        }
        /// <summary>
        /// Called on every move step while only the left button is held. This suits a drag that
        /// updates as the pointer moves.
        /// </summary>
        protected virtual void ViewportLeftMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
        {

        }
        protected virtual void ViewportMiddleMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
        {

        }
        protected virtual void ViewportRightMouseMoveHandler(Object sender, ViewportMouseEventArgs e)
        {

        }
        #endregion
        #region Mouse wheel event handling and propagation
        /// <summary>
        /// The wheel has no per-button split. It goes only to viewportMouseWheel and then to the control's
        /// MouseWheel event.
        /// </summary>
        protected virtual void ViewportMouseWheelHandler(Object sender, ViewportMouseEventArgs e)
        {
            // The wheel Delta travels inside e.MouseEventArgs, so viewport listeners and
            // MouseWheel listeners read the same value.
            if (viewportMouseWheel != null)
                viewportMouseWheel(this, e);
            // Raises the control's MouseWheel after the viewport listeners have run.
            base.OnMouseWheel(e.MouseEventArgs);
        }
        #endregion
        #region Mouse click event handling and propagation
        /// <summary>
        /// Clicks go only to viewportMouseClick and then to MouseClick. There are no per-button hooks for clicks.
        /// </summary>
        protected virtual void ViewportMouseClickHandler(Object sender, ViewportMouseEventArgs e)
        {
            // The same null-guarded invoke as the other viewport events; without subscribers only
            // the base event fires.
            if (viewportMouseClick != null)
                viewportMouseClick(this, e);
            // Raises the control's MouseClick with the inner WinForms arguments.
            base.OnMouseClick(e.MouseEventArgs);
        }
        #endregion
        #region Mouse Double click event handling and propagation
        /// <summary>
        /// Double clicks go only to viewportMouseDoubleClick and then to DoubleClick.
        /// </summary>
        protected virtual void ViewportMouseDoubleClickHandler(Object sender, ViewportMouseEventArgs e)
        {
            if (viewportMouseDoubleClick != null)
                viewportMouseDoubleClick(this, e);
            // OnDoubleClick takes EventArgs, so the MouseEventArgs is passed as its base type. The
            // control's DoubleClick event fires, not MouseDoubleClick.
            base.OnDoubleClick(e.MouseEventArgs);
        }
        #endregion
        #endregion
        #region Advanced Menu

        protected virtual void MnuMenuAdvancedModeClick(object sender, EventArgs e)
        {
            // Each click reads the current flag and passes its negation: with IsAdvancedMode true,
            // the call is SetMenuAdvancedMode(false).
            SetMenuAdvancedMode(!this.options.ControlOptions.MenuOptions.IsAdvancedMode);
        }
        protected virtual void MnuMenuDebugModeClick(object sender, EventArgs e)
        {
            // The same read-and-negate toggle as advanced mode, applied to IsDebugMode.
            SetMenuDebugMode(!this.options.ControlOptions.MenuOptions.IsDebugMode);
        }
        protected virtual void MnuMenuCloseClick(object sender, EventArgs e)
        {
            this.SwitchMenu();
        }

        protected virtual void MnuViewportsShowTabsClick(object sender, EventArgs e)
        {
            // Negates TabOptions.IsVisible, so a single menu item both shows and hides the tabs.
            this.SetTabs(!this.options.ControlOptions.TabOptions.IsVisible);
        }
        protected virtual void MnuViewportsTabClick(object sender, EventArgs e)
        {
            // Only DotNetBar ButtonItem senders are handled. Any other sender, or an item with a
            // null Tag, leaves the selection unchanged.
            if (sender is DevComponents.DotNetBar.ButtonItem)
            {
                var mnu = (DevComponents.DotNetBar.ButtonItem)sender;
                if (mnu.Tag != null)
                {
                    var mng = GetCurrentManager();
                    if (mng != null)
                    {
                        // Tag must hold the tab name as a string, because the direct cast throws
                        // InvalidCastException for any other type. An unknown name returns null,
                        // and nothing is selected.
                        var tab = mng.GetTabByName((string)mnu.Tag);
                        if (tab != null) SelectTab(tab);
                    }
                }
            }
        }
        protected virtual void MnuViewportsViewportClick(object sender, EventArgs e)
        {
            if (sender is DevComponents.DotNetBar.ButtonItem)
            {
                var mnu = (DevComponents.DotNetBar.ButtonItem)sender;
                if (mnu.Tag != null)
                {
                    // Tag is expected as "tab_viewport". For example, "Main_Top" splits into
                    // ["Main", "Top"]. A name that contains an underscore, such as "My_Tab_Top",
                    // gives three parts and fails the length test below, so the click does
                    // nothing.
                    var path = ((string)mnu.Tag).Split('_');
                    GraphicManager currentManager = null;
                    if (path.Length == 2)
                    {
                        currentManager = GetCurrentManager();
                        if (currentManager != null)
                        {
                            var tab = currentManager.GetTabByName(path[0]);
                            if (tab != null)
                            {
                                // The tab is selected before its viewport is looked up. If the
                                // viewport name is not found, the tab still switches but the
                                // viewport selection stays as it was.
                                SelectTab(tab);
                                var viewport = tab.GetViewport(path[1]);
                                if (viewport != null)
                                {
                                    SelectViewport(viewport);
                                }
                            }
                        }
                    }
                }
            }
        }
        #endregion
        #region Options

        protected virtual void MnuOptionsProjectionOrthographicClick(object sender, EventArgs e)
        {
            // The projection items pass fixed values rather than toggling, so clicking the already
            // active choice sets the same value again.
            SetProjectionType(ProjectionType.Orthographic);
        }
        protected virtual void MnuOptionsProjectionPerspectiveClick(object sender, EventArgs e)
        {
            SetProjectionType(ProjectionType.Perspective);
        }
        protected virtual void MnuOptionsRenderingShadedClick(object sender, EventArgs e)
        {
            // Each rendering item maps to one RenderingMode value; the four items here cover
            // Shaded, Wireframe, HiddenLines and Rendered.
            SetRenderingMode(RenderingMode.Shaded);
        }
        protected virtual void MnuOptionsRenderingWireframeClick(object sender, EventArgs e)
        {
            SetRenderingMode(RenderingMode.Wireframe);
        }
        protected virtual void MnuOptionsRenderingHiddenLinesClick(object sender, EventArgs e)
        {
            SetRenderingMode(RenderingMode.HiddenLines);
        }
        protected virtual void MnuOptionsRenderingRenderedClick(object sender, EventArgs e)
        {
            SetRenderingMode(RenderingMode.Rendered);
        }
        protected virtual void MnuOptionsPrecisionVeryHighClick(object sender, EventArgs e)
        {
            // The precision items form a fixed ladder from VeryHigh to VeryLow, plus Custom; each
            // click passes its own level unchanged.
            SetPrecisionLevel(PrecisionLevel.VeryHigh);
        }
        protected virtual void MnuOptionsPrecisionHighClick(object sender, EventArgs e)
        {
            SetPrecisionLevel(PrecisionLevel.High);
        }
        protected virtual void MnuOptionsPrecisionMediumClick(object sender, EventArgs e)
        {
            SetPrecisionLevel(PrecisionLevel.Medium);
        }
        protected virtual void MnuOptionsPrecisionLowClick(object sender, EventArgs e)
        {
            SetPrecisionLevel(PrecisionLevel.Low);
        }
        protected virtual void MnuOptionsPrecisionVeryLowClick(object sender, EventArgs e)
        {
            SetPrecisionLevel(PrecisionLevel.VeryLow);
        }
        protected virtual void MnuOptionsPrecisionCustomClick(object sender, EventArgs e)
        {
            SetPrecisionLevel(PrecisionLevel.Custom);
        }
        protected virtual void MnuOptionsViewsMultiViewportsClick(object sender, EventArgs e)
        {
            // Toggles by negating OptionsEyeshot.ActivateMultiViewports, the same read-and-negate
            // pattern as the menu mode items.
            this.SetMultiViewports(!this.options.ViewportOptions.OptionsEyeshot.ActivateMultiViewports);
        }
        protected virtual void MnuOptionsViewsTypeSingleClick(object sender, EventArgs e)
        {
            // The layout items choose among Single, the two- and three-viewport splits in each
            // orientation, and Four, by passing the matching ViewportLayoutType.
            this.SetViewportLayoutType(ViewportLayoutType.Single);
        }
        protected virtual void MnuOptionsViewsType2HClick(object sender, EventArgs e)
        {
            this.SetViewportLayoutType(ViewportLayoutType.TwoHorizontal);
        }
        protected virtual void MnuOptionsViewsType2VClick(object sender, EventArgs e)
        {
            this.SetViewportLayoutType(ViewportLayoutType.TwoVertical);
        }
        protected virtual void MnuOptionsViewsType3HClick(object sender, EventArgs e)
        {
            this.SetViewportLayoutType(ViewportLayoutType.ThreeHorizontal);
        }
        protected virtual void MnuOptionsViewsType3VClick(object sender, EventArgs e)
        {
            this.SetViewportLayoutType(ViewportLayoutType.ThreeVertical);
        }
        protected virtual void MnuOptionsViewsType4Click(object sender, EventArgs e)
        {
            this.SetViewportLayoutType(ViewportLayoutType.Four);
        }
        #region View1
        protected virtual void MnuOptionsViewsView1View3DClick(object sender, EventArgs e)
        {
            // Each of the four View regions offers the same seven ViewType values. The regions
            // differ only in which of SetView1 to SetView4 they call.
            SetView1(ValvoNia.Cad.Graphics.ViewType._3D);
        }
        protected virtual void MnuOptionsViewsView1ViewTopClick(object sender, EventArgs e)
        {
            SetView1(ValvoNia.Cad.Graphics.ViewType.Top);
        }
        protected virtual void MnuOptionsViewsView1ViewBottomClick(object sender, EventArgs e)
        {
            SetView1(ValvoNia.Cad.Graphics.ViewType.Bottom);
        }
        protected virtual void MnuOptionsViewsView1ViewFrontClick(object sender, EventArgs e)
        {
            SetView1(ValvoNia.Cad.Graphics.ViewType.Front);
        }
        protected virtual void MnuOptionsViewsView1ViewRearClick(object sender, EventArgs e)
        {
            SetView1(ValvoNia.Cad.Graphics.ViewType.Rear);
        }
        protected virtual void MnuOptionsViewsView1ViewLeftClick(object sender, EventArgs e)
        {
            SetView1(ValvoNia.Cad.Graphics.ViewType.Left);
        }
        protected virtual void MnuOptionsViewsView1ViewRightClick(object sender, EventArgs e)
        {
            SetView1(ValvoNia.Cad.Graphics.ViewType.Right);
        }
        #endregion
        #region View2
        protected virtual void MnuOptionsViewsView2View3DClick(object sender, EventArgs e)
        {
            // Same seven choices as the View1 group, routed to SetView2.
            SetView2(ValvoNia.Cad.Graphics.ViewType._3D);
        }
        protected virtual void MnuOptionsViewsView2ViewTopClick(object sender, EventArgs e)
        {
            SetView2(ValvoNia.Cad.Graphics.ViewType.Top);
        }
        protected virtual void MnuOptionsViewsView2ViewBottomClick(object sender, EventArgs e)
        {
            SetView2(ValvoNia.Cad.Graphics.ViewType.Bottom);
        }
        protected virtual void MnuOptionsViewsView2ViewFrontClick(object sender, EventArgs e)
        {
            SetView2(ValvoNia.Cad.Graphics.ViewType.Front);
        }
        protected virtual void MnuOptionsViewsView2ViewRearClick(object sender, EventArgs e)
        {
            SetView2(ValvoNia.Cad.Graphics.ViewType.Rear);
        }
        protected virtual void MnuOptionsViewsView2ViewLeftClick(object sender, EventArgs e)
        {
            SetView2(ValvoNia.Cad.Graphics.ViewType.Left);
        }
        protected virtual void MnuOptionsViewsView2ViewRightClick(object sender, EventArgs e)
        {
            SetView2(ValvoNia.Cad.Graphics.ViewType.Right);
        }
        #endregion
        #region View3
        protected virtual void MnuOptionsViewsView3View3DClick(object sender, EventArgs e)
        {
            // Same seven choices, routed to SetView3.
            SetView3(ValvoNia.Cad.Graphics.ViewType._3D);
        }
        protected virtual void MnuOptionsViewsView3ViewTopClick(object sender, EventArgs e)
        {
            SetView3(ValvoNia.Cad.Graphics.ViewType.Top);
        }
        protected virtual void MnuOptionsViewsView3ViewBottomClick(object sender, EventArgs e)
        {
            SetView3(ValvoNia.Cad.Graphics.ViewType.Bottom);
        }
        protected virtual void MnuOptionsViewsView3ViewFrontClick(object sender, EventArgs e)
        {
            SetView3(ValvoNia.Cad.Graphics.ViewType.Front);
        }
        protected virtual void MnuOptionsViewsView3ViewRearClick(object sender, EventArgs e)
        {
            SetView3(ValvoNia.Cad.Graphics.ViewType.Rear);
        }
        protected virtual void MnuOptionsViewsView3ViewLeftClick(object sender, EventArgs e)
        {
            SetView3(ValvoNia.Cad.Graphics.ViewType.Left);
        }
        protected virtual void MnuOptionsViewsView3ViewRightClick(object sender, EventArgs e)
        {
            SetView3(ValvoNia.Cad.Graphics.ViewType.Right);
        }
        #endregion
        #region View4
        protected virtual void MnuOptionsViewsView4View3DClick(object sender, EventArgs e)
        {
            // Same seven choices, routed to SetView4.
            SetView4(ValvoNia.Cad.Graphics.ViewType._3D);
        }
        protected virtual void MnuOptionsViewsView4ViewTopClick(object sender, EventArgs e)
        {
            SetView4(ValvoNia.Cad.Graphics.ViewType.Top);
        }
        protected virtual void MnuOptionsViewsView4ViewBottomClick(object sender, EventArgs e)
        {
            SetView4(ValvoNia.Cad.Graphics.ViewType.Bottom);
        }
        protected virtual void MnuOptionsViewsView4ViewFrontClick(object sender, EventArgs e)
        {
            SetView4(ValvoNia.Cad.Graphics.ViewType.Front);
        }
        protected virtual void MnuOptionsViewsView4ViewRearClick(object sender, EventArgs e)
        {
            SetView4(ValvoNia.Cad.Graphics.ViewType.Rear);
        }
        protected virtual void MnuOptionsViewsView4ViewLeftClick(object sender, EventArgs e)
        {
            SetView4(ValvoNia.Cad.Graphics.ViewType.Left);
        }
        protected virtual void MnuOptionsViewsView4ViewRightClick(object sender, EventArgs e)
        {
            SetView4(ValvoNia.Cad.Graphics.ViewType.Right);
        }
        #endregion

        protected virtual void MnuOptionsTransparencyClick(object sender, EventArgs e)
        {
            // Transparency is toggled only when an activated viewport exists and shows 3D. A null
            // viewport or a 2D one leaves the option untouched.
            var vp = GetActivatedViewport();
            if (vp != null && vp.DisplayType == DisplayType.Display3D)
            {
                this.SetTransparency(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowTransparency);
            }
        }
        protected virtual void MnuOptionsColorsClick(object sender, EventArgs e)
        {
            var vp = GetActivatedViewport();
            if (vp != null && vp.DisplayType == DisplayType.Display3D)
            {
                // Uses the same 3D-only guard; the value passed is the negated
                // OptionsEyeshot3D.ShowColors.
                this.SetColors(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowColors);
            }
        }
        protected virtual void MnuOptionsBoundingBoxClick(object sender, EventArgs e)
        {
            // Bounding boxes apply to both display kinds. The flag that is read and negated comes
            // from the 3D or the 2D options, depending on the viewport's DisplayType.
            var vp = GetActivatedViewport();
            if (vp != null)
            {
                if (vp.DisplayType == DisplayType.Display3D)
                {
                    // A 3D viewport negates the 3D flag. For example, ShowBoundingBox false in
                    // OptionsEyeshot3D leads to SetBoundingBox(true), whatever the 2D flag holds.
                    this.SetBoundingBox(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowBoundingBox);
                }
                if (vp != null && vp.DisplayType == DisplayType.Display2D)
                {
                    // A 2D viewport reads the 2D flag instead but calls the same SetBoundingBox,
                    // so the value passed depends on which flag was read. A display type that is
                    // neither 2D nor 3D matches neither test, and nothing is called.
                    this.SetBoundingBox(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowBoundingBox);
                }
            }
        }
        protected virtual void MnuOptionsVerticesClick(object sender, EventArgs e)
        {
            // Follows the bounding-box pattern: the current 3D or 2D ShowVertices flag is chosen
            // by the viewport's DisplayType, and SetVertices receives its negation.
            var vp = GetActivatedViewport();
            if (vp != null)
            {
                if (vp.DisplayType == DisplayType.Display3D)
                {
                    this.SetVertices(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowVertices);
                }
                if (vp != null && vp.DisplayType == DisplayType.Display2D)
                {
                    this.SetVertices(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices);
                }
            }
        }
        protected virtual void MnuOptionsNormalsClick(object sender, EventArgs e)
        {
            var vp = GetActivatedViewport();
            if (vp != null && vp.DisplayType == DisplayType.Display3D)
            {
                // Normals are handled only for a 3D viewport. Only OptionsEyeshot3D.ShowNormals is
                // read, so a 2D viewport ignores the click.
                this.SetNormals(!this.options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ShowNormals);
            }
        }

        #endregion
        #endregion
    }
}
