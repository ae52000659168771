/*
 * Toggles how features of solids are drawn (breaks, holes, scribings, markings, leadcuts,
 * toolpaths, macros, chamfers, folds and pocketings), and opens the CAD data of viewports in
 * outside applications. Every toggle follows the same path: it reads the activated viewport and
 * acts only for the Eyeshot Ultimate engine. It then sets the matching menu check mark, stores the
 * flag in the shared Eyeshot modeling options and refreshes the viewports so the change is drawn.
 * ShowCAD relies on GetViewportsCAD to find viewports whose modeler is an Eyeshot CAD modeler,
 * while ShowGXF converts the activated viewport. Both export methods write to fixed file names in
 * the temporary directory and then pass the file to Process.Start.
 */
#region ° Using °
using System.IO;
using System.Collections.Generic;
using System.Diagnostics;
using System.Windows.Forms;
using System.Drawing;

using ValvoNia.Cad;
using ValvoNia.Cad.GXF;
using ValvoNia.Base;
using ValvoNia.UI;
using Variables = ValvoNia.Base.Variables;
using Jalvavel.Fnc;
using Jalvavel.Graphics;
using Jalvavel.Graphics.Cad;
using ElnoRa.Graphics;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.Options;

using devDept.Geometry;
using devDept.Graphics;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using ElnoRa;
using ElnoRa.Graphics.Drafter;
using ElnoRa.Graphics.Supervisor;
#endregion

namespace ElnoRa.Graphics
{
    public abstract partial class GraphicControl : Control, ICustomTradItem, IGraphicEvents
    {
        #region ========== P U B L I C   M E T H O D S =================
        /// <summary>
        /// When the activated viewport runs any engine other than Eyeshot Ultimate, the call has no
        /// effect at all: the menu, the options and the display are all left untouched.
        /// </summary>
        public void SetShowBreaks(bool showSolidsBreaks)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                // The menu check is set before the option is stored, so it takes the requested
                // value even when the display type matches neither branch below.
                menu.MnuCommandsModelingShowSolidsBreaks.Checked = showSolidsBreaks;
                // For a 3D display and for a 2D display alike, the flag goes into the Eyeshot 3D
                // modeling options; any other display type leaves the options as they were.
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowBreaks = showSolidsBreaks;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowBreaks = showSolidsBreaks;
                }

