/*
 * Adds separator and flange-edge scribing to the CAM export of a girder part. CreateSeparator
 * takes two opposite edges of the box held in _bBox and splits each one at its midpoint around a
 * gap. For each resulting segment it appends the endpoints, taken relative to a shared origin, to
 * _cCamExportPart.Scribing, and it also keeps the segment in _bradavanPath.
 * SetTopAndBottomFlangeRightPoints picks, from the top or bottom flange faces, the face lying
 * furthest left or right along X and passes it to AddFlangeEdgeScribing. Both methods do nothing
 * unless _cam3D, _cCamExportPart, _longSideDir and _origCornerLeft are set and _options.AddDeltaX
 * is true.
 */
using System;
using System.Collections.Generic;
using ValvoNia.Base;
using ValvoNia.Base.Attributes;
using ValvoNia.Base.Exceptions;
using ValvoNia.Base.Tools;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using NormeLin.Plm;
using VelviLor;
using ValvoNia.Cad.Cam.Blocs;
using Math = ValvoNia.Base.Tools.Math;
namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam
{
    public partial class Export
    {
        #region Private methods

        /// <summary>
        /// Builds two segments on each of two sides, four in all. Each segment is written as a
        /// start entry followed by an end entry flagged End, so a successful call adds eight
        /// CamPath entries to Scribing and four paths to _bradavanPath.
        /// </summary>
        private void CreateSeparator()
        {
            // All five guards must pass. If any one fails, the method returns without touching
            // Scribing or _bradavanPath.
            if (_cam3D != null)
                if (_cCamExportPart != null)
                    if (_longSideDir != null)
                        if (_origCornerLeft != null)
                            if (_options.AddDeltaX)
                            {
                                // Every exported coordinate is relative to this origin: X from
                                // _origCornerLeft, Y from _longSideDir, and Z halfway between _origCornerLeft.Z and _longSideDir.Z. For
                                // example, _origCornerLeft.Z = 0 and _longSideDir.Z = 200 give Z = 100.
                                var start = new devDept.Geometry.Point3D(_origCornerLeft.X, _longSideDir.Y,
                                    _origCornerLeft.Z + (_longSideDir.Z - _origCornerLeft.Z) / 2);

                                // A corner whose X is still double.MaxValue or double.MinValue is
                                // treated as unset. In that case the whole separator is skipped,
                                // so no partial set of sides is ever emitted.
                                var found = true;
                                for (var i = 0; i < _bBox.Length; i++)
                                {
                                    var point = _bBox[i];
                                    if ((point.X == double.MaxValue) || (point.X == double.MinValue))
                                    {
                                        found = false;
                                        break;
                                    }
                                }
                                if (!found) return;
                                // The gap left at the middle of each side equals the front web
                                // thickness. It is rounded to four decimals, like every coordinate
                                // in this method.
                                var width = Math.Round(getThickness(dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb)), 4, false);

                                //Cote Contour a
                                var segmentCut = new Segment3D(
                                    new Point3D(Math.Round(_bBox[2].X, 4, false),
                                        Math.Round(_bBox[2].Y, 4, false),
                                        Math.Round(_bBox[2].Z, 4, false)),
                                    new Point3D(Math.Round(_bBox[0].X, 4, false),
                                        Math.Round(_bBox[0].Y, 4, false),
                                        Math.Round(_bBox[0].Z, 4, false)));
                                // Normalizing makes vs a unit vector, so vs times width / 2 is a
                                // step of exactly half the web thickness along side a.
                                var vs = segmentCut.Direction;
                                vs.Normalize();

                                // The first part runs from the side's start to half a width short
                                // of the midpoint. Example: a side from X=0 to X=1000 with width
                                // 10 has its midpoint at 500. This part therefore ends at 495, the
                                // second part starts at 505, and a gap of 10 is left between them.
                                var segmentFirstPart = new Segment3D(segmentCut.StartPoint.X, segmentCut.StartPoint.Y,
                                    segmentCut.StartPoint.Z, segmentCut.MidPoint.X - vs.X * width / 2,
                                    segmentCut.MidPoint.Y - vs.Y * width / 2, segmentCut.MidPoint.Z - vs.Z * width / 2);
                                // Entries come in pairs: this start entry has no End flag, and the
                                // matching end entry below sets End = true.
                                var cutCamPath = new CamPath { niv = Niveau.Separateur };
                                // The offset from start is taken first and only the difference is
                                // rounded, so each stored value has at most four decimals.
                                cutCamPath.X = Math.Round(segmentFirstPart.StartPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentFirstPart.StartPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentFirstPart.StartPoint.Z - start.Z, 4, false);
                                _cCamExportPart.Scribing.Add(cutCamPath);

                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentFirstPart.EndPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentFirstPart.EndPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentFirstPart.EndPoint.Z - start.Z, 4, false);
                                cutCamPath.End = true;
                                _cCamExportPart.Scribing.Add(cutCamPath);
                                // The same segment is also kept as geometry, in absolute
                                // coordinates, before any origin is subtracted.
                                _bradavanPath.Add(new Path3D(segmentFirstPart, true));

                                // The second part mirrors the first. It starts half a width past
                                // the midpoint and ends at the side's own end point, so the gap is
                                // centred on the midpoint.
                                var segmentSecondPart = new Segment3D(segmentCut.MidPoint.X + vs.X * width / 2,
                                    segmentCut.MidPoint.Y + vs.Y * width / 2, segmentCut.MidPoint.Z + vs.Z * width / 2,
                                    segmentCut.EndPoint.X, segmentCut.EndPoint.Y, segmentCut.EndPoint.Z);
                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentSecondPart.StartPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentSecondPart.StartPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentSecondPart.StartPoint.Z - start.Z, 4, false);
                                _cCamExportPart.Scribing.Add(cutCamPath);

                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentSecondPart.EndPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentSecondPart.EndPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentSecondPart.EndPoint.Z - start.Z, 4, false);
                                cutCamPath.End = true;
                                _cCamExportPart.Scribing.Add(cutCamPath);
                                _bradavanPath.Add(new Path3D(segmentSecondPart, true));

                                //Cote Contour b
                                var segmentTCut = new Segment3D(
                                    new Point3D(Math.Round(_bBox[3].X, 4, false),
                                        Math.Round(_bBox[3].Y, 4, false),
                                        Math.Round(_bBox[3].Z, 4, false)),
                                    new Point3D(Math.Round(_bBox[1].X, 4, false),
                                        Math.Round(_bBox[1].Y, 4, false),
                                        Math.Round(_bBox[1].Z, 4, false)));
                                // Side b repeats side a on _bBox[3] to _bBox[1], with the same width
                                // and gap.
                                var vt = segmentTCut.Direction;
                                vt.Normalize();

                                // This uses the same split as side a: from the start to the
                                // midpoint minus half the width, then from the midpoint plus half
                                // the width to the end.
                                var segmentTFirstPart = new Segment3D(segmentTCut.StartPoint.X, segmentTCut.StartPoint.Y,
                                    segmentTCut.StartPoint.Z, segmentTCut.MidPoint.X - vt.X * width / 2,
                                    segmentTCut.MidPoint.Y - vt.Y * width / 2, segmentTCut.MidPoint.Z - vt.Z * width / 2);
                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentTFirstPart.StartPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentTFirstPart.StartPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentTFirstPart.StartPoint.Z - start.Z, 4, false);
                                _cCamExportPart.Scribing.Add(cutCamPath);

                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentTFirstPart.EndPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentTFirstPart.EndPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentTFirstPart.EndPoint.Z - start.Z, 4, false);
                                cutCamPath.End = true;
                                _cCamExportPart.Scribing.Add(cutCamPath);
                                _bradavanPath.Add(new Path3D(segmentTFirstPart, true));

                                var segmentTSecondPart = new Segment3D(segmentTCut.MidPoint.X + vt.X * width / 2,
                                    segmentTCut.MidPoint.Y + vt.Y * width / 2, segmentTCut.MidPoint.Z + vt.Z * width / 2,
                                    segmentTCut.EndPoint.X, segmentTCut.EndPoint.Y, segmentTCut.EndPoint.Z);
                                // These entries follow the same start-then-end pattern, so
                                // Scribing keeps alternating between unflagged and End-flagged
                                // entries.
                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentTSecondPart.StartPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentTSecondPart.StartPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentTSecondPart.StartPoint.Z - start.Z, 4, false);
                                _cCamExportPart.Scribing.Add(cutCamPath);

                                cutCamPath = new CamPath { niv = Niveau.Separateur };
                                cutCamPath.X = Math.Round(segmentTSecondPart.EndPoint.X - start.X, 4, false);
                                cutCamPath.Y = Math.Round(segmentTSecondPart.EndPoint.Y - start.Y, 4, false);
                                cutCamPath.Z = Math.Round(segmentTSecondPart.EndPoint.Z - start.Z, 4, false);
                                cutCamPath.End = true;
                                _cCamExportPart.Scribing.Add(cutCamPath);
                                _bradavanPath.Add(new Path3D(segmentTSecondPart, true));
                            }
        }

        /// <summary>
        /// The side argument chooses between the two extreme flange faces: Left uses the face whose
        /// first box point has the smallest X, and Right uses the face with the largest X. Nothing
        /// is scribed for a type other than the two flanges, for any other side, or for a null or
        /// empty face list.
        /// </summary>
        private void SetTopAndBottomFlangeRightPoints(PartFunctionType pType , PartFunctionSide pSide)
        {
            if (_cam3D != null)
                if (_cCamExportPart != null)
                    if (_longSideDir != null)
                        if (_origCornerLeft != null)
                            if (_options.AddDeltaX)
                            {
                                if ((pType == PartFunctionType.BottomFlange)||(pType == PartFunctionType.TopFlange))
                                {
                                    var indicies = dfGetFaceDictionnaryParts(pType);
                                    if ((indicies!=null)&&(indicies.Count>0)) 
                                    {
                                        // The starting values lie beyond any real coordinate, so
                                        // the first face that is read always sets both the minimum
                                        // and the maximum. With a single face, the same index
                                        // becomes both the left and the right choice.
                                        double pointMin = double.MaxValue;
                                        double pointMax = double.MinValue;
                                        // idPointMaxFirstWeb ends up holding the face with the
                                        // smallest X, and idPointMaxSecondWeb the face with the
                                        // largest X. A value of -1 means no face was recorded.
                                        int idPointMaxFirstWeb = -1, idPointMaxSecondWeb = -1;

                                        for (var i = 0; i < indicies.Count; i++)
                                        {
                                            var pathFirstWebSegment = _GetEntity(indicies[i]);
                                            // Faces with no entity are skipped. If every face is
                                            // skipped, both ids stay at -1 and nothing is scribed.
                                            if (pathFirstWebSegment == null) 
                                                continue;

                                            double xMin = 0d, yMin = 0d, yMax = 0d;
                                            // The box is measured for this one face alone. Only
                                            // the X of its first returned point decides the
                                            // ordering.
                                            var pt = boxDimensions(new List<int> { indicies[i] }, out yMin, out yMax, out xMin);
                                            var firstPoint = pt[0];
                                            var secondPoint = pt[1];

                                            // Strict comparisons keep the earliest face in the
                                            // list when X values are equal. Example: X values of
                                            // 30, 10 and 50 make the second face the minimum and
                                            // the third face the maximum.
                                            if (firstPoint.X < pointMin)
                                            {
                                                pointMin = firstPoint.X;
                                                idPointMaxFirstWeb = indicies[i];
                                            }

                                            if (firstPoint.X > pointMax)
                                            {
                                                pointMax = firstPoint.X;
                                                idPointMaxSecondWeb = indicies[i];
                                            }
                                        }

                                        // At most one AddFlangeEdgeScribing call runs per
                                        // invocation, because pSide cannot be both Left and Right.
                                        if (idPointMaxFirstWeb > -1)
                                           if (pSide == PartFunctionSide.Left)
                                            AddFlangeEdgeScribing(idPointMaxFirstWeb,pType,pSide);
                                        if ((idPointMaxSecondWeb > -1) &&(pSide ==PartFunctionSide.Right)) 
                                                AddFlangeEdgeScribing(idPointMaxSecondWeb,pType,pSide);
                                    }
                                }
                            }
        }
        #endregion
    }
}   
