/*
 * Sets up an Eyeshot CAD viewport for two-dimensional display of Autocad-type data, reading nearly
 * every setting from manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D. The
 * protected Set...Settings overrides, some global and some per viewport index, give a top,
 * orthographic, wireframe view with rotation, grid, view cube, origin symbol and coordinate icon
 * turned off, while zoom and pan stay on. SetToolBarSettings sets toolbar visibility and then
 * calls BuildToolbar, which asks GetToolbarButtons for a five-button list and moves the shared
 * click handler onto it. The snap and dimensioning members read and write that same options
 * object, and the dimensioning labels format distances by the configured unit.
 */
using System.Collections.Generic;
using System;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using System.Drawing;
using System.Reflection;
using devDept.Geometry;
using devDept.Serialization;
using devDept.Graphics;
using ValvoNia.Cad.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using Line = devDept.Eyeshot.Entities.Line;
using DevComponents.DotNetBar.Controls;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Base;
using ValvoNia.Base.Enums;
using Reflection = System.Reflection.Assembly;
using Viewport = devDept.Eyeshot.Control.Viewport;
using ValvoNia.Base.Tools;
using static ValvoNia.UI.Variables;
using ToolBarButton = devDept.Eyeshot.Control.ToolBarButton;
using ToolBar = devDept.Eyeshot.Control.ToolBar;
using Cursor = System.Windows.Forms.Cursor;
using Image = System.Drawing.Image;
using System.Windows.Forms;
using ValvoNia.Cad;
using ValvoNia.UI.Enums;
using Tools = ValvoNia.Base.Tools.Tools;
using Traduction = ValvoNia.Base.Traduction;
using Math = System.Math;

namespace ElnoRa.Graphics.Viewports
{
    /// <summary>
    /// Extension
    /// </summary>
    public abstract class ViewportAutocad2D : ViewportEyeshotCAD
    {

        #region CONSTRUCTOR

        /// <summary>
        /// The optional name is passed straight to the base constructor; this class only adds the
        /// data and display type tags once the base constructor has run.
        /// </summary>
        public ViewportAutocad2D(GraphicManager manager, string name = "")
        : base(manager,name)
        {
            // Tags the viewport as holding Autocad data and displaying it in 2D, for code
            // elsewhere that checks these fields.
            dataType = ElnoRa.Graphics.DataType.Autocad;
            displayType = DisplayType.Display2D;
        }

        #endregion

        #region STYLES
        /// <summary>
        /// Picks the background color in two stages: the color table default first, then the 2D
        /// style override. Every viewport is updated only after initialization.
        /// </summary>
        protected override void UpdateControlStyle()
        {
            // This default survives when Options is null, and also for a Soft style whose color
            // scheme is neither Default nor Custom.
            this.backgroundColor = ColorTable.TabControl.Default.BottomBackground.End;

            if (manager.Options != null)
            {
                switch (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style)
                {
                    case GraphicStyle.Normal:
                        this.backgroundColor = ColorTranslator.FromHtml("#C0C0C0");
                        break;
                    case GraphicStyle.Dark:
                        this.backgroundColor = ColorTranslator.FromHtml("#000000");
                        break;
                    case GraphicStyle.Soft:
                        // Within the Soft style, only the Default and Custom schemes replace the
                        // background; any other scheme keeps the color table default set above.
                        switch (ValvoNia.UI.Variables.SoftStyle)
                        {
                            case ColorSchemePlm.Default:
                            case ColorSchemePlm.Custom:
                                this.backgroundColor = ColorTable.DataGridView.BackgroundColor;
                                break;
                        }
                        break;
                    case GraphicStyle.Clear:
                        this.backgroundColor = ColorTranslator.FromHtml("#FFFFFF");
                        break;
                }

               
            }

            // Before initialization the color is only stored; after it, each viewport gets the new
            // background and the view is redrawn once.
            if (isInitialized)
            {
                if (Viewports.Count > 0)
                {
                    // Change viewport style
                    for (int vptIndex = 0; vptIndex < Viewports.Count; vptIndex++)
                    {
                        SetBackgroundSettings(vptIndex);
                    }
                }
                RefreshViewport(false);
            }
        }
        #endregion

        #region PROPERTIES

