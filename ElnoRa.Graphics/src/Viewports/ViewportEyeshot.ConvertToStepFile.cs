/*
 * Serializes the viewport's entities into caller-supplied memory streams as STEP, WebGL, STL, OBJ
 * or GXF, reports the model's bounding-box size, and builds each viewport's toolbar. Every export
 * does nothing unless the viewport holds at least one entity. The four format exports fill a
 * writer-parameter object with author, organization, originating system and model units, falling
 * back to millimeters when no unit is set. The STEP export also rewrites the layer table first.
 * BuildToolbar gets its button list from GetToolbarButtons, which decides the buttons from the
 * view type stored for that viewport index.
 */
namespace ElnoRa.Graphics.Viewports
{
    using Drafter;
    using Engines;
    using Properties;
    using ValvoNia.Base;
    using ValvoNia.Cad.GXF;
    using ValvoNia.Cad.Graphics;
    using System;
    using System.IO;
    using System.Collections.Generic;
    using System.Xml.Linq;
    using devDept.Eyeshot;
    using devDept.Eyeshot.Control;
    using devDept.Eyeshot.Entities;
    using devDept.Eyeshot.Translators;
    using devDept.Geometry;
    using devDept.Graphics;

    public abstract partial class ViewportEyeshot : EyeshotEngine, IGraphicViewport
    {
        #region Methods

        /// <summary>
        /// Writes nothing to the stream when there are no entities, so the caller may get an empty
        /// stream.
        /// </summary>
        public void ConvertToStepFile(MemoryStream ms)
        {
           WriteParamsWithUnits writeParams = null;

            if (Entities?.Count > 0)
                if (Entities?.Count > 0 && Layers?.Count > 0)
                {
                    // When both entities and layers exist, every entity is moved onto "Layer1",
                    // creating it if needed, and every other layer is removed from the viewport's
                    // own layer table before writing. The model therefore keeps the single-layer
                    // state after the export.
                    if (!Layers.Contains("Layer1"))
                        Layers.Add(new Layer("Layer1"));

                    foreach (var ent in Entities)
                        ent.LayerName = "Layer1";

                    // Walks backwards so removing a layer does not shift the items still to be
                    // visited; with three layers, indexes 2 and 1 are checked before 0.
                    for (var i = Layers.Count - 1; i >= 0; i--)
                    {
                        var layer = Layers[i];
                        if (layer.Name != "Layer1")
                            Layers.Remove(layer);
                    }
                }

            if (Entities?.Count > 0)
            {
                // Write unit specific STEP
                writeParams = new WriteParamsWithUnits(this)
                {
                    Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty,
                    Organization = CurrentCompany.Name.Trim(),
                    OriginatingSystem = Variables.PackageName + " " + Variables.VersionApplication,
                    Units = modelUnits
                };
                // A model without units would give a unitless STEP, so millimeters are used
                // instead.
                if (writeParams.Units == linearUnitsType.NoUnits)
                    writeParams.Units = linearUnitsType.Millimeters;

                // Write STEP file
                new WriteSTEP(writeParams, ms).DoWork();
            }
        }

        public void ConvertToWebGL(MemoryStream ms, bool useTemplate = false)
        {
            if (Entities?.Count > 0)
            {
                var writeParams = new WriteParamsWithMaterials(this)
                {
                    Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty,
                    Organization = CurrentCompany.Name.Trim(),
                    OriginatingSystem = Variables.PackageName + " " + Variables.VersionApplication,
                    Units = modelUnits
                };
                if (writeParams.Units == linearUnitsType.NoUnits)
                    writeParams.Units = linearUnitsType.Millimeters;

                var fileToImport = string.Empty;
                // The template is used only when requested and the file exists under the base
                // folder; otherwise null is passed and the writer runs without one.
                if (useTemplate)
                {
                    var TemplatePath = Path.Combine(Param.sBaseFolder, Variables.TemplateWebGLFile);
                    if (File.Exists(TemplatePath))
                        fileToImport = TemplatePath;
                }

                // Write webGL
                new WriteWebGL(writeParams, Material.StructuralSteel, ms, null, !string.IsNullOrEmpty(fileToImport) ? fileToImport : null).DoWork();
            }
        }

