/*
 * Gives the Eyeshot viewport its toolbar actions, its debug statistics and its exports of the
 * current entities to STEP, WebGL, STL, OBJ and GXF. SetToolbarButton sends each button to an
 * Activate method, which switches the Eyeshot action mode and then refreshes the view.
 * UpdateDebugData fills the shared debug object that GetDebugData returns, so it has to run before
 * that object is read. Each export writes into a MemoryStream the caller supplies, and only when
 * entities exist. The STEP, WebGL, STL and OBJ writers share one metadata setup, while GXF uses
 * its own converter.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Graphics;
using ValvoNia.Cad.GXF;
using ValvoNia.UI.Cad.Engines;
using ValvoNia.UI.Cad.WorkUnits;
using devDept.Eyeshot;
using devDept.Eyeshot.Control;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using ValvoNia.UI.Cad.Managers;
using ValvoNia.UI.Cad.Viewports.Eyeshot;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Windows.Forms;

#pragma warning disable 1591

namespace ValvoNia.UI.Cad.Viewports.Eyeshot
{
    // ValvoNia.UI (052) holds a Variables of its own that would hide the one this file calls.
    using Variables = ValvoNia.Base.Variables;

    public abstract partial class ViewportEyeshot : Cad.Engines.Eyeshot, Events.IGraphicEvents, IGraphicEyeshotViewport
    {
        #region Events
        public delegate void GraphicTimerChangedHandler(GraphicsData data);
        #endregion

        #region Method

        #region Action
        /// <summary>
        /// Dispatches a toolbar press. View3D and Minimize both reset the active viewport to its
        /// default view, and any value without a case does nothing.
        /// </summary>
        public void SetToolbarButton(ToolbarButton button)
        {
            switch (button)
            {
                case ToolbarButton.Zoom:
                    ActivateZoom();
                    break;
                case ToolbarButton.ZoomFit:
                    ActivateZoomFit();
                    break;
                case ToolbarButton.ZoomWindow:
                    ActivateZoomWindow();
                    break;
                case ToolbarButton.Pan:
                    ActivatePan();
                    break;
                case ToolbarButton.Rotate:
                    ActivateRotate();
                    break;
                case ToolbarButton.Menu:
                    Manager?.Control?.SwitchMenuVisibility();
                    break;
                case ToolbarButton.Refresh:
                    this.UpdateViewport();
                    break;
                case ToolbarButton.PartialPreview:
                    this.UpdateViewport(false);
                    break;
                case ToolbarButton.View3D:
                case ToolbarButton.Minimize:
                    SetDefaultView(ActiveViewportIndex);
                    break;
            }
        }

        public void ActivateZoom()
        {
            ActionMode = devDept.Eyeshot.actionType.Zoom;
            this.RefreshViewport(false);
        }

        public void ActivateZoomFit()
        {
            this.ZoomFit();
            this.RefreshViewport(false);
        }

        public void ActivateZoomWindow()
        {
            ActionMode = devDept.Eyeshot.actionType.ZoomWindow;
            this.RefreshViewport(false);
        }

        public void ActivatePan()
        {
            ActionMode = devDept.Eyeshot.actionType.Pan;
            this.RefreshViewport(false);
        }

        /// <summary>
        /// Rotation is enabled only when the active viewport allows it; otherwise the current
        /// action mode stays unchanged and no refresh happens.
        /// </summary>
        public void ActivateRotate()
        {
            if (this.CanRotate(ActiveViewportIndex))
            {
                ActionMode = devDept.Eyeshot.actionType.Rotate;
                this.RefreshViewport(false);
            }
        }

        /// <summary>
        /// Copies size, renderer, frame rate, entity and timing figures into the debug object, and
        /// does nothing when there is none.
        /// </summary>
        public void UpdateDebugData()
        {
            if (debug != null)
            {
                debug.Viewports.Width = this.Width;
                debug.Viewports.Height = this.Height;
                debug.Viewports.NbViews = this.Viewports.Count;

                // The renderer vendor, version and extensions are read only after the window
                // handle exists, so values from an earlier call remain until then.
                if (this.IsHandleCreated)
                {
                    debug.OpenGL.Vendor = this.RendererVendor;
                    // The version is formatted with three components, major.minor.build.
                    debug.OpenGL.Version = this.RendererVersion.ToString(3);
                    debug.OpenGL.Renderer = this.RendererName;
                    debug.OpenGL.Extensions = this.OpenglExtensions;
                }
                debug.OpenGL.Antialiasing = IsAntiAliasingAvailable;
                debug.OpenGL.IsHardwareAccelerated = IsHardwareAccelerated;

                debug.Frames.CurrentFps = FramesPerSecond;

                if (Entities != null)
                {
                    debug.Entities.NbEntities = this.Entities.Count;
                    debug.Entities.NbSolids = 0;
                    debug.Entities.NbTriangles = 0;
                    // A Solid is tested first, so its triangles are not added. Only Mesh triangles
                    // are summed. Other entity kinds count only toward NbEntities. Example: two
                    // solids and one mesh of 12 triangles give NbEntities 3, NbSolids 2 and
                    // NbTriangles 12.
                    foreach (var item in Entities)
                    {
                        if (item is Solid)
                        {
                            debug.Entities.NbSolids += 1;
                        }
                        else if (item is Mesh)
                        {
                            debug.Entities.NbTriangles += ((Mesh)item).Triangles.Length;
                        }
                    }
                }

                if (workUnit != null)
                {
                    debug.Entities.NbMilliseconds = workUnit.ExecutionTime;
                }
            }
        }

        #endregion

        #region Accessor
        public GraphicDebug GetDebugData() => debug;
       
        #endregion

        #region Converter

        /// <summary>
        /// When there are no entities the stream is left untouched and the method returns normally.
        /// </summary>
        public void ConvertToStepFile(MemoryStream ms)
        {
            WriteParamsWithMaterials wpm;
            
            if (Entities != null && Entities.Count > 0)
            {
                // Before writing, the contents of every block are copied into Entities and all
                // BlockReference entities are removed. The viewport's entity list stays changed
                // after the export.
                foreach (var block in Blocks)
                {
                    Entities.AddRange(block.Entities);
                }
                Entities.RemoveAll(e => e is BlockReference);

                wpm = new WriteParamsWithMaterials(this, false, false);
                wpm.Organization = CurrentCompany.Name.Trim();
                // An empty or null user name becomes an empty Author instead of being trimmed.
                wpm.Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty;
                wpm.OriginatingSystem = $"{Variables.PackageName} version {Variables.VersionApplication}";

                wpm.Units = CurrentBlock.Units;
                // Unitless drawings are written as meters, so the file always declares a concrete
                // unit. The other writers below apply the same rule.
                if (wpm.Units == linearUnitsType.Unitless)
                {
                    wpm.Units = linearUnitsType.Meters;
                }

                // Export to STEP
                WriteSTEP items = new WriteSTEP(wpm, ms);

                items.DoWork();
            }
        }

        /// <summary>
        /// When useTemplate is true, the template file in the base folder is passed to the writer
        /// only if that file exists. Otherwise the writer gets null and the export still goes
        /// ahead.
        /// </summary>
        public void ConvertToWebGL(MemoryStream ms, bool useTemplate = false)
        {
            if (Entities != null && Entities.Count > 0)
            {
                var wpm = new WriteParamsWithMaterials(this, false, false);
                wpm.Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty;
                wpm.Organization = CurrentCompany.Name.Trim();
                wpm.OriginatingSystem = $"{Variables.PackageName} version {Variables.VersionApplication}";

                wpm.Units = CurrentBlock.Units;
                if (wpm.Units == linearUnitsType.Unitless)
                {
                    wpm.Units = linearUnitsType.Meters;
                }

                var filePath = string.Empty;
                if(useTemplate)
                {
                    var templateWebGL = Path.Combine(Param.sBaseFolder, Variables.TemplateWebGLFile);
                    if (File.Exists(templateWebGL))
                    {
                        filePath = templateWebGL;
                    }
                }

                // Export to WebGL
                WriteWebGL items = new WriteWebGL(wpm, Material.StructuralSteel, ms, null, string.IsNullOrEmpty(filePath) ? null : filePath);

                items.DoWork();
            }
        }

        /// <summary>
        /// Writes STL with the third writer argument set to true. Unlike STEP, the entity list is
        /// not changed first.
        /// </summary>
        public void ConvertToSTL(MemoryStream ms)
        {
            if (Entities != null && Entities.Count > 0)
            {
                var wpm = new WriteParamsWithMaterials(this, false, false);
                wpm.Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty; 
                wpm.Organization = CurrentCompany.Name.Trim();
                wpm.OriginatingSystem = $"{Variables.PackageName} version {Variables.VersionApplication}";

                wpm.Units = CurrentBlock.Units;
                if (wpm.Units == linearUnitsType.Unitless)
                {
                    wpm.Units = linearUnitsType.Meters;
                }

                // Export to STL
                WriteSTL items = new WriteSTL(wpm, ms, true);

                items.DoWork();
            }
        }

        public void ConvertToObj(MemoryStream ms)
        {
            if (Entities != null && Entities.Count > 0)
            {
                var wpm = new WriteParamsWithMaterials(this, false, false);
                wpm.Author = !string.IsNullOrEmpty(CurrentUser.Name) ? CurrentUser.Name.Trim() : string.Empty;
                wpm.Organization = CurrentCompany.Name.Trim();
                wpm.OriginatingSystem = $"{Variables.PackageName} version {Variables.VersionApplication}";

                wpm.Units = CurrentBlock.Units;
                if (wpm.Units == linearUnitsType.Unitless)
                {
                    wpm.Units = linearUnitsType.Meters;
                }

                // Export to OBJ
                WriteOBJ items = new WriteOBJ(wpm, ms);

                items.DoWork();
            }
        }

        /// <summary>
        /// GXF export needs no metadata or unit setup: the converter reads the viewport directly
        /// and writes to the stream.
        /// </summary>
        public void ConvertToGxf(MemoryStream ms)
        {
            if (Entities != null && Entities.Count > 0)
            {
                GxfConverter items = new GxfConverter(this);

                items.ToStream(ms);
            }
        }

        #endregion

        #endregion
    }
}