        /// <summary>
        /// The base settings are applied first, so the option values written here take precedence
        /// over whatever the base assigned to the same properties.
        /// </summary>
        protected override void SetSceneSettings()
        {
            base.SetSceneSettings();

            // Set hardware acceleration and antialiasing
            if (manager.Options != null)
            {
                // All four acceleration and antialiasing properties come from the 3-level Eyeshot
                // options; AntiAliasing and AskForAntiAliasing both read the same Antialiasing
                // flag.
                AskForHardwareAcceleration = manager.Options.ViewportOptions.OptionsEyeshot.UseHardwareAcceleration;
                AntiAliasing = manager.Options.ViewportOptions.OptionsEyeshot.Antialiasing;
                ForceHardwareAcceleration = manager.Options.ViewportOptions.OptionsEyeshot.ForceHardwareAcceleration;
                AskForAntiAliasing = manager.Options.ViewportOptions.OptionsEyeshot.Antialiasing;
            }

            // Set units
            if (CurrentBlock != null)
                CurrentBlock.Units = linearUnitsType.Unitless;
        }

        /// <summary>
        /// Unlike SetSceneSettings, this reads manager.Options without a null check, and it
        /// replaces the debug object with a fresh GraphicDebug on every call.
        /// </summary>
        protected override void SetDebugSettings()
        {
            showDebug = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowDebugInfo;
            debug = new GraphicDebug() { };

        }

        protected override void SetLegendsSettings()
        {
            // A new GraphicLegend is created on every call, so any previous legend instance is
            // dropped.
            showLegends = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLegends;
            legend = new GraphicLegend() { };
        }

        protected override void SetNormalsSettings()
        {
            this.ShowNormals = false;
        }

        /// <summary>
        /// The base bounding box setup runs first; then the 2D ShowBoundingBox option decides
        /// between showing and hiding it.
        /// </summary>
        protected override void SetBoundingBoxSettings()
        {
            base.SetBoundingBoxSettings();

            // Set visibility for bounding box
            if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowBoundingBox)
                ShowBoundingBox();
            else
                HideBoundingBox();
        }

        /// <summary>
        /// Permet de configurer les paramètres d'affichage du curseur d'origine
        /// </summary>
        /// <param name="vptIndex"></param>
        protected override void SetCoordinateSystemIconSettings(int vptIndex)
        {
            Viewports[vptIndex].CoordinateSystemIcon.Visible = false;
        }

        /// <summary>
        /// Permet de configurer les paramètres d'affichage du cube de vue
        /// </summary>
        /// <param name="vptIndex"></param>
        protected override void SetViewCubeSettings(int vptIndex)
        {
            Viewports[vptIndex].ViewCubeIcon.Visible = false;
        }

        /// <summary>
        /// Permet de configurer les paramètres d'affichage
        /// </summary>
        /// <param name="vptIndex"></param>
        protected override void SetDisplaySettings(int vptIndex)
        {
            Viewports[vptIndex].DisplayMode = devDept.Eyeshot.displayType.Wireframe;
        }

        /// <summary>
        /// One option drives both vertex display and vertex index display, so the two are always on
        /// or off together.
        /// </summary>
        protected override void SetVerticesSettings(int vptIndex)
        {
            var viewport = Viewports[vptIndex];
            viewport.ShowVertices = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices;
            viewport.ShowVertexIndices = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowVertices;
        }

        /// <summary>
        /// Internal wires are switched off after the base wireframe setup, so this value wins over
        /// whatever the base sets.
        /// </summary>
        protected override void SetWireframeModeSettings()
        {
            base.SetWireframeModeSettings();

            Wireframe.ShowInternalWires = false;

        }

        /// <summary>
        /// Orthographic projection, together with the top view in SetDefaultView and the disabled
        /// rotation in SetRotateSettings, keeps the drawing flat on screen.
        /// </summary>
        protected override void SetCameraSettings(int vptIndex)
        {
            Viewports[vptIndex].Camera.ProjectionMode = projectionType.Orthographic; // Set the kind of view

        }

        protected override void SetZoomSettings(int vptIndex)
        {
            base.SetZoomSettings(vptIndex);

            // Active or not zoom with mouse
            Viewports[vptIndex].Zoom.Enabled = true; // Zoom with mouse
            
        }

