/*
 * Turns the web and flange parts of a CAM model into export data: ComputeIntCamPath adds tool path
 * points and ComputeIntCamMarks adds text marks, both to _cCamExportPart. Both walk the same list
 * of original part ids and map each one through _partsIdDic to a part of _cam3D. They move its
 * geometry through the optional per-part matrix and then _matRootManchAss, _matAssemblyMan and
 * _matManToPre. Coordinates are stored relative to a point built from _origCornerLeft and
 * _longSideDir, rounded to four decimals, and tagged with a level chosen from the part's type in
 * _partFunctionTypeDic. The methods only append, so every field they read must be set before they
 * are called.
 */
namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Array;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Geometry.Modeling;
    using ValvoNia.Cn.Enum;
    using NormeLin;
    using Jalvavel.Processes.Base;
    using Jalvavel.Processes.Base.Link;
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;
    using Path = ValvoNia.Cad.Geometry.Geometry3D.Path3D;

    public partial class Export : IProjectExport
    {
        #region Fnc
        /// <summary>
        /// Appends one closed tool path per web or flange part to _cCamExportPart.Path, taken from the
        /// outline of the part's first contour. If any required model, box or assembly is missing,
        /// nothing is added.
        /// </summary>
        private void ComputeIntCamPath()
        {
            // Short-circuit order matters here: _cam3D.ProjectStructure is only touched after
            // _cam3D has been checked for null.
            if (_cam3D != null && _cCamExportPart != null && _origCornerLeft != null && _longSideDir != null && _cam3D.ProjectStructure.Assemblies.GetFirst() != null)
            {
                // Ids here are original part ids, not ids in _cam3D; a null or empty list ends the
                // method without output.
                List<int> webFlanges = dfGetFaceDictionnaryParts(PartFunctionType.Web_Flange);
                if (webFlanges != null && webFlanges.Count > 0)
                {
                    // Reference point for every exported coordinate: X from _origCornerLeft, Y from _longSideDir,
                    // Z halfway between _origCornerLeft.Z and _longSideDir.Z. Example: _origCornerLeft.Z = 0 and _longSideDir.Z
                    // = 400 give a centre Z of 200. The marks use the same formula, so paths and
                    // marks share one origin and must change together.
                    devDept.Geometry.Point3D boundingBoxMidcenter = new devDept.Geometry.Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2);
                    foreach (int idOriginalPart in webFlanges)
                    {
                        // An id with no entry in _partsIdDic is skipped silently, so such a part
                        // yields no path points at all.
                        if (_partsIdDic != null && _partsIdDic.ContainsKey(idOriginalPart))
                        {
                            // Reset for each part so that an outline found for an earlier part is
                            // never emitted again for this one.
                            Path shapeGeometry = null;
                            Part part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[idOriginalPart]);
                            if (part != null)
                            {
                                // Only the first contour of the part's toolings is read; any
                                // further contours are ignored.
                                List<PartContour> bradavanContour = part.GetToolings().Contours;
                                if (bradavanContour != null && bradavanContour.Count > 0)
                                {
                                    List<PartSolid3D> geo3Ds = bradavanContour[0].Get3DGeometries(1e-06, null, false);
                                    if (geo3Ds != null && geo3Ds.Count > 0)
                                    {
                                        // The loop does not break, so if several solids are
                                        // returned the outline of the last one wins; geometries of
                                        // other types are ignored.
                                        foreach (PartSolid3D geo3D in geo3Ds)
                                        {
                                            if (geo3D.Type == GeometryType.Solid)
                                            {
                                                shapeGeometry = geo3D.Solid.Face.Outline;
                                            }
                                        }
                                    }
                                }
                            }
                            // A part with no outline or an empty curve list adds nothing.
                            // Polygonize(0.1) runs on the next line, before the transforms and
                            // before Curves is read below, so the emitted points come from the
                            // polygonized outline.
                            if (shapeGeometry != null && (shapeGeometry as Path).Curves != null && (shapeGeometry as Path).Curves.Count > 0)
                            {
                                (shapeGeometry as Path).Polygonize(0.1);
                                // The part-specific matrix is optional: if the dictionary is null
                                // or has no entry for this id, the chain starts with
                                // _matRootManchAss.
                                if (_transformationMatrixDic != null)
                                {
                                    if (_transformationMatrixDic.ContainsKey(idOriginalPart))
                                    {
                                        shapeGeometry.TransformBy(new Transformation3D(_transformationMatrixDic[idOriginalPart]));
                                    }
                                }
                                // The transforms run in a fixed order (part matrix, root,
                                // assembly, then _matManToPre); matrix products do not commute, so
                                // reordering them moves every point. ComputeIntCamMarks repeats
                                // the same chain, and both must change together.
                                shapeGeometry.TransformBy(new Transformation3D(_matRootManchAss));
                                shapeGeometry.TransformBy(new Transformation3D(_matAssemblyMan));
                                shapeGeometry.TransformBy(new Transformation3D(_matManToPre));
                                // Each curve contributes only its start point, and one extra
                                // closing entry follows, so N curves give N + 1 entries. Example:
                                // an outline of 4 segments gives 5 entries, the fifth repeating
                                // the first point with End set.
                                for (int i = 0; i < (shapeGeometry as Path).Curves.Count; i++)
                                {
                                    ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve3D = (shapeGeometry as Path).Curves[i];
                                    ValvoNia.Cad.Cam.Blocs.CamPath camPath = new ValvoNia.Cad.Cam.Blocs.CamPath();
                                    // The indexer throws if a part in _partsIdDic
                                    // has no entry in _partFunctionTypeDic.
                                    PartFunctionType pieceType = _partFunctionTypeDic[idOriginalPart];
                                    // Level mapping: FrontWeb gives AME, TopFlange gives AILE_SUP,
                                    // BottomFlange gives AILE_INF, and any other type gives NONE.
                                    // The same switch appears for the closing entry and for marks.
                                    switch (pieceType)
                                    {
                                        case PartFunctionType.FrontWeb:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.AME;
                                            break;
                                        case PartFunctionType.TopFlange:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.AILE_SUP;
                                            break;
                                        case PartFunctionType.BottomFlange:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.AILE_INF;
                                            break;
                                        default:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.NONE;
                                            break;
                                    }
                                    // Each value is the offset from boundingBoxMidcenter rounded
                                    // to 4 decimals. Example: start X 1234.56789 and centre X 1000
                                    // give 234.5679.
                                    camPath.X = ValvoNia.Base.Tools.Math.Round(curve3D.StartPoint.X - boundingBoxMidcenter.X, 4, false);
                                    camPath.Y = ValvoNia.Base.Tools.Math.Round(curve3D.StartPoint.Y - boundingBoxMidcenter.Y, 4, false);
                                    camPath.Z = ValvoNia.Base.Tools.Math.Round(curve3D.StartPoint.Z - boundingBoxMidcenter.Z, 4, false);
                                    // Points of all parts go into one shared list that is never
                                    // cleared here, so calling this method twice adds every part
                                    // twice.
                                    _cCamExportPart.Path.Add(camPath);
                                    // True only on the last iteration. With a single curve, its
                                    // start point is written twice, the second time as the closing
                                    // entry.
                                    if (i + 1 >= (shapeGeometry as Path).Curves.Count)
                                    {
                                        // The closing entry reuses the start of the first curve,
                                        // so each part's sequence ends where it began.
                                        var curveReverse = (shapeGeometry as Path).Curves[0];
                                        var camPathend = new ValvoNia.Cad.Cam.Blocs.CamPath();
                                        // Reads the same dictionary entry as above, so the closing
                                        // entry always gets the same level as the rest of the
                                        // part.
                                        pieceType = _partFunctionTypeDic[idOriginalPart];
                                        switch (pieceType)
                                        {
                                            case PartFunctionType.FrontWeb:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.AME;
                                                break;
                                            case PartFunctionType.TopFlange:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.AILE_SUP;
                                                break;
                                            case PartFunctionType.BottomFlange:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.AILE_INF;
                                                break;
                                            default:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.NONE;
                                                break;
                                        }
                                        camPathend.X = ValvoNia.Base.Tools.Math.Round(curveReverse.StartPoint.X - boundingBoxMidcenter.X, 4, false);
                                        camPathend.Y = ValvoNia.Base.Tools.Math.Round(curveReverse.StartPoint.Y - boundingBoxMidcenter.Y, 4, false);
                                        camPathend.Z = ValvoNia.Base.Tools.Math.Round(curveReverse.StartPoint.Z - boundingBoxMidcenter.Z, 4, false);
                                        // Only the closing entry carries End = true, so within the
                                        // shared Path list each part's run ends at exactly one
                                        // flagged entry.
                                        camPathend.End = true;
                                        this._cCamExportPart.Path.Add(camPathend);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one text mark per marking of each web or flange part to _cCamExportPart.Mark. It uses
        /// the same origin, mirror and rotations as ComputeIntCamPath, so marks line up with the
        /// contours.
        /// </summary>
        private void ComputeIntCamMarks()
        {
            // Same guard as ComputeIntCamPath; if it fails, no marks are added.
            if (_cam3D != null && _cCamExportPart != null && _origCornerLeft != null && _longSideDir != null && _cam3D.ProjectStructure.Assemblies.GetFirst() != null)
            {
                List<int> webFlanges = dfGetFaceDictionnaryParts(PartFunctionType.Web_Flange);
                if (webFlanges != null && webFlanges.Count > 0)
                {
                    // Built with the same formula as in ComputeIntCamPath; both must stay
                    // identical or marks drift away from contours.
                    devDept.Geometry.Point3D boundingBoxMidcenter = new devDept.Geometry.Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2);
                    foreach (int idOriginalPart in webFlanges)
                    {
                        // Parts missing from _partsIdDic or from the model are skipped, as they
                        // are for paths.
                        if (_partsIdDic != null && _partsIdDic.ContainsKey(idOriginalPart))
                        {
                            Part part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[idOriginalPart]);
                            if (part != null)
                            {
                                // Unlike contours, every marking of the part is processed, each
                                // giving at most one mark.
                                List<PartMarking> bradavanMarking = part.GetToolings().Markings;

                                if (bradavanMarking != null && bradavanMarking.Count > 0)
                                {
                                    foreach (PartMarking marking in bradavanMarking)
                                    {
                                        Point3D pointEmplacement = (Point3D)marking.Point.Clone();
                                        PartSolid3D finalSolide = null;
                                        // Only the first returned geometry is used; it decides the
                                        // mark position.
                                        List<PartSolid3D> geo3Ds = marking.Get3DGeometries(0.01, null, true);
                                        if (geo3Ds != null && geo3Ds.Count > 0)
                                        {
                                            finalSolide = geo3Ds[0];
                                        }
                                        // A marking without any 3D geometry adds no mark.
                                        if (finalSolide != null)
                                        {
                                            // The position comes from the midpoint of the
                                            // geometry's outline, replacing the value taken from
                                            // marking.Point above.
                                            pointEmplacement = finalSolide.Solid.Face.Outline.MidPoint;
                                            if (_transformationMatrixDic != null)
                                            {
                                                if (_transformationMatrixDic.ContainsKey(idOriginalPart))
                                                {
                                                    // The same transform chain and order as the path
                                                    // points, applied through each Transformation3D's
                                                    // Matrix.
                                                    pointEmplacement.TransformBy(new Transformation3D(_transformationMatrixDic[idOriginalPart]).Matrix);
                                                }
                                            }
                                            pointEmplacement.TransformBy(new Transformation3D(_matRootManchAss).Matrix);
                                            pointEmplacement.TransformBy(new Transformation3D(_matAssemblyMan).Matrix);
                                            pointEmplacement.TransformBy(new Transformation3D(_matManToPre).Matrix);
                                            var cammark = new ValvoNia.Cad.Cam.Blocs.CamMark();
                                            // Same level mapping as the paths, and it can throw in
                                            // the same way if the id is missing from
                                            // _partFunctionTypeDic.
                                            PartFunctionType pieceType = _partFunctionTypeDic[idOriginalPart];
                                            switch (pieceType)
                                            {
                                                case PartFunctionType.FrontWeb:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.AME;
                                                    break;
                                                case PartFunctionType.TopFlange:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.AILE_SUP;
                                                    break;
                                                case PartFunctionType.BottomFlange:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.AILE_INF;
                                                    break;
                                                default:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.NONE;
                                                    break;
                                            }
                                            cammark.Text = marking.Text;
                                            cammark.X = ValvoNia.Base.Tools.Math.Round(pointEmplacement.X - boundingBoxMidcenter.X, 4, false);
                                            cammark.Y = ValvoNia.Base.Tools.Math.Round(pointEmplacement.Y - boundingBoxMidcenter.Y, 4, false);
                                            cammark.Z = ValvoNia.Base.Tools.Math.Round(pointEmplacement.Z - boundingBoxMidcenter.Z, 4, false);
                                            // The angle is copied from the marking as it is; the
                                            // matrices above move only the position.
                                            cammark.Angle = marking.Angle;
                                            // Marks from all parts go into one list that this
                                            // method never clears, so a second call duplicates
                                            // them.
                                            this._cCamExportPart.Mark.Add(cammark);
                                        }
                                    }
                                }

                            }
                        }
                    }
                }
            }
        }

        #endregion
    }
}
