/*
 * Loads a 2D AutoCAD drawing into a work unit, reports load failures as graphic exceptions, and
 * lets callers toggle visibility, explode entities in place, rotate the drawing and mark points
 * with red crosses. GetGraphicsData fills graphicsData from a DXF part object, and BuildWorkUnit
 * and ReadWorkUnit both depend on it. BuildWorkUnit creates the worker only for an existing
 * AutoCAD file, and ReadWorkUnit then checks what the worker loaded. DrawOpenedCross only stores
 * points, and DrawOverlay draws them on each redraw.
 */
using devDept.Eyeshot;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Cad;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Linq;
using Core = ValvoNia;

namespace ElnoRa.Graphics.Autocad2D
{
    [DesignTimeVisible(false)]
    public sealed partial class PartAutocad2DViewportCAD : ViewportAutocad2D, IGraphicAutocad2DModeler
    {
        /// <summary>
        /// Set by DrawOpenedCross and read by DrawOverlay; while null, no crosses are drawn.
        /// </summary>
        private List<Core.Cad.Geometry.Geometry3D.Point3D> openedCrossPoints;
        public PartAutocad2DViewportCAD(GraphicManager manager, string name = "") : base(manager, name)
        {
        }

        protected override void BuildWorkUnit()
        {
            // The worker is built only when the path is non-empty, exists on disk and maps to the
            // AutoCAD type; otherwise workUnit is left unchanged.
            if (graphicsData != null && graphicsData.CadFile != null && !string.IsNullOrEmpty(graphicsData.CadFile.FilePath) && File.Exists(graphicsData.CadFile.FilePath) && ValvoNia.Cad.CadFile.GetFileTypeFromFileName(graphicsData.CadFile.FilePath) == CadFileType.Autocad)
            {
                workUnit = new PartAutocad2DWorkUnitCAD(this);
            }
        }

        protected override void ReadWorkUnit()
        {
            try
            {
                if (WorkUnit != null)
                {
                    // Repeats the file checks from BuildWorkUnit and also requires the worker to
                    // be this viewport's work unit type; if any check fails, only the refresh
                    // below runs.
                    if (graphicsData != null && graphicsData.CadFile != null && !string.IsNullOrEmpty(graphicsData.CadFile.FilePath) && File.Exists(graphicsData.CadFile.FilePath) && ValvoNia.Cad.CadFile.GetFileTypeFromFileName(graphicsData.CadFile.FilePath) == CadFileType.Autocad && WorkUnit != null && WorkUnit is PartAutocad2DWorkUnitCAD worker)
                    {
                        if (!worker.CadFile.GraphicsResult)
                        {
                            exception = new GraphicException(EntityErrorType.SolidModelImport);
                        }
                        // When both checks fail, the empty-data error replaces the import error,
                        // and neither error stops the load events below.
                        if (worker.CadFile.GraphicsEntities == null || worker.CadFile.GraphicsEntities.Count == 0)
                        {
                            exception = new GraphicException(EntityErrorType.EmptyData);
                        }
                        // An abort resets the modeler and returns before the load events and the
                        // refresh.
                        if (isAborting)
                        {
                            ResetModeler();
                            return;
                        }

                        OnCadFileLoaded();
                        OnModelerCompleted();
                    }

                    RefreshViewport(true);
                }
            }
            catch (Exception ex)
            {
                // Any exception thrown while reading is wrapped as a Read error, replacing an
                // error set above.
                exception = new GraphicException(EntityErrorType.Read, ex);
            }
        }

        public override void GetGraphicsData()
        {
            if (graphics != null)
            {
                // Only DXF part objects supply data; for any other type, graphicsData and
                // entityIndex keep their earlier values.
                if (graphics.Type == ObjectType.DxfPart)
                {
                    var dxfPartograph = (DxfPartObject)graphics;

                    if (dxfPartograph.Entities != null && dxfPartograph.Part != null)
                    {
                        var part = dxfPartograph.Part;
                        graphicsData = part.CadFile;
                        entityIndex = part.CadFile.Index;
                    }
                }
            }
        }

        /// <summary>
        /// Overrides the base without calling it, so this viewport applies no level-of-detail
        /// settings.
        /// </summary>
        protected override void SetLODSettings()
        {
        }

        public override void UpdateViewport(GraphicsObject graphics)
        {
            if (isInitialized)
            {
                if (graphics != null)
                {
                    // Stopping and restarting the timer on each call replaces any pending object,
                    // so a burst of updates leaves only the last one assigned.
                    if (useTimer)
                    {
                        timer.Graphics = graphics;

                        if (timer.Enabled)
                        {
                            timer.Stop();
                        }

                        timer.Start();
                    }
                    else
                    {
                        SetGraphics(graphics, true);
                    }
                }
                else
                {
                    // A null object clears both the viewport and the work unit.
                    ClearViewport(false);

                    if (WorkUnit != null)
                    {
                        WorkUnit.Clear(false);
                    }
                }
            }
        }

        public void ChangeEntityVisibility(int index, bool visible)
        {
            // The index is applied directly to Entities, and the viewport is redrawn afterwards.
            Entities[index].Visible = visible;
            UpdateViewport(false, true);
        }

