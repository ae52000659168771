/*
 * Connects an AutoCAD part to the graphics pipeline through a 3D viewport and a CAD work unit. The
 * viewport creates its 3D work unit only when the part's CAD file exists on disk and its name maps
 * to the AutoCAD type. Afterwards it copies that unit's error and hole legends into itself,
 * checking for an abort before and after the copy. The CAD work unit reports a change only when
 * one side is null or the DXF file paths differ, and reads the DXF file only if it is not yet
 * loaded.
 */
using System.ComponentModel;
using ElnoRa.Graphics.Autocad2D;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.WorkUnits;
using ValvoNia.Cad;
using ValvoNia.Cad.Autocad;
using Jalvavel.Graphics;
using Core = ValvoNia;

namespace ElnoRa.Graphics.Autocad2D
{
    [DesignTimeVisible(false)]
    public class PartAutocad2DViewport3D : ViewportExtrudedAutocad2D
    {
        public PartAutocad2DViewport3D(GraphicManager manager, string name = "")
            : base(manager, name)
        {
            // The type is fixed here rather than taken from callers.
            type = ViewportType.Solid3D;
        }

        protected override void BuildWorkUnit()
        {
            // If any check fails, workUnit is left as it was, so a missing file or a path that
            // maps to another file type gets no new 3D work unit.
            if (graphicsData != null && graphicsData.CadFile != null && !string.IsNullOrEmpty(graphicsData.CadFile.FilePath) &&
                System.IO.File.Exists(graphicsData.CadFile.FilePath) && ValvoNia.Cad.CadFile.GetFileTypeFromFileName(graphicsData.CadFile.FilePath) == CadFileType.Autocad)
            {
                workUnit = new PartAutocad2DWorkUnit3D(this);
            }
        }

        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    if (graphicsData != null && graphicsData.CadFile != null && !string.IsNullOrEmpty(graphicsData.CadFile.FilePath) &&
                    System.IO.File.Exists(graphicsData.CadFile.FilePath) && ValvoNia.Cad.CadFile.GetFileTypeFromFileName(graphicsData.CadFile.FilePath) == CadFileType.Autocad)
                    {
                        if (WorkUnit is PartAutocad2DWorkUnit3D)
                        {
                            var partWorkUnit = (PartAutocad2DWorkUnit3D)WorkUnit;
                            // The error is recorded but reading goes on, so legends are still
                            // copied.
                            if (partWorkUnit.Error != null)
                                exception = new GraphicException(partWorkUnit.Error.ErrorType, partWorkUnit.Error.Details);
                            // Aborting resets the modeler and returns before any event or refresh.
                            if (isAborting)
                            {
                                ResetModeler();
                                return;
                            }

                            if (partWorkUnit.HoleLegends != null)
                            {
                                // The list is replaced whenever legends exist, even an empty set,
                                // while a null HoleLegends keeps the previous items.
                                legend.Items = new System.Collections.Generic.List<GraphicLegendItem>();
                                if (partWorkUnit.HoleLegends.Count > 0)
                                {
                                    foreach (var item in partWorkUnit.HoleLegends)
                                    {
                                        legend.Items.Add(item);
                                    }
                                }
                            }

                            if (isAborting)
                            {
                                ResetModeler();
                                return;
                            }

                            OnCadFileLoaded();
                            OnModelerCompleted();
                            RefreshViewport(true);
                        }
                    }
                    // This runs for any work unit, so when the file checks pass the viewport is
                    // refreshed twice.
                    RefreshViewport(true);
                }
            }
            catch (System.Exception ex)
            {
                // Any exception while reading is stored as a Mkv graphic exception instead of
                // being thrown to the caller.
                exception = new GraphicException(EntityErrorType.Mkv, ex);
            }
        }

        public override void GetGraphicsData()
        {
            if (graphics != null)
            {
                DxfPartObject obj;
                DxfPartGraphics part;
                // The cast is assigned inside the condition; other object types, or a part without
                // entities, leave graphicsData unchanged.
                if (graphics.Type == ObjectType.DxfPart && (obj = (DxfPartObject)this.graphics).Entities != null && obj.Part != null)
                {
                    part = obj.Part;
                    graphicsData = part.CadFile;
                    entityIndex = -1;
                }
            }
        }

        public override void UpdateViewport(GraphicsObject graphics)
        {
            if (isInitialized)
            {
                if (graphics != null)
                {
                    // Each call overwrites the timer's graphics and restarts it, so calls in quick
                    // succession push the timer's next tick back and leave the newest object on
                    // the timer.
                    if (useTimer)
                    {
                        timer.Graphics = graphics;
                        if (timer.Enabled)
                        {
                            timer.Stop();
                            timer.Start();
                        }
                        else
                        {
                            timer.Start();
                        }
                    }
                    else
                    {
                        SetGraphics(graphics, true);
                    }
                }
                else
                {
                    // Null graphics empties both the viewport and its work unit.
                    ClearViewport();
                    WorkUnit?.Clear();
                }
            }
        }
    }

    public sealed class PartAutocad2DWorkUnitCAD : GraphicWorkUnitCAD
    {
        internal new PartAutocad2DViewportCAD Viewport
        {
            get { return (PartAutocad2DViewportCAD)viewport; }
        }

        public PartAutocad2DWorkUnitCAD(PartAutocad2DViewportCAD viewport)
            : base(viewport)
        {

        }

        protected override internal bool GraphicsChanged(GraphicsObject graphics)
        {
            // Exactly one side being null always counts as a change.
            if (this.graphics == null && graphics != null || this.graphics != null && graphics == null)
                return true;
            if (this.graphics is DxfPartObject && graphics is DxfPartObject)
            {
                var current = (DxfPartObject)this.graphics;
                var other = (DxfPartObject)graphics;
                // Equal paths mean no change, whatever else differs between the two parts; pairs
                // that are not both DxfPartObject return false.
                return current.Part.CadFile.CadFile.FilePath != other.Part.CadFile.CadFile.FilePath;
            }
            return false;
        }

        protected override bool ReadGraphicsData()
        {
            SetProgressBarText(Core.Base.Traduction.TradWord("Lecture Fichier DXF"));
            if (RefreshProgressBar())
            {
                if (viewport.GraphicsData != null && viewport.GraphicsData.CadFile != null && viewport.GraphicsData.CadFile.FileType == CadFileType.Autocad)
                {
                    bool success = true;
                    DxfFile dxf = (DxfFile)viewport.GraphicsData.CadFile;
                    // An already loaded file is not read again and success stays true.
                    if (!dxf.IsLoaded)
                        success &= dxf.Read();
                    // cadFile is set and OnCadFileRead raised even when Read fails; the failure
                    // shows only in the return value.
                    cadFile = dxf;
                    OnCadFileRead();
                    entityIndex = viewport.GraphicsData.Index;
                    return success;
                }
            }
            return false;
        }
    }
}
