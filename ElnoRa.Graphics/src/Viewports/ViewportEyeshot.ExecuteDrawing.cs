/*
 * Sends the active draft mode to its update routine and, when that routine reports success, moves
 * the drafted curves into the viewport and hands copies of them to DraftValidated subscribers.
 * ExecuteDrawing calls DrawObjects, which splits _draftCurve into entities, records each in
 * _drafts, calls DataCollected and then drops _draftCurve. DataCollected picks a face from the
 * first draft's layer and maps clones back through the inverse plane transformation and the work
 * unit's reverted transformation. It raises the event, then removes the drafts from Entities and
 * clears _drafts and _assistedPoints.
 */
namespace ElnoRa.Graphics.Viewports;

using System;
using System.Collections.Generic;
using Engines;
using devDept.Geometry;
using devDept.Eyeshot.Entities;
using ElementFace = Jalvavel.Graphics.ElementFace;

public abstract partial class ViewportEyeshot :
    EyeshotEngine
    , IGraphicViewport
    , IGraphicDraft
{
    #region DRAFT

    /// <summary>
    /// Executes the drawing command of the current draft mode.
    /// </summary>
    private void ExecuteDrawing()
    {
        // Origin and unmatched modes leave res false, so they never commit drafts through
        // DrawObjects here.
        bool res = false;
        switch (draftMode)
        {
            case DraftMode.Line:
                res = RecalculateCompositeCurveClose();
                break;

            case DraftMode.Rectangle:
                res = IsValidSketchingRectangle();
                break;

            case DraftMode.Circle3Points:
                res = RecalculateCompositeCurvePointClose();
                break;

            case DraftMode.CircleCenterRadius:
                res = RecalculateCircleClose();
                break;

            case DraftMode.Arc3Points:
                res = IsValid3DArcSketchingBased();
                break;

            case DraftMode.ArcCenterStartEnd:
                res = IsValidArcSketchingBasedByThreePoints();
                break;

            // All four corner styles share one routine for updating the corner curve.
            case DraftMode.CornerAngle:
            case DraftMode.CornerTangent:
            case DraftMode.CornerRounded:
            case DraftMode.CornerIndent:
                res = UpdateCornerCurve();
                break;

            case DraftMode.Offset:
                res = IsValidOffsetSketchingBased();
                break;

            case DraftMode.Perpendicular:
                res = Draw_Perpendicular();
                break;
            case DraftMode.Copy:
                res = UpdateMoveCurve();
                break;
            case DraftMode.Rotate:
                res = Draw_RotateObjects();
                break;
            case DraftMode.Origin:
                Draw_Origin();
                break;
            default:
                break;
        }

        // Only a true result commits; on false, _draftCurve and _drafts stay as they are for
        // further input.
        if (res)
            DrawObjects();
    }

    /// <summary>
    /// Adds the drafted curves to the viewport and validates them.
    /// </summary>
    private void DrawObjects()
    {
        // Returning here skips the reset below, so _draftCurve keeps its value while drafting is
        // inactive.
        if (!ActivateDraft)
            return;

        if (_draftCurve != null)
        {
            if (_draftCurve.CurveList != null && _draftCurve.CurveList.Count > 0)
            {
                // Each piece of the composite curve becomes its own entity and its own draft
                // record.
                ICurve[] ss = _draftCurve.GetIndividualCurves();
                for (int i = 0; i < ss.Length; i++)
                {
                    Entity currentEntity = (Entity)ss[i];
                    if (currentEntity == null)
                        continue;

                    currentEntity.ColorMethod = colorMethodType.byEntity;
                    currentEntity.LineTypeMethod = currentEntity.LineWeightMethod =
                        colorMethodType.byEntity;
                    currentEntity.LayerName = layer.TEMP_SKETCH_LAYER;

                    // The first assisted point must exist or indexing throws. Its screen Y is
                    // flipped against Height, e.g. Height 600 and screen Y 100 give a mouse Y of
                    // 500.
                    System.Drawing.Point mousePoint = new System.Drawing.Point(
                        (int)WorldToScreen(_assistedPoints[0]).X,
                        Height - (int)WorldToScreen(_assistedPoints[0]).Y);

                    int hoverEntity = GetEntityUnderMouseCursor(mousePoint, false);

                    // A non-solid entity under that point lends its layer, and that layer later
                    // decides the face in DataCollected.
                    if (hoverEntity > -1
                        && Entities[hoverEntity] != null)
                    {
                        if (!(Entities[hoverEntity] is Solid))
                            currentEntity.LayerName = Entities[hoverEntity].LayerName;
                    }

                    currentEntity.Visible = true;
                    currentEntity.Regen(0.1);
                    currentEntity.Selectable = true;
                    Entities.Add(currentEntity);
                    // The New tag sends this entity to the added list rather than the updated list
                    // when validated.
                    _drafts.Add(new Tuple<DraftView, Entity>(DraftView.New, currentEntity));
                }
            }
        }

        DataCollected();

        // Cleared even when no curve was present, so a later call cannot add the same curves
        // twice.
        _draftCurve = null;

        // Rotate leaves draft mode after a single commit; the other modes stay active.
        if (draftMode == DraftMode.Rotate)
            ((IGraphicDraft)this).EnableDraft(DraftMode.None);
    }

    /// <summary>
    /// Validates the collected draft entities and raises the validation event.
    /// </summary>
    private void DataCollected()
    {
        // Nothing to validate without collected entities; _assistedPoints is then left as it is.
        if (!ActivateDraft || _drafts == null || _drafts.Count <= 0) return;

        if (DraftValidated != null)
        {
            ElementFace currentFace;
            // Only the first draft's layer sets the face for the whole batch, and any other layer,
            // the temporary sketch layer included, falls back to Top.
            switch (_drafts[0].Item2.LayerName)
            {
                case layer.DEFAULT:
                    currentFace = ElementFace.Top;
                    break;
                case layer.LEFT_AXIS:
                    currentFace = ElementFace.Left;
                    break;
                case layer.RIGHT_AXIS:
                    currentFace = ElementFace.Right;
                    break;
                case layer.BOTTOM_AXIS:
                    currentFace = ElementFace.Bottom;
                    break;
                default:
                    currentFace = ElementFace.Top;
                    break;
            }

            // Entities are drawn in the working frame set by _currentPlaneTransformation, so each clone is taken back
            // through the inverse of _currentPlaneTransformation first; with _currentPlaneTransformation null the inverse is the identity and
            // nothing moves.
            Transformation remountTrans = null;
            Transformation inverseTrans = new Identity();
            if (_currentPlaneTransformation != null)
                inverseTrans *= _currentPlaneTransformation;

            // The inversion runs on the product, so with a plane transformation set the result is
            // its inverse.
            inverseTrans.Invert();

            // The reverted transformation for the chosen face is applied after the inverse, so the
            // order of the two TransformBy calls matters.
            remountTrans = workUnit.GetRevertedTransformation(currentFace, true);

            List<Entity> updated = new List<Entity>();
            List<Entity> added = new List<Entity>();

            foreach (Tuple<DraftView, Entity> data in _drafts)
            {

                Entity cloned = data.Item2.Clone() as Entity;
                // The clone is given the original's EntityData, so subscribers see the same data
                // on the clone as on the drafted entity.
                cloned.EntityData = data.Item2.EntityData;

                if (_currentPlaneTransformation != null)
                    cloned.TransformBy(inverseTrans);

                if (remountTrans != null)
                    cloned.TransformBy(remountTrans);

                cloned.Regen(0.1);

                // Drafts tagged Updated go to the updated list; every other tag, New included,
                // goes to added.
                if (data.Item1 == DraftView.Updated)
                    updated.Add(cloned);
                else
                    added.Add(cloned);
            }

            GraphicDraftValidatingEventArgs e = new GraphicDraftValidatingEventArgs(currentFace,
               added, updated);

            DraftValidated(this, e);
        }

        // Removal runs whether or not anyone handled the event, so collected drafts never stay in
        // the viewport.
        for (int i = 0; i < _drafts.Count; i++)
            Entities.Remove(_drafts[i].Item2);

        _drafts.Clear();
        _assistedPoints.Clear();
    }

    #region IGraphicDraft Members

    /// <summary>
    /// Occurs when [draft validated].
    /// </summary>
    public event GraphicDraftValidatingHandleEvent DraftValidated;

    /// <summary>
    /// Occurs when [draft mode cancelled].
    /// </summary>
    public event DraftModeCancelledHandleEvent DraftModeCancelled;

    /// <summary>
    /// Occurs when [entities deleted].
    /// </summary>
    public event EventHandler EntitiesDeleted;

    #endregion

    #endregion
}
