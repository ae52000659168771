/*
 * Builds the 2D display entities for one part's markings, millings and tool paths, and a legend
 * without repeats taken from the graphics items. The three tooling methods share one pattern: they
 * skip when the collection is null or empty, set the progress text and continue only if
 * RefreshProgressBar returns true, create their dictionary field when it is null, and then keep
 * only items whose plane is visible in viewPortlet and exists on profile. Each kept item's
 * plane-2D geometry, computed with the shared withRay and withFlags settings, becomes an Eyeshot
 * entity tagged with the item's Cam3DMetadata and passed to AddTooling. After each drawn item
 * UpdateProgressBar is called, and a false result ends the method at once.
 */
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Handles the 2D drawing of the cam3D
    /// </summary>
    public partial class BarNestingEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        #region Private functions     

        /// <summary>
        /// Adds the markings text.
        /// </summary>
        /// <param name="part">The part.</param>
        private void AddMarkingsText(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            // Both the null check and the Count check are needed, so a part with no markings
            // leaves the progress text unchanged and adds nothing.
            if (part.GetToolings().Markings != null && part.GetToolings().Markings.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord(BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_05));
                // When RefreshProgressBar returns false, no marking is processed and the markings
                // field is not created.
                if (this.RefreshProgressBar() == true)
                {
                    // The dictionary is created only when null, so what earlier calls stored in it
                    // is kept.
                    if (this.markings == null)
                        this.markings = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();

                    foreach (PartMarking partMarking in part.GetToolings().Markings)
                    {
                        // A plane missing from VisibleFaces counts as hidden; testing ContainsKey
                        // first keeps the indexer below from throwing KeyNotFoundException.
                        if (this.viewPortlet.FaceVisibility.VisibleFaces.ContainsKey(partMarking.Plane) == true)
                        {
                            if (this.viewPortlet.FaceVisibility.VisibleFaces[partMarking.Plane] == true)
                            {
                                // A marking is drawn only when the viewport shows its face and the
                                // current profile also has that face.
                                if (this.profile.HasFace(partMarking.Plane) == true)
                                {
                                    // Path3D decides only whether the marking is drawn; the anchor
                                    // itself comes from GetGeometryPlane2D.
                                    if (partMarking.Path3D != null)
                                    {
                                        bool isSelected = partMarking.Status == ToolingStatus.Selected;

                                        // Only the start point of this curve is used: it becomes
                                        // both the text insertion point and the rotation pivot.
                                        devDept.Eyeshot.Entities.CompositeCurve anchor = partMarking.GetGeometryPlane2D(this.withRay, this.withFlags, null).ToPath3D().ToCompositeCurve();

                                        // The text starts on the XY plane, and the marking's
                                        // Height is passed twice, for the text height and for the
                                        // line spacing.
                                        devDept.Eyeshot.Entities.MultilineText multilineText = new devDept.Eyeshot.Entities.MultilineText(Plane.XY, anchor.StartPoint, partMarking.Text, 0, partMarking.Height, partMarking.Height);
                                        // TopLeft alignment places the top-left corner of the text
                                        // block on the anchor start point.
                                        multilineText.Alignment = devDept.Eyeshot.Entities.Text.alignmentType.TopLeft;

                                        multilineText.EntityData = partMarking.Cam3DMetadata;
                                        // Angle is in degrees and converted to radians, so 90
                                        // becomes about 1.5708. The text turns about the Z axis
                                        // through its own insertion corner, so its position stays
                                        // put.
                                        multilineText.Rotate(ValvoNia.Cad.Geometry.Utility.DegreesToRadians(partMarking.Angle), Vector3D.AxisZ, anchor.StartPoint);

                                        // The marking is registered as a laser marking, with its
                                        // selection state and a null last argument.
                                        this.AddTooling(multilineText, partMarking.Id, ToolingType.MarkingLaser, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_11, partMarking.Plane, isSelected, null);

                                        // Progress advances only for markings that were drawn.
                                        // Skipped ones do not count, and a false result leaves the
                                        // remaining markings undrawn.
                                        if (this.UpdateProgressBar() == false)
                                            return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the millings (Pockets) text.
        /// </summary>
        /// <param name="part">The part.</param>
        private void AddMillingsText(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            if (part.GetToolings().Millings != null && part.GetToolings().Millings.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord(BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_07));
                if (this.RefreshProgressBar() == true)
                {
                    if (this.millings == null)
                        this.millings = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();

                    foreach (PartMilling partMilling in part.GetToolings().Millings)
                    {
                        if (this.viewPortlet.FaceVisibility.VisibleFaces.ContainsKey(partMilling.Plane) == true)
                        {
                            if (this.viewPortlet.FaceVisibility.VisibleFaces[partMilling.Plane] == true)
                            {
                                if (this.profile.HasFace(partMilling.Plane) == true)
                                {
                                    // Selection is read before the geometry check, but it has an
                                    // effect only when the path below is not null.
                                    bool isSelected = partMilling.Status == ToolingStatus.Selected;

                                    Path2D path2D = partMilling.GetGeometryPlane2D(this.withRay, this.withFlags, null);

                                    // A milling with no plane-2D geometry is skipped entirely and
                                    // does not advance the progress bar.
                                    if (path2D != null)
                                    {
                                        devDept.Eyeshot.Entities.CompositeCurve ec = path2D.ToPath3D().ToCompositeCurve();

                                        ec.EntityData = partMilling.Cam3DMetadata;
                                        // The main pocket contour is always added with the
                                        // selection flag, whether or not the milling is selected.
                                        this.AddTooling(ec, partMilling.Id, ToolingType.Pocket, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_11, partMilling.Plane, isSelected, null);

                                        // Only unselected millings also get their pocket path and
                                        // pocket ray curves; a selected milling shows just its
                                        // contour.
                                        if (isSelected == false)
                                        {
                                            // Either key may be missing from the returned
                                            // dictionary, so each one is looked up separately.
                                            Dictionary<GeometryType, Path2D> dict = partMilling.GetMillingOptionsGeometriesPlane2D(this.withRay, this.withFlags);

                                            if (dict != null)
                                            {
                                                if (dict.ContainsKey(GeometryType.PocketPath) == true)
                                                {
                                                    devDept.Eyeshot.Entities.CompositeCurve ecpath = dict[GeometryType.PocketPath].ToPath3D().ToCompositeCurve();
                                                    ecpath.EntityData = partMilling.Cam3DMetadata;
                                                    // These extra curves use the shorter AddTooling
                                                    // call, which passes no selection flag.
                                                    this.AddTooling(ecpath, partMilling.Id, ToolingType.Pocket, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_11, partMilling.Plane);
                                                }
                                            }

                                            // The ray is added after the path when both exist, so
                                            // one milling can give one to three entities under the
                                            // same Id.
                                            if (dict != null)
                                            {
                                                if (dict.ContainsKey(GeometryType.PocketRay) == true)
                                                {
                                                    devDept.Eyeshot.Entities.CompositeCurve ecray = dict[GeometryType.PocketRay].ToPath3D().ToCompositeCurve();
                                                    ecray.EntityData = partMilling.Cam3DMetadata;
                                                    this.AddTooling(ecray, partMilling.Id, ToolingType.Pocket, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_11, partMilling.Plane);
                                                }
                                            }
                                        }

                                        // The progress bar advances once per drawn milling,
                                        // whatever the number of entities added for it.
                                        if (this.UpdateProgressBar() == false)
                                            return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the tool path design contours.
        /// </summary>
        /// <param name="part">The part.</param>
        private void AddToolPathDesignContours(ValvoNia.Cad.Cam3D.ProjectStructure.Part part)
        {
            // Tool paths follow the same steps as millings, with ToolPath as the type, a different
            // label sentence and the ToolPathPath and ToolPathRay option keys.
            if (part.GetToolings().ToolPaths != null && part.GetToolings().ToolPaths.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord(BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_09));
                if (this.RefreshProgressBar() == true)
                {
                    if (this.toolpaths == null)
                        this.toolpaths = new Dictionary<int, List<devDept.Eyeshot.Entities.Entity>>();

                    foreach (PartToolPath toolPath in part.GetToolings().ToolPaths)
                    {
                        if (this.viewPortlet.FaceVisibility.VisibleFaces.ContainsKey(toolPath.Plane) == true)
                        {
                            if (this.viewPortlet.FaceVisibility.VisibleFaces[toolPath.Plane] == true)
                            {
                                if (this.profile.HasFace(toolPath.Plane) == true)
                                {
                                    Path2D path2D = toolPath.GetGeometryPlane2D(this.withRay, this.withFlags, null);
                                    // Unlike millings, the selection state here is read only after
                                    // the geometry exists.
                                    if (path2D != null)
                                    {
                                        bool isSelected = toolPath.Status == ToolingStatus.Selected;

                                        devDept.Eyeshot.Entities.CompositeCurve ec = path2D.ToPath3D().ToCompositeCurve();

                                        ec.EntityData = toolPath.Cam3DMetadata;
                                        // The main tool path contour is always added with its
                                        // selection flag, and it is added before any option
                                        // curves.
                                        this.AddTooling(ec, toolPath.Id, ToolingType.ToolPath, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_04, toolPath.Plane, isSelected, null);

                                        // Selected tool paths skip the extra path and ray curves,
                                        // so only the contour marks them.
                                        if (isSelected == false)
                                        {
                                            // The options dictionary may be null or hold only some
                                            // keys. Each key is checked on its own, so a missing
                                            // ray does not stop the path from being added.
                                            Dictionary<GeometryType, Path2D> dict = toolPath.GetToolPathOptionsGeometriesPlane2D(this.withRay, this.withFlags);

                                            if (dict != null)
                                            {
                                                if (dict.ContainsKey(GeometryType.ToolPathPath) == true)
                                                {
                                                    devDept.Eyeshot.Entities.CompositeCurve ecpath = dict[GeometryType.ToolPathPath].ToPath3D().ToCompositeCurve();
                                                    ecpath.EntityData = toolPath.Cam3DMetadata;
                                                    this.AddTooling(ecpath, toolPath.Id, ToolingType.ToolPath, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_04, toolPath.Plane);
                                                }
                                            }

                                            if (dict != null)
                                            {
                                                if (dict.ContainsKey(GeometryType.ToolPathRay) == true)
                                                {
                                                    devDept.Eyeshot.Entities.CompositeCurve ecray = dict[GeometryType.ToolPathRay].ToPath3D().ToCompositeCurve();
                                                    ecray.EntityData = toolPath.Cam3DMetadata;
                                                    this.AddTooling(ecray, toolPath.Id, ToolingType.ToolPath, BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_04, toolPath.Plane);
                                                }
                                            }
                                        }

                                        // A false result stops the tool path loop, leaving any
                                        // remaining tool paths undrawn.
                                        if (this.UpdateProgressBar() == false)
                                            return;
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Adds the legend entities.
        /// </summary>
        private void AddLegendEntities()
        {
            // The legend is rebuilt only when declarationData has entries, while the items it
            // reads come from the data field.
            if (this.declarationData != null && this.declarationData.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord(BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_10));
                if (this.RefreshProgressBar() == true)
                {
                    // A new list replaces any earlier legend on each call, so legend entries never
                    // pile up over repeated calls.
                    this.legend = new List<GraphicLegendItem>();
                    foreach (GraphicsItem item in this.data)
                    {
                        // The progress text is set again and refreshed before each item; an item
                        // whose refresh returns false is skipped, and the loop goes on.
                        this.SetProgressBarText(Traduction.TradWord(BarNestingEyeshotCam2DWorkUnit2DTradsManager.BarNestingEyeshotCam2DWorkUnit2DSentence_10));
                        if (this.RefreshProgressBar() == true)
                        {
                            GraphicLegendItem legendItem = new GraphicLegendItem(item.GetLegendData());

                            // Contains uses GraphicLegendItem's equality, so items whose legend
                            // data compare equal give a single entry. Each check scans the whole
                            // list.
                            if (this.legend.Contains(legendItem) == false)
                                this.legend.Add(legendItem);

                            if (this.UpdateProgressBar() == false)
                                return;
                        }
                    }

                    // This final progress update runs after the loop, and its result is not
                    // checked.
                    this.UpdateProgressBar();
                }
            }
        }

        #endregion
    }
}