        public void ChangeLayerVisibility(int index, bool visible)
        {
            Layers[index].Visible = visible;
            UpdateViewport(false, true);
        }

        public List<Entity> Explode(Entity entity)
        {
            List<Entity> list = null;

            // Entities of any other type return null and leave Entities unchanged.
            if (entity is CompositeCurve composite)
            {
                list = composite.Explode().ToList();
            }
            else if (entity is LinearPath path)
            {
                var curves = path.GetIndividualCurves().ToList();

                list = new List<Entity>();

                foreach (Entity e in curves)
                {
                    // Each segment split from the path takes the path's color and layer.
                    e.Color = entity.Color;
                    e.LayerName = entity.LayerName;
                    list.Add(e);
                }
            }
            else if (entity is BlockReference reference)
            {
                // Finds the block by name; if it is missing or empty, list stays null and nothing
                // is replaced.
                var b = Blocks.Where(item => item.Name == reference.BlockName).FirstOrDefault();

                if (b != null && b.Entities != null && b.Entities.Count > 0)
                {
                    list = new List<Entity>();

                    foreach (var e in b.Entities)
                    {
                        Entity clone = e.Clone() as Entity;
                        clone.CopyAttributes(e);
                        // Each clone is moved by the reference's transformation, so the block
                        // geometry lands where the reference placed it.
                        clone.TransformBy(reference.Transformation);

                        // Properties that defer to the parent take the reference's values; for
                        // example, a byParent clone of a red reference becomes red.
                        if (clone.ColorMethod == colorMethodType.byParent)
                        {
                            clone.ColorMethod = entity.ColorMethod;
                            clone.Color = entity.Color;
                        }

                        if (clone.LineTypeMethod == colorMethodType.byParent)
                        {
                            clone.LineTypeMethod = entity.LineTypeMethod;
                            clone.LineTypeName = entity.LineTypeName;
                            clone.LineTypeScale = entity.LineTypeScale;
                        }

                        if (clone.LineWeightMethod == colorMethodType.byParent)
                        {
                            clone.LineWeightMethod = entity.LineWeightMethod;
                            clone.LineWeight = entity.LineWeight;
                        }


                        clone.Visible = true;
                        // Layer and material always come from the reference, whatever the clone
                        // had before.
                        clone.LayerName = entity.LayerName;
                        clone.MaterialName = entity.MaterialName;
                        list.Add(clone);
                    }
                }
            }

            if (list != null)
            {
                // The pieces replace the original at its position, so order is kept; for example,
                // exploding the entity at index 3 into four pieces puts them at indices 3 to 6.
                var index = Entities.IndexOf(entity);

                Entities.Remove(entity);
                Entities.InsertRange(index, list);
            }

            return list;
        }

        public int IndexOf(Entity entity)
        {
            return Entities.IndexOf(entity);
        }

        public void UpdateGraphicOptions(int argbColor, int selectionScaleFactor)
        {
            Selection.Color = Color.FromArgb(argbColor);
            Selection.LineWeightScaleFactor = selectionScaleFactor;
        }

        public void RotateViewport(double angle)
        {
            // Center of the bounding box; for example, BoxMin (0,0) and BoxMax (10,4) give (5,2).
            var x = Entities.BoxMin.X + ((Entities.BoxMax.X - Entities.BoxMin.X) / 2.0);
            var y = Entities.BoxMin.Y + ((Entities.BoxMax.Y - Entities.BoxMin.Y) / 2.0);
            var center = new Point3D(x, y);
            // The angle in degrees is negated before conversion, so the drawing turns about the Z
            // axis through that center in the direction opposite to the sign of angle.
            Entities.Rotate(Core.Cad.Geometry.Utility.DegreesToRadians(-angle), Vector3D.AxisZ, center);
            Entities.Regen();
            RefreshViewport(true);
        }

        public void DrawOpenedCross(List<Core.Cad.Geometry.Geometry3D.Point3D> points)
        {
            // Stores the list reference without redrawing, so the crosses appear at the next
            // overlay draw.
            openedCrossPoints = points;
        }

        protected override void Dispose(bool disposing)
        {
            base.Dispose(disposing);
        }

        protected override void SetLayersSettings()
        {
            base.SetLayersSettings();

            // The Contains check means the Overlay layer is added only once, even if the settings
            // are applied again.
            if (!Layers.Contains("Overlay"))
            {
                Layers.Add("Overlay", Color.White);
            }
        }

        protected override void DrawOverlay(DrawSceneParams myParams)
        {
            base.DrawOverlay(myParams);

            if (openedCrossPoints != null)
            {
                foreach (var p in openedCrossPoints)
                {
                    // Each point is projected to screen coordinates and truncated to whole pixels
                    // before a cross of size 10 is drawn.
                    var pt = WorldToScreen(new Point3D(p.X, p.Y, p.Z));
                    DrawCross(new System.Drawing.Point((int)pt.X, (int)pt.Y), Color.Red, 10d);
                }
            }
        }
    }
}
