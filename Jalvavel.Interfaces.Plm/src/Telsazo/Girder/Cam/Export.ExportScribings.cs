/*
 * Turns the scribing toolings of a girder's web and flange plates into CAM marking points on the
 * part being exported. ExportScribings picks part indexes through dfGetFaceDictionnaryParts and
 * looks each part up by id. It takes the first 3D solid of every scribing and carries its
 * extrusion path through the part, root, assembly and final matrices. It then appends points
 * offset from an origin built from _origCornerLeft and _longSideDir. It reads shared Export fields
 * that must be filled before it runs, and it only adds to _cCamExportPart.Scribing without
 * clearing it, so calling it twice appends the points twice.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry2D;
using devDept.Geometry;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Geometry.Modeling;
using Jalvavel.Processes.Api.Model.Link;
using Jalvavel.Processes.Base.Link;
using Jalvavel.Processes.Plm.Link;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Tools;
using Jalvavel.Interfaces.Plm.Zalmeto;

namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export : IProjectExport
    {
        /// <summary>
        /// Writes one marking point per curve start of each web and flange plate's scribing paths
        /// into _cCamExportPart.Scribing, then one closing point marked End. Nothing is written unless _cam3D,
        /// _cCamExportPart, _longSideDir and _origCornerLeft are set and the project has a first assembly.
        /// </summary>
        private void ExportScribings()
        {
            // The first assembly is only null-checked here and is not otherwise read, but without
            // it nothing is written even when parts exist.
            if (_cam3D != null && _cCamExportPart != null && _longSideDir != null && _origCornerLeft != null && _cam3D.ProjectStructure.Assemblies.GetFirst() != null)
            {
                // A null or empty list ends the method with no output. The values are keys into
                // _partsIdDic, _transformationMatrixDic and _partFunctionTypeDic, not part ids
                // themselves.
                List<int> partIndexes = dfGetFaceDictionnaryParts(PartFunctionType.Web_Flange);
                if (partIndexes != null && partIndexes.Count > 0)
                {
                    // X comes from _origCornerLeft and Y from _longSideDir, while Z is the midpoint of the two Z
                    // values. For example, _origCornerLeft.Z = 0 and _longSideDir.Z = 400 give an origin Z of 200, so
                    // marking points are measured from the mid-height of that span.
                    devDept.Geometry.Point3D origin = new devDept.Geometry.Point3D(_origCornerLeft.X, _longSideDir.Y, _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2.0);
                    foreach (int partIndex in partIndexes)
                    {
                        // Parts with no id entry in _partsIdDic are skipped without output.
                        if (_partsIdDic != null && _partsIdDic.ContainsKey(partIndex))
                        {
                            // The index is mapped to an id first, and a null result from
                            // GetItemById skips the part.
                            Part part = _cam3D.ProjectStructure.Parts.GetItemById(_partsIdDic[partIndex]);
                            if (part != null)
                            {
                                // Only the scribings are taken from the part's toolings, and all
                                // other tooling kinds are ignored.
                                List<PartScribing> scribings = part.GetToolings().Scribings;
                                if (scribings != null && scribings.Count > 0)
                                {
                                    foreach (PartScribing scribing in scribings)
                                    {
                                        // Scribing.Path only decides whether the scribing is used.
                                        // The points come from the solid's extrusion path below,
                                        // not from these curves.
                                        if (scribing.Path != null && scribing.Path.Curves != null && scribing.Path.Curves.Count > 0)
                                        {
                                            PartSolid3D solid = null;
                                            // Only the first returned solid is used, so any
                                            // further solids of the same scribing give no points.
                                            // A null or empty list skips the scribing.
                                            List<PartSolid3D> solids = scribing.Get3DGeometries(0.01, null, true);
                                            if (solids != null && solids.Count > 0)
                                            {
                                                solid = solids[0];
                                            }
                                            if (solid != null)
                                            {
                                                Path3D path = solid.Solid.Extrusion;
                                                // Polygonize runs before any transform and before
                                                // Curves is read, so the number of curves, and so of
                                                // points written, depends on how it splits this path
                                                // with 0.1.
                                                path.Polygonize(0.1);
                                                // The per-part transform is applied only when _transformationMatrixDic
                                                // has an entry for this part. _matRootManchAss, _matAssemblyMan and _matManToPre
                                                // always follow in that fixed order, and reordering
                                                // them changes the result unless they commute.
                                                if (_transformationMatrixDic != null && _transformationMatrixDic.ContainsKey(partIndex))
                                                {
                                                    path.TransformBy(new Transformation3D(_transformationMatrixDic[partIndex]));
                                                }
                                                path.TransformBy(new Transformation3D(_matRootManchAss));
                                                path.TransformBy(new Transformation3D(_matAssemblyMan));
                                                path.TransformBy(new Transformation3D(_matManToPre));
                                                // Each curve adds only its start point, so the end
                                                // of the last curve is written only if it coincides
                                                // with some start.
                                                for (int i = 0; i < path.Curves.Count; i++)
                                                {
                                                    ICurve3D curve = path.Curves[i];
                                                    CamPath camPath = new CamPath();
                                                    // _partFunctionTypeDic must contain partIndex, because the indexer
                                                    // throws otherwise. Functions other than FrontWeb,
                                                    // TopFlange and BottomFlange give Niveau.None.
                                                    PartFunctionType function = _partFunctionTypeDic[partIndex];
                                                    Niveau niveau = Niveau.NONE;
                                                    if (function == PartFunctionType.FrontWeb)
                                                    {
                                                        niveau = Niveau.AME;
                                                    }
                                                    if (function == PartFunctionType.TopFlange)
                                                    {
                                                        niveau = Niveau.AILE_SUP;
                                                    }
                                                    if (function == PartFunctionType.BottomFlange)
                                                    {
                                                        niveau = Niveau.AILE_INF;
                                                    }
                                                    // This if chain and the switch for the closing point
                                                    // below give the same level for each function. If
                                                    // one of them changes, the other must change too, or
                                                    // points of one path would carry different levels.
                                                    camPath.niv = niveau;
                                                    // Coordinates are offsets from origin. For example,
                                                    // a start X of 1250.5 with origin X 1000 gives
                                                    // 250.5, which is then passed to Round with 4 and
                                                    // false, as are Y and Z.
                                                    camPath.X = global::ValvoNia.Base.Tools.Math.Round(curve.StartPoint.X - origin.X, 4, false);
                                                    camPath.Y = global::ValvoNia.Base.Tools.Math.Round(curve.StartPoint.Y - origin.Y, 4, false);
                                                    camPath.Z = global::ValvoNia.Base.Tools.Math.Round(curve.StartPoint.Z - origin.Z, 4, false);
                                                    // Points are appended in curve order after any
                                                    // points already in Scribing, so their order in the
                                                    // output follows the order of parts, scribings and
                                                    // curves.
                                                    _cCamExportPart.Scribing.Add(camPath);
                                                }
                                                // This runs once per solid, after all of its curve
                                                // points, so each scribing that yields geometry gets
                                                // its own closing point rather than one per export.
                                                if (path.Curves.Count > 0)
                                                {
                                                    // The closing point repeats the start of the first
                                                    // curve after the same transforms. For example,
                                                    // points A, B and C are followed by A again marked
                                                    // End, so each path returns to where it began.
                                                    ICurve3D firstCurve = path.Curves[0];
                                                    CamPath endPath = new CamPath();
                                                    // The same indexer is read again here and throws in
                                                    // the same way if partIndex is missing.
                                                    PartFunctionType endFunction = _partFunctionTypeDic[partIndex];
                                                    switch (endFunction)
                                                    {
                                                        case PartFunctionType.FrontWeb:
                                                            endPath.niv = Niveau.AME;
                                                            break;
                                                        case PartFunctionType.TopFlange:
                                                            endPath.niv = Niveau.AILE_SUP;
                                                            break;
                                                        case PartFunctionType.BottomFlange:
                                                            endPath.niv = Niveau.AILE_INF;
                                                            break;
                                                        default:
                                                            endPath.niv = Niveau.NONE;
                                                            break;
                                                    }
                                                    endPath.X = global::ValvoNia.Base.Tools.Math.Round(firstCurve.StartPoint.X - origin.X, 4, false);
                                                    endPath.Y = global::ValvoNia.Base.Tools.Math.Round(firstCurve.StartPoint.Y - origin.Y, 4, false);
                                                    endPath.Z = global::ValvoNia.Base.Tools.Math.Round(firstCurve.StartPoint.Z - origin.Z, 4, false);
                                                    // End is set only on this closing point. Points
                                                    // added in the loop keep whatever value a new
                                                    // CamPath gives End.
                                                    endPath.End = true;
                                                    _cCamExportPart.Scribing.Add(endPath);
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