        protected override void SetPanSettings(int vptIndex)
        {
            base.SetPanSettings(vptIndex);

            // Active or not pan with mouse
            Viewports[vptIndex].Pan.Enabled = true; // Pan with mouse
            
        }

        protected override void SetRotateSettings(int vptIndex)
        {
            base.SetRotateSettings(vptIndex);

            // Active or not rotate with mouse
            Viewports[vptIndex].Rotate.Enabled = false; // Rotate with mouse

        }

        /// <summary>
        /// Visibility must be set before BuildToolbar is called, because BuildToolbar builds
        /// buttons only for a visible toolbar.
        /// </summary>
        protected override void SetToolBarSettings(int vptIndex)
        {
            Viewports[vptIndex].ToolBar.Visible = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowToolbar;
            BuildToolbar(vptIndex);

        }

        protected override void SetGridSettings(int vptIndex)
        {
            Viewports[vptIndex].Grid.Visible = false;

        }

        protected override void SetOriginSymbolSettings(int vptIndex)
        {
            Viewports[vptIndex].OriginSymbol.Visible = false;
        }

        #endregion

        #region TOOLBAR

        /// <summary>
        /// Builds a single toolbar at the top center from GetToolbarButtons. Nothing happens when
        /// the toolbar is hidden or when that method returns null because the index has no matching
        /// view.
        /// </summary>
        protected internal override void BuildToolbar(int vptIndex)
        {
            var vp = Viewports[vptIndex];

            // Build buttons list
            if (vp.ToolBar.Visible)
            {
                // Get a list of button fron the derivation
                List<ToolBarButton> tbdbl = GetToolbarButtons(vptIndex);

                // A null list means GetToolbarButtons found no view for this index; the existing
                // toolbar is then left as it is.
                if (tbdbl != null)
                {
                    // Build toolbar
                    vp.ToolBars = new ToolBar[1];
                    vp.ToolBars[0] = new ToolBar() { Position = ToolBar.positionType.HorizontalTopCenter };
                    // Copies the list into an array because ToolBarButtonList is built from an
                    // array bound to the new toolbar.
                    ToolBarButton[] tbbArray = new ToolBarButton[tbdbl.Count];
                    for (int i = 0; i < tbdbl.Count; i++)
                    {
                        tbbArray[i] = tbdbl[i];
                    }

                    // Remove listener on current toolbar buttons
                    if (vp != null)
                    {
                        if (vp.ToolBar != null)
                        {
                            if (vp.ToolBar.Buttons != null)
                            {
                                if (vp.ToolBar.Buttons.Count > 0)
                                {
                                    for (var i = 0; i < vp.ToolBar.Buttons.Count; i++)
                                    {
                                        if (vp.ToolBar.Buttons[i] != null)
                                        {
                                            // The click handler is removed from the viewport's
                                            // current buttons before the new list is
                                            // assigned, so a button kept across rebuilds does not
                                            // end up with two subscriptions.
                                            vp.ToolBar.Buttons[i].Click -= ViewportToolBarButtonClickHandler;
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Add new toolbar buttons
                    ToolBarButtonList tbbl = new ToolBarButtonList(vp.ToolBars[0], tbbArray);
                    // Handlers are attached after the assignment, so they go on the
                    // viewport's buttons as they stand after the rebuild.
                    vp.ToolBars[0].Buttons = tbbl;

                    // Add listener on new toolbar buttons
                    if (vp != null)
                    {
                        // Each non-null button gets ViewportToolBarButtonClickHandler once;
                        // together with the earlier removal, repeated rebuilds do not stack
                        // handlers.
                        if (vp.ToolBar != null)
                        {
                            if (vp.ToolBar.Buttons != null)
                            {
                                if (vp.ToolBar.Buttons.Count > 0)
                                {
                                    for (var i = 0; i < vp.ToolBar.Buttons.Count; i++)
                                    {
                                        if (vp.ToolBar.Buttons[i] != null)
                                        {
                                            vp.ToolBar.Buttons[i].Click += ViewportToolBarButtonClickHandler;
                                        }
                                    }

                                }
                            }
                        }
                    }

                    // Exceptions from compiling the UI elements are discarded, so a failure there
                    // does not undo the toolbar that was just assigned.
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
        /// Returns five buttons in this order: Refresh, Zoom window, Zoom in/out, Pan and Zoom
        /// extents. Refresh and Zoom extents are push buttons; the other three are toggles. The
        /// result is null when vptIndex is not below views.Count.
        /// </summary>
        protected override List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            Viewport vp = Viewports[vptIndex];
            if (views.Count > vptIndex)
            {
                List<ToolBarButton> tbdbl = new List<ToolBarButton>();
                // Only the Refresh button gets an explicit image and a name; its tooltip and the
                // others' labels go through Traduction.TradWord.
                ToolBarButton tbbRefresh = new ToolBarButton(Properties.Resources.Refresh_32.ToBitmap(), "Rafraichir", ValvoNia.Base.Traduction.TradWord("Rafraichir les tracés"), ToolBarButton.styleType.PushButton, true, true);
                tbdbl.Add(tbbRefresh);
                ZoomWindowToolBarButton tbbZw = new ZoomWindowToolBarButton(ValvoNia.Base.Traduction.TradWord("Zoom fenêtre"), ToolBarButton.styleType.ToggleButton, true, true);
                tbdbl.Add(tbbZw);
                ZoomToolBarButton tbbZo = new ZoomToolBarButton(ValvoNia.Base.Traduction.TradWord("Zoom avant/arrière"), ToolBarButton.styleType.ToggleButton, true, true);
                tbdbl.Add(tbbZo);
                PanToolBarButton tbbPa = new PanToolBarButton(ValvoNia.Base.Traduction.TradWord("Déplacement"), ToolBarButton.styleType.ToggleButton, true, true);
                tbdbl.Add(tbbPa);
                ZoomFitToolBarButton tbbZf = new ZoomFitToolBarButton(ValvoNia.Base.Traduction.TradWord("Zoom étendu"), ToolBarButton.styleType.PushButton, true, true);
                tbdbl.Add(tbbZf);

                return tbdbl;
            }
            return null;
        }

        #endregion

        #region LABEL

        protected override void SetLabelsSettings(int vptIndex)
        {
            // Label visibility comes straight from the 2D ShowLabels option for the given
            // viewport.
            Viewports[vptIndex].ShowLabels = manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowLabels;
        }

        protected override Color GetOverlayTextColor()
        {
            // Only the Dark style changes the overlay text to white; every other style uses the
            // base color.
            if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style == GraphicStyle.Dark)
                return Color.White;
            return base.GetOverlayTextColor();
        }

        protected override Color GetOverlayLineColor()
        {
            // Same rule as the text color: white for Dark, the base color otherwise.
            if (manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Style == GraphicStyle.Dark)
                return Color.White;
            return base.GetOverlayLineColor();
        }

        #endregion

        #region VIEW

        public override void SetDefaultView(int vptIndex)
        {
            // Every viewport's default view is Top, which matches the fixed orthographic camera
            // and disabled rotation.
            Viewports[vptIndex].SetView(viewType.Top);
        }

        #endregion

        #region METHODS

        /// <summary>
        /// Read-only pass-through of the 2D Analysis option; it has no local state.
        /// </summary>
        public override bool AnalysisActivated
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Analysis; }
        }

        /// <summary>
        /// The setter writes the option and, when end snapping is turned off while the current snap
        /// is an End snap, clears currentSnapPoint. For example, with CurrentSnapPointType End,
        /// setting false nulls it; setting true leaves it alone.
        /// </summary>
        public override bool ActivateSnapPointsEnd
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsEnd; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsEnd = value;
                if (CurrentSnapPointType == SnapPointType.End)
                    if (!value)
                        currentSnapPoint = null;
            }
        }

        /// <summary>
        /// Show properties only write the option; unlike the Activate properties, they never clear
        /// currentSnapPoint.
        /// </summary>
        public override bool ShowSnapPointsEnd
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsEnd; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsEnd = value;
            }

        }

        /// <summary>
        /// Same pattern as the end snap: turning off mid snapping drops the current snap point only
        /// when it is a Mid snap.
        /// </summary>
        public override bool ActivateSnapPointsMid
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsMid; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsMid = value;
                if (CurrentSnapPointType == SnapPointType.Mid)
                    if (!value)
                        currentSnapPoint = null;
            }
        }

        public override bool ShowSnapPointsMid
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsMid; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsMid = value;
            }
        }

        /// <summary>
        /// Turning off center snapping clears currentSnapPoint only when the current snap type is
        /// Center.
        /// </summary>
        public override bool ActivateSnapPointsCenter
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsCenter; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSnapPointsCenter = value;
                if (CurrentSnapPointType == SnapPointType.Center)
                    if (!value)
                        currentSnapPoint = null;
            }
        }

        public override bool ShowSnapPointsCenter
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsCenter; }
            set
            {
                manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ShowSnapPointsCenter = value;
            }
        }

        public override bool DimensioningActivated
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.Dimensioning; }
        }

        /// <summary>
        /// Builds a label of the form "length ou dx x dy" from the straight distance and the
        /// absolute X and Y deltas. Unit Inch formats them as feet-inches with SetPiedPouce; Metric
        /// scales them by 25.4 and rounds to 2 decimals. Any other unit returns null.
        /// </summary>
        protected override string GetLinearDimensioningLabel(Point3D pt1, Point3D pt2)
        {
            var size = Point3D.Distance(pt1, pt2);
            double dx = 0, vy = 0;
            string label = null;
            switch (manager.Options.DimensioningOptions.Unit)
            {
                case Unite.Inch:
                    {
                        // Only the Inch case computes this Z delta, and no value in the label uses
                        // it.
                        double z = Math.Abs(pt2.Z - pt1.Z);
                        dx = Math.Abs(pt2.X - pt1.X);
                        vy = Math.Abs(pt2.Y - pt1.Y);

                        label = ConversionFunctions.SetPiedPouce(size)
                                + " ou "
                                + ConversionFunctions.SetPiedPouce(dx)
                                + "x"
                                + ConversionFunctions.SetPiedPouce(vy);
                    }
                    break;
                case Unite.Metric:
                    {
                        dx = Math.Abs(pt2.X - pt1.X);
                        vy = Math.Abs(pt2.Y - pt1.Y);
                        // Worked example: pt1 (0,0,0) and pt2 (3,4,0) give size 5, dx 3 and vy 4,
                        // which become 127, 76.2 and 101.6, so the label reads "127 ou 76.2x101.6"
                        // with the current culture's decimal separator.
                        size *= 25.4d;
                        dx *= 25.4d;
                        vy *= 25.4d;
                        // Math.Round(x, 2).ToString() uses the current culture and drops trailing
                        // zeros, so 127.00 prints as "127".
                        label = Math.Round(size, 2).ToString() + " ou "
                                + Math.Round(dx, 2).ToString() + "x"
                                + Math.Round(vy, 2).ToString();
                    }
                    break;

            }

            return label;
        }

        /// <summary>
        /// Formats a single point's X and Y as a coordinate label; Z is ignored in every case.
        /// </summary>
        protected override string GetLinearDimensioningLabel(Point3D pt)
        {
            double dx = 0, vy = 0;
            // This prebuilt label is returned for every unit except Inch. Each coordinate is
            // rounded to 2 decimals and then formatted with ValvoNia.Base.Tools.Tools.PrecisionFormat (the alias `Tools`
            // loses to the namespace ElnoRa.Graphics.Tools here).
            var label = "X: " + Math.Round(pt.X, 2).ToString(ValvoNia.Base.Tools.Tools.PrecisionFormat) + " Y: " + Math.Round(pt.Y, 2).ToString(ValvoNia.Base.Tools.Tools.PrecisionFormat) + " mm";
            switch (manager.Options.DimensioningOptions.Unit)
            {
                case Unite.Inch:
                    {
                        // In the Inch case both coordinates are scaled by 25.4 before going
                        // through SetPiedPouce, so X = 2 becomes dx = 50.8 ahead of formatting.
                        vy = pt.Y * 25.4d;

                        dx = pt.X * 25.4d;
                        label = "X: " + ConversionFunctions.SetPiedPouce(dx) + " Y: " + ConversionFunctions.SetPiedPouce(vy) + " mm";
                    }
                    break;

            }

            return label;
        }

        /// <summary>
        /// Read-only pass-through of the 2D ActivateSelection option, read anew on every access.
        /// </summary>
        public override bool ActivateSelection
        {
            get
            {
                return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateSelection;
            }
        }

        /// <summary>
        /// Read-only pass-through of the 2D ActivateDraft option, with no caching.
        /// </summary>
        public override bool ActivateDraft
        {
            get { return manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ActivateDraft; }
        }
        #endregion

    }
}
