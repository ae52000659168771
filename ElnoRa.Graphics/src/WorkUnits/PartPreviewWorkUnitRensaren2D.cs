/*
 * Builds the 2D preview of a part by extending the base modeling pass. After the base pass it adds
 * a shaded background region and a name label for each face, and it overrides how scribings,
 * leadcuts and the origin symbol are added. Each tooling override walks the part's tooling list
 * and keeps only toolings whose plane is in the visible-face map and flagged visible, exists in
 * the profile and has a bounding box. The kept geometry is converted from a 2D path to a composite
 * curve, handed to AddEntity, and the progress bar is stepped, which can abort the loop. The face
 * background and label lists are owned by this class, cleared at the start of each run and exposed
 * internally.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using ValvoNia.Base.Extensions;
using Jalvavel.Fnc;
using devDept.Eyeshot;
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using devDept.Eyeshot.Translators;
using devDept.Geometry;
using devDept.Graphics;
using ElnoRa.Graphics.Viewports;
using ElnoRa.Graphics.Properties;

namespace ElnoRa.Graphics.WorkUnits
{
    /// <summary>
    /// preview rensaren
    /// </summary>
    public class PartPreviewWorkUnitRensaren2D : PartPreviewEyeshotCam2DWorkUnit2D
    {
        #region Properties
        /// <summary>
        /// The base class reads this value as the work unit's thread name; the shown code only
        /// supplies it.
        /// </summary>
        protected override string ThreadName => "Preview";
        /// <summary>
        /// face background
        /// </summary>
        private List<Entity> faceBackGround;
        /// <summary>
        /// Exposes the same list instance that AddFaceBackground clears and refills, so a caller
        /// holding this reference sees each run's new regions rather than a stale copy.
        /// </summary>
        internal List<Entity> FaceBackGround => this.faceBackGround;

        /// <summary>
        /// face name list
        /// </summary>
        private List<TextOnly> facesTextName;
        /// <summary>
        /// Returns the live label list; AddFaceNameText clears and refills it in place instead of
        /// replacing it, so references held by callers stay current.
        /// </summary>
        internal List<TextOnly> FacesTextName => this.facesTextName;
        #endregion

        #region Constructor
        /// <summary>
        /// create a preview cam entity
        /// </summary>
        /// <param name="viewport"></param>
        public PartPreviewWorkUnitRensaren2D(Viewports.ViewportEyeshot2D viewport)
            : base(viewport)
        {
            // Both lists are created once here and only cleared afterwards, so the
            // null-conditional clears in the helper methods never meet a null list set by this
            // class.
            this.faceBackGround = new List<Entity>();
            this.facesTextName = new List<TextOnly>();
        }
        #endregion

        #region Methods
        /// <summary>
        /// create process modeling
        /// </summary>
        protected override void RunModeling()
        {
            // The base pass runs first. The two additions read Outlines, Inlines, bboxByPlane and
            // planeTransformations, so they depend on what that pass has left in those members,
            // and the labels are built after the backgrounds.
            base.RunModeling();
            // faces backgroung
            this.AddFaceBackground();
            // face name text
            this.AddFaceNameText();
        }
        /// <summary>
        /// add scribes
        /// </summary>
        protected override void AddScribings()
        {
            // scribings
            if (part.GetToolings().Scribings != null
                && part.GetToolings().Scribings.Count > 0)
            {
                // scribings message
                this.SetProgressBarText(Traduction.TradWord(PartPreviewResources.Scribes));
                // Scribings are built only when the refresh reports that work may continue;
                // otherwise the scribings field is left untouched.
                if (this.RefreshProgressBar())
                {
                    // A fresh list is assigned each run so entries from an earlier run are not
                    // carried in this field.
                    this.scribings = new List<Entity>();
                    // scribings
                    foreach (PartScribing scribing in part.GetToolings().Scribings)
                    {
                        // exist face
                        if (this.aom.FaceVisibility.VisibleFaces.ContainsKey(scribing.Plane))
                        {
                            // exist face visible
                            if (this.aom.FaceVisibility.VisibleFaces[scribing.Plane])
                            {
                                // exist profile contour
                                if (this.profile.HasFace(scribing.Plane))
                                {
                                    // exit bbx face
                                    if (this.bboxByPlane.ContainsKey(scribing.Plane))
                                    {
                                        // Reached only when all four plane checks pass; a scribing
                                        // failing any of them is skipped without stepping the
                                        // progress bar. With five scribings of which two sit on
                                        // hidden faces, the progress bar is stepped at most three
                                        // times.
                                        Path2D geometry2D = scribing.GetGeometryPlane2D(this.useTransformation, this.reverseNegativeView, null);
                                        // exist geometry
                                        if (geometry2D != null)
                                        {
                                            // The processed flag is passed to AddEntity and also
                                            // decides whether the option geometry is drawn.
                                            bool isProcessed = scribing.Status == ToolingStatus.Processed;
                                            // geometry
                                            CompositeCurve geometry = geometry2D.ToPath3D().ToCompositeCurve();
                                            // The real scribing is registered under its own Id,
                                            // unlike the helper geometry below, which uses -1.
                                            this.AddEntity(geometry, scribing.Id, ToolingType.Scribing, WorkUnitsResources.Scribing, scribing.Plane, isProcessed);
                                            // Metadata is attached after AddEntity, but the same
                                            // curve object is set, so the entity already handed
                                            // over carries it.
                                            geometry.EntityData = scribing.Cam3DMetadata;
                                            // Geometry options
                                            if (!isProcessed)
                                            {
                                                // Option geometry is drawn only for scribings that
                                                // are not yet processed, and only when the returned
                                                // map has a Chain entry; a null map or any other key
                                                // adds nothing.
                                                Dictionary<GeometryType, Path2D> options = scribing.GetScribingOptionsGeometriesPlane2D(this.useTransformation, this.reverseNegativeView);
                                                if (options != null
                                                    && options.ContainsKey(GeometryType.Chain))
                                                {
                                                    // options geometry
                                                    CompositeCurve optionsGeometry = options[GeometryType.Chain].ToPath3D().ToCompositeCurve();
                                                    // The options curve is registered with id -1 and
                                                    // processed false, so it is not tied to a tooling id
                                                    // and is always drawn in the unprocessed state.
                                                    this.AddEntity(optionsGeometry, -1, ToolingType.Scribing, WorkUnitsResources.Scribing, scribing.Plane, false);
                                                }
                                            }
                                            // update progress bar
                                            if (!this.UpdateProgressBar())
                                            {
                                                // A false result ends the whole method at once;
                                                // entities already added for earlier scribings stay
                                                // in place and the remaining scribings are not
                                                // drawn.
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// create process modeling
        /// </summary>
        protected override void AddLeadcuts()
        {
            // leadcuts
            if (part.GetToolings().Leadcuts != null
                && part.GetToolings().Leadcuts.Count > 0)
            {
                // leadcuts message
                this.SetProgressBarText(Traduction.TradWord(PartPreviewResources.Leadcuts));
                // Leadcuts are built only when the refresh allows continuing; otherwise the
                // leadcut and sequence fields keep their previous values.
                if (this.RefreshProgressBar())
                {
                    // The leadcut list and the sequence label list are both reset here, before the
                    // loop, so a run that aborts midway leaves only the leadcuts added so far.
                    this.leadcuts = new List<Entity>();
                    // sequence
                    this.sequenceLeadcut = new List<TextOnly>();
                    // leadcuts
                    foreach (PartLeadcut leadcut in part.GetToolings().Leadcuts)
                    {
                        // exist face
                        if (this.aom.FaceVisibility.VisibleFaces.ContainsKey(leadcut.Plane))
                        {
                            // exist face visible
                            if (this.aom.FaceVisibility.VisibleFaces[leadcut.Plane])
                            {
                                // exist profile contour
                                if (this.profile.HasFace(leadcut.Plane))
                                {
                                    // exit bbx face
                                    if (this.bboxByPlane.ContainsKey(leadcut.Plane))
                                    {
                                        // Runs only after the same four plane checks as scribings:
                                        // the plane is in the visibility map, flagged visible,
                                        // present in the profile and has a bounding box. Skipped
                                        // leadcuts do not step the progress bar.
                                        Path2D geometry2D = leadcut.GetGeometryPlane2D(this.useTransformation, this.reverseNegativeView, null);
                                        // exist geometry
                                        if (geometry2D != null)
                                        {
                                            // Processed leadcuts are drawn in their processed
                                            // state and get no option geometry.
                                            bool isProcessed = leadcut.Status == ToolingStatus.Processed;
                                            // geometry
                                            CompositeCurve geometry = null;
                                            // add done
                                            geometry = geometry2D.ToPath3D().ToCompositeCurve();
                                            // A null curve skips drawing, but the progress bar is
                                            // still stepped below, because that step sits outside
                                            // this check.
                                            if (geometry != null)
                                            {
                                                // The leadcut's Id links the drawn curve to the
                                                // tooling; the metadata is assigned right after on
                                                // the same curve object.
                                                this.AddEntity(geometry, leadcut.Id, ToolingType.Leadcut, WorkUnitsResources.Leadcut, leadcut.Plane, isProcessed);
                                                // The curve object handed to AddEntity is the one
                                                // that receives the metadata, so no separate update
                                                // of the added entity is needed.
                                                geometry.EntityData = leadcut.Cam3DMetadata;
                                                // Only unprocessed leadcuts show their option
                                                // geometry.
                                                if (!isProcessed)
                                                {
                                                    // Leadcut options use the TwinLines entry, where
                                                    // scribings use Chain; a missing key or a null map
                                                    // draws nothing extra.
                                                    Dictionary<GeometryType, Path2D> options = leadcut.GetLeadcutOptionsGeometriesPlane2D(this.useTransformation, this.reverseNegativeView);
                                                    if (options != null
                                                        && options.ContainsKey(GeometryType.TwinLines))
                                                    {
                                                        // options geometry
                                                        CompositeCurve optionsGeometry = options[GeometryType.TwinLines].ToPath3D().ToCompositeCurve();
                                                        // The helper curve uses id -1 and processed false,
                                                        // so it is not linked to any tooling id.
                                                        this.AddEntity(optionsGeometry, -1, ToolingType.Leadcut, WorkUnitsResources.Leadcut, leadcut.Plane, false);
                                                    }
                                                }
                                            }
                                            // update progress bar
                                            if (!this.UpdateProgressBar())
                                            {
                                                // Aborting returns from the whole method; leadcuts
                                                // already added remain, and the rest are dropped for
                                                // this run.
                                                return;
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }
        /// <summary>
        /// add entities
        /// </summary>
        protected override void AddOriginSymbol()
        {
            // origin
            if (this.outlines != null
                && this.bboxByPlane != null)
            {
                Entity entity;
                // symbol radius
                double radius = 0d;
                // Symbol size follows the profile item length, with a floor of 5. A length of 4
                // gives radius 5 and extents 8; a length of 40 gives radius 30 and extents 33.
                if (Part.GetProfileItem().Length <= 5)
                {
                    radius = 5;
                }
                else
                {
                    // Above the floor the radius scales linearly at three quarters of the length;
                    // the crossing lines then overhang the circle by 3 on each side.
                    radius = Part.GetProfileItem().Length * 0.75;
                }
                // extents
                double extents = radius + 3;
                // color
                Color color = Color.Purple;
                // entities
                foreach (PartPlane plane in this.bboxByPlane.Keys)
                {
                    // geometry x
                    Line lineX = new devDept.Eyeshot.Entities.Line(0, -extents, 1, 0, extents, 1);
                    // Coloring by entity makes the purple set here win over any layer color.
                    lineX.ColorMethod = colorMethodType.byEntity;
                    lineX.Color = color;
                    // New line and circle objects are created for every plane rather than shared,
                    // and each is handed to AddEntity with that plane and id -1. lineX runs along
                    // Y from -extents to +extents at x 0 and z 1.
                    this.AddEntity(lineX, -1, ToolingType.Symbology, WorkUnitsResources.Symbology, plane, false);
                    // geometry y
                    Line lineY = new devDept.Eyeshot.Entities.Line(-extents, 0, 1, extents, 0, 1);
                    // lineY spans X from -extents to +extents at y 0, also at z 1, so the two
                    // lines cross at the origin.
                    lineY.ColorMethod = colorMethodType.byEntity;
                    lineY.Color = color;
                    // Both lines, like the circle, are registered as symbology with processed
                    // false, so the symbol never takes a processed state.
                    this.AddEntity(lineY, -1, ToolingType.Symbology, WorkUnitsResources.Symbology, plane, false);
                    // geometry circle
                    Circle circle = new Circle(0, 0, 0, radius);
                    // The circle sits at z 0 while the lines sit at z 1.
                    circle.ColorMethod = colorMethodType.byEntity;
                    circle.Color = color;
                    // Three entities are added per plane in bboxByPlane; planes without a bounding
                    // box get no symbol.
                    this.AddEntity(circle, -1, ToolingType.Symbology, WorkUnitsResources.Symbology, plane, false);
                }
            }
        }
        /// <summary>
        /// add face backgrounds
        /// </summary>
        private void AddFaceBackground()
        {
            // fix remove
            this.faceBackGround?.Clear();
            // exist outlines
            if (this.Outlines != null
                && this.Outlines.Count > 0)
            {
                // Each outline is handled on its own inside a try, so an exception on one outline
                // skips only that outline's background.
                foreach (Entity outline in this.Outlines)
                {
                    try
                    {
                        // Null outlines and outlines without GraphicsMetadata are passed over
                        // silently.
                        if (outline != null)
                        {
                            // The metadata must carry the contour type, the plane and the
                            // counterdepth keys before any conversion is tried.
                            if (outline.EntityData != null)
                            {
                                // Only outlines whose metadata is GraphicsMetadata can be matched
                                // against inlines and other outlines by plane.
                                if (outline.EntityData is GraphicsMetadata)
                                {
                                    // data
                                    GraphicsMetadata entityData = (outline.EntityData as GraphicsMetadata);
                                    // exist keys
                                    if (entityData.ContainsKey(PartPreviewResources.IsContour)
                                        && entityData.ContainsKey(PartMetadataResources.Plane)
                                        && entityData.ContainsKey(PartMetadataResources.Counterdepth))
                                    {
                                        // tag inger
                                        if (entityData[PartPreviewResources.IsContour].ToString() == PartContourType.input.ToString()
                                            && entityData[PartMetadataResources.Counterdepth].ToInt32(0) >= 0)
                                        {
                                            // regen
                                            outline.Regen(0.1);
                                            // contour profile
                                            LinearPath profile = new LinearPath(outline.Vertices);
                                            // The outline is regenerated first so its Vertices are
                                            // current, then wrapped in a LinearPath; outlines that
                                            // do not close give no background.
                                            if (profile.IsClosed)
                                            {
                                                // The input contour goes first in the list, followed
                                                // by the matching closed inline and outside
                                                // contours, and the whole list becomes the Region's
                                                // contours.
                                                List<LinearPath> contourPath = new List<LinearPath>();
                                                // The outline's own profile is always the first
                                                // contour, whatever inlines or outside contours
                                                // follow.
                                                contourPath.Add(profile);
                                                // existe inline
                                                if (this.Inlines != null
                                                    && this.Inlines.Count > 0)
                                                {
                                                    // inline path
                                                    foreach (Entity entity in this.Inlines)
                                                    {
                                                        // Null inlines and inlines without GraphicsMetadata,
                                                        // a plane key or a plane value are skipped.
                                                        if (entity != null)
                                                        {
                                                            // Without metadata an inline cannot be matched to a
                                                            // plane, so it is ignored.
                                                            if (entity.EntityData != null)
                                                            {
                                                                // The plane is compared through the metadata
                                                                // dictionary, so other EntityData types cannot take
                                                                // part.
                                                                if (entity.EntityData is GraphicsMetadata)
                                                                {
                                                                    // This data is the inline's metadata; entityData
                                                                    // above is the outer outline's, and the two are
                                                                    // compared by plane.
                                                                    GraphicsMetadata data = (entity.EntityData as GraphicsMetadata);
                                                                    // A missing plane key means the inline is not added
                                                                    // to this region.
                                                                    if (data.ContainsKey(PartMetadataResources.Plane))
                                                                    {
                                                                        // A null plane value is skipped, so ToString below
                                                                        // is never called on null.
                                                                        if (data[PartMetadataResources.Plane] != null)
                                                                        {
                                                                            // Planes are matched by their string form, so an
                                                                            // inline joins this region only when its plane text
                                                                            // equals the outline's.
                                                                            if (data[PartMetadataResources.Plane].ToString() == entityData[PartMetadataResources.Plane].ToString())
                                                                            {
                                                                                // regen
                                                                                entity.Regen(0.1);
                                                                                // exist vertices
                                                                                if (entity.Vertices != null
                                                                                    && entity.Vertices.Length > 0)
                                                                                {
                                                                                    // contour profile
                                                                                    devDept.Eyeshot.Entities.LinearPath contourInline = new devDept.Eyeshot.Entities.LinearPath(entity.Vertices);
                                                                                    // Regeneration fills Vertices; only closed,
                                                                                    // non-empty inline paths are added as contours.
                                                                                    if (contourInline.IsClosed)
                                                                                    {
                                                                                        // Each matching closed inline adds one more contour
                                                                                        // after the input contour.
                                                                                        contourPath.Add(contourInline);
                                                                                    }
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // outilines
                                                if (this.Outlines != null
                                                    && this.Outlines.Count > 0)
                                                {
                                                    // path
                                                    foreach (Entity entity in this.Outlines)
                                                    {
                                                        // The outer outline is excluded so its own profile
                                                        // is not added a second time.
                                                        if (entity != null
                                                            && entity != outline)
                                                        {
                                                            // Outlines without metadata cannot be matched by
                                                            // plane and are skipped.
                                                            if (entity.EntityData != null)
                                                            {
                                                                // As with inlines, only GraphicsMetadata can supply
                                                                // the plane and contour type.
                                                                if (entity.EntityData is GraphicsMetadata)
                                                                {
                                                                    // This is the candidate outline's metadata, compared
                                                                    // against the outer outline's entityData.
                                                                    GraphicsMetadata data = (entity.EntityData as GraphicsMetadata);
                                                                    // All three conditions must hold: the plane key
                                                                    // exists, its value is not null, and the
                                                                    // contour-type key exists.
                                                                    if (data.ContainsKey(PartMetadataResources.Plane)
                                                                        && data[PartMetadataResources.Plane] != null
                                                                        && data.ContainsKey(PartPreviewResources.IsContour))
                                                                    {
                                                                        // Only outline entities marked as outside contours
                                                                        // on the same plane, compared as strings, are added
                                                                        // to this region.
                                                                        if (data[PartPreviewResources.IsContour].ToString() == PartContourType.outside.ToString()
                                                                            && data[PartMetadataResources.Plane].ToString() == entityData[PartMetadataResources.Plane].ToString())
                                                                        {
                                                                            // regen
                                                                            entity.Regen(0.1);
                                                                            // exist vertices
                                                                            if (entity.Vertices != null
                                                                                && entity.Vertices.Length > 0)
                                                                            {
                                                                                // contour profile
                                                                                devDept.Eyeshot.Entities.LinearPath contourOutside = new devDept.Eyeshot.Entities.LinearPath(entity.Vertices);
                                                                                // Only closed outside contours with vertices are
                                                                                // added.
                                                                                if (contourOutside.IsClosed)
                                                                                {
                                                                                    // Each matching closed outside contour is appended
                                                                                    // after the input contour and any inlines.
                                                                                    contourPath.Add(contourOutside);
                                                                                }
                                                                            }
                                                                        }
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                                // contour region
                                                ICurve[] contour = contourPath.ToArray();
                                                // region
                                                Entity region = new devDept.Eyeshot.Entities.Region(contour).ConvertToMesh(0, 0, Mesh.natureType.Smooth, true);
                                                // The region shares the outline's metadata object,
                                                // so it carries the same plane and contour keys as
                                                // its source.
                                                region.EntityData = outline.EntityData;
                                                // All backgrounds go on one layer, and their color
                                                // comes from that layer through the byLayer method
                                                // set next.
                                                region.LayerName = WorkUnitsResources.FaceBackground;
                                                // Color comes from the layer, while line weight is
                                                // set per entity to 1.
                                                region.ColorMethod = colorMethodType.byLayer;
                                                // Line weight is set per entity, so the width of 1
                                                // below applies whatever the layer says.
                                                region.LineWeightMethod = colorMethodType.byEntity;
                                                // Every background region gets the same line weight.
                                                region.LineWeight = 1;
                                                // Backgrounds cannot be selected, so picking in the
                                                // viewport does not return them.
                                                region.Selectable = false;
                                                // move under the geometry
                                                region.Translate(devDept.Geometry.Vector3D.AxisZ * -1);
                                                // regen
                                                region.Regen(new RegenParams(0.1, this.viewport));
                                                // add face background
                                                this.faceBackGround.Add(region);
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }
                    catch
                    {
                        // do not throw
                    }
                }
            }
        }

        /// <summary>
        /// add face by name
        /// </summary>
        private void AddFaceNameText()
        {
            // fix remove
            this.FacesTextName?.Clear();
            // exist outlines
            if (this.Outlines != null
                && this.Outlines.Count > 0)
            {
                // One try wraps the whole loop, so an exception on any plane stops the remaining
                // labels; labels already added stay in the list.
                try
                {
                    // font text name
                    Font font = new Font("Arial Black", 10, FontStyle.Bold);
                    // A label is made for each plane that has a bounding box, but only when
                    // Outlines is non-empty.
                    foreach (PartPlane partPlane in this.bboxByPlane.Keys)
                    {
                        // position bbb side
                        ValvoNia.Cad.Geometry.Geometry2D.Point2D point = ((Rectangle2D)this.bboxByPlane[partPlane]).MidPoint;
                        // Only Y is taken from the bounding box midpoint, and X is fixed at -100.
                        // A midpoint of (250, 40) becomes (-100, 40) before the plane transform.
                        point.X = -100;
                        // name text
                        string name = FncHelper.ToFaceString(FncConverter.GetFncFace(CamConverter.GetProfileCategory(this.Part.GetProfile().Type), partPlane, true));
                        // transform point
                        ValvoNia.Cad.Geometry.Geometry2D.Point2D p = point;
                        // The point is copied into a library Point2D so the plane transformation
                        // can be applied to it.
                        devDept.Geometry.Point2D point2d = new devDept.Geometry.Point2D(p.X, p.Y);
                        // A plane missing from planeTransformations throws here and, through the
                        // catch, ends labeling for all later planes.
                        point2d.TransformBy(this.planeTransformations[partPlane]);
                        // create text
                        Font textFont = font;
                        // Each label is placed at z 0 in gold, and all labels use the one font
                        // created before the loop.
                        TextOnly textOnly = new TextOnly(point2d.X, point2d.Y, 0.0, name, textFont, Color.Gold);
                        // add textName
                        this.FacesTextName.Add(textOnly);
                    }
                }
                catch
                {
                    // do not throw
                }
            }
        }
        #endregion
    }
}