        public void ConvertToSTL(MemoryStream ms)
        {
            if (Entities?.Count > 0)
            {
                var writeParams = new WriteParamsWithMaterials(this)
                {
                    Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty,
                    Organization = CurrentCompany.Name.Trim(),
                    OriginatingSystem = Variables.PackageName + " STL " + Variables.VersionApplication,
                    Units = modelUnits
                };
                if (writeParams.Units == linearUnitsType.NoUnits)
                    writeParams.Units = linearUnitsType.Millimeters;

                // Write STL file
                new WriteSTL(writeParams, ms, true).DoWork();
            }
        }

        public void ConvertToObj(MemoryStream ms)
        {
            if (Entities?.Count > 0)
            {
                var writeParams = new WriteParamsWithMaterials(this)
                {
                    Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty,
                    Organization = CurrentCompany.Name.Trim(),
                    OriginatingSystem = Variables.PackageName + " OBJ " + Variables.VersionApplication,
                    Units = modelUnits
                };
                // Same millimeter fallback as the other exports, so OBJ output always has a linear
                // unit.
                if (writeParams.Units == linearUnitsType.NoUnits)
                    writeParams.Units = linearUnitsType.Millimeters;

                // Write OBJ file
                new WriteOBJ(writeParams, ms).DoWork();
            }
        }

        public void ConvertToGxf(MemoryStream ms)
        {
            if (Entities?.Count > 0)
            {
                // Write Gxf file
                var cnv = new GxfConverter(this);
                // The GXF export uses its own converter over this viewport and skips the author
                // and unit parameters built for the other formats.
                cnv.ToStream(ms, ModelerType.Draft);
            }
        }

        /// <summary>
        /// All three outputs stay 0 when the viewport has no entities.
        /// </summary>
        public void GetBoundingBox(out double length, out double width, out double depth)
        {
            Size3D sz = null;
            length = 0;
            width = 0;
            depth = 0;

            if (Entities?.Count > 0)
            {
                // The box is recomputed before BoxSize is read, so the size reflects the entities
                // as they are now.
                Entities.UpdateBoundingBox();

                sz = Entities.BoxSize;

                // Axes are mapped so that length is X, width is Z and depth is Y, each passed
                // through the base library's Round with 4.
                length = ValvoNia.Base.Tools.Math.Round(sz.X, 4, false);
                width = ValvoNia.Base.Tools.Math.Round(sz.Z, 4, false);
                depth = ValvoNia.Base.Tools.Math.Round(sz.Y, 4, false);
            }
        }

        /// <summary>
        /// The index goes straight to the base Viewports indexer without a range check here.
        /// </summary>
        internal Viewport GetViewport(int vptIndex) => base.Viewports[vptIndex];

        internal Viewport GetActiveViewport() => this.ActiveViewport;

        /// <summary>
        /// Leaves the toolbar untouched when it is hidden or when GetToolbarButtons returns null
        /// for this index.
        /// </summary>
        protected internal virtual void BuildToolbar(int vptIndex)
        {
            ToolBarButton[] buttons;

            var vpt = base.Viewports[vptIndex];

            if (!vpt.ToolBar.Visible)
                return;

            var tb = GetToolbarButtons(vptIndex);

            if (tb != null)
            {
                // The viewport's toolbar array is replaced by a single new toolbar centered at the
                // top.
                vpt.ToolBars = new ToolBar[1];
                vpt.ToolBars[0] = new ToolBar();
                vpt.ToolBar.Position = ToolBar.positionType.HorizontalTopCenter;
                buttons = new ToolBarButton[tb.Count];

                // Create a copy to change add events
                for (var i = 0; i < tb.Count; i++)
                    buttons[i] = tb[i];

                // Remove previous events
                if (vpt?.ToolBar?.Buttons?.Count > 0)
                    for (var i = 0; i < vpt.ToolBar.Buttons.Count; i++)
                        if (vpt.ToolBar.Buttons[i] != null)
                            vpt.ToolBar.Buttons[i].Click -= this.ViewportToolBarButtonClickHandler;

                // Load toolbars
                var toolBar = new ToolBarButtonList(vpt.ToolBars[0], buttons);

                vpt.ToolBars[0].Buttons = toolBar;

                // Add events to buttons
                if (vpt?.ToolBar?.Buttons?.Count > 0)
                    for (var i = 0; i < vpt.ToolBar.Buttons.Count; i++)
                        if (vpt.ToolBar.Buttons[i] != null)
                            vpt.ToolBar.Buttons[i].Click += this.ViewportToolBarButtonClickHandler;

                // Refresh toolbar
                try
                {
                    // Recompiling the UI elements makes the new buttons appear; any exception is
                    // swallowed, so the method still returns normally.
                    base.CompileUserInterfaceElements();
                }
                catch { }
            }
        }

