/*
 * Builds the 2D preview entities for three kinds of part tooling: leadcuts, scribings and folds.
 * Each method runs only when its tooling collection is non-null and non-empty and
 * RefreshProgressBar returns true. It then keeps a tooling only if its plane has a true entry in
 * FaceVisibility.VisibleFaces, is a face of the profile and has a key in bboxByPlane. Kept
 * toolings are projected to plane 2D with useTransformation and reverseNegativeView, turned into
 * CompositeCurve entities tagged with Cam3DMetadata, and passed to AddEntity and AddLabel with a
 * layer name, the tooling id, its type, its plane and a Valid-status flag. Each method's lists are
 * recreated on every run that gets past the refresh check, and a false UpdateProgressBar ends that
 * method at once.
 */
using devDept.Eyeshot.Control.Labels;
using devDept.Eyeshot.Entities;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using ValvoNia.Base;
using System;
using System.Collections.Generic;
using System.Drawing;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        /// <summary>
        /// Every drawn leadcut adds its main path. Leadcuts whose status is not Valid also get a
        /// "Group.Sequence" label at the path start and any option geometries the leadcut provides.
        /// </summary>
        protected virtual void AddLeadcuts()
        {
            // A null or empty Leadcuts collection skips the whole method, so leadcuts and
            // sequenceLeadcut keep whatever they held before.
            if (part.GetToolings().Leadcuts != null && part.GetToolings().Leadcuts.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("debut des cordes/bulles"));

                // When the refresh returns false nothing is drawn and the lists are not replaced.
                if (RefreshProgressBar())
                {
                    // Like the fold lists, leadcuts and sequenceLeadcut are replaced only when
                    // there are leadcuts and the progress bar refreshes.
                    this.leadcuts = new List<Entity>();

                    // One bold 8-point font is shared by every sequence label built in this call.
                    Font font = new Font("Arial", 8, FontStyle.Bold);

                    this.sequenceLeadcut = new List<TextOnly>();

                    foreach (PartLeadcut leadcut in part.GetToolings().Leadcuts)
                    {
                        // The key check guards the lookup on the next line, so a plane with no
                        // visibility entry is skipped rather than looked up.
                        if (FaceVisibility.VisibleFaces.ContainsKey(leadcut.Plane))
                        {
                            if (FaceVisibility.VisibleFaces[leadcut.Plane])
                            {
                                if (profile.HasFace(leadcut.Plane))
                                {
                                    // Only planes with a bounding-box entry are drawn; the others
                                    // are passed over silently.
                                    if (bboxByPlane.ContainsKey(leadcut.Plane))
                                    {
                                        // A null path skips the leadcut entirely, including the
                                        // progress update below, so skipped leadcuts do not
                                        // advance the bar.
                                        Path2D leadcutExtendedPath2D = leadcut.GetGeometryPlane2D(useTransformation, reverseNegativeView);

                                        if (leadcutExtendedPath2D != null)
                                        {
                                            // True only for Valid status; it is passed as the last
                                            // AddEntity argument and also decides below whether
                                            // the label and options are drawn.
                                            bool isRayon = (leadcut.Status == ToolingStatus.Valid);

                                            CompositeCurve commandCircleExtended = leadcutExtendedPath2D.ToPath3D().ToCompositeCurve();

                                            commandCircleExtended.EntityData = leadcut.Cam3DMetadata;

                                            AddEntity(commandCircleExtended, leadcut.Id, ToolingType.Leadcut, "leadcuts", leadcut.Plane, isRayon);

                                            if (commandCircleExtended != null)
                                            {
                                                if (!isRayon)
                                                {
                                                    // The label is anchored at the path's start point
                                                    // with Z set to 0, so it lies in the drawing plane.
                                                    devDept.Geometry.Point3D position = new devDept.Geometry.Point3D(leadcutExtendedPath2D.StartPoint.X, leadcutExtendedPath2D.StartPoint.Y, 0);

                                                    // For example, Group 2 and Sequence 3 give the text
                                                    // "2.3".
                                                    TextOnly labelExtended = new TextOnly(position, leadcut.Group.ToString() + "." + leadcut.Sequence.ToString(), font, Color.Cyan);

                                                    // A transparent fill leaves the geometry under the
                                                    // label visible, unlike fold labels, which are
                                                    // filled with the background colour.
                                                    labelExtended.FillColor = Color.Transparent;

                                                    // The label always goes in with false as its flag,
                                                    // whatever the leadcut's own flag was.
                                                    AddLabel(labelExtended, leadcut.Id, ToolingType.Leadcut, "leadcuts", leadcut.Plane, false);

                                                    // Each geometry type is an optional key; a type the
                                                    // leadcut does not provide simply draws nothing.
                                                    Dictionary<GeometryType, Path2D> leadcutOptionsExtendedPath2D = leadcut.GetLeadcutOptionsGeometriesPlane2D(useTransformation, reverseNegativeView);

                                                    if (leadcutOptionsExtendedPath2D != null)
                                                    {
                                                        // Each of the four option geometries below becomes
                                                        // its own entity on the "leadcuts" layer, with the
                                                        // leadcut's id and metadata and a false flag.
                                                        if (leadcutOptionsExtendedPath2D.ContainsKey(GeometryType.Contours))
                                                        {
                                                            CompositeCurve contours = leadcutOptionsExtendedPath2D[GeometryType.Contours].ToPath3D().ToCompositeCurve();

                                                            contours.EntityData = leadcut.Cam3DMetadata;

                                                            AddEntity(contours, leadcut.Id, ToolingType.Leadcut, "leadcuts", leadcut.Plane, false);
                                                        }
                                                    }

                                                    if (leadcutOptionsExtendedPath2D != null)
                                                    {
                                                        if (leadcutOptionsExtendedPath2D.ContainsKey(GeometryType.MovingPath))
                                                        {
                                                            CompositeCurve path = leadcutOptionsExtendedPath2D[GeometryType.MovingPath].ToPath3D().ToCompositeCurve();

                                                            path.EntityData = leadcut.Cam3DMetadata;

                                                            AddEntity(path, leadcut.Id, ToolingType.Leadcut, "leadcuts", leadcut.Plane, false);
                                                        }
                                                    }

                                                    if (leadcutOptionsExtendedPath2D != null)
                                                    {
                                                        if (leadcutOptionsExtendedPath2D.ContainsKey(GeometryType.PositionXYNeutralLeadCuttingTool))
                                                        {
                                                            CompositeCurve commandPosition = leadcutOptionsExtendedPath2D[GeometryType.PositionXYNeutralLeadCuttingTool].ToPath3D().ToCompositeCurve();

                                                            commandPosition.EntityData = leadcut.Cam3DMetadata;

                                                            AddEntity(commandPosition, leadcut.Id, ToolingType.Leadcut, "leadcuts", leadcut.Plane, false);
                                                        }
                                                    }

                                                    if (leadcutOptionsExtendedPath2D != null)
                                                    {
                                                        if (leadcutOptionsExtendedPath2D.ContainsKey(GeometryType.XYNeutralArea))
                                                        {
                                                            CompositeCurve areaXYNeutral = leadcutOptionsExtendedPath2D[GeometryType.XYNeutralArea].ToPath3D().ToCompositeCurve();

                                                            areaXYNeutral.EntityData = leadcut.Cam3DMetadata;

                                                            AddEntity(areaXYNeutral, leadcut.Id, ToolingType.Leadcut, "leadcuts", leadcut.Plane, false);
                                                        }
                                                    }
                                                }
                                            }

                                            // Returning here ends the whole method, so the
                                            // remaining leadcuts are not drawn and the lists stay
                                            // partly filled.
                                            if (UpdateProgressBar() == false)
                                            {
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
        /// Uses the same plane filter as AddLeadcuts and draws each scribing's main path. Scribings
        /// whose status is not Valid also get a deployment zone when one is provided. No labels are
        /// created.
        /// </summary>
        protected virtual void AddScribings()
        {
            // A null or empty Scribings collection leaves the scribings list untouched.
            if (part.GetToolings().Scribings != null && part.GetToolings().Scribings.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("debut des gravure(s)"));

                if (RefreshProgressBar())
                {
                    // The scribings list is replaced only when there are scribings and the
                    // progress bar refreshes.
                    this.scribings = new List<Entity>();

                    foreach (PartScribing scribing in part.GetToolings().Scribings)
                    {
                        if (FaceVisibility.VisibleFaces.ContainsKey(scribing.Plane))
                        {
                            if (FaceVisibility.VisibleFaces[scribing.Plane])
                            {
                                if (profile.HasFace(scribing.Plane))
                                {
                                    if (bboxByPlane.ContainsKey(scribing.Plane))
                                    {
                                        // A null path skips the scribing, and the progress bar is
                                        // not advanced for it.
                                        Path2D scribingExtendedPath2D = scribing.GetGeometryPlane2D(useTransformation, reverseNegativeView);

                                        if (scribingExtendedPath2D != null)
                                        {
                                            bool isRayon = (scribing.Status == ToolingStatus.Valid);

                                            CompositeCurve contoursExtended = scribingExtendedPath2D.ToPath3D().ToCompositeCurve();

                                            contoursExtended.EntityData = scribing.Cam3DMetadata;

                                            AddEntity(contoursExtended, scribing.Id, ToolingType.Scribing, "scribings", scribing.Plane, isRayon);

                                            if (!isRayon)
                                            {
                                                // Only the DeploymentZone key is read from this
                                                // dictionary; any other geometry types it holds are
                                                // not drawn here.
                                                Dictionary<GeometryType, Path2D> scribingOptionsExtendedPath2D = scribing.GetScribingOptionsGeometriesPlane2D(useTransformation, reverseNegativeView);

                                                if (scribingOptionsExtendedPath2D != null)
                                                {
                                                    if (scribingOptionsExtendedPath2D.ContainsKey(GeometryType.DeploymentZone))
                                                    {
                                                        CompositeCurve developmentZone = scribingOptionsExtendedPath2D[GeometryType.DeploymentZone].ToPath3D().ToCompositeCurve();

                                                        developmentZone.EntityData = scribing.Cam3DMetadata;

                                                        AddEntity(developmentZone, scribing.Id, ToolingType.Scribing, "scribings", scribing.Plane, false);
                                                    }
                                                }
                                            }

                                            // A false result stops the method, so later scribings
                                            // are not drawn.
                                            if (UpdateProgressBar() == false)
                                            {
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
        /// Draws each fold line, dashed when the angle is negative, and labels it at its midpoint
        /// with the rounded angle. The line entity and its label carry the same id, plane and flag.
        /// </summary>
        private void AddFolds()
        {
            if (part.GetToolings().Folds != null && part.GetToolings().Folds.Count > 0)
            {
                SetProgressBarText(Traduction.TradWord("debut des plis"));

                if (RefreshProgressBar())
                {
                    // The folds and foldsAngle lists are replaced only when there are folds and the progress
                    // bar refreshes.
                    this.folds = new List<Entity>();

                    // A regular 10-point font is shared by every angle label built in this call.
                    Font font = new Font("Arial", 10);

                    this.foldsAngle = new List<TextOnly>();

                    foreach (PartFold fold in part.GetToolings().Folds)
                    {
                        if (FaceVisibility.VisibleFaces.ContainsKey(fold.Plane))
                        {
                            if (FaceVisibility.VisibleFaces[fold.Plane])
                            {
                                if (profile.HasFace(fold.Plane))
                                {
                                    if (bboxByPlane.ContainsKey(fold.Plane))
                                    {
                                        Path2D foldPath2D = fold.GetGeometryPlane2D(useTransformation, reverseNegativeView);

                                        if (foldPath2D != null)
                                        {
                                            bool isRayon = (fold.Status == ToolingStatus.Valid);

                                            // The Path3D is kept in its own variable because its
                                            // midpoint is needed again for the angle label.
                                            Path3D contours = foldPath2D.ToPath3D();

                                            CompositeCurve commandCircle = contours.ToCompositeCurve();

                                            // A negative angle draws the fold dashed: the line
                                            // type method is set per entity so the entity's own
                                            // "Dashed" name applies. For example, -90 is dashed
                                            // and 90 is solid; an angle of 0 stays solid.
                                            if (fold.Angle < 0)
                                            {
                                                commandCircle.LineTypeMethod = colorMethodType.byEntity;

                                                commandCircle.LineTypeName = "Dashed";
                                            }

                                            commandCircle.EntityData = fold.Cam3DMetadata;

                                            AddEntity(commandCircle, fold.Id, ToolingType.Fold, "Plis", fold.Plane, isRayon);

                                            // Math.Round defaults to rounding half to even, so
                                            // 90.5 shows as "90°", 91.5 as "92°" and -89.6 as
                                            // "-90°".
                                            TextOnly labelAngle = new TextOnly(new devDept.Geometry.Point3D(contours.MidPoint.X, contours.MidPoint.Y), Math.Round(fold.Angle).ToString() + "°", font, Color.Red);

                                            // The label is centred vertically on the fold's
                                            // midpoint and aligned to the right of that anchor.
                                            labelAngle.Alignment = ContentAlignment.MiddleRight;

                                            // Filling with the active viewport's top background
                                            // colour masks the fold line behind the text, so the
                                            // angle stays readable over it.
                                            labelAngle.FillColor = Viewport.ActiveViewport.Background.TopColor;

                                            // Unlike leadcut labels, the angle label takes the
                                            // fold's own flag, so it follows the same status as
                                            // its line.
                                            AddLabel(labelAngle, fold.Id, ToolingType.Fold, "Plis", fold.Plane, isRayon);

                                            // A false result ends the method, so later folds get
                                            // neither a line nor a label.
                                            if (UpdateProgressBar() == false)
                                            {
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
    }
}