                // The refresh comes last so the redraw reads the option just stored; every toggle
                // in this file passes the same two true arguments.
                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, applied to the holes flag and its menu item.
        /// </summary>
        public void SetShowHoles(bool showSolidsHoles)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsHoles.Checked = showSolidsHoles;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowHoles = showSolidsHoles;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowHoles = showSolidsHoles;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for scribings; the refresh runs even if the display type
        /// changed nothing in the options.
        /// </summary>
        public void SetShowScribings(bool showSolidsScribings)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsScribings.Checked = showSolidsScribings;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowScribings = showSolidsScribings;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowScribings = showSolidsScribings;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for markings.
        /// </summary>
        public void SetShowMarkings(bool showSolidsMarkings)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsMarkings.Checked = showSolidsMarkings;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMarkings = showSolidsMarkings;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMarkings = showSolidsMarkings;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for leadcuts.
        /// </summary>
        public void SetShowLeadcuts(bool showSolidsLeadcuts)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsLeadcuts.Checked = showSolidsLeadcuts;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowLeadcuts = showSolidsLeadcuts;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowLeadcuts = showSolidsLeadcuts;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for toolpaths.
        /// </summary>
        public void SetShowToolpaths(bool showSolidsToolpaths)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsToolpaths.Checked = showSolidsToolpaths;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowToolpaths = showSolidsToolpaths;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowToolpaths = showSolidsToolpaths;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for macros.
        /// </summary>
        public void SetShowMacros(bool showSolidsMacros)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsMacros.Checked = showSolidsMacros;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMacros = showSolidsMacros;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowMacros = showSolidsMacros;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for chamfers.
        /// </summary>
        public void SetShowChamfers(bool showSolidsChamfers)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsChamfers.Checked = showSolidsChamfers;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers = showSolidsChamfers;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowChamfers = showSolidsChamfers;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for folds.
        /// </summary>
        public void SetShowFolds(bool showSolidsFolds)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsFolds.Checked = showSolidsFolds;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowFolds = showSolidsFolds;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowFolds = showSolidsFolds;
                }

                RefreshViewports(true, true);
            }
        }
        /// <summary>
        /// Same sequence as SetShowBreaks, for pocketings; like the others, it does no null check
        /// on the activated viewport before reading its engine type.
        /// </summary>
        public void SetShowPocketings(bool showSolidsPocketings)
        {
            var viewport = GetActivatedViewport();
            if (viewport.EngineType == EngineType.EyeshotUltimate)
            {
                menu.MnuCommandsModelingShowSolidsPocketings.Checked = showSolidsPocketings;
                if (viewport.DisplayType == DisplayType.Display3D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowPocketings = showSolidsPocketings;
                }
                else if (viewport.DisplayType == DisplayType.Display2D)
                {
                    options.ViewportOptions.OptionsEyeshot.OptionsEyeshot3D.ModelingOptions.ShowPocketings = showSolidsPocketings;
                }

                RefreshViewports(true, true);
            }
        }
        #endregion


        #region ========== P U B L I C   V I E W P O R T S   M E T H O D S =================
        /// <summary>
        /// Returns null when there is no current manager. Otherwise it returns a list, possibly
        /// empty, of the manager's 2D and 3D viewports whose modeler implements
        /// IGraphicEyeshotCADModeler. Callers must therefore handle both null and an empty list.
        /// </summary>
        public List<IGraphicViewport> GetViewportsCAD()
        {
            List<IGraphicViewport> viewportsCAD = null;
            var manager = GetCurrentManager();
            if (manager != null)
            {
                viewportsCAD = new List<IGraphicViewport>();
                // The two display types are combined into one flag value so that a single query
                // covers both; a null result here leaves the returned list empty rather than null.
                List<IGraphicViewport> viewports = manager.GetViewportsByDisplayType(DisplayType.Display2D | DisplayType.Display3D);
                if (viewports != null)
                {
                    foreach (IGraphicViewport viewport in viewports)
                    {
                        // Viewports that return no modeler are skipped instead of being counted as
                        // CAD viewports.
                        IGraphicModeler modeler = viewport.GetModeler();
                        if (modeler != null)
                        {
                            // Only the modeler's interface decides whether a viewport is included;
                            // the viewport's engine type is not checked here.
                            if (modeler is IGraphicEyeshotCADModeler)
                            {
                                viewportsCAD.Add(viewport);
                            }
                        }
                    }
                }
            }

            return viewportsCAD;
        }
        /// <summary>
        /// Copies the source file of each CAD viewport to a fixed STL path in the temporary
        /// directory and starts it with Process.Start, once per viewport that has a file.
        /// </summary>
        public void ShowCAD()
        {
            var viewportsCAD = GetViewportsCAD();
            // A null list (no manager) and an empty list (no CAD viewports) both end the method
            // without doing anything.
            if (viewportsCAD != null && viewportsCAD.Count > 0)
            {
                // The foreach casts every element to ViewportEyeshotCAD, because GetViewportsCAD
                // hands them back typed only as IGraphicViewport.
                foreach (ViewportEyeshotCAD viewport in viewportsCAD)
                {
                    ICadFile cadFile = viewport.CadFile;
                    if (cadFile != null)
                    {
                        // Viewports with no CAD file, or with a null or empty file path, are
                        // skipped without notice.
                        if (!string.IsNullOrEmpty(cadFile.FilePath))
                        {
                            // Every viewport targets the same name. For example, with two CAD
                            // viewports, the first file is copied and started, and then the second
                            // copy replaces it at the same path.
                            var outputFile = Variables.TempDirectory + "\\" + "CAD.stl";
                            // The copy overwrites any existing file at this path, byte for byte.
                            File.Copy(cadFile.FilePath, outputFile, true);
                            Process.Start(outputFile);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Writes the activated viewport to CAD.gxf in the temporary directory through
        /// GxfConverter, then opens that file.
        /// </summary>
        public void ShowGXF()
        {
            var manager = GetCurrentManager();
            // Without a current manager the method returns before touching the activated viewport.
            if (manager != null)
            {
                IGraphicViewport viewport = GetActivatedViewport();
                if (viewport != null)
                {
                    ViewportEyeshot viewportEyeshot = viewport as ViewportEyeshot;
                    // The path is fixed, so each call writes to the same CAD.gxf and replaces the
                    // result of the previous export.
                    var filePath = Variables.TempDirectory + "\\" + "CAD.gxf";
                    GxfConverter converter = new GxfConverter(viewportEyeshot);
                    // ModelerType.Eyeshot is passed along with the viewport so the converter is
                    // told which kind of modeler it reads from.
                    converter.ToFile(filePath, ModelerType.Eyeshot);
                    // Process.Start is only reached when a file is present at the path after
                    // ToFile returns.
                    if (File.Exists(filePath))
                    {
                        Process.Start(filePath);
                    }
                }
            }
        }
        #endregion
    }
}
