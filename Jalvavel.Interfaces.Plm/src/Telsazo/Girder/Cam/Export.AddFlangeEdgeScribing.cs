/*
 * Adds flange edge scribing marks to the current CAM export part. For a bottom or top flange it
 * searches the first tooling contour of the part for the extruded-solid outline edge that lies
 * furthest toward the requested side in X. It then splits that edge in two and writes both pieces
 * as scribing points. Outlines go through the per-part transform and the fixed matrix chain before
 * any X or Y comparison, and the chosen edge is rebuilt the same way so its stored curve index
 * still matches. Points go to _cCamExportPart.Scribing relative to an origin built from
 * _origCornerLeft and _longSideDir, and the unshifted segments also go to _bradavanPath.
 */
using System;
using ValvoNia.Base;
using ValvoNia.Cad.Cam;
using ValvoNia.Cad.Cam.Blocs;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using Jalvavel.Graphics;
using Jalvavel.Graphics.GraphicsData;
using Jalvavel.Graphics.Solids;
using Jalvavel.Processes.Base;
using Jalvavel.Processes.Base.Link;
using Math = System.Math;
namespace Jalvavel.Interfaces.Plm.Telsazo.Girder.Cam {
    public partial class Export: Jalvavel.Processes.Base.Link.IProjectExport ,Jalvavel.Processes.Base.Link.ILinkExport,Jalvavel.Processes.Api.Model.Link.ILinkObject,Jalvavel.Processes.Api.Model.SOLVEVANReadOnly {
        /// <summary>
        /// partIndex keys both _partsIdDic and _transformationMatrixDic. side picks which extreme
        /// is searched: Left tracks the smallest X and Right the largest. Any other functionType or
        /// a negative partIndex returns without output.
        /// </summary>
        private void AddFlangeEdgeScribing(int partIndex,PartFunctionType functionType,PartFunctionSide side) {
            // Each of these fields is read further down without its own null check, so the whole
            // method is skipped when one is missing. AddDeltaX must be true for any marks to be
            // added.
            if (this._cam3D!=null&&this._cCamExportPart!=null&&this._longSideDir!=null&&this._origCornerLeft!=null&&this._options.AddDeltaX) {
                if (functionType == PartFunctionType.BottomFlange || functionType == PartFunctionType.TopFlange) {
                    if (partIndex > -1) {
                        // These hold the winning solid and curve for each side. -1 means no
                        // candidate yet, and it is tested after the search before anything is
                        // written.
                        int leftSolidIndex = -1;
                        int leftCurveIndex = -1;
                        int rightSolidIndex = -1;
                        int rightCurveIndex = -1;
                        // minX starts at double.MaxValue and maxX at double.MinValue so the first
                        // curve met beats them. Adding or subtracting 0.01 at that magnitude
                        // leaves the value unchanged, and any ordinary coordinate passes the
                        // strict test.
                        double minX = double.MaxValue;
                        double maxX = double.MinValue;
                        // faceChecked makes the base/extruded face decision happen once, on the
                        // first qualifying solid. useBaseFace then applies to every solid searched
                        // and to the rebuilt edge.
                        bool faceChecked = false;
                        bool useBaseFace = true;
                        // This is the reference point for all scribing coordinates. X comes from
                        // _origCornerLeft, Y from _longSideDir, and Z lies midway between the two. For example, Z
                        // values of 0 and 400 give an origin Z of 200.
                        var origin = new devDept.Geometry.Point3D(this._origCornerLeft.X,this._longSideDir.Y,this._origCornerLeft.Z+(this._longSideDir.Z-this._origCornerLeft.Z)/2);
                        // The part is looked up by id through _partsIdDic. If the lookup returns null, the
                        // method ends without marks.
                        var part = this._cam3D.ProjectStructure.Parts.GetItemById(this._partsIdDic[partIndex]);
                        if (part != null) {
                            // Only the first contour is searched, and a part with no contours
                            // leaves no marks.
                            var contours = part.GetToolings().Contours;
                            if (contours != null && contours.Count > 0) {
                                // Solids come from the first contour at NURBS precision.
                                // leftSolidIndex and rightSolidIndex refer to positions in this
                                // list after the loop.
                                var solids = contours[0].GetSolids(PrecisionType.NURBS,true);
                                if (solids != null && solids.Count > 0) {
                                    for (int solidIndex = 0; solidIndex < solids.Count; solidIndex++) {
                                        var solidData = solids[solidIndex];
                                        // Only extruded solids of the extruded-element subtype
                                        // take part. The cast after the loop relies on this, since
                                        // only these indexes can be recorded.
                                        if (solidData.Solid is ExtrudedSolid && solidData.ElementData.Subtype == ElementSubtype.ExtrudedElement) {
                                            var extruded = (ExtrudedSolid)solidData.Solid;
                                            // Solids without outline curves or an extrusion vector
                                            // are skipped, but they still count in solidIndex.
                                            if (extruded.Face != null && extruded.Face.Outline != null && extruded.Face.Outline.Curves != null && extruded.Face.Outline.Curves.Count > 0 && extruded.Extrusion != null) {
                                                if (!faceChecked) {
                                                    // Two copies of the face outline are compared: the
                                                    // face as stored, and the same outline shifted by
                                                    // the extrusion vector, which is the opposite cap of
                                                    // the solid.
                                                    Path3D baseOutline = (Path3D)extruded.Face.Outline.Clone();
                                                    Path3D extrudedOutline = (Path3D)extruded.Face.Outline.Clone();
                                                    extrudedOutline.TransformBy(new Translation3D(extruded.Extrusion));
                                                    // The comparison runs only when the clone has
                                                    // curves; otherwise the base face stays in use.
                                                    if (baseOutline!=null && baseOutline.Curves!=null && baseOutline.Curves.Count>0) {
                                                        // Polygonizing at 0.1 is done only on these test
                                                        // copies. The outline searched below is not
                                                        // polygonized, so its curve indexes are those of the
                                                        // stored face.
                                                        baseOutline.Polygonize(0.1);
                                                        extrudedOutline.Polygonize(0.1);
                                                        if (this._transformationMatrixDic!=null && this._transformationMatrixDic.ContainsKey(partIndex)) {
                                                            // Both copies must go through the same chain as the
                                                            // searched outline: the per-part transform when
                                                            // present, then _matRootManchAss, _matAssemblyMan, _matManToPre in that order.
                                                            // Otherwise the Y comparison mixes frames.
                                                            baseOutline.TransformBy(new Transformation3D(this._transformationMatrixDic[partIndex]));
                                                            extrudedOutline.TransformBy(new Transformation3D(this._transformationMatrixDic[partIndex]));
                                                        }
                                                        baseOutline.TransformBy(new Transformation3D(this._matRootManchAss));
                                                        baseOutline.TransformBy(new Transformation3D(this._matAssemblyMan));
                                                        baseOutline.TransformBy(new Transformation3D(this._matManToPre));
                                                        extrudedOutline.TransformBy(new Transformation3D(this._matRootManchAss));
                                                        extrudedOutline.TransformBy(new Transformation3D(this._matAssemblyMan));
                                                        extrudedOutline.TransformBy(new Transformation3D(this._matManToPre));
                                                        // Bottom flanges keep the face with the lower Y and
                                                        // top flanges the one with the higher Y, judged by
                                                        // the start point of the first curve of each copy
                                                        // after transformation. Example: for a bottom flange
                                                        // with base Y 12 and extruded Y -8, the extruded
                                                        // face is used.
                                                        if ((functionType==PartFunctionType.BottomFlange && extrudedOutline.Curves[0].StartPoint.Y<baseOutline.Curves[0].StartPoint.Y) || (functionType==PartFunctionType.TopFlange && extrudedOutline.Curves[0].StartPoint.Y>baseOutline.Curves[0].StartPoint.Y)) {
                                                            useBaseFace=false;
                                                        }
                                                    }
                                                    // This is set whether or not the comparison ran, so
                                                    // a skipped test leaves useBaseFace true for all
                                                    // solids.
                                                    faceChecked = true;
                                                }
                                                // A fresh clone of the outline is moved to the
                                                // chosen face before the search.
                                                var outline = (Path3D)extruded.Face.Outline.Clone();
                                                if (!useBaseFace) {
                                                    outline.TransformBy(new Translation3D(extruded.Extrusion));
                                                }
                                                if (outline!=null && outline.Curves!=null && outline.Curves.Count>0) {
                                                    // Parts without an entry in _transformationMatrixDic
                                                    // go straight into the fixed three-matrix chain.
                                                    if (this._transformationMatrixDic!=null && this._transformationMatrixDic.ContainsKey(partIndex)) {
                                                        outline.TransformBy(new Transformation3D(this._transformationMatrixDic[partIndex]));
                                                    }
                                                    outline.TransformBy(new Transformation3D(this._matRootManchAss));
                                                    outline.TransformBy(new Transformation3D(this._matAssemblyMan));
                                                    outline.TransformBy(new Transformation3D(this._matManToPre));
                                                    // The start and end X of every curve are checked, in
                                                    // the frame reached after _matManToPre.
                                                    for (int curveIndex = 0;curveIndex<outline.Curves.Count;curveIndex++) {
                                                        // A curve is considered for the left side only if
                                                        // one of its endpoints is at or below the current
                                                        // minimum X.
                                                        if (outline.Curves[curveIndex].StartPoint.X<=minX || outline.Curves[curveIndex].EndPoint.X<=minX) {
                                                            if (side==PartFunctionSide.Left) {
                                                                // A curve reaching more than 0.01 below minX becomes
                                                                // the new candidate outright, and minX moves to
                                                                // whichever endpoint lies further left. Example:
                                                                // with minX 50, a curve from X 49 to X 30 sets minX
                                                                // to 49 and then to 30.
                                                                if (outline.Curves[curveIndex].StartPoint.X<minX-0.01 || outline.Curves[curveIndex].EndPoint.X<minX-0.01) {
                                                                    leftSolidIndex=solidIndex;
                                                                    leftCurveIndex=curveIndex;
                                                                    if (outline.Curves[curveIndex].StartPoint.X<minX-0.01) {
                                                                        minX=outline.Curves[curveIndex].StartPoint.X;
                                                                    }
                                                                    if (outline.Curves[curveIndex].EndPoint.X<minX-0.01) {
                                                                        minX=outline.Curves[curveIndex].EndPoint.X;
                                                                    }
                                                                }else if (leftCurveIndex>-1) {
                                                                    // Each curve is measured by the chord from its start
                                                                    // point to its end point.
                                                                    double curveAngle = Vector3D.AngleBetween(new Vector3D(new Segment3D(outline.Curves[curveIndex].StartPoint,outline.Curves[curveIndex].EndPoint)),Vector3D.AxisZ,Vector3D.AxisY);
                                                                    // Within the 0.01 tolerance, the tie is settled by
                                                                    // direction. bestAngle is taken from the chord of
                                                                    // the curve at the stored leftCurveIndex, and both
                                                                    // angles are measured against the Z axis with Y as
                                                                    // the reference axis.
                                                                    double bestAngle = Vector3D.AngleBetween(new Vector3D(new Segment3D(outline.Curves[leftCurveIndex].StartPoint,outline.Curves[leftCurveIndex].EndPoint)),Vector3D.AxisZ,Vector3D.AxisY);
                                                                    // Angles past a right angle are folded back, so a
                                                                    // chord along -Z scores like one along +Z. A value
                                                                    // within 0.0001 of π/2 stays as it is. Example:
                                                                    // 2.967 rad becomes π - 2.967 ≈ 0.175.
                                                                    if (curveAngle>Math.PI/2 && Math.Abs(curveAngle-Math.PI/2)>0.0001) {
                                                                        curveAngle=Math.PI-curveAngle;
                                                                    }
                                                                    if (bestAngle>Math.PI/2 && Math.Abs(bestAngle-Math.PI/2)>0.0001) {
                                                                        bestAngle=Math.PI-bestAngle;
                                                                    }
                                                                    // Negative angles below -π/2 are folded the same
                                                                    // way, so -2.967 becomes about -0.175. Only the size
                                                                    // of the angle is compared next.
                                                                    if (curveAngle<-Math.PI/2 && Math.Abs(curveAngle-Math.PI/2)>0.0001) {
                                                                        curveAngle=-Math.PI-curveAngle;
                                                                    }
                                                                    if (bestAngle<-Math.PI/2 && Math.Abs(bestAngle-Math.PI/2)>0.0001) {
                                                                        bestAngle=-Math.PI-bestAngle;
                                                                    }
                                                                    // The new curve wins only if its chord is closer to
                                                                    // the Z axis than the current winner's and within
                                                                    // 0.35 rad, about 20 degrees. minX is then lowered
                                                                    // without the tolerance, so in this branch it can
                                                                    // only drop.
                                                                    if (Math.Abs(curveAngle)<Math.Abs(bestAngle) && Math.Abs(curveAngle)<0.35) {
                                                                        leftSolidIndex=solidIndex;
                                                                        leftCurveIndex=curveIndex;
                                                                        if (outline.Curves[curveIndex].StartPoint.X<minX) {
                                                                            minX=outline.Curves[curveIndex].StartPoint.X;
                                                                        }
                                                                        if (outline.Curves[curveIndex].EndPoint.X<minX) {
                                                                            minX=outline.Curves[curveIndex].EndPoint.X;
                                                                        }
                                                                    }
                                                                }else{
                                                                    // With no candidate yet, the curve is taken and minX
                                                                    // is set from its start point alone.
                                                                    leftSolidIndex=solidIndex;
                                                                    leftCurveIndex=curveIndex;
                                                                    minX=outline.Curves[curveIndex].StartPoint.X;
                                                                }
                                                            }
                                                        }
                                                        // The right-side search mirrors the left: it uses
                                                        // maxX, the 0.01 tolerance, the same angle folding
                                                        // and the same 0.35 rad limit, with larger X
                                                        // winning.
                                                        if (outline.Curves[curveIndex].StartPoint.X>=maxX || outline.Curves[curveIndex].EndPoint.X>=maxX) {
                                                            if (side==PartFunctionSide.Right) {
                                                                // Example: with maxX 200, a curve from X 201 to X
                                                                // 260 sets maxX to 201 and then to 260.
                                                                if (outline.Curves[curveIndex].StartPoint.X>maxX+0.01 || outline.Curves[curveIndex].EndPoint.X>maxX+0.01) {
                                                                    rightSolidIndex=solidIndex;
                                                                    rightCurveIndex=curveIndex;
                                                                    if (outline.Curves[curveIndex].StartPoint.X>maxX+0.01) {
                                                                        maxX=outline.Curves[curveIndex].StartPoint.X;
                                                                    }
                                                                    if (outline.Curves[curveIndex].EndPoint.X>maxX+0.01) {
                                                                        maxX=outline.Curves[curveIndex].EndPoint.X;
                                                                    }
                                                                }else if (rightCurveIndex>-1) {
                                                                    // As on the left, bestAngle comes from the chord of
                                                                    // the curve at the stored rightCurveIndex.
                                                                    double curveAngle = Vector3D.AngleBetween(new Vector3D(new Segment3D(outline.Curves[curveIndex].StartPoint,outline.Curves[curveIndex].EndPoint)),Vector3D.AxisZ,Vector3D.AxisY);
                                                                    double bestAngle = Vector3D.AngleBetween(new Vector3D(new Segment3D(outline.Curves[rightCurveIndex].StartPoint,outline.Curves[rightCurveIndex].EndPoint)),Vector3D.AxisZ,Vector3D.AxisY);
                                                                    if (curveAngle>Math.PI/2 && Math.Abs(curveAngle-Math.PI/2)>0.0001) {
                                                                        curveAngle=Math.PI-curveAngle;
                                                                    }
                                                                    if (bestAngle>Math.PI/2 && Math.Abs(bestAngle-Math.PI/2)>0.0001) {
                                                                        bestAngle=Math.PI-bestAngle;
                                                                    }
                                                                    if (curveAngle<-Math.PI/2 && Math.Abs(curveAngle-Math.PI/2)>0.0001) {
                                                                        curveAngle=-Math.PI-curveAngle;
                                                                    }
                                                                    if (bestAngle<-Math.PI/2 && Math.Abs(bestAngle-Math.PI/2)>0.0001) {
                                                                        bestAngle=-Math.PI-bestAngle;
                                                                    }
                                                                    if (Math.Abs(curveAngle)<Math.Abs(bestAngle) && Math.Abs(curveAngle)<0.35) {
                                                                        rightSolidIndex=solidIndex;
                                                                        rightCurveIndex=curveIndex;
                                                                        if (outline.Curves[curveIndex].StartPoint.X>maxX) {
                                                                            maxX=outline.Curves[curveIndex].StartPoint.X;
                                                                        }
                                                                        if (outline.Curves[curveIndex].EndPoint.X>maxX) {
                                                                            maxX=outline.Curves[curveIndex].EndPoint.X;
                                                                        }
                                                                    }
                                                                }else{
                                                                    rightSolidIndex=solidIndex;
                                                                    rightCurveIndex=curveIndex;
                                                                    maxX=outline.Curves[curveIndex].StartPoint.X;
                                                                }
                                                            }
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Marks are written only if the search found a curve for the
                                    // requested side; otherwise the method ends without output.
                                    if ((side == PartFunctionSide.Left && leftSolidIndex > -1 && leftCurveIndex > -1) || (side == PartFunctionSide.Right && rightSolidIndex > -1 && rightCurveIndex > -1)) {
                                        ExtrudedSolid selected = null;
                                        if (side == PartFunctionSide.Left) {
                                            // This cast holds because only extruded solids were
                                            // ever recorded as winners.
                                            selected = (ExtrudedSolid)solids[leftSolidIndex].Solid;
                                        }else{
                                            selected = (ExtrudedSolid)solids[rightSolidIndex].Solid;
                                        }
                                        // The winning outline is rebuilt with the same steps used
                                        // in the search: the same face choice, the same optional
                                        // per-part transform, the same three matrices in the same
                                        // order, and no polygonizing. Any change in one place must
                                        // be mirrored in the other, or the stored curve index
                                        // points at a different or missing curve.
                                        Path3D selectedOutline = (Path3D)selected.Face.Outline.Clone();
                                        if (!useBaseFace) {
                                            selectedOutline.TransformBy(new Translation3D(selected.Extrusion));
                                        }
                                        if (selectedOutline!=null && selectedOutline.Curves!=null && selectedOutline.Curves.Count>0) {
                                            if (this._transformationMatrixDic!=null && this._transformationMatrixDic.ContainsKey(partIndex)) {
                                                selectedOutline.TransformBy(new Transformation3D(this._transformationMatrixDic[partIndex]));
                                            }
                                            selectedOutline.TransformBy(new Transformation3D(this._matRootManchAss));
                                            selectedOutline.TransformBy(new Transformation3D(this._matAssemblyMan));
                                            selectedOutline.TransformBy(new Transformation3D(this._matManToPre));
                                            ICurve3D edge = null;
                                            if (side == PartFunctionSide.Left) {
                                                edge = selectedOutline.Curves[leftCurveIndex];
                                            }else{
                                                edge = selectedOutline.Curves[rightCurveIndex];
                                            }
                                            if (edge!=null) {
                                                // The web thickness comes from the front web parts
                                                // and is rounded to 4 decimals. It sets how far
                                                // before the edge midpoint the split falls.
                                                double webThickness = ValvoNia.Base.Tools.Math.Round(this.getThickness(this.dfGetFaceDictionnaryParts(PartFunctionType.FrontWeb)),4,false);
                                                // The edge endpoints are rounded to 4 decimals
                                                // before the split, so every later point derives
                                                // from the rounded chord. A curved edge is replaced
                                                // here by its straight chord.
                                                Segment3D edgeSegment = new Segment3D(new Point3D(ValvoNia.Base.Tools.Math.Round(edge.StartPoint.X,4,false),ValvoNia.Base.Tools.Math.Round(edge.StartPoint.Y,4,false),ValvoNia.Base.Tools.Math.Round(edge.StartPoint.Z,4,false)),new Point3D(ValvoNia.Base.Tools.Math.Round(edge.EndPoint.X,4,false),ValvoNia.Base.Tools.Math.Round(edge.EndPoint.Y,4,false),ValvoNia.Base.Tools.Math.Round(edge.EndPoint.Z,4,false)));
                                                Vector3D direction = edgeSegment.Direction;
                                                // direction is the unit vector from edge start to
                                                // end. The split point is the midpoint moved back
                                                // toward the start by half the web thickness.
                                                direction.Normalize();
                                                // Example: an edge from (0,0,0) to (0,0,400) with
                                                // web thickness 10 gives midpoint (0,0,200) and
                                                // split point (0,0,195). The first segment runs from
                                                // 0 to 195 and the second from 195 to 400, so
                                                // together they cover the whole edge. With zero
                                                // thickness the split is the midpoint.
                                                Segment3D firstSegment = new Segment3D(edgeSegment.StartPoint.X,edgeSegment.StartPoint.Y,edgeSegment.StartPoint.Z,edgeSegment.MidPoint.X-(direction*webThickness/2).X,edgeSegment.MidPoint.Y-(direction*webThickness/2).Y,edgeSegment.MidPoint.Z-(direction*webThickness/2).Z);
                                                // Each segment is emitted as two CamPath points,
                                                // taken in the part frame minus origin and rounded
                                                // to 4 decimals. Example: origin (100,50,200) and
                                                // point (130,50,195) give (30,0,-5).
                                                var firstStart = new CamPath();
                                                // All four points carry the same niv value.
                                                firstStart.niv = Niveau.BLOC_INCHANGE_A_EXCLURE;
                                                firstStart.X = ValvoNia.Base.Tools.Math.Round(firstSegment.StartPoint.X - origin.X,4,false);
                                                firstStart.Y = ValvoNia.Base.Tools.Math.Round(firstSegment.StartPoint.Y - origin.Y,4,false);
                                                firstStart.Z = ValvoNia.Base.Tools.Math.Round(firstSegment.StartPoint.Z - origin.Z,4,false);
                                                this._cCamExportPart.Scribing.Add(firstStart);
                                                var firstEnd = new CamPath();
                                                firstEnd.niv = Niveau.BLOC_INCHANGE_A_EXCLURE;
                                                firstEnd.X = ValvoNia.Base.Tools.Math.Round(firstSegment.EndPoint.X - origin.X,4,false);
                                                firstEnd.Y = ValvoNia.Base.Tools.Math.Round(firstSegment.EndPoint.Y - origin.Y,4,false);
                                                firstEnd.Z = ValvoNia.Base.Tools.Math.Round(firstSegment.EndPoint.Z - origin.Z,4,false);
                                                // End is set only on each segment's second point, so
                                                // Scribing receives start, end, start, end in that
                                                // order.
                                                firstEnd.End = true;
                                                this._cCamExportPart.Scribing.Add(firstEnd);
                                                // The same segment is also kept in _bradavanPath in part
                                                // coordinates, without the origin shift or final
                                                // rounding.
                                                this._bradavanPath.Add(new Path3D(firstSegment,true));
                                                // The second segment starts at the split point where
                                                // the first one ends, recomputed from the same
                                                // values.
                                                Segment3D secondSegment = new Segment3D(edgeSegment.MidPoint.X-(direction*webThickness/2).X,edgeSegment.MidPoint.Y-(direction*webThickness/2).Y,edgeSegment.MidPoint.Z-(direction*webThickness/2).Z,edgeSegment.EndPoint.X,edgeSegment.EndPoint.Y,edgeSegment.EndPoint.Z);
                                                var secondStart = new CamPath();
                                                secondStart.niv = Niveau.BLOC_INCHANGE_A_EXCLURE;
                                                secondStart.X = ValvoNia.Base.Tools.Math.Round(secondSegment.StartPoint.X - origin.X,4,false);
                                                secondStart.Y = ValvoNia.Base.Tools.Math.Round(secondSegment.StartPoint.Y - origin.Y,4,false);
                                                secondStart.Z = ValvoNia.Base.Tools.Math.Round(secondSegment.StartPoint.Z - origin.Z,4,false);
                                                this._cCamExportPart.Scribing.Add(secondStart);
                                                var secondEnd = new CamPath();
                                                secondEnd.niv = Niveau.BLOC_INCHANGE_A_EXCLURE;
                                                secondEnd.X = ValvoNia.Base.Tools.Math.Round(secondSegment.EndPoint.X - origin.X,4,false);
                                                secondEnd.Y = ValvoNia.Base.Tools.Math.Round(secondSegment.EndPoint.Y - origin.Y,4,false);
                                                secondEnd.Z = ValvoNia.Base.Tools.Math.Round(secondSegment.EndPoint.Z - origin.Z,4,false);
                                                secondEnd.End = true;
                                                this._cCamExportPart.Scribing.Add(secondEnd);
                                                // _bradavanPath receives the two segments in the
                                                // same order as Scribing.
                                                this._bradavanPath.Add(new Path3D(secondSegment,true));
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
