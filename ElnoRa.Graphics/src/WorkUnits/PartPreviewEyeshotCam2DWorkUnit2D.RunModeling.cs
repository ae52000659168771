/*
 * Builds the 2D preview of a part in an Eyeshot viewport. RunModeling sets the unit conversion,
 * the origin and the view transformation, then runs a fixed sequence of Add and Load steps. It
 * checks for cancellation after each step and stops at the first cancel. AddOutlines turns each
 * visible outline contour into a composite curve, records per-plane bounding boxes and vertex
 * lists in bboxByPlane and pointsByPlane, and adds the curve as an entity. AddMachinings and
 * AddHiddenLines only handle planes already keyed in bboxByPlane, so they depend on AddOutlines
 * having run earlier in the same pass.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Path3D = ValvoNia.Cad.Geometry.Geometry3D.Path3D;
using Segment3D = ValvoNia.Cad.Geometry.Geometry3D.Segment3D;

namespace ElnoRa.Graphics.WorkUnits
{
    public partial class PartPreviewEyeshotCam2DWorkUnit2D : PreviewWorkUnit2D
    {
        /// <summary>
        /// Nothing is built when RefreshProgressBar returns false or the viewport is null. Each
        /// later step runs only if IsCanceled is false after the one before it, so a cancel keeps
        /// the entities already added and skips every remaining step.
        /// </summary>
        protected override void RunModeling()
        {
            this.SetProgressBarText(Traduction.TradWord("Calcul du modèle en cours..."));
            if (base.RefreshProgressBar())
            {
                if (this.viewport != null)
                {
                    // The preview key is updated only for Design2D content, and the update goes
                    // through multiThreading.InvokeMethod rather than a direct call.
                    if (this.graphics.ContentType == GraphicContentType.Design2D)
                    {
                        this.multiThreading.InvokeMethod(new MethodInvoker(this.UpdatePreviewKey));
                    }
                    // The converter takes the part's own unit and zero decimals before any
                    // geometry is produced.
                    this.converter.SP_Unite = this.part.Unit;
                    this.converter.SP_Nb_Decimale = 0;
                    // Every GetGeometryPlane2D call in the steps below reads these two fields, so
                    // they must be set before AddOutlines runs.
                    this.useTransformation = true;
                    this.reverseNegativeView = false;
                    // An origin is set only when the part has none, so an existing origin is never
                    // replaced here.
                    if (this.part.GetOrigin() == null)
                    {
                        this.SetCamOrigin(this.part);
                    }
                    // The view transformation is computed after the origin has been ensured and
                    // before any geometry is built.
                    this.CalculateViewTransformation(this.part);
                    // AddOutlines must stay first among the Add steps because it fills
                    // bboxByPlane, which AddMachinings and AddHiddenLines test with ContainsKey.
                    this.AddOutlines();
                    if (!base.IsCanceled())
                    {
                        this.AddMachinings();
                        if (!base.IsCanceled())
                        {
                            this.AddOriginSymbol();
                            if (!base.IsCanceled())
                            {
                                this.AddHiddenLines();
                                if (!base.IsCanceled())
                                {
                                    this.AddPlates();
                                    if (!base.IsCanceled())
                                    {
                                        this.AddToolings();
                                        if (!base.IsCanceled())
                                        {
                                            this.AddLeadcuts();
                                            if (!base.IsCanceled())
                                            {
                                                this.AddScribings();
                                                if (!base.IsCanceled())
                                                {
                                                    this.AddSizes(); // the dimensions
                                                    if (!base.IsCanceled())
                                                    {
                                                        this.AddWeldings();
                                                        if (!base.IsCanceled())
                                                        {
                                                            this.AddBreakLabels(); // the angles of the profile's end cuts
                                                            if (!base.IsCanceled())
                                                            {
                                                                this.LoadMarkings(); // the markings
                                                                if (!base.IsCanceled())
                                                                {
                                                                    this.AddBiDims();
                                                                    if (!base.IsCanceled())
                                                                    {
                                                                        this.AddProfileDetails();
                                                                        if (!base.IsCanceled())
                                                                        {
                                                                            this.AddHoleEntities(); // the holes
                                                                            if (!base.IsCanceled())
                                                                            {
                                                                                this.AddMacroLabels(); // the macros' labels
                                                                                base.IsCanceled();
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
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Does nothing when the part has no contours or an empty contour list. Otherwise it starts
        /// fresh collections for the outlines, the per-plane boxes and the per-plane points, and
        /// walks the contours in list order.
        /// </summary>
        private void AddOutlines()
        {
// Contours is read again through GetToolings() on each access rather than being held in a local
// variable.
bool num = this.part.GetToolings().Contours != null;
            if (num && this.part.GetToolings().Contours.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord("Création du contour de la tôle en cours..."));
                // The three collections are replaced only when this refresh succeeds.
                if (base.RefreshProgressBar())
                {
                    this.outlines = new List<Entity>();
                    this.bboxByPlane = new Dictionary<PartPlane, BoundingBox2D>();
                    this.pointsByPlane = new Dictionary<PartPlane, List<Point3D>>();
                    foreach (PartContour current in this.part.GetToolings().Contours)
                    {
                        // Only Outline contours are handled here; Detail contours are left to
                        // AddMachinings.
                        bool flag3 = current.Type == PartContourType.Outline;
                        if (flag3)
                        {
                            // A plane is drawn only when VisibleFaces has a key for it and that
                            // key's value is true, so a plane with no key counts as hidden.
                            bool flag4 = this.aom.FaceVisibility.VisibleFaces.ContainsKey(current.Plane);
                            if (flag4)
                            {
                                bool flag5 = this.aom.FaceVisibility.VisibleFaces[current.Plane];
                                if (flag5)
                                {
                                    // L and C profiles pass this test even when HasFace is false
                                    // for the plane. AddMachinings and AddHiddenLines have no such
                                    // exception and always require HasFace.
                                    bool flag6 = this.profile.HasFace(current.Plane) || this.profile.Type == SectionType.LProfil || this.profile.Type == SectionType.CProfil;
                                    if (flag6)
                                    {
                                        // The third argument is null here, whereas AddHiddenLines
                                        // passes a segment path in that position.
                                        Path2D geometryPlane2D = current.GetGeometryPlane2D(this.useTransformation, this.reverseNegativeView, null);
                                        bool flag7 = geometryPlane2D != null;
                                        if (flag7)
                                        {
                                            // The 2D path is lifted to 3D at 0.0 and then
                                            // converted to the composite curve that is added to
                                            // the viewport.
                                            CompositeCurve compositeCurve = geometryPlane2D.ToPath3D(0.0).ToCompositeCurve();
                                            bool flag8 = compositeCurve != null;
                                            if (flag8)
                                            {
                                                List<ICurve> list = compositeCurve.CurveList;
                                                bool flag9;
                                                // A null or empty curve list skips the box, the
                                                // points and the entity for this contour, but the
                                                // progress bar below is still updated.
                                                if (list == null)
                                                {
                                                    flag9 = false;
                                                }
                                                else
                                                {
                                                    int num2 = list.Count;
                                                    flag9 = num2 > 0;
                                                }
                                                bool flag10 = flag9;
                                                if (flag10)
                                                {
                                                    // The first contour seen on a plane inserts a null
                                                    // placeholder, so the check that follows stores a
                                                    // clone of its box.
                                                    bool flag11 = !this.bboxByPlane.ContainsKey(current.Plane);
                                                    if (flag11)
                                                    {
                                                        this.bboxByPlane.Add(current.Plane, null);
                                                    }
                                                    bool flag12 = this.bboxByPlane[current.Plane] == null;
                                                    if (flag12)
                                                    {
                                                        // A clone is stored rather than the path's own box,
                                                        // and any later merge builds a new box instead of
                                                        // changing the stored one.
                                                        this.bboxByPlane[current.Plane] = geometryPlane2D.BoundingBox.Clone() as BoundingBox2D;
                                                    }
                                                    else
                                                    {
                                                        // The stored box and the new box are merged into
                                                        // their union. For example, a stored box of x 0..100
                                                        // and y 0..50 merged with a contour spanning x
                                                        // -10..80 and y 20..60 becomes x -10..100 and y
                                                        // 0..60.
                                                        double xmin = this.bboxByPlane[current.Plane].Xmin;
                                                        double xmax = this.bboxByPlane[current.Plane].Xmax;
                                                        double ymin = this.bboxByPlane[current.Plane].Ymin;
                                                        double ymax = this.bboxByPlane[current.Plane].Ymax;
                                                        bool flag13 = geometryPlane2D.BoundingBox.Xmin < xmin;
                                                        if (flag13)
                                                        {
                                                            xmin = geometryPlane2D.BoundingBox.Xmin;
                                                        }
                                                        bool flag14 = geometryPlane2D.BoundingBox.Xmax > xmax;
                                                        if (flag14)
                                                        {
                                                            xmax = geometryPlane2D.BoundingBox.Xmax;
                                                        }
                                                        bool flag15 = geometryPlane2D.BoundingBox.Ymin < ymin;
                                                        if (flag15)
                                                        {
                                                            ymin = geometryPlane2D.BoundingBox.Ymin;
                                                        }
                                                        bool flag16 = geometryPlane2D.BoundingBox.Ymax > ymax;
                                                        if (flag16)
                                                        {
                                                            ymax = geometryPlane2D.BoundingBox.Ymax;
                                                        }
                                                        this.bboxByPlane[current.Plane] = new BoundingBox2D(xmin, ymin, xmax, ymax);
                                                    }
                                                    // The curve is regenerated with 0.0 before its
                                                    // Vertices are read. The cloned vertices are then
                                                    // appended, so a plane's list holds the points of
                                                    // all its nonempty outline contours.
                                                    compositeCurve.Regen(0.0);
                                                    bool flag17 = !this.pointsByPlane.ContainsKey(current.Plane);
                                                    if (flag17)
                                                    {
                                                        this.pointsByPlane.Add(current.Plane, new List<Point3D>());
                                                    }
                                                    Point3D[] vertices = compositeCurve.Vertices;
                                                    for (int i = 0; i < vertices.Length; i++)
                                                    {
                                                        Point3D point3D = vertices[i];
                                                        this.pointsByPlane[current.Plane].Add(point3D.Clone() as Point3D);
                                                    }
                                                    // The contour's CAM metadata travels with the entity
                                                    // as its EntityData.
                                                    compositeCurve.EntityData = current.Cam3DMetadata;
                                                    // Done contours are added with the last flag false.
                                                    // Undone contours are added with the flag true, but
                                                    // only when machined solids are hidden. For any
                                                    // other status the box and points are still
                                                    // recorded, but no entity is added.
                                                    bool flag18 = current.Status == ToolingStatus.Done;
                                                    if (flag18)
                                                    {
                                                        // Outline entities are identified by the contour's
                                                        // own Id.
                                                        this.AddEntity(compositeCurve, current.Id, ToolingType.Outline, "OutlineEntities", current.Plane, false);
                                                    }
                                                    else
                                                    {
                                                        bool flag19 = current.Status == ToolingStatus.Undone;
                                                        if (flag19)
                                                        {
                                                            bool showMachinedSolids = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids;
                                                            if (!showMachinedSolids)
                                                            {
                                                                this.AddEntity(compositeCurve, current.Id, ToolingType.Outline, "OutlineEntities", current.Plane, true);
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                            // A false return stops the whole method at once,
                                            // leaving the remaining contours unprocessed. This
                                            // check runs only for contours whose 2D path was not
                                            // null.
                                            bool flag20 = !this.UpdateProgressBar();
                                            if (flag20)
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
        /// Handles Detail contours. A contour is drawn only when its plane is visible, the profile
        /// has that face, and the plane already has a box from AddOutlines, so details on a plane
        /// with no nonempty outline are skipped.
        /// </summary>
        private void AddMachinings()
        {
            // This counter is the entity id for machinings. It starts at 0 across all planes and
            // counts every detail with a nonempty curve list, including ones with no entity added.
            // For example, with three valid details where the second is Undone while machined
            // solids are shown, the ids are 0, 1 and 2, and only 0 and 2 are added.
            int num = 0;
bool flag = this.part.GetToolings().Contours != null;
            if (flag && this.part.GetToolings().Contours.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord("Création des usinages de face en cours..."));
                bool flag2 = this.RefreshProgressBar();
                if (flag2)
                {
                    this.inlines = new List<Entity>();
                    foreach (PartContour current in this.part.GetToolings().Contours)
                    {
                        bool flag3 = current.Type == PartContourType.Detail;
                        if (flag3)
                        {
                            bool flag4 = this.aom.FaceVisibility.VisibleFaces.ContainsKey(current.Plane);
                            if (flag4)
                            {
                                bool flag5 = this.aom.FaceVisibility.VisibleFaces[current.Plane];
                                if (flag5)
                                {
                                    bool flag6 = this.profile.HasFace(current.Plane);
                                    if (flag6)
                                    {
                                        bool flag7 = this.bboxByPlane.ContainsKey(current.Plane);
                                        if (flag7)
                                        {
                                            Path2D geometryPlane2D = current.GetGeometryPlane2D(this.useTransformation, this.reverseNegativeView, null);
                                            bool flag8 = geometryPlane2D != null;
                                            if (flag8)
                                            {
                                                CompositeCurve compositeCurve = geometryPlane2D.ToPath3D(0.0).ToCompositeCurve();
                                                bool flag9 = compositeCurve != null;
                                                if (flag9)
                                                {
                                                    List<ICurve> list = compositeCurve.CurveList;
                                                    bool flag10;
                                                    if (list == null)
                                                    {
                                                        flag10 = false;
                                                    }
                                                    else
                                                    {
                                                        int num2 = list.Count;
                                                        flag10 = num2 > 0;
                                                    }
                                                    bool flag11 = flag10;
                                                    if (flag11)
                                                    {
                                                        // The same Done and Undone rule as for outlines
                                                        // applies here, under the MachiningEntities group.
                                                        compositeCurve.EntityData = current.Cam3DMetadata;
                                                        bool flag12 = current.Status == ToolingStatus.Done;
                                                        if (flag12)
                                                        {
                                                            // Machinings are added with ToolingType.Outline and
                                                            // are told apart only by the MachiningEntities group
                                                            // name.
                                                            this.AddEntity(compositeCurve, num, ToolingType.Outline, "MachiningEntities", current.Plane, false);
                                                        }
                                                        else
                                                        {
                                                            bool flag13 = current.Status == ToolingStatus.Undone;
                                                            if (flag13)
                                                            {
                                                                bool showMachinedSolids = this.viewport.Manager.Options.ViewportOptions.OptionsEyeshot.OptionsEyeshot2D.ModelingOptions.ShowMachinedSolids;
                                                                if (!showMachinedSolids)
                                                                {
                                                                    this.AddEntity(compositeCurve, num, ToolingType.Outline, "MachiningEntities", current.Plane, true);
                                                                }
                                                            }
                                                        }
                                                        num++;
                                                    }
                                                }
                                                // Same stop rule as in AddOutlines: a false return
                                                // abandons the remaining contours.
                                                bool flag14 = !this.UpdateProgressBar();
                                                if (flag14)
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

        /// <summary>
        /// Walks every PartPlane enum value. For each plane that is visible, has a face on the
        /// profile, has a box from AddOutlines and returns a non-null hidden line list, each hidden
        /// segment is mapped through the first Outline contour on that plane. Unlike the other two
        /// methods, this one never calls UpdateProgressBar and cannot stop partway through.
        /// </summary>
        private void AddHiddenLines()
        {
bool flag = this.part.GetToolings().Contours != null;
            if (flag && this.part.GetToolings().Contours.Count > 0)
            {
                this.SetProgressBarText(Traduction.TradWord("Création des traits repères en cours..."));
                bool flag2 = this.RefreshProgressBar();
                if (flag2)
                {
                    // The list is declared once outside the loop and reassigned for each plane
                    // that passes the checks.
                    List<Tuple<LineType, Segment3D>> hiddenLines;
                    foreach (PartPlane plane in Enum.GetValues(typeof(PartPlane)))
                    {
                        bool flag3 = this.aom.FaceVisibility.VisibleFaces.ContainsKey(plane);
                        if (!flag3)
                        {
                            continue;
                        }
                        bool flag4 = this.aom.FaceVisibility.VisibleFaces[plane];
                        if (!flag4)
                        {
                            continue;
                        }
                        bool flag5 = this.profile.HasFace(plane);
                        if (!flag5)
                        {
                            continue;
                        }
                        bool flag6 = this.bboxByPlane.ContainsKey(plane);
                        if (!flag6)
                        {
                            continue;
                        }
                        // A null list skips the plane, while an empty list passes this check and
                        // adds no entities.
                        hiddenLines = this.part.GetHiddenLines(plane);
                        bool flag7 = hiddenLines == null;
                        if (flag7)
                        {
                            continue;
                        }
                        foreach (PartContour current in this.part.GetToolings().Contours)
                        {
                            // Only an Outline contour lying on the current plane is used to map
                            // that plane's hidden lines.
                            bool flag8 = current.Type == PartContourType.Outline && current.Plane == plane;
                            if (!flag8)
                            {
                                continue;
                            }
                            foreach (Tuple<LineType, Segment3D> current2 in hiddenLines)
                            {
                                // Careful lines pass true as the last AddEntity argument, and all
                                // other line types pass false.
                                bool isCareful = current2.Item1 == LineType.Careful;
                                // The segment is turned into a path and cloned, then given as the
                                // third argument, where AddOutlines passes null.
                                Path2D geometryPlane2D = current.GetGeometryPlane2D(this.useTransformation, this.reverseNegativeView, current2.Item2.ToPath().Clone() as Path3D);
                                if (geometryPlane2D == null)
                                {
                                    continue;
                                }
                                CompositeCurve compositeCurve = geometryPlane2D.ToPath3D(0.0).ToCompositeCurve();
                                if (compositeCurve == null)
                                {
                                    continue;
                                }
                                compositeCurve.EntityData = current.Cam3DMetadata;
                                // Every hidden line uses id -1, and the contour's status is not
                                // checked here, unlike outlines and machinings.
                                this.AddEntity(compositeCurve, -1, ToolingType.Outline, "HiddenLineEntities", plane, isCareful);
                            }
                            // The break means a plane with several Outline contours gets its
                            // hidden lines only once, mapped through the first such contour in
                            // Contours order.
                            break;
                        }
                    }
                }
            }
        }
    }
}
