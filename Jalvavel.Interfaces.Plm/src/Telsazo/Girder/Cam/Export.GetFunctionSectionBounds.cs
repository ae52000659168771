/*
 * Finds the cross-section extents of the parts assigned to one function (front web, top flange or
 * bottom flange) at a given position. GetFunctionSectionBounds first cuts those parts with a plane
 * perpendicular to X through the point and picks one part by comparing section maxima. It then
 * moves the point into that part's frame, takes a normal from the part's deformed state when one
 * is available, builds a cutting plane, and hands it to GetSectionBounds for model-space extents
 * or to GetLocalSectionBounds for extents in each part's frame, centred on the section. All three
 * methods share the matrix chain _matManToPre, _matAssemblyMan and _matRootManchAss plus the
 * per-part matrices in _transformationMatrixDic. Each method returns a box from double.MinValue to
 * double.MaxValue when it finds nothing to measure.
 */
using System.Collections.Generic;
using devDept.Eyeshot.Control;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using Jalvavel.Processes.Api.Model;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using CadPoint3D = ValvoNia.Cad.Geometry.Geometry3D.Point3D;
using CadVector3D = ValvoNia.Cad.Geometry.Geometry3D.Vector3D;
using EyeshotHelper = ValvoNia.Cad.Graphics.EyeshotHelper;
using Matrix = ValvoNia.Cad.Geometry.Array.Matrix;
using Part = ValvoNia.Cad.Cam3D.ProjectStructure.Part;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport, ILinkExport, ILinkObject, SOLVEVANReadOnly
    {
        /// <summary>
        /// Returns two corner points, and local selects which bounds method takes the final
        /// measurement. Any check that fails along the way ends at the whole-range box at the
        /// bottom instead of returning early. Such failures include an empty id list, no part cut
        /// by the first plane, a missing matrix, a failed inverse, a null part or normal, and a
        /// null plane.
        /// </summary>
        private Point3D[] GetFunctionSectionBounds(CadPoint3D point, PartFunctionType function = PartFunctionType.Undefined, bool local = false)
        {
            // Undefined is treated as FrontWeb, so calling with no function argument measures the
            // front web parts.
            if (function == PartFunctionType.Undefined)
            {
                function = PartFunctionType.FrontWeb;
            }

            // The normal starts as the Z axis and is replaced only when a deformed-state face is
            // found for the point further down.
            var ids = dfGetFaceDictionnaryParts(function);
            var normal = CadVector3D.AxisZ;
            if (ids != null && ids.Count > 0)
            {
                if (_progressiveItemIdDic != null && _progressiveItemIdDic.Count > 0)
                {
                    var selected = -1;
                    // The selection cut is perpendicular to the X axis at the point's X, so only
                    // point.X influences which part is chosen here.
                    var plane = new Plane(
                        new Point3D(point.X, 0, 0),
                        Vector3D.AxisX);
                    foreach (var id in ids)
                    {
                        // Ids missing from _progressiveItemIdDic are skipped and never become the
                        // selection.
                        if (_progressiveItemIdDic.ContainsKey(id))
                        {
                            var mesh = (Mesh)_GetEntity(id);
                            if (mesh != null)
                            {
                                // A part that the plane misses yields no curves and is never
                                // selected. The coarser 0.1 tolerance used here only affects the
                                // selection cut, not the final measurement.
                                var curves = mesh.Section(plane, 0.1);
                                if (curves != null && curves.Length > 0)
                                {
                                    var section = new CompositeCurve(curves);
                                    section.Regen(0.1);
                                    // The first part with a non-empty section is taken as the
                                    // selection, and each later part replaces it only if it wins
                                    // the comparison below.
                                    if (selected == -1)
                                    {
                                        selected = id;
                                    }
                                    else
                                    {
                                        // The current selection is measured again on every
                                        // comparison, with GetSectionBounds restricted to its id.
                                        // Its second corner, bounds[1], is compared with the
                                        // candidate's BoxMax.
                                        var bounds = GetSectionBounds(plane, new List<int> { selected });
                                        if (bounds != null && bounds.Length == 2)
                                        {
                                            // FrontWeb keeps the section reaching highest in Z,
                                            // TopFlange the highest in Y and BottomFlange the
                                            // lowest in Y, and any other function keeps the first
                                            // part found. For example, a front-web candidate with
                                            // BoxMax.Z 450 replaces a selection whose bounds[1].Z
                                            // is 400.
                                            switch (function)
                                            {
                                                case PartFunctionType.FrontWeb:
                                                    {
                                                        if (section.BoxMax.Z > bounds[1].Z)
                                                        {
                                                            selected = id;
                                                        }
                                                        break;
                                                    }
                                                case PartFunctionType.TopFlange:
                                                    {
                                                        if (section.BoxMax.Y > bounds[1].Y)
                                                        {
                                                            selected = id;
                                                        }
                                                        break;
                                                    }
                                                case PartFunctionType.BottomFlange:
                                                    {
                                                        // If the recomputed bounds are the whole-range box,
                                                        // bounds[1].Y is double.MaxValue, so a bottom-flange
                                                        // candidate always replaces the selection, while the
                                                        // two cases above never do.
                                                        if (section.BoxMax.Y < bounds[1].Y)
                                                        {
                                                            selected = id;
                                                        }
                                                        break;
                                                    }
                                            }
                                        }
                                    }
                                }
                            }
                        }
                    }

                    // Everything from here needs the selected part's own matrix and successful
                    // inverses of all four matrices. A missing key or a failed Inverse drops
                    // through to the whole-range box.
                    if (selected > -1)
                    {
                        if (_transformationMatrixDic != null)
                        {
                            if (_transformationMatrixDic.ContainsKey(selected))
                            {
                                var drrInverse = Matrix.Identity(4);
                                if (_matManToPre.Inverse(out drrInverse))
                                {
                                    var drqInverse = Matrix.Identity(4);
                                    if (_matAssemblyMan.Inverse(out drqInverse))
                                    {
                                        var drpInverse = Matrix.Identity(4);
                                        if (_matRootManchAss.Inverse(out drpInverse))
                                        {
                                            var partInverse = Matrix.Identity(4);
                                            if (_transformationMatrixDic[selected].Inverse(out partInverse))
                                            {
                                                // The point is cloned so the caller's point stays
                                                // untouched. The inverses go from the outermost
                                                // matrix _matManToPre inward to the part's own matrix, which
                                                // takes the point into part coordinates.
                                                var localPoint = (CadPoint3D)point.Clone();

                                                localPoint.TransformBy(drrInverse);

                                                localPoint.TransformBy(drqInverse);

                                                localPoint.TransformBy(drpInverse);

                                                localPoint.TransformBy(partInverse);

                                                Part part = null;

                                                // The lookup assumes that _partsIdDic has an entry
                                                // for the selected id, which maps it to the project
                                                // part.
                                                part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[selected]);

                                                if (part != null)
                                                {
                                                    if (_partStillExists != null)
                                                    {
                                                        if (_partStillExists.ContainsKey(selected))
                                                        {
                                                            // The deformed-state normal is used only when _partStillExists
                                                            // marks the selected part as true. Otherwise the
                                                            // normal stays the part's local Z axis.
                                                            if (_partStillExists[selected])
                                                            {
                                                                if (part.GetDeformedState() != null)
                                                                {
                                                                    // The face is searched with the point already in the
                                                                    // part's coordinates, the same frame the point was
                                                                    // moved into above.
                                                                    var faceIndex = part.GetDeformedState().GetFaceIndex(localPoint);
                                                                    if (faceIndex > -1)
                                                                    {
                                                                        normal = part.GetDeformedState().GetNormal(faceIndex, true);
                                                                    }
                                                                }
                                                            }
                                                        }
                                                    }

                                                    if (normal != null)
                                                    {
                                                        // The product is built by left-multiplying, so it
                                                        // equals _matManToPre*_matAssemblyMan*_matRootManchAss*_transformationMatrixDic[selected]. That is the
                                                        // exact inverse of the chain applied to localPoint
                                                        // above, so the local point and normal go back to
                                                        // model space.
                                                        Transformation transformation = new Identity();
                                                        transformation = new Transformation(_transformationMatrixDic[selected].ToArray()) * transformation;

                                                        transformation = new Transformation(_matRootManchAss.ToArray()) * transformation;

                                                        transformation = new Transformation(_matAssemblyMan.ToArray()) * transformation;

                                                        transformation = new Transformation(_matManToPre.ToArray()) * transformation;

                                                        // _GetPlan receives the local point, the normal and
                                                        // the local-to-model transformation, and the plane
                                                        // it returns drives the final cut. A null plane
                                                        // falls through to the whole-range box.
                                                        plane = _GetPlan(EyeshotHelper.ToPoint3D(localPoint), EyeshotHelper.ToVector3D(normal), transformation);
                                                        if (plane != null)
                                                        {
                                                            if (!local)
                                                            {
                                                                // The final measurement uses every part of the
                                                                // function again, not only the selected one, so all
                                                                // those parts are cut by the new plane.
                                                                return GetSectionBounds(plane, dfGetFaceDictionnaryParts(function));
                                                            }
                                                            else
                                                            {
                                                                // localPoint is passed on so the local method can
                                                                // find a face on each part's deformed state with a
                                                                // point in part coordinates.
                                                                return GetLocalSectionBounds(plane, localPoint, dfGetFaceDictionnaryParts(function));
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

            // This whole-range box is returned whenever a step above fails.
            return new Point3D[] { new Point3D(double.MinValue, double.MinValue, double.MinValue), new Point3D(double.MaxValue, double.MaxValue, double.MaxValue) };
        }
        /// <summary>
        /// Cuts the design's entities with the plane and combines the box of each non-empty section
        /// through getMinMaxVector. The curves are measured as Section returns them, with no change
        /// of frame. A null ids list includes every entity. The whole-range box is returned when
        /// _design or its entity list is null or when no entity is cut.
        /// </summary>
        private Point3D[] GetSectionBounds(Plane plane, List<int> ids = null)
        {
            var result = new Point3D[2];
            result[0] = new Point3D(double.MinValue, double.MinValue, double.MinValue);
            result[1] = new Point3D(double.MaxValue, double.MaxValue, double.MaxValue);
            if (_design != null)
            {
                var sections = new List<Point3D[]>();
                if (_design.Entities != null)
                {
                    for (var index = 0; index < _design.Entities.Count; index++)
                    {
                        var entity = _design.Entities[index];
                        // An entity is excluded only when its EntityData is an int missing from
                        // ids. For example, with ids {3, 7}, data 5 is skipped, while data 3, null
                        // data and non-int data are all cut.
                        var include = true;
                        if (entity.EntityData != null)
                        {
                            if (entity.EntityData is int)
                            {
                                if (ids != null)
                                {
                                    if (!ids.Contains((int)entity.EntityData))
                                    {
                                        include = false;
                                    }
                                }
                            }
                        }

                        if (include)
                        {
                            // Each included entity is cast to Mesh, so every entity in _design must be
                            // one.
                            var curves = ((Mesh)entity).Section(plane, 0.01);
                            if (curves != null)
                            {
                                if (curves.Length > 0)
                                {
                                    // The pieces are joined into one composite curve and
                                    // regenerated before its box is read, so BoxMin and BoxMax
                                    // cover the whole section.
                                    var curve = new CompositeCurve(curves);
                                    curve.Regen(0.01);
                                    var bounds = new Point3D[2];
                                    bounds[0] = curve.BoxMin;
                                    bounds[1] = curve.BoxMax;
                                    sections.Add(bounds);
                                }
                            }
                        }
                    }

                    // When no entity produced a section, result keeps the whole-range box.
                    if (sections.Count > 0)
                    {
                        result = getMinMaxVector(sections);
                    }
                }
            }

            return result;
        }
        /// <summary>
        /// Works like GetSectionBounds, except that each section is first moved from model space
        /// into its part's frame. When the part still exists and a face is found for point, the
        /// section is moved further into that face's frame. It is then centred on the midpoint of
        /// its own box before its extents are recorded.
        /// </summary>
        private Point3D[] GetLocalSectionBounds(Plane plane, CadPoint3D point, List<int> ids = null)
        {
            var result = new Point3D[2];
            result[0] = new Point3D(double.MinValue, double.MinValue, double.MinValue);
            result[1] = new Point3D(double.MaxValue, double.MaxValue, double.MaxValue);
            var sections = new List<Point3D[]>();
            if (_design != null)
            {
                if (_design.Entities != null)
                {
                    for (var index = 0; index < _design.Entities.Count; index++)
                    {
                        var entity = _design.Entities[index];

                        var include = true;
                        if (entity.EntityData != null)
                        {
                            if (entity.EntityData is int)
                            {
                                if (ids != null)
                                {
                                    if (!ids.Contains((int)entity.EntityData))
                                    {
                                        include = false;
                                    }
                                }
                            }
                        }

                        if (include)
                        {
                            var curves = ((Mesh)entity).Section(plane, 0.01);
                            if (curves != null)
                            {
                                if (curves.Length > 0)
                                {
                                    var curve = new CompositeCurve(curves);
                                    curve.Regen(0.01);

                                    // If any of these inverses fails, the curve skips every change
                                    // of frame and is measured in the coordinates Section
                                    // produced, though it is still centred below.
                                    var drrInverse = Matrix.Identity(4);
                                    var drqInverse = Matrix.Identity(4);
                                    var drpInverse = Matrix.Identity(4);

                                    if (_matManToPre.Inverse(out drrInverse))
                                    {
                                        if (_matAssemblyMan.Inverse(out drqInverse))
                                        {
                                            if (_matRootManchAss.Inverse(out drpInverse))
                                            {
                                                var partInverse = Matrix.Identity(4);
                                                // An included entity must carry an int id that is a
                                                // key of _transformationMatrixDic. Otherwise the cast or the lookup
                                                // throws.
                                                if (_transformationMatrixDic[(int)entity.EntityData].Inverse(out partInverse))
                                                {
                                                    // The inverses are applied from the outermost matrix
                                                    // inward, the same order used for the point in
                                                    // GetFunctionSectionBounds.
                                                    curve.TransformBy(new Transformation(drrInverse.ToArray()));

                                                    curve.TransformBy(new Transformation(drqInverse.ToArray()));

                                                    curve.TransformBy(new Transformation(drpInverse.ToArray()));

                                                    curve.TransformBy(new Transformation(partInverse.ToArray()));

                                                    Part part = null;

                                                    part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[(int)entity.EntityData]);

                                                    if (part != null)
                                                    {
                                                        if (_partStillExists != null)
                                                        {
                                                            if (_partStillExists.ContainsKey((int)entity.EntityData))
                                                            {
                                                                if (_partStillExists[(int)entity.EntityData])
                                                                {
                                                                    if (part.GetDeformedState() != null)
                                                                    {
                                                                        // point is the selected part's local point, and it
                                                                        // is used to look up a face on the deformed state of
                                                                        // each included entity's part, whichever part that
                                                                        // is.
                                                                        var faceIndex = part.GetDeformedState().GetFaceIndex(point);
                                                                        if (faceIndex > -1)
                                                                        {
                                                                            var faceInverse = Matrix.Identity(4);
                                                                            // The face transformation is inverted to bring the
                                                                            // curve into that face's frame. If it cannot be
                                                                            // inverted, the curve stays in part coordinates.
                                                                            if (part.GetDeformedState().GetTransformation(faceIndex).Matrix.Inverse(out faceInverse))
                                                                            {
                                                                                curve.TransformBy(new Transformation(faceInverse.ToArray()));

                                                                                curve.Regen(0.01);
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

                                    // The center is the midpoint of the section box. For example,
                                    // BoxMin (5, 10, -4) and BoxMax (5, 30, 16) give center (5,
                                    // 20, 6), and after the translation the box runs from -10 to
                                    // 10 in both Y and Z.
                                    var center = curve.BoxMin + (curve.BoxMax - curve.BoxMin) / 2;

                                    curve.Translate(new Vector3D((-1d * center).ToArray()));

                                    // The curve is regenerated again so the box read below
                                    // reflects the translated curve.
                                    curve.Regen(0.01);

                                    var bounds = new Point3D[2];
                                    // Both corners keep the X of the center before translation,
                                    // while Y and Z are the centred extents, so each recorded box
                                    // is symmetric about zero in Y and Z.
                                    bounds[0] = new Point3D(center.X, curve.BoxMin.Y, curve.BoxMin.Z);
                                    bounds[1] = new Point3D(center.X, curve.BoxMax.Y, curve.BoxMax.Z);

                                    // Negative ids are never looked up in _partFunctionTypeDic, so they keep the
                                    // web orientation.
                                    if ((int)entity.EntityData > -1)
                                    {
                                        if (_partFunctionTypeDic.ContainsKey((int)entity.EntityData))
                                        {
                                            if (_partFunctionTypeDic[(int)entity.EntityData] == PartFunctionType.TopFlange || _partFunctionTypeDic[(int)entity.EntityData] == PartFunctionType.BottomFlange)
                                            {
                                                // For parts whose function is TopFlange or
                                                // BottomFlange, the centred Y and Z extents are
                                                // stored swapped, so their second and third
                                                // coordinates come in the opposite order from those
                                                // of other parts.
                                                bounds[0] = new Point3D(center.X, curve.BoxMin.Z, curve.BoxMin.Y);
                                                bounds[1] = new Point3D(center.X, curve.BoxMax.Z, curve.BoxMax.Y);
                                            }
                                        }
                                    }

                                    // Each entity adds one centred box, and the boxes are combined
                                    // only after the loop.
                                    sections.Add(bounds);
                                }
                            }
                        }
                    }

                    if (sections.Count > 0)
                    {
                        // With no non-empty sections, result keeps the whole-range box set at the
                        // start.
                        result = getMinMaxVector(sections);
                    }
                }
            }

            return result;
        }
    }
}
