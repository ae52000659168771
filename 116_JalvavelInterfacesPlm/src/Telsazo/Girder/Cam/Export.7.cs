namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    using ValvoNia.Cad.Cam;
    using ValvoNia.Cad.Cam.Blocs;
    using ValvoNia.Cad.Cam3D;
    using ValvoNia.Cad.Cam3D.Library.ProfileCatalog;
    using ValvoNia.Cad.Cam3D.ProfileItems;
    using ValvoNia.Cad.Cam3D.ProjectStructure;
    using ValvoNia.Cad.Cam3D.Toolings;
    using ValvoNia.Cad.CamPro;
    using ValvoNia.Cad.Geometry;
    using ValvoNia.Cad.Geometry.Array;
    using ValvoNia.Cad.Geometry.Database;
    using ValvoNia.Cad.Geometry.Files;
    using ValvoNia.Cad.Geometry.Geometry2D;
    using ValvoNia.Cad.Geometry.Geometry3D;
    using ValvoNia.Cad.Geometry.Modeling;
    using ValvoNia.Cad.Geometry.Profiles;
    using ValvoNia.Cad.Geometry.Tools;
    using ValvoNia.Cad.Plm.Toolings.Steel;
    using ValvoNia.Cad.Tools.OutputFile;
    using ValvoNia.Cn.Enum;
    using ValvoNia.Cn.Models;
    using ValvoNia.Cn.Models.Enum.Steel;
    using ValvoNia.Cn.Models.Plm.Decompiler.Position.BOMs;
    using ValvoNia.Cn.Models.Plm.Decompiler.Position.Profils;
    using ValvoNia.Logs;
    using ValvoNia.Logs.Enum;
    using ValvoNia.Services.Cad.Plm.Profil.Telsazo.Profile.Girder;
    using ValvoNia.UI.Cad.Forms.View3D;
    using NormeLin;
    using NormeLin.Base.Cad.UserObjects;
    using Jalvavel.Fnc.Exception;
    using Jalvavel.Interfaces.Plm.Telsazo.Girder.Tools;
    using Jalvavel.Interfaces.Plm.Telsazo.Op;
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
        /// Appends one closed tool path per web or flange part to camModel.Path, taken from the
        /// outline of the part's first contour. If any required model, box or assembly is missing,
        /// nothing is added.
        /// </summary>
        private void ComputeIntCamPath()
        {
            if (model != null && camModel != null && BoxRotate != null && Box != null && model.ProjectStructure.Assemblies.GetFirst() != null)
            {
                List<int> webFlanges = GetOriginalPieceIdLstbyPieceType(PartFunctionType.Web_Flange);
                if (webFlanges != null && webFlanges.Count > 0)
                {
                    // Reference point for every exported coordinate: X from BoxRotate, Y from Box,
                    // Z halfway between BoxRotate.Z and Box.Z. Example: BoxRotate.Z = 0 and Box.Z
                    // = 400 give a centre Z of 200. The marks use the same formula, so paths and
                    // marks share one origin and must change together.
                    devDept.Geometry.Point3D boundingBoxMidcenter = new devDept.Geometry.Point3D(BoxRotate.X, Box.Y, BoxRotate.Z + (Box.Z - BoxRotate.Z) / 2);
                    foreach (int idOriginalPart in webFlanges)
                    {
                        if (dicPieceIdByOriginalPiece != null && dicPieceIdByOriginalPiece.ContainsKey(idOriginalPart))
                        {
                            Path shapeGeometry = null;
                            Part part = model.ProjectStructure.Parts.GetItemById(dicPieceIdByOriginalPiece[idOriginalPart]);
                            if (part != null)
                            {
                                List<PartContour> bradavanContour = part.GetToolings().Contours;
                                if (bradavanContour != null && bradavanContour.Count > 0)
                                {
                                    List<PartSolid3D> geo3Ds = bradavanContour[0].Get3DGeometries(1e-06, null, false);
                                    if (geo3Ds != null && geo3Ds.Count > 0)
                                    {
                                        foreach (PartSolid3D geo3D in geo3Ds)
                                        {
                                            if (geo3D.Type == GeometryType.Solid)
                                            {
                                                // Only the outline of the last solid in the list is
                                                // kept; earlier solids are overwritten, and
                                                // non-solid geometries are ignored.
                                                shapeGeometry = geo3D.Solid.Face.Outline;
                                            }
                                        }
                                    }
                                }
                            }
                            // A part with no contour, no solid or an empty outline adds nothing to
                            // the program and raises no error.
                            if (shapeGeometry != null && (shapeGeometry as Path).Curves != null && (shapeGeometry as Path).Curves.Count > 0)
                            {
                                (shapeGeometry as Path).Polygonize(0.1);
                                // The per-part mirror must be applied before the shared axis
                                // rotations, because the matrix is keyed to the part's own frame.
                                // Swapping the order would mirror about an axis that has already
                                // been rotated.
                                if (dicSymetryAxeX != null)
                                {
                                    if (dicSymetryAxeX.ContainsKey(idOriginalPart))
                                    {
                                        shapeGeometry.TransformBy(new Transformation3D(dicSymetryAxeX[idOriginalPart]));
                                    }
                                }
                                // The X, Y and Z rotations are applied in this fixed order. The
                                // marks use the same order, so a change here must also be made
                                // there or marks will no longer sit on their contours.
                                shapeGeometry.TransformBy(new Transformation3D(matAxeX));
                                shapeGeometry.TransformBy(new Transformation3D(matAxeY));
                                shapeGeometry.TransformBy(new Transformation3D(matAxeZ));
                                // Each curve adds one point, its start point. Because the path is
                                // closed, the end of one curve is the start of the next, so the
                                // end points are never emitted separately.
                                for (int i = 0; i < (shapeGeometry as Path).Curves.Count; i++)
                                {
                                    ValvoNia.Cad.Geometry.Geometry3D.ICurve3D curve3D = (shapeGeometry as Path).Curves[i];
                                    ValvoNia.Cad.Cam.Blocs.CamPath camPath = new ValvoNia.Cad.Cam.Blocs.CamPath();
                                    // The indexer throws if a part in dicPieceIdByOriginalPiece
                                    // has no entry in dicPieceFunction.
                                    PartFunctionType pieceType = dicPieceFunction[idOriginalPart];
                                    // The level tells the machine which part the point belongs to:
                                    // web on Niv0, top flange on Niv1, bottom flange on Niv2, and
                                    // any other function on BlancAuSol. The same mapping is
                                    // repeated for the closing point and for the marks.
                                    switch (pieceType)
                                    {
                                        case PartFunctionType.FrontWeb:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.Niv0;
                                            break;
                                        case PartFunctionType.TopFlange:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.Niv1;
                                            break;
                                        case PartFunctionType.BottomFlange:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.Niv2;
                                            break;
                                        default:
                                            camPath.niv = ValvoNia.Cad.Cam.Niveau.BlancAuSol;
                                            break;
                                    }
                                    // Coordinates are made relative to the girder centre and
                                    // rounded to 4 decimals, so 12.345678 becomes 12.3457.
                                    camPath.X = Core.Base.Tools.Math.Round(curve3D.StartPoint.X - boundingBoxMidcenter.X, 4, false);
                                    camPath.Y = Core.Base.Tools.Math.Round(curve3D.StartPoint.Y - boundingBoxMidcenter.Y, 4, false);
                                    camPath.Z = Core.Base.Tools.Math.Round(curve3D.StartPoint.Z - boundingBoxMidcenter.Z, 4, false);
                                    camModel.Path.Add(camPath);
                                    // After the last curve, the start of the first curve is
                                    // emitted again with End set. This closes the contour and
                                    // separates it from the next part's path. An outline of N
                                    // curves therefore yields N + 1 points.
                                    if (i + 1 >= (shapeGeometry as Path).Curves.Count)
                                    {
                                        var curveReverse = (shapeGeometry as Path).Curves[0];
                                        var camPathend = new ValvoNia.Cad.Cam.Blocs.CamPath();
                                        pieceType = dicPieceFunction[idOriginalPart];
                                        switch (pieceType)
                                        {
                                            case PartFunctionType.FrontWeb:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.Niv0;
                                                break;
                                            case PartFunctionType.TopFlange:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.Niv1;
                                                break;
                                            case PartFunctionType.BottomFlange:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.Niv2;
                                                break;
                                            default:
                                                camPathend.niv = ValvoNia.Cad.Cam.Niveau.BlancAuSol;
                                                break;
                                        }
                                        camPathend.X = Core.Base.Tools.Math.Round(curveReverse.StartPoint.X - boundingBoxMidcenter.X, 4, false);
                                        camPathend.Y = Core.Base.Tools.Math.Round(curveReverse.StartPoint.Y - boundingBoxMidcenter.Y, 4, false);
                                        camPathend.Z = Core.Base.Tools.Math.Round(curveReverse.StartPoint.Z - boundingBoxMidcenter.Z, 4, false);
                                        camPathend.End = true;
                                        this.camModel.Path.Add(camPathend);
                                    }
                                }
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// Appends one text mark per marking of each web or flange part to camModel.Mark. It uses
        /// the same origin, mirror and rotations as ComputeIntCamPath, so marks line up with the
        /// contours.
        /// </summary>
        private void ComputeIntCamMarks()
        {
            if (model != null && camModel != null && BoxRotate != null && Box != null && model.ProjectStructure.Assemblies.GetFirst() != null)
            {
                List<int> webFlanges = GetOriginalPieceIdLstbyPieceType(PartFunctionType.Web_Flange);
                if (webFlanges != null && webFlanges.Count > 0)
                {
                    devDept.Geometry.Point3D boundingBoxMidcenter = new devDept.Geometry.Point3D(BoxRotate.X, Box.Y, BoxRotate.Z + (Box.Z - BoxRotate.Z) / 2);
                    foreach (int idOriginalPart in webFlanges)
                    {
                        if (dicPieceIdByOriginalPiece != null && dicPieceIdByOriginalPiece.ContainsKey(idOriginalPart))
                        {
                            Part part = model.ProjectStructure.Parts.GetItemById(dicPieceIdByOriginalPiece[idOriginalPart]);
                            if (part != null)
                            {
                                List<PartMarking> bradavanMarking = part.GetToolings().Markings;

                                if (bradavanMarking != null && bradavanMarking.Count > 0)
                                {
                                    foreach (PartMarking marking in bradavanMarking)
                                    {
                                        // The clone keeps marking.Point from being changed by the
                                        // transforms below. The clone itself is still replaced by
                                        // the solid's outline midpoint whenever a solid exists.
                                        Point3D pointEmplacement = (Point3D)marking.Point.Clone();
                                        PartSolid3D finalSolide = null;
                                        // Only the first geometry is used. A marking without
                                        // geometry produces no mark at all, even though it has a
                                        // point.
                                        List<PartSolid3D> geo3Ds = marking.Get3DGeometries(0.01, null, true);
                                        if (geo3Ds != null && geo3Ds.Count > 0)
                                        {
                                            finalSolide = geo3Ds[0];
                                        }
                                        if (finalSolide != null)
                                        {
                                            // The midpoint of the generated text solid's outline
                                            // is used as the placement, rather than the marking's
                                            // anchor point.
                                            pointEmplacement = finalSolide.Solid.Face.Outline.MidPoint;
                                            if (dicSymetryAxeX != null)
                                            {
                                                if (dicSymetryAxeX.ContainsKey(idOriginalPart))
                                                {
                                                    pointEmplacement.TransformBy(new Transformation3D(dicSymetryAxeX[idOriginalPart]).Matrix);
                                                }
                                            }
                                            pointEmplacement.TransformBy(new Transformation3D(matAxeX).Matrix);
                                            pointEmplacement.TransformBy(new Transformation3D(matAxeY).Matrix);
                                            pointEmplacement.TransformBy(new Transformation3D(matAxeZ).Matrix);
                                            var cammark = new ValvoNia.Cad.Cam.Blocs.CamMark();
                                            PartFunctionType pieceType = dicPieceFunction[idOriginalPart];
                                            switch (pieceType)
                                            {
                                                case PartFunctionType.FrontWeb:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.Niv0;
                                                    break;
                                                case PartFunctionType.TopFlange:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.Niv1;
                                                    break;
                                                case PartFunctionType.BottomFlange:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.Niv2;
                                                    break;
                                                default:
                                                    cammark.niv = ValvoNia.Cad.Cam.Niveau.BlancAuSol;
                                                    break;
                                            }
                                            cammark.Text = marking.Text;
                                            cammark.X = Core.Base.Tools.Math.Round(pointEmplacement.X - boundingBoxMidcenter.X, 4, false);
                                            cammark.Y = Core.Base.Tools.Math.Round(pointEmplacement.Y - boundingBoxMidcenter.Y, 4, false);
                                            cammark.Z = Core.Base.Tools.Math.Round(pointEmplacement.Z - boundingBoxMidcenter.Z, 4, false);
                                            // The angle is copied unchanged. The mirror and axis
                                            // rotations move the position but do not rotate the
                                            // text angle.
                                            cammark.Angle = marking.Angle;
                                            this.camModel.Mark.Add(cammark);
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
