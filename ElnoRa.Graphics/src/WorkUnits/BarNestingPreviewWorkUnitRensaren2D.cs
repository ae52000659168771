/*
 * Builds a filled preview of a bar nesting on top of the base 2D work unit: regions for the part
 * faces, regions for the bar-stock area left around them, background meshes made from all of
 * these, and one face-name label per plane. RunModeling lets the base class model first and then
 * runs four steps in a fixed order that share the private regions list, so each step reads what
 * the previous one produced. Entities are matched through the GraphicsMetadata keys PartContour,
 * PartId and PartContourIndex. Callers read the results through Backgrounds and FacesTextName, and
 * InitializeData must have created the lists before RunModeling runs.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Control.Labels;
using devDept.Geometry;
using ElnoRa.Graphics.Viewports;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base.Extensions;
using System.Drawing;
using ValvoNia.Cad.Cam;
using Jalvavel.Fnc;
using Region = devDept.Eyeshot.Entities.Region;
using Point2D = devDept.Geometry.Point2D;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// Class BarNestingPreviewWorkUnitRensaren2D.
    /// Implements the <see cref="ElnoRa.Graphics.WorkUnits.BarNestingEyeshotCam2DWorkUnit2D" />
    /// </summary>
    /// <seealso cref="ElnoRa.Graphics.WorkUnits.BarNestingEyeshotCam2DWorkUnit2D" />
    public class BarNestingPreviewWorkUnitRensaren2D : BarNestingEyeshotCam2DWorkUnit2D
    {
        /// <summary>
        /// List for storing all backgrounds.
        /// </summary>
        /// <value>The backgrounds.</value>
        internal List<Entity> Backgrounds { get { return backgrounds; } }
        /// <summary>
        /// The backgrounds list
        /// </summary>
        private List<Entity> backgrounds;
        /// <summary>
        /// The regions list
        /// </summary>
        private List<Region> regions;

        /// <summary>
        /// List for storing text only.
        /// </summary>
        /// <value>The text only.</value>
        internal List<TextOnly> FacesTextName { get { return texts; } }
        /// <summary>
        /// The texts only list
        /// </summary>
        private List<TextOnly> texts;

        /// <summary>
        /// Initializes a new instance of the <see cref="BarNestingPreviewWorkUnitRensaren2D"/> class.
        /// </summary>
        /// <param name="viewport">The viewport.</param>
        public BarNestingPreviewWorkUnitRensaren2D(ViewportEyeshot2D viewport) : base(viewport)
        {

        }

        /// <summary>
        /// Initializes the data.
        /// </summary>
        protected internal override void InitializeData()
        {
            // The base data is set up first, then the three result lists are created; the layout
            // steps add to backgrounds and texts without null checks, so RunModeling depends on
            // this having run.
            base.InitializeData();
            backgrounds = new List<Entity>();
            regions = new List<Region>();
            texts = new List<TextOnly>();
        }
        /// <summary>
        /// This method actually executes the analisys
        /// </summary>
        protected override void RunModeling()
        {
            // Base modeling fills the outline, inline, bar-stock, bounding-box and
            // plane-transformation data that the four steps below read.
            base.RunModeling();

            // Order matters: part face regions are built first and then subtracted from the bar
            // stock, both kinds end up in regions before they are meshed, and the labels come
            // last.
            LayOutCoutoursObjects();
            LayOutContours();
            LayOutBackground();
            LayoutFacesTextName();
        }

        /// <summary>
        /// Lays the out coutours objects.
        /// </summary>
        private void LayOutCoutoursObjects()
        {
            // Turns each part face outline into a region whose extra curves are the closed inlines
            // and internal contours that carry the same PartId.
            if (outlines != null && outlines.Count > 0)
            {
                foreach (var partContour in outlines.Keys)
                {
                    var partContourEntities = outlines[partContour];
                    foreach (var entity in partContourEntities)
                    {
                        // Entities without GraphicsMetadata or without any of the three keys are
                        // skipped rather than rejected, so incomplete data just produces fewer
                        // regions.
                        if (entity == null)
                            continue;
                        if (entity.EntityData == null)
                            continue;
                        if (!(entity.EntityData is GraphicsMetadata))
                            continue;
                        var entityData = entity.EntityData as GraphicsMetadata;
                        if (!entityData.ContainsKey("PartContour"))
                            continue;
                        if (!entityData.ContainsKey("PartId"))
                            continue;
                        if (!entityData.ContainsKey("PartContourIndex"))
                            continue;
                        // PartContour is compared by its string form, so both an enum value and
                        // its name stored as a string match FACE.
                        if (entityData["PartContour"].ToString() != PartContourType.FACE.ToString())
                            continue;
                        // A negative PartContourIndex excludes the contour from the preview.
                        if (entityData["PartContourIndex"].ToInt32() < 0)
                            continue;
                        // Regenerating with tolerance 0.1 fills Vertices with a polyline
                        // approximation, which the LinearPath is built from.
                        entity.Regen(0.1);
                        var contourCurve = new LinearPath(entity.Vertices);
                        // Only closed outlines can bound a region; an open face outline is dropped
                        // together with all its holes.
                        if (!contourCurve.IsClosed)
                            continue;
                        var contours = new List<LinearPath>();
                        contours.Add(contourCurve);

                        //standing inlines
                        if (Inlines.ContainsKey(partContour))
                        {
                            // Inlines are looked up under the same key as the outline and kept
                            // only when their PartId string equals the outline's PartId string.
                            foreach (var entityInline in Inlines[partContour])
                            {
                                if (entityInline == null)
                                    continue;
                                if (entityInline.EntityData == null)
                                    continue;
                                if (!(entityInline.EntityData is GraphicsMetadata))
                                    continue;
                                var entityInlineData = entityInline.EntityData as GraphicsMetadata;
                                if (!entityInlineData.ContainsKey("PartId"))
                                    continue;
                                if (entityInlineData["PartId"] == null)
                                    continue;
                                if (entityInlineData["PartId"].ToString() != entityData["PartId"].ToString())
                                    continue;
                                entityInline.Regen(0.1);
                                // An inline with no vertices after regeneration is skipped before
                                // building a path from it.
                                if (entityInline.Vertices == null || entityInline.Vertices.Length == 0)
                                    continue;
                                var curveInline = new LinearPath(entityInline.Vertices);
                                if (!curveInline.IsClosed)
                                    continue;
                                contours.Add(curveInline);
                            }
                        }

                        //internal contour related inlines
                        foreach (var entityContourGeo in outlines[partContour])
                        {
                            // The second pass over the same list picks out the INTERNAL contours
                            // of the same part; the outline itself is excluded by reference so it
                            // is not added twice.
                            if (entityContourGeo == null)
                                continue;
                            if (entityContourGeo == entity)
                                continue;
                            if (entityContourGeo.EntityData == null)
                                continue;
                            if (!(entityContourGeo.EntityData is GraphicsMetadata))
                                continue;
                            var entityContourData = entityContourGeo.EntityData as GraphicsMetadata;
                            if (!entityContourData.ContainsKey("PartId"))
                                continue;
                            if (entityContourData["PartId"] == null)
                                continue;
                            if (!entityContourData.ContainsKey("PartContour"))
                                continue;
                            if (entityContourData["PartContour"].ToString() != PartContourType.INTERNAL.ToString())
                                continue;
                            if (entityContourData["PartId"].ToString() != entityData["PartId"].ToString())
                                continue;
                            entityContourGeo.Regen(0.1);
                            if (entityContourGeo.Vertices == null || entityContourGeo.Vertices.Length == 0)
                                continue;
                            var curveContour = new LinearPath(entityContourGeo.Vertices);
                            if (!curveContour.IsClosed)
                                continue;
                            contours.Add(curveContour);
                        }

                        // The face outline is always the first curve, followed by inlines and then
                        // internal contours in list order.
                        var curves = contours.ToArray();
                        var region = new Region(curves);
                        // The region shares the outline's metadata object, so later steps and the
                        // meshes can still read PartId and PartContour from it.
                        region.EntityData = entity.EntityData;
                        // Part face regions go to Layer5; bar-stock regions go to Layer8, and the
                        // meshes keep these layers.
                        region.LayerName = "Eyeshot.0.Layer5";
                        regions.Add(region);
                    }
                }
            }
        }
        /// <summary>
        /// Lays the out contours.
        /// </summary>
        private void LayOutContours()
        {
            // Builds bar-stock regions the same way as part faces and then subtracts every region
            // already collected, leaving only the stock area not covered by parts.
            if (outlinesBarStock != null && outlinesBarStock.Count > 0)
            {
                foreach (var entity in outlinesBarStock)
                {
                    if (entity == null)
                        continue;
                    if (entity.EntityData == null)
                        continue;
                    if (!(entity.EntityData is GraphicsMetadata))
                        continue;
                    var entityData = entity.EntityData as GraphicsMetadata;
                    if (!entityData.ContainsKey("PartContour"))
                        continue;
                    if (!entityData.ContainsKey("PartId"))
                        continue;
                    if (!entityData.ContainsKey("PartContourIndex"))
                        continue;
                    if (entityData["PartContour"].ToString() != PartContourType.FACE.ToString())
                        continue;
                    // Same FACE and non-negative index filter as for part outlines, applied here
                    // to bar-stock entities.
                    if (entityData["PartContourIndex"].ToInt32() < 0)
                        continue;
                    entity.Regen(0.1);
                    var contourCurve = new LinearPath(entity.Vertices);
                    if (!contourCurve.IsClosed)
                        continue;
                    var contours = new List<LinearPath>();
                    contours.Add(contourCurve);

                    //standing inlines
                    if (Outlines != null && Outlines.Count > 0)
                    {
                        // Unlike the part pass, inlines and internal contours are gathered from
                        // every key in Outlines, matched only by the bar-stock entity's PartId.
                        foreach (var partContour in Outlines.Keys)
                        {
                            if (Inlines.ContainsKey(partContour))
                            {
                                foreach (var entityInline in Inlines[partContour])
                                {
                                    if (entityInline == null)
                                        continue;
                                    if (entityInline.EntityData == null)
                                        continue;
                                    if (!(entityInline.EntityData is GraphicsMetadata))
                                        continue;
                                    var entityInlineData = entityInline.EntityData as GraphicsMetadata;
                                    if (!entityInlineData.ContainsKey("PartId"))
                                        continue;
                                    if (entityInlineData["PartId"] == null)
                                        continue;
                                    if (entityInlineData["PartId"].ToString() != entityData["PartId"].ToString())
                                        continue;
                                    entityInline.Regen(0.1);
                                    if (entityInline.Vertices == null || entityInline.Vertices.Length == 0)
                                        continue;
                                    var curveInline = new LinearPath(entityInline.Vertices);
                                    if (!curveInline.IsClosed)
                                        continue;
                                    contours.Add(curveInline);
                                }
                            }

                            //internal contour related inlines
                            foreach (var entityContourGeo in outlines[partContour])
                            {
                                // The reference check against the bar-stock entity excludes it
                                // when it also appears in this list.
                                if (entityContourGeo == null)
                                    continue;
                                if (entityContourGeo == entity)
                                    continue;
                                if (entityContourGeo.EntityData == null)
                                    continue;
                                if (!(entityContourGeo.EntityData is GraphicsMetadata))
                                    continue;
                                var entityContourData = entityContourGeo.EntityData as GraphicsMetadata;
                                if (!entityContourData.ContainsKey("PartId"))
                                    continue;
                                if (entityContourData["PartId"] == null)
                                    continue;
                                if (!entityContourData.ContainsKey("PartContour"))
                                    continue;
                                if (entityContourData["PartContour"].ToString() != PartContourType.INTERNAL.ToString())
                                    continue;
                                if (entityContourData["PartId"].ToString() != entityData["PartId"].ToString())
                                    continue;
                                entityContourGeo.Regen(0.1);
                                if (entityContourGeo.Vertices == null || entityContourGeo.Vertices.Length == 0)
                                    continue;
                                var curveContour = new LinearPath(entityContourGeo.Vertices);
                                if (!curveContour.IsClosed)
                                    continue;
                                contours.Add(curveContour);
                            }
                        }
                    }

                    // reallyContours holds the pieces left so far; it starts as one region and may
                    // split into several as each region in the list is subtracted.
                    var reallyContours = new List<Region>();
                    var curves = contours.ToArray();
                    reallyContours.Add(new Region(curves));
                    // The list also holds the Layer8 pieces added for earlier bar-stock entities,
                    // so later stock regions are cut by those as well as by the part faces.
                    if (regions != null && regions.Count > 0)
                    {
                        foreach (var item in regions)
                        {
                            var parts = new List<Region>();
                            foreach (var reallyContour in reallyContours)
                            {
                                // Example: stock minus a part lying across its middle can yield
                                // two pieces, and both then take part in the next subtraction.
                                var differences = Region.Difference(reallyContour, item);
                                if (differences != null && differences.Length > 0)
                                {
                                    parts.AddRange(differences);
                                    // When Difference returns null or no pieces, the piece is kept
                                    // unchanged instead of being removed.
                                    continue;
                                }
                                parts.Add(reallyContour);
                            }
                            // parts only stays empty when there are no pieces, which is not
                            // possible here, so the pieces are replaced after every subtraction.
                            if (parts != null && parts.Count > 0)
                            {
                                reallyContours.Clear();
                                reallyContours.AddRange(parts);
                            }
                        }
                    }
                    if (reallyContours != null && reallyContours.Count > 0)
                    {
                        foreach (var item in reallyContours)
                        {
                            // Every remaining piece shares the bar-stock entity's metadata object.
                            item.EntityData = entity.EntityData;
                            item.LayerName = "Eyeshot.0.Layer8";
                            // Adding happens after the loop over regions has ended, so the list is
                            // not changed while it is being enumerated.
                            regions.Add(item);
                        }
                    }
                }
            }
        }
        /// <summary>
        /// Lays the out background.
        /// </summary>
        private void LayOutBackground()
        {
            // Converts every collected region, part and bar stock alike, into a filled mesh for
            // the background.
            if (regions != null)
            {
                if (regions.Count > 0)
                {
                    foreach (var item in regions)
                    {
                        // The mesh takes the region's layer, so part and bar-stock fills can be
                        // told apart by Layer5 and Layer8.
                        var meshItem = item.ConvertToMesh(0, 0, Mesh.natureType.Smooth, true);
                        meshItem.LayerName = item.LayerName;
                        // Line weight follows the layer setting, while color is set per entity.
                        meshItem.LineWeightMethod = colorMethodType.byLayer;
                        meshItem.LineWeight = 1.0f;
                        meshItem.ColorMethod = colorMethodType.byEntity;
                        // The mesh is moved one unit toward negative Z, below the region it came
                        // from.
                        meshItem.Translate(Vector3D.AxisZ * -1);
                        meshItem.EntityData = item.EntityData;
                        // Background meshes are not selectable, so picks reach the entities drawn
                        // with them.
                        meshItem.Selectable = false;
                        backgrounds.Add(meshItem);
                    }
                }
            }
        }

        /// <summary>
        /// Layouts the faces text name.
        /// </summary>
        private void LayoutFacesTextName()
        {
            // Labels are only made when part outlines exist, but one label is placed for each
            // plane key in bboxByPlane.
            if (outlines != null && outlines.Count > 0)
            {
                // Any exception ends the labelling without being passed on; labels added before it
                // stay in texts.
                try
                {
                    var font = new Font("Microsoft Sans Serif", 22, FontStyle.Bold);
                    foreach (var plane in bboxByPlane.Keys)
                    {
                        var bbox = bboxByPlane[plane];
                        var before = bbox.MidPoint;
                        // The X of the box midpoint is replaced by the fixed value -150, so every
                        // label uses the same X before transformation and keeps only the box's mid
                        // Y.
                        before.X = -150;
                        var point = new Point2D(before.X, before.Y);
                        // The point is moved by the transformation stored for the plane; a plane
                        // missing from planeTransformations throws and stops the labelling.
                        point.TransformBy(planeTransformations[plane]);
                        // The label text comes from the profile type's category and the plane,
                        // converted to a face and then to its string form.
                        var name = FncHelper.ToFaceString(FncConverter.GetFncFace(CamConverter.GetProfileCategory(this.profile.Type), plane, true));
                        // The label sits at Z 0 at the transformed point and is drawn in bold gold
                        // text.
                        var text = new TextOnly(point.X, point.Y, 0, name, font, Color.Gold);
                        texts.Add(text);
                    }
                }
                catch { }
            }
        }
    }
}
