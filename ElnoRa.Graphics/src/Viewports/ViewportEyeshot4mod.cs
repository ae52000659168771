/*
 * Builds the preview and final geometry for two drafting actions in the viewport: cutting a notch
 * into the corner where two lines meet, and moving a set of entities. For the notch,
 * FindCornerLines picks two lines that share the snapped end point. GetIndentLines then shortens
 * those lines by CornerValue and joins their new ends through an offset corner point.
 * DrawIndentPreview and CreateIndentCurve both consume that four-line list. UpdateCornerCurve and
 * UpdateMoveCurve store their result in _draftCurve and report readiness from _drafts and
 * _assistedPoints, which these methods share with the rest of the class.
 */
using System;
using System.Linq;

namespace ElnoRa.Graphics.Viewports {
    public abstract partial class ViewportEyeshot {

/// <summary>
/// Returns either an empty list or exactly four lines: the two new notch segments first, then the
/// two shortened corner lines. Callers rely on that order and count. Nothing is produced unless an
/// input manager exists, CornerValue is positive, a snap point is set, two corner lines are found,
/// and both lines are longer than CornerValue, so the cut cannot use up a whole line.
/// </summary>
private System.Collections.Generic.List<devDept.Eyeshot.Entities.Line> GetIndentLines() {
    devDept.Geometry.Point3D secondPoint = default, cornerPoint = default;
    devDept.Geometry.Vector3D firstDirection = default, secondDirection = default;
    devDept.Geometry.Translation startTranslation = default, endTranslation = default, secondEndTranslation = default;

    // we have to create a list of absolutely new lines with the same layer we have the snap-point, and the one that
    // intersect in this point
    System.Collections.Generic.List<devDept.Eyeshot.Entities.Line> crossedLines = new System.Collections.Generic.List<devDept.Eyeshot.Entities.Line>();

    if (_drafterInputManager != null) {
        double value = _drafterInputManager.CornerValue;
        if (value > 0) {
            if (currentSnapPoint != null) {
                // we search the curves that contains the tangent point
                System.Tuple<devDept.Eyeshot.Entities.Line, devDept.Eyeshot.Entities.Line> cornerLines = FindCornerLines(currentSnapPoint);
                devDept.Eyeshot.Entities.Line line1 = cornerLines.Item1;
                devDept.Eyeshot.Entities.Line line2 = cornerLines.Item2;

                // the lines are required...
                if (line1 != null && line2 != null) {
                    if (line1.Length() > value && line2.Length() > value) {
                        // each line we have to modify has a point to move,
                        // we indicate which one at the begining...
                        devDept.Geometry.Point3D pointToBeMoved = (CurrentSnapPoint.Item1 as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                        // first of all we need to register the new point.
                                secondPoint = (CurrentSnapPoint.Item1 as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                                // All three points start at the snapped corner. pointToBeMoved and
                                // secondPoint become the new ends of line1 and line2, while
                                // cornerPoint is shifted later to join them.
                                cornerPoint = (currentSnapPoint.Item1 as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                                // The 1e-6 distance test decides which end of line1 touches the
                                // corner. A start point is pushed forward along the line's
                                // direction and an end point is pushed backward, so either way
                                // that end slides toward the far end by CornerValue.
                                if (devDept.Geometry.Point3D.Distance(pointToBeMoved, line1.StartPoint) < 1e-6) {
                                    firstDirection = line1.Direction.Clone() as devDept.Geometry.Vector3D;
                                    firstDirection.Normalize();
                                    startTranslation = new devDept.Geometry.Translation(firstDirection * value);
                                    line1.StartPoint.TransformBy(startTranslation);
                                    pointToBeMoved = (line1.StartPoint as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                                }
                                else if (devDept.Geometry.Point3D.Distance(pointToBeMoved, line1.EndPoint) < 1e-6) {
                                    firstDirection = line1.Direction.Clone() as devDept.Geometry.Vector3D;
                                    firstDirection.Reverse();
                                    firstDirection.Normalize();
                                    endTranslation = new devDept.Geometry.Translation(firstDirection * value);
                                    line1.EndPoint.TransformBy(endTranslation);
                                    pointToBeMoved = (line1.EndPoint as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                                }

                                // line2 is handled the same way, so firstDirection and
                                // secondDirection both end up pointing from the corner into their
                                // lines.
                                if (devDept.Geometry.Point3D.Distance(secondPoint, line2.StartPoint) < 1e-6) {
                                    secondDirection = line2.Direction.Clone() as devDept.Geometry.Vector3D;
                                    secondDirection.Normalize();
                                    devDept.Geometry.Translation translationV = new devDept.Geometry.Translation(secondDirection * value);
                                    line2.StartPoint.TransformBy(translationV);
                                    secondPoint = (line2.StartPoint as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                                }
                                else if (devDept.Geometry.Point3D.Distance(secondPoint, line2.EndPoint) < 1e-6) {
                                    secondDirection = line2.Direction.Clone() as devDept.Geometry.Vector3D;
                                    secondDirection.Reverse();
                                    secondDirection.Normalize();
                                    secondEndTranslation = new devDept.Geometry.Translation(secondDirection * value);
                                    line2.EndPoint.TransformBy(secondEndTranslation);
                                    secondPoint = (line2.EndPoint as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
                                }

                                // The corner point moves by CornerValue along each line's XY
                                // angle, so it sits opposite the snap point. For example, with the
                                // corner at (0,0), line1 toward (10,0), line2 toward (0,10) and
                                // CornerValue 2, the ends move to (2,0) and (0,2) and the corner
                                // to (2,2). Only X and Y change.
                                cornerPoint.X += Math.Cos(firstDirection.AngleInXY) * value + Math.Cos(secondDirection.AngleInXY) * value;
                                cornerPoint.Y += Math.Sin(firstDirection.AngleInXY) * value + Math.Sin(secondDirection.AngleInXY) * value;
                                // The new segments run from line1's new end to the offset corner,
                                // and from there to line2's new end; in the example they are
                                // (2,0)-(2,2) and (2,2)-(0,2).
                                crossedLines.Add(new devDept.Eyeshot.Entities.Line(pointToBeMoved, cornerPoint));
                                crossedLines.Add(new devDept.Eyeshot.Entities.Line(cornerPoint, secondPoint));
                                crossedLines.Add(line1);
                                crossedLines.Add(line2);
                    }
                }

            }
        }
    }
    // Never null; an empty list means no notch could be built.
    return crossedLines;
}

/// <summary>
/// Draws only the two new segments, converted from world to screen coordinates; the shortened lines
/// at indexes 2 and 3 are not drawn here.
/// </summary>
private void DrawIndentPreview() {
                // we render the crossed lines.
                System.Collections.Generic.List<devDept.Eyeshot.Entities.Line> crossedLines = GetIndentLines();
                if (crossedLines != null) {
                        if (crossedLines.Count == 4) {
                            RenderContext.DrawLine(WorldToScreen(crossedLines[0].StartPoint), WorldToScreen(crossedLines[0].EndPoint));
                            RenderContext.DrawLine(WorldToScreen(crossedLines[1].StartPoint), WorldToScreen(crossedLines[1].EndPoint));
                        }

                }
}

/// <summary>
/// Joins the two new segments into a composite curve, or returns null when GetIndentLines yields no
/// lines. Each successful call appends two entries to _drafts, so the check for two entries in
/// UpdateCornerCurve holds only when _drafts was empty before.
/// </summary>
private devDept.Eyeshot.Entities.CompositeCurve CreateIndentCurve() {
    devDept.Eyeshot.Entities.CompositeCurve curve = null;
    System.Collections.Generic.List<devDept.Eyeshot.Entities.Line> crossedLines = GetIndentLines();
    if (crossedLines != null) {
        if (crossedLines.Count == 4) {
            curve = new devDept.Eyeshot.Entities.CompositeCurve();
            curve.CurveList.Add(crossedLines[0]);
            curve.CurveList.Add(crossedLines[1]);
            // The shortened lines are added to _drafts as Updated entries, and the composite curve
            // holds only the new segments.
            _drafts.Add(new System.Tuple<DraftView, devDept.Eyeshot.Entities.Entity>(DraftView.Updated, crossedLines[2]));
            _drafts.Add(new System.Tuple<DraftView, devDept.Eyeshot.Entities.Entity>(DraftView.Updated, crossedLines[3]));
        }
    }
    return curve;
}

/// <summary>
/// Rebuilds _draftCurve for the active corner mode. For any other draftMode the previous
/// _draftCurve is kept, and it still counts in the returned check.
/// </summary>
private bool UpdateCornerCurve() {
    switch (draftMode) {
        case DraftMode.CornerAngle:
            _draftCurve = auz();
            break;
        case DraftMode.CornerTangent:
            _draftCurve = avc();
            break;
        case DraftMode.CornerRounded:
            _draftCurve = avf();
            break;
        case DraftMode.CornerIndent:
            _draftCurve = CreateIndentCurve();
            break;
    }
    // The result counts only when a curve was built, exactly two entries sit in _drafts, and _assistedPoints holds
    // at least one point.
    return _draftCurve != null && _drafts.Count == 2 && _assistedPoints.Count > 0;
}

/// <summary>
/// Looks up the curves recorded at the snapped end point and tests neighbouring pairs, wrapping
/// from the last back to the first. With curve indexes [a, b, c], for example, the pairs are (a,b),
/// (b,c) and (c,a). It returns clones of the first pair that qualifies, or a tuple of two nulls
/// when none does.
/// </summary>
private System.Tuple<devDept.Eyeshot.Entities.Line, devDept.Eyeshot.Entities.Line> FindCornerLines(System.Tuple<devDept.Geometry.Point3D, SnapPointType> snapPoint) {
    System.Tuple<devDept.Eyeshot.Entities.Line, devDept.Eyeshot.Entities.Line> ret = new System.Tuple<devDept.Eyeshot.Entities.Line, devDept.Eyeshot.Entities.Line>(null, null);
    devDept.Eyeshot.Entities.Line temp = null;
    bool isValid = false;
    if (snapPoint != null) {
        // Only end-type snap points count as corners here; any other type returns the two nulls.
        if (snapPoint.Item2 == SnapPointType.End) {
            if (curvesBySnapPoints.ContainsKey(snapPoint.Item1)) {
                System.Collections.Generic.List<System.Tuple<int, SnapPointType>> lSearch = curvesBySnapPoints[snapPoint.Item1];
                System.Collections.Generic.List<int> search = lSearch.Select(s => s.Item1).ToList();
                // A single curve at the point cannot form a corner.
                if (search != null && search.Count > 1) {
                    int ind = 0;
                    devDept.Eyeshot.Entities.Line toIntersect = null;
do {
                        devDept.Eyeshot.Entities.Entity temp1 = analyzedCurves[search[ind]];
                        // the first will be the ToIntersect (most probably...)
                        devDept.Eyeshot.Entities.Entity temp2 = analyzedCurves[search[(ind + 1) % search.Count]];
                        // we will check first if we have two lines and they are in the same layer....
                        if (temp1 is devDept.Eyeshot.Entities.Line && temp2 is devDept.Eyeshot.Entities.Line) {
                            if (temp1.LayerName == temp2.LayerName) {
                                // Lines on the viewport's own LayerName are skipped; both lines
                                // must share a different layer.
                                if (temp1.LayerName != LayerName) {
                                    toIntersect = temp1.Clone() as devDept.Eyeshot.Entities.Line;
                                    temp = temp2.Clone() as devDept.Eyeshot.Entities.Line;
                                    // EntityData is copied from the originals onto the clones, so
                                    // the returned lines carry the same attached data.
                                    toIntersect.EntityData = temp1.EntityData;
                                    temp.EntityData = temp2.EntityData;

                                    // Exactly three distinct endpoints means the two lines share
                                    // one end and their other ends differ, which gives a triangle.
                                    // Identical lines give two endpoints and lines without a
                                    // shared end give four, and both cases are rejected.
                                    System.Collections.Generic.List<devDept.Geometry.Point3D> vertices = new System.Collections.Generic.List<devDept.Geometry.Point3D>();
                                    if (!vertices.Contains(toIntersect.StartPoint)) vertices.Add(toIntersect.StartPoint);
                                    if (!vertices.Contains(toIntersect.EndPoint)) vertices.Add(toIntersect.EndPoint);
                                    if (!vertices.Contains(temp.StartPoint)) vertices.Add(temp.StartPoint);
                                    if (!vertices.Contains(temp.EndPoint)) vertices.Add(temp.EndPoint);
                                    if (vertices.Count == 3) {
                                        // we analyze if the triangle contains the mouse point
                                        devDept.Geometry.Point3D mouselocation = null;
                                        // The mouse is projected onto the drafting plane and the
                                        // containment test uses only X and Y, so the chosen pair
                                        // is the one whose corner triangle lies under the cursor.
                                        ScreenToPlane(mouseLocation, draftingPlane, out mouselocation);
                                        isValid = devDept.Geometry.Utility.PointInTriangle(
                                            mouselocation.X, mouselocation.Y, vertices[0].X, vertices[0].Y,
                                            vertices[1].X, vertices[1].Y, vertices[2].X, vertices[2].Y);
                                    }
                                }
                            }
                        }
                        ind++;
                    } while (ind < search.Count && !isValid);
                    // After the loop, toIntersect and temp may still hold a rejected pair, so they
                    // are returned only when the triangle test passed.
                    if (isValid) {
                        ret = new System.Tuple<devDept.Eyeshot.Entities.Line, devDept.Eyeshot.Entities.Line>(toIntersect, temp);
                    }
                }
            }
        }
    }
    return ret;
}


/// <summary>
/// A moved curve is ready only when both a base point and a target point are in _assistedPoints.
/// </summary>
private bool UpdateMoveCurve() {
    _draftCurve = GetMovedCurve();
    return _draftCurve != null && _assistedPoints.Count > 1;
}

/// <summary>
/// Clones every entity in _modelEntities, shifts the clones by the vector from _assistedPoints[0]
/// to the target, and gathers them in a composite curve. It returns null unless there are entities
/// and one or two assisted points.
/// </summary>
private devDept.Eyeshot.Entities.CompositeCurve CreateMovedCurve() {
    devDept.Geometry.Vector3D move = null, dif = null;
    System.Collections.Generic.List<devDept.Eyeshot.Entities.ICurve> entities = null;
    devDept.Eyeshot.Entities.CompositeCurve curve = null;
    if (_modelEntities.Count > 0) {
        if (_assistedPoints.Count == 1 || _assistedPoints.Count == 2) {
            devDept.Geometry.Point3D location = null;
            // With only the base point placed, the target follows assistedMouseLocation for a live
            // preview; once a second point exists, that point is the fixed target.
            if (_assistedPoints.Count == 1) {
                location = (assistedMouseLocation as devDept.Geometry.Point3D)?.Clone() as devDept.Geometry.Point3D;
            } else {
                location = _assistedPoints[1];
            }
            // The minimum box corner cancels out of the sum below. The net shift is location minus
            // _assistedPoints[0]. For example, with base (1,1,0) and target (4,5,0), every entity moves by
            // (3,4,0).
            double x = _modelEntities.Min(en => en.BoxMin.X);
            double y = _modelEntities.Min(en => en.BoxMin.Y);
            double z = _modelEntities.Min(en => en.BoxMin.Z);
            // nos indica el vector entre el punto inicial escogido y el
            // punto al cual vamos mover las entidades, entidades seleccionadas previamente
                move = new devDept.Geometry.Vector3D(x, y, z);
                move.Reverse();
                dif = new devDept.Geometry.Vector3D(_assistedPoints[0].X - x, _assistedPoints[0].Y - y, _assistedPoints[0].Z - z);
                dif.Reverse();
            curve = new devDept.Eyeshot.Entities.CompositeCurve();
            entities = new System.Collections.Generic.List<devDept.Eyeshot.Entities.ICurve>();
            // Each clone is cast to ICurve so it can join the composite curve.
            foreach (devDept.Eyeshot.Entities.Entity entity in _modelEntities) {
                var temp = entity.Clone() as devDept.Eyeshot.Entities.Entity;
                temp.Translate(move.X + location.X + dif.X, move.Y + location.Y + dif.Y, move.Z + location.Z + dif.Z);
                entities.Add(temp as devDept.Eyeshot.Entities.ICurve);
            }
            // Because _modelEntities is not empty here, entities always has members, and this
            // replaces the empty curve created above.
            if (entities != null && entities.Count > 0) {
                curve = new devDept.Eyeshot.Entities.CompositeCurve(entities);
            }
        }
    }
    return curve;
}

/// <summary>
/// Builds the moved curve from the current points and passes it to avs.
/// </summary>
private void ApplyMovedCurve() {
    avs(CreateMovedCurve());
}

/// <summary>
/// Gives the same result as CreateMovedCurve, which it calls directly.
/// </summary>
private devDept.Eyeshot.Entities.CompositeCurve GetMovedCurve() {
    return CreateMovedCurve();
}

/// <summary>
/// Resets the preview by calling avr and setting _draftCurve to null.
/// </summary>
private bool ClearPreviewCurve() {
    avr();
    _draftCurve = null;
    // After clearing, the caller is told whether more than one point remains in _assistedPoints.
    return _assistedPoints.Count > 1;
}

    }
}
