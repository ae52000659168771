/*
 * Sets up the look of the hidden-lines, rendered, shaded and wireframe display modes, toggles half
 * transparency on layers and entities, places the camera in a fixed default view, and builds a
 * viewport's toolbar. Each mode setter writes only to its own settings object, so they can be
 * called in any order. BuildToolbar gets its buttons from GetToolbarButtons, puts them on a new
 * toolbar, rewires the click handler and then compiles the interface elements. Which buttons
 * appear depends on the displayType field and on Variables.PackageName. All methods are virtual,
 * so derived viewports can replace any single step.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Graphics;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    // ValvoNia.UI (052) holds a Traduction and a Variables of its own that would hide the ones this file calls.
    using Traduction = ValvoNia.Base.Traduction;
    using Variables = ValvoNia.Base.Variables;

    /// <summary>
    /// This class is used to handle eyeshot viewport.
    /// </summary>
    public abstract partial class ViewportEyeshot : ValvoNia.UI.Cad.Engines.Eyeshot, ValvoNia.UI.Cad.Events.IGraphicEvents
    {
        #region Methods
        public virtual void SetHiddenLinesMode()
        {
            // Hidden-lines mode is drawn in black on a single colour, while edges still take the
            // entity colour through EdgeColorMethod below.
            HiddenLines.ColorMethod = hiddenLinesColorMethodType.SingleColor;

            HiddenLines.EdgeColor = System.Drawing.Color.Black;

            HiddenLines.SilhouetteColor = System.Drawing.Color.Black;

            // Silhouettes are drawn twice as thick as edges (2 against 1), so outlines stand out
            // from inner edges.
            HiddenLines.SilhouetteThickness = 2;
            HiddenLines.EdgeThickness = 1;

            HiddenLines.EdgeColorMethod = edgeColorMethodType.EntityColor;

            HiddenLines.DashedHiddenLinesColor = System.Drawing.Color.Gray;

            HiddenLines.ShowEdges = true;

            HiddenLines.DashedHiddenLinesThickness = 1;

            HiddenLines.WireThickness = 1;

            HiddenLines.WireColor = System.Drawing.Color.Black;

            // Hex bit pattern used for dashed hidden lines; it is kept as is.
            HiddenLines.DashedHiddenLinesPattern = 0x3333;

            HiddenLines.SilhouettesDrawingMode = silhouettesDrawingType.Always;
            HiddenLines.Lighting = false;

            HiddenLines.ShowInternalWires = false;

            // Set last and false, so the dashed colour, thickness and pattern above are prepared
            // but this method does not turn dashed hidden lines on.
            HiddenLines.DashedHiddenLines = false;
        }

        public virtual void SetRenderedMode()
        {
            Rendered.EdgeColor = System.Drawing.Color.Black;
            // Edges are hidden in rendered mode, so the edge colour, method and thickness set here
            // matter only if ShowEdges is later turned on.
            Rendered.ShowEdges = false;

            Rendered.EdgeColorMethod = edgeColorMethodType.SingleColor;
            Rendered.RealisticShadowQuality = realisticShadowQualityType.Medium;

            Rendered.EdgeThickness = 2;

            Rendered.ShowInternalWires = false;

            Rendered.SilhouettesDrawingMode = silhouettesDrawingType.Always;
            Rendered.PlanarReflections = true;

            Rendered.ShadowMode = shadowType.Soft;
        }

        public virtual void SetShadedMode()
        {
            // Dark grey (50, 50, 50) rather than black, with edges taking the entity colour.
            Shaded.EdgeColor = System.Drawing.Color.FromArgb(50, 50, 50);
            Shaded.ShowEdges = true;

            Shaded.EdgeColorMethod = edgeColorMethodType.EntityColor;

            Shaded.EdgeThickness = 1;

            Shaded.ShowInternalWires = false;

            // Unlike hidden-lines and rendered modes, which use Always, shaded and wireframe modes
            // draw silhouettes with LastFrame.
            Shaded.SilhouettesDrawingMode = silhouettesDrawingType.LastFrame;

            Shaded.ShadowMode = shadowType.None;
        }

        public virtual void SetWireframeMode()
        {
            Wireframe.EdgeColor = System.Drawing.Color.Black;

            Wireframe.ShowEdges = true;

            Wireframe.EdgeColorMethod = edgeColorMethodType.SingleColor;
            Wireframe.EdgeThickness = 2;
            // Wireframe is the only mode here that shows internal wires.
            Wireframe.ShowInternalWires = true;
            Wireframe.SilhouettesDrawingMode = silhouettesDrawingType.LastFrame;
        }

        /// <summary>
        /// Update transparancy.
        /// </summary>
        /// <param name="activate">A System.Boolean value.</param>
        public virtual void SetTransparency(bool activate)
        {
            // Null or empty layer, block and entity collections are skipped; each non-empty one
            // has the alpha of every colour replaced.
            if (Layers != null && Layers.Count > 0)
                foreach (Layer layer in Layers)
                    layer.Color = activate ? Color.FromArgb(127, layer.Color) : Color.FromArgb(255, layer.Color);

            // Entities inside block definitions are changed too, not just the top-level entities
            // below.
            if (Blocks != null && Blocks.Count > 0)
                foreach (Block block in Blocks)
                    foreach (Entity entity in block.Entities)
                        entity.Color = activate ? Color.FromArgb(127, entity.Color) : Color.FromArgb(255, entity.Color);

            if (Entities != null && Entities.Count > 0)
                foreach (Entity entity in Entities)
                    entity.Color = activate ? Color.FromArgb(127, entity.Color) : Color.FromArgb(255, entity.Color);

            // Repaint so the new alpha values show at once.
            Invalidate();
        }

        /// <summary>
        /// Update default view.
        /// </summary>
        /// <param name="index"></param>
        public virtual void SetDefaultView(int index)
        {

            // The index is used directly; no bounds check is made before reading Viewports.
            var vp = Viewports[index];
            // The isometric view is set first, and the camera values below then replace its
            // distance, zoom, target and rotation with fixed numbers.
            vp.SetView(viewType.Isometric);
            vp.Camera.Distance = 2000;
            vp.Camera.ZoomFactor = 0.3;
            vp.Camera.Target = new devDept.Geometry.Point3D(3000, 0, 0);

            vp.Camera.Rotation = new devDept.Geometry.Quaternion(0.236, 0.0969, 0.895, 0.367);
            // Called after every camera value is assigned, so the camera is updated from the final
            // distance, target and rotation.
            vp.Camera.UpdateLocation();

            // Refreshes the viewport after the camera change.
            RefreshViewport(true);
        }

        /// <summary>
        /// Update tool bar.
        /// </summary>
        /// <param name="index">A System.Int32 value.</param>
        public virtual void BuildToolbar(int index)
        {
            devDept.Eyeshot.Control.ToolBarButton[] buttons;

            Viewport viewport = Viewports[index];
            // Nothing is rebuilt when the toolbar is hidden or when GetToolbarButtons returns
            // null.
            if (viewport.ToolBar.Visible)
            {
                List<ToolBarButton> toolbarButtons = GetToolbarButtons(index);
                if (toolbarButtons != null)
                {
                    // Replaces any earlier toolbars with exactly one new toolbar, placed at the
                    // top centre.
                    viewport.ToolBars = new ToolBar[1];
                    viewport.ToolBars[0] = new ToolBar();
                    viewport.ToolBar.Position = ToolBar.positionType.HorizontalTopCenter;

                    // Copies the list into an array, keeping button order, for the
                    // ToolBarButtonList constructor.
                    buttons = new ToolBarButton[toolbarButtons.Count];
                    for (int i = 0; i < toolbarButtons.Count; i++)
                    {
                        buttons[i] = toolbarButtons[i];
                    }

                    // first remove event handlering
                    if (viewport != null && viewport.ToolBar != null && viewport.ToolBar.Buttons != null && viewport.ToolBar.Buttons.Count > 0)
                        for (int i = 0; i < viewport.ToolBar.Buttons.Count; ++i)
                            if (viewport.ToolBar.Buttons[i] != null)
                                viewport.ToolBar.Buttons[i].Click -= new ToolBarButton.ClickEventHandler(ViewportToolBarButtonClickHandler);

                    // The new button list is tied to the new toolbar and then set as its buttons.
                    var toolBarButtons = new ToolBarButtonList(viewport.ToolBars[0], buttons);
                    viewport.ToolBars[0].Buttons = toolBarButtons;

                    // and after, add event handler
                    if (viewport != null && viewport.ToolBar != null && viewport.ToolBar.Buttons != null && viewport.ToolBar.Buttons.Count > 0)
                        for (int i = 0; i < viewport.ToolBar.Buttons.Count; ++i)
                            if (viewport.ToolBar.Buttons[i] != null)
                                viewport.ToolBar.Buttons[i].Click += new ToolBarButton.ClickEventHandler(ViewportToolBarButtonClickHandler);

                    try
                    {
                        // Any exception from compiling the interface elements is caught and
                        // discarded, so BuildToolbar does not throw from this step.
                        CompileUserInterfaceElements();
                    }
                    catch { }
                }
            }
        }

        /// <summary>
        /// This method is returned toolbar buttons.
        /// </summary>
        /// <param name="vptIndex">A System.Int32 value.</param>
        /// <returns>A list types ToolBarButtons.</returns>
        public virtual List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            // Read but not used below; an index outside Viewports still fails here.
            Viewport viewport = Viewports[vptIndex];

            // Buttons appear on the toolbar in the order they are added: refresh, menu, zoom
            // window, zoom, pan, rotate, fit, perspective, full screen.
            List<ToolBarButton> toolBarButtons = new List<ToolBarButton>();

            ToolBarButton refershButton = new ToolBarButton((Image)Properties.Resources.Refresh_32.ToBitmap(),
                "RefreshView",
                Traduction.TradWord("refresh"),
                ToolBarButton.styleType.PushButton,
                true, true);
            toolBarButtons.Add(refershButton);

            var menuButton = new ToolBarButton((Image)Properties.Resources.Menu_32.ToBitmap(),
                 "Menu",
                 Traduction.TradWord("graphic_menu"),
                 ToolBarButton.styleType.ToggleButton,
                 true, true);
            // The toggle starts pushed when manager.ControlOptions.ShowMenu is true, so it matches
            // the current menu state.
            menuButton.Pushed = manager.ControlOptions.ShowMenu;

            toolBarButtons.Add(menuButton);

            ZoomWindowToolBarButton zoomWindowButton = new ZoomWindowToolBarButton(
                Traduction.TradWord("zoom_window"),
                ToolBarButton.styleType.ToggleButton, true, true);
            toolBarButtons.Add(zoomWindowButton);

            ZoomToolBarButton zoomToolBarButton = new ZoomToolBarButton(Traduction.TradWord("zoom"),
                ToolBarButton.styleType.ToggleButton, true, true);
            toolBarButtons.Add(zoomToolBarButton);

            PanToolBarButton panButton = new PanToolBarButton(Traduction.TradWord("pan_il"), ToolBarButton.styleType.ToggleButton, true, true);
            toolBarButtons.Add(panButton);

            // Always created, but added only for the DWG and Model display types.
            RotateToolBarButton rotateButton =
                new RotateToolBarButton(Traduction.TradWord("rotate"), ToolBarButton.styleType.ToggleButton,
                    true, true);
            if (displayType == ValvoNia.Cad.Graphics.DisplayType.DWG || displayType == ValvoNia.Cad.Graphics.DisplayType.Model)
            {
                toolBarButtons.Add(rotateButton);
            }

            var zoomButton = new ZoomFitToolBarButton(Traduction.TradWord("select_area"), ToolBarButton.styleType.PushButton, true, true);
            toolBarButtons.Add(zoomButton);

            // The perspective button, like rotate, appears only for the DWG and Model display
            // types; other display types get neither.
            if (displayType == ValvoNia.Cad.Graphics.DisplayType.DWG || displayType == ValvoNia.Cad.Graphics.DisplayType.Model)
            {
                ToolBarButton perspectiveButton = new ToolBarButton((Image)ValvoNia.UI.Cad.Properties.Resources.View3D_32.ToBitmap(),
                    "Perspective",
                    Traduction.TradWord("perspective"),
                    ToolBarButton.styleType.PushButton,
                    true, true);
                toolBarButtons.Add(perspectiveButton);
            }

            // The full-screen button is added only when the package name equals "ISO_A" exactly,
            // as the comparison is case-sensitive.
            if (Variables.PackageName == "ISO_A")
            {
                ToolBarButton fullScreenButton = new ToolBarButton((Image)Properties.Resources.Minimize_32.ToBitmap(),
                    "Maximize",
                    Traduction.TradWord("full_screen"),
                    ToolBarButton.styleType.PushButton,
                    true, true);
                toolBarButtons.Add(fullScreenButton);
            }

            // Returns a new list on each call, never null, with six to nine buttons depending on
            // display type and package.
            return toolBarButtons;
        }
        #endregion
    }
}
