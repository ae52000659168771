/*
 * Specialises an Eyeshot-based viewport for flat drawings. It fixes wireframe display, an
 * orthographic top view and hidden-line colours, and hides the grid, origin symbol and coordinate
 * icon; the view cube and rotation appear only when both debug flags are set. The base class
 * drives set-up through the Set...Settings overrides, several of them once per viewport index, and
 * most toggles are read from the 2D block of the manager's options. Snap and selection properties
 * read and write that options object directly, so a change is stored there for every reader. Snap
 * points are flattened to Z = 0, and dimension labels are built in metric or foot-inch.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ElnoRa.Graphics.Dimensioning;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Graphics;
using ValvoNia.UI.Enums;
using static ValvoNia.UI.Variables;
using Jalvavel.Fnc;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Math = System.Math;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Abstract, so concrete 2D viewports derive from it. Apart from UpdateControlStyle, the
    /// overrides read manager.Options without a null check, so Options must be set before the base
    /// class calls them.
    /// </summary>
    public abstract class ViewportEyeshot2D : ViewportEyeshot
    {
        public ViewportEyeshot2D(GraphicManager manager, string name = "") : base(manager, name)
        {
            // Assigned once the base constructor has returned, marking this viewport as a 2D
            // display.
            this.displayType = DisplayType.Display2D;
        }

        #region Initialisation

        protected override void UpdateControlStyle()
        {
            // Theme default; it stays when Options is null, when the style matches no case, or
            // when Soft is used with another colour scheme.
            this.backgroundColor = ColorTable.TabControl.Default.BottomBackground.End;
            if (manager.Options != null)
            {
                switch (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style)
                {
                    case GraphicStyle.Grey:
                        this.backgroundColor = Color.FromArgb(192, 192, 192);
                        break;
                    case GraphicStyle.Black:
                        this.backgroundColor = Color.FromArgb(0, 0, 0);
                        break;
                    case GraphicStyle.Soft:
                        // Soft changes the background only for the Blue and Sp2025 schemes.
                        if (SoftStyle == ColorSchemePlm.Blue || SoftStyle == ColorSchemePlm.Sp2025)
                            this.backgroundColor = ColorTable.DataGridView.BackgroundColor;
                        break;
                    case GraphicStyle.White:
                        this.backgroundColor = Color.FromArgb(255, 255, 255);
                        break;
                    default:
                        break;
                }
            }
            // Before initialisation only the field is stored; afterwards the colour is pushed to
            // every viewport and the control is redrawn.
            if (this.isInitialized)
            {
                if (Viewports.Count > 0)
                {
                    for (int i = 0; i < Viewports.Count; i++)
                    {
                        SetBackgroundSettings(i);
                    }
                }
                RefreshViewport(false);
            }
        }

        protected override void SetSceneSettings()
        {
            base.SetSceneSettings();
            // Acceleration and antialiasing come from the shared Eyeshot options, not the 2D
            // block; both antialiasing properties take the same option.
            AskForHardwareAcceleration = manager.Options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration;
            ForceHardwareAcceleration = manager.Options.ViewportOptions.OptionsEyeshot.ForceHardwareAcceleration;
            AntiAliasing = manager.Options.ViewportOptions.OptionsEyeshot.Antialiasing;
            AskForAntiAliasing = manager.Options.ViewportOptions.OptionsEyeshot.Antialiasing;
        }

        protected override void SetDebugSettings()
        {
            this.showDebug = this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowDebugInfo;
            this.debug = new GraphicDebug();
        }

        protected override void SetLegendsSettings()
        {
            this.showLegends = this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLegends;
            this.legend = new GraphicLegend();
        }

        protected override void SetNormalsSettings()
        {
            // Normals are always off in this viewport, whatever the options say.
            this.ShowNormals = false;
        }

        protected override void SetBoundingBoxSettings()
        {
            // Base set-up runs first, then the 2D option decides whether the box is shown or
            // hidden.
            base.SetBoundingBoxSettings();
            if (this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowBoundingBox)
                this.ShowBoundingBox();
            else
                this.HideBoundingBox();
        }

        protected override void SetCoordinateSystemIconSettings(int vptIndex)
        {
            this.Viewports[vptIndex].CoordinateSystemIcon.Visible = false;
        }

        protected override void SetViewCubeSettings(int vptIndex)
        {
            this.Viewports[vptIndex].ViewCubeIcon.Visible = Variables.IsModeDebugTech && Variables.IsModeDebug;
        }

        protected override void SetDisplaySettings(int vptIndex)
        {
            this.Viewports[vptIndex].DisplayMode = devDept.Eyeshot.displayType.Wireframe;
        }

        protected override void SetVerticesSettings(int vptIndex)
        {
            Viewport vpt = this.Viewports[vptIndex];
            vpt.ShowVertices = this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices;
            // Vertex indices follow the same ShowVertices option as the vertices themselves, so
            // the two are shown or hidden together.
            vpt.ShowVertexIndices = this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices;
        }

        protected override void SetHiddenLinesModeSettings()
        {
            // The base settings run first, and each line after it overrides them: single-colour
            // black edges, wires and silhouettes at thickness 1, with grey dashed hidden lines.
            base.SetHiddenLinesModeSettings();
            this.HiddenLines.SilhouetteThickness = 1;
            this.HiddenLines.ColorMethod = hiddenLinesColorMethodType.SingleColor;
            this.HiddenLines.WireColor = Color.Black;
            this.HiddenLines.WireThickness = 1;
            this.HiddenLines.ShowInternalWires = false;
            this.HiddenLines.DashedHiddenLinesPattern = 0x3333;
            this.HiddenLines.DashedHiddenLinesThickness = 1;
            this.HiddenLines.DashedHiddenLines = true;
            this.HiddenLines.Lighting = false;
            this.HiddenLines.ShowEdges = true;
            this.HiddenLines.EdgeThickness = 1;
            this.HiddenLines.WireColorMethod = edgeColorMethodType.SingleColor;
            this.HiddenLines.EdgeColorMethod = edgeColorMethodType.SingleColor;
            this.HiddenLines.EdgeColor = Color.Black;
            this.HiddenLines.SilhouetteColor = Color.Black;
            this.HiddenLines.SilhouettesDrawingMode = silhouettesDrawingType.Optimized;
            this.HiddenLines.DashedHiddenLinesColor = Color.Gray;
        }

        protected override void SetCameraSettings(int vptIndex)
        {
            // Orthographic projection keeps the drawing scale independent of depth, which suits
            // the fixed top view set in SetDefaultView.
            this.Viewports[vptIndex].Camera.ProjectionMode = projectionType.Orthographic;
        }

        protected override void SetZoomSettings(int vptIndex)
        {
            base.SetZoomSettings(vptIndex);
            this.Viewports[vptIndex].Zoom.Enabled = true;
        }

        protected override void SetPanSettings(int vptIndex)
        {
            base.SetPanSettings(vptIndex);
            this.Viewports[vptIndex].Pan.Enabled = true;
        }

        protected override void SetRotateSettings(int vptIndex)
        {
            base.SetRotateSettings(vptIndex);
            this.Viewports[vptIndex].Rotate.Enabled = Variables.IsModeDebugTech && Variables.IsModeDebug;
        }

        protected override void SetToolBarSettings(int vptIndex)
        {
            // Visibility must be set before BuildToolbar, because BuildToolbar does nothing when
            // the toolbar is hidden.
            this.Viewports[vptIndex].ToolBar.Visible = this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowToolbar;
            this.BuildToolbar(vptIndex);
        }

        protected override void SetGridSettings(int vptIndex)
        {
            this.Viewports[vptIndex].Grid.Visible = false;
        }

        protected override void SetOriginSymbolSettings(int vptIndex)
        {
            this.Viewports[vptIndex].OriginSymbol.Visible = false;
        }


        /// <summary>
        /// <see cref="https://devdept.com/hc/en-us/articles/360009885660-Asp-NET-Example-How-to-hide-disable-options-in-ViewportLayout-toolbar"/>
        /// <see cref="https://devdept.com/hc/en-us/articles/15541982308625-HOW-TO-Create-and-Customize-Toolbar-Buttons-for-the-WinForms-Viewport-C-"/>
        /// </summary>
        internal protected override void BuildToolbar(int vptIndex)
        {
            // Builds the toolbar from GetToolbarButtons. ToolBars is replaced by a one-element
            // array, the buttons are copied, and the click handler is detached from the toolbar's
            // current buttons before it is attached to the new ones. Removing it first means a
            // button that already carries the handler does not receive it twice.
            ToolBarButton[] buttons = null;
            int startIndex = 0;

            Viewport vpt = this.Viewports[vptIndex];

            if (vpt.ToolBar.Visible)
            {
                List<ToolBarButton> buttonsTmp = this.GetToolbarButtons(vptIndex);
                // A null list means no view exists for this index, and the toolbar is then left
                // untouched.
                if (buttonsTmp != null)
                {
                    vpt.ToolBars = new ToolBar[1];

                    // Toolbar I : Viewport I
                    buttons = new ToolBarButton[buttonsTmp.Count]; // register ToolBarButton to the viewport toolbar
                    startIndex = 0;
                    for (int i = startIndex; i < buttonsTmp.Count; i++)
                    {
                        vpt.ToolBars[0] = new ToolBar();
                        // The toolbar sits at the bottom-left corner of the viewport.
                        vpt.ToolBar.Position = ToolBar.positionType.BottomLeft;

                        // Copies each button at the same index, so the array keeps the order from
                        // GetToolbarButtons.
                        buttons[i] = buttonsTmp[i];
                    }
                    if (vpt != null && vpt.ToolBar != null && vpt.ToolBar.Buttons != null && vpt.ToolBar.Buttons.Count > 0)
                    {
                        for (int j = 0; j < vpt.ToolBar.Buttons.Count; j++)
                            if (vpt.ToolBar.Buttons[j] != null)
                                vpt.ToolBar.Buttons[j].Click -= this.ViewportToolBarButtonClickHandler;
                    }
                    // Wraps the array in a ToolBarButtonList bound to the new toolbar, which then
                    // serves as its button collection.
                    ToolBarButtonList buttonsCorpstatef = new ToolBarButtonList(vpt.ToolBars[0], buttons);
                    vpt.ToolBars[0].Buttons = buttonsCorpstatef; // Use a ToolBarButtonList as collection of buttons
                    if (vpt != null && vpt.ToolBar != null && vpt.ToolBar.Buttons != null && vpt.ToolBar.Buttons.Count > 0)
                    {
                        for (int j = 0; j < vpt.ToolBar.Buttons.Count; j++)
                            if (vpt.ToolBar.Buttons[j] != null)
                                vpt.ToolBar.Buttons[j].Click += this.ViewportToolBarButtonClickHandler;
                    }
                    // Any exception from CompileUserInterfaceElements is caught and discarded
                    // here, so BuildToolbar does not pass it on.
                    try
                    {
                        CompileUserInterfaceElements();
                    }
                    catch
                    {
                    }
                }
            }
        }

        /// <summary>
        /// Returns null when views has no entry for vptIndex; for example, with one view, index 1
        /// gives null. Otherwise it returns five buttons in this order: refresh (push), zoom
        /// window, zoom and pan (toggles), then zoom fit (push). Labels are passed through
        /// Traduction.TradWord.
        /// </summary>
        protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            Viewport vpt = this.Viewports[vptIndex];

            // Toolbar
            if (views.Count > vptIndex)
            {
                List<ToolBarButton> buttonsCorpstatef = new List<ToolBarButton>();
                // Create toolbar buttons to show in the construction toolbar
                ToolBarButton RegenerateViewportSs = new ToolBarButton(Properties.Resources.Refresh_32.ToBitmap(), "BoutonRefreshPlmPlus.GraphicViewport3Draw.RegenerateViewport", Traduction.TradWord("Rafraichir"), ToolBarButton.styleType.PushButton, true, true);
                buttonsCorpstatef.Add(RegenerateViewportSs);
                ToolBarButton ButtonJoinRegionsCorpsstate = new ZoomWindowToolBarButton(Traduction.TradWord("Zoom Window"), ToolBarButton.styleType.ToggleButton, true, true);
                buttonsCorpstatef.Add(ButtonJoinRegionsCorpsstate);
                ToolBarButton ButtonCutRegionsCorpsstate = new ZoomToolBarButton(Traduction.TradWord("Zoom"), ToolBarButton.styleType.ToggleButton, true, true);
                buttonsCorpstatef.Add(ButtonCutRegionsCorpsstate);
                ToolBarButton ButtonIntersectRegionsCorpsstate = new PanToolBarButton(Traduction.TradWord("Déplacer"), ToolBarButton.styleType.ToggleButton, true, true);
                buttonsCorpstatef.Add(ButtonIntersectRegionsCorpsstate);
                ToolBarButton ButtonZoomFitCorpsntsstate = new ZoomFitToolBarButton(Traduction.TradWord("Vue d'ensemble"), ToolBarButton.styleType.PushButton, true, true);
                buttonsCorpstatef.Add(ButtonZoomFitCorpsntsstate);
                return buttonsCorpstatef;
            }
            return null;
        }

        protected override void SetLabelsSettings(int vptIndex)
        {
            // Label visibility comes directly from the 2D ShowLabels option.
            this.Viewports[vptIndex].ShowLabels = this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLabels;
        }

        protected override System.Drawing.Color GetOverlayTextColor()
        {
            if (this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style == GraphicStyle.Black)
                return Color.White;
            return base.GetOverlayTextColor();
        }

        protected override System.Drawing.Color GetOverlayLineColor()
        {
            if (this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style == GraphicStyle.Black)
                return Color.White;
            return base.GetOverlayLineColor();
        }

        public override void SetDefaultView(int vptIndex)
        {
            // The top view looks down Z onto the XY plane, which matches the Z = 0 flattening in
            // AddSnapPoint.
            this.Viewports[vptIndex].SetView(viewType.Top);
        }
        #endregion

        #region Gestion tools
        protected override void AddSnapPoint(Point3D point, SnapPointType type, int entityId, int curveId)
        {
            // Z is changed on the result of Clone rather than on the argument. If the clone is not
            // a Point3D, nothing is added.
            Point3D pt3DClone = point.Clone() as Point3D;
            if (pt3DClone != null)
            {
                // Perpendicular snap points never reach the base list in 2D. Every other type is
                // added with Z set to 0, so (3, 4, 7) as an End point becomes (3, 4, 0).
                if (type != SnapPointType.Perpendicular)
                {
                    pt3DClone.Z = 0;
                    base.AddSnapPoint(pt3DClone, type, entityId, curveId);
                }
            }
        }
        #endregion

        #region Gestion droits d'accès
        /// <summary>
        /// Read-only view of the 2D Analysis option; DimensioningActivated, ActivateSelection and
        /// ActivateDraft follow the same pattern.
        /// </summary>
        public override bool AnalysisActivated
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Analysis; }
        }

        public override bool ActivateSnapPointsEnd
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsEnd; }
            // Stores the option, then clears currentSnapPoint if End was just switched off while
            // the current snap is of type End. Switching it on, or switching off a type that is
            // not current, leaves the snap as it is. The Mid, Center, Perpendicular and Free
            // setters follow the same rule.
            set
            {
                this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsEnd = value;
                if (this.CurrentSnapPointType == SnapPointType.End && value == false)
                    this.currentSnapPoint = null;
            }
        }
        public override bool ShowSnapPointsEnd
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsEnd; }
            // The Show setters only store the option; unlike the Activate setters, they never
            // clear the current snap.
            set { this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsEnd = value; }
        }

        public override bool ActivateSnapPointsMid
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsMid; }
            set
            {
                this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsMid = value;
                if (this.CurrentSnapPointType == SnapPointType.Mid && value == false)
                    this.currentSnapPoint = null;
            }
        }
        public override bool ShowSnapPointsMid
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsMid; }
            set { this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsMid = value; }
        }

        public override bool ActivateSnapPointsCenter
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsCenter; }
            set
            {
                this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsCenter = value;
                if (this.CurrentSnapPointType == SnapPointType.Center && value == false)
                    this.currentSnapPoint = null;
            }
        }
        public override bool ShowSnapPointsCenter
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsCenter; }
            set { this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsCenter = value; }
        }

        public override bool ActivateSnapPointsPerpendicular
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsPerpendicular; }
            set
            {
                this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsPerpendicular = value;
                if (this.CurrentSnapPointType == SnapPointType.Perpendicular && value == false)
                    this.currentSnapPoint = null;
            }
        }

        public override bool ActivateSnapPointsFree
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsFree; }
            set
            {
                this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsFree = value;
                if (this.CurrentSnapPointType == SnapPointType.Free && value == false)
                    this.currentSnapPoint = null;
            }
        }

        public override bool DimensioningActivated
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Dimensioning; }
        }


        #region Dimensioning
        protected override string GetLinearDimensioningLabel(Point3D pt1, Point3D pt2)
        {
            // Point3D.Distance measures the full 3D gap, so Z is part of the distance. With
            // DisplayXyz off, only the distance is returned. Otherwise the absolute X and Y deltas
            // follow it: for (0,0) and (3,4), dis = 5, abs = 3 and ord = 4, giving "5 (x : 3 y :
            // 4)" with the figures formatted to DecimalLinear.
            double dis = Point3D.Distance(pt1, pt2); double abs = 0, ord = 0;
            if (this.manager.Options.DimensioningOptions.DisplayXyz == false)
            {
                string distanceLabel = PrecisionToString(dis, this.manager.Options.DimensioningOptions.DecimalLinear);
                // In foot-inch mode the metric text is replaced by the foot-inch conversion, using
                // the same decimal setting.
                if (this.manager.Options.DimensioningOptions.Unit == Unite.FootInch)
                    distanceLabel = ConversionFunctions.SetPiedPouce(dis, this.manager.Options.DimensioningOptions.DecimalLinear);
                return distanceLabel;
            }
            // Only the X and Y deltas are shown separately; a Z difference appears only inside the
            // total distance.
            abs = Math.Abs(pt2.X - pt1.X); ord = Math.Abs(pt2.Y - pt1.Y);
            string label = PrecisionToString(dis, this.manager.Options.DimensioningOptions.DecimalLinear) + " (x : "
                + PrecisionToString(abs, this.manager.Options.DimensioningOptions.DecimalLinear) + " y : "
                + PrecisionToString(ord, this.manager.Options.DimensioningOptions.DecimalLinear) + ")";
            // The foot-inch form separates the two deltas with " x " and drops the x/y captions.
            if (this.manager.Options.DimensioningOptions.Unit == Unite.FootInch)
                label = ConversionFunctions.SetPiedPouce(dis, this.manager.Options.DimensioningOptions.DecimalLinear) + " ("
                    + ConversionFunctions.SetPiedPouce(abs, this.manager.Options.DimensioningOptions.DecimalLinear) + " x "
                    + ConversionFunctions.SetPiedPouce(ord, this.manager.Options.DimensioningOptions.DecimalLinear) + ")"; ;
            return label;
        }

        protected override string GetLinearDimensioningLabel(Point3D pt)
        {
            // Ignores DecimalLinear and always uses two decimals; for example, (1.234, 5.6) gives
            // "(1.23 ; 5.60)". The decimal separator follows the current culture.
            string label = "(" + Math.Round(pt.X, 2).ToString("0.00") + " ; " + Math.Round(pt.Y, 2).ToString("0.00") + ")";
            if (this.manager.Options.DimensioningOptions.Unit == Unite.FootInch)
                label = "(" + ConversionFunctions.SetPiedPouce(pt.X, 3) + " , " + ConversionFunctions.SetPiedPouce(pt.Y, 3) + ")";
            return label; ;
        }
        #endregion
        #endregion

        #region Interactions

        public override bool ActivateSelection
        {
            get { return this.manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSelection; }
        }

        /// <summary>
        /// Returns -1 when selection is off or nothing is hit. A first pick with false checks for a
        /// hit. For a Solid, the Skins layer is shown for a second pick with true and hidden again
        /// afterwards; other hits are picked again with true directly. The returned id comes from
        /// that second pick.
        /// </summary>
        protected override int GetEntityIdUnderLocation(System.Drawing.Point location)
        {
            int entityId = -1;
            if (this.ActivateSelection)
            {
                this.PickBoxSize = 30;
                entityId = this.GetEntityUnderMouseCursor(location, false);
                if (entityId > -1 && this.Entities[entityId] is Solid)
                {
                    // Skins visibility is checked through Contains first, so a missing layer is
                    // skipped. After the pick, the layer is left hidden whatever its state was
                    // before.
                    if (this.Layers.Contains("Skins")) this.Layers["Skins"].Visible = true;
                    entityId = this.GetEntityUnderMouseCursor(location, true);
                    if (this.Layers.Contains("Skins")) this.Layers["Skins"].Visible = false;
                }
                else if (entityId > -1)
                    entityId = this.GetEntityUnderMouseCursor(location, true);
                this.PickBoxSize = DefaultPickSize;
            }
            return entityId;
        }
        #endregion

        #region Modeling
        public override bool ActivateDraft
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateDraft; }
        }
        #endregion
    }
}