        /// <summary>
        /// Returns null when no view type is stored for this viewport index. The buttons are added
        /// in this order: load, optional menu, zoom window, zoom, pan, optional rotation, zoom fit,
        /// optional isometric, optional camera.
        /// </summary>
        protected virtual List<ToolBarButton> GetToolbarButtons(int vptIndex)
        {
            var vpt = base.Viewports[vptIndex];

            if (views.Count > vptIndex)
            {
                var viewType = views[vptIndex];

                var tb = new List<ToolBarButton>();

                tb.Add(new ToolBarButton(Resources.Refresh_32.ToBitmap(), Event.MenuClicked, Traduction.TradWord("Load customize"), ToolBarButton.styleType.PushButtonWithText));

                // The menu button is added only when menu options are enabled in the manager's
                // control options.
                if (manager.Options.ControlOptions.MenuOptions.Enabled)
                {
                    var menu = new ToolBarButton(Resources.Menu_32.ToBitmap(), Event.ControlMenu, Traduction.TradWord("Menu"), ToolBarButton.styleType.DropDownButton);

                    tb.Add(menu);
                }

                var zw = new ZoomWindowToolBarButton(Traduction.TradWord("Zoom window"), ToolBarButton.styleType.DropDownButton);
                tb.Add(zw);

                // Zoom
                var zoom = new ZoomToolBarButton(Traduction.TradWord("Zoom"), ToolBarButton.styleType.DropDownButton);
                tb.Add(zoom);

                // Pan
                var pan = new PanToolBarButton(Traduction.TradWord("Pan"), ToolBarButton.styleType.DropDownButton);
                tb.Add(pan);

                // Rotation and isometric buttons exist only for Iso and Rotation views. An Iso
                // view with the menu enabled gets 8 buttons; any other view without the menu gets
                // 5.
                if (viewType == ViewType.Iso || viewType == ViewType.Rotation)
                {
                    var rotation = new RotateToolBarButton(Traduction.TradWord("Rotation 3D"), ToolBarButton.styleType.DropDownButton);
                    tb.Add(rotation);
                }

                var zoomFit = new ZoomFitToolBarButton(Traduction.TradWord("Zoom extended"), ToolBarButton.styleType.PushButtonWithText);
                tb.Add(zoomFit);

                if (viewType == ViewType.Iso || viewType == ViewType.Rotation)
                {
                    var isometric = new ToolBarButton(Resources.View3D_32.ToBitmap(), Event.ViewIsometricCliked, Traduction.TradWord("View isometric"), ToolBarButton.styleType.PushButtonWithText);
                    tb.Add(isometric);
                }

                // The camera button is added only when the package name equals this exact string.
                if (Variables.PackageName == "AAAishka")
                {
                    var camera = new ToolBarButton(Resources.Minimize_32.ToBitmap(), Event.CameraClicked, Traduction.TradWord("Camera"), ToolBarButton.styleType.PushButtonWithText);

                    tb.Add(camera);
                }

                return tb;
            }

            return null;
        }

        #endregion Methods
    }
}
