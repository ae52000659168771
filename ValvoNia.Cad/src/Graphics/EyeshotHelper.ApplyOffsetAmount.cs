/*
 * Offsets curves, Path3D paths and planar Face3D faces by a distance, with Eyeshot's ICurve.Offset
 * doing the geometry. The CompositeCurve overload is the core. The Path3D overload converts to a
 * CompositeCurve, calls it and converts back. GetOffsetsByStep calls the Path3D overload
 * repeatedly to build a series of cumulative offsets, and ApplyOffsetRatio derives the distance
 * from the path's minimum length before calling the core. The Face3D overload offsets its outline
 * and inner loops itself against the outline's plane. Apart from the Face3D argument checks,
 * failures end as an unchanged, null or empty result rather than an exception.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Base;
using ValvoNia.Cad.Geometry.Geometry2D;
using ValvoNia.Cad.Geometry.Geometry3D;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Vector3D = devDept.Geometry.Vector3D;

namespace ValvoNia.Cad.Graphics
{
    /// <summary>
    /// Helper for all eyeshots usefull functions to process and interopate
    /// </summary>
    public static partial class EyeshotHelper
    {
        #region Methods

        /// <summary>
        /// Offsets curves by amount and writes the result back through the ref argument. With
        /// checkIncreased, a result whose bounding box did not grow is replaced by an offset in the
        /// opposite direction.
        /// </summary>
        public static void ApplyOffsetAmount(ref CompositeCurve curves, devDept.Geometry.Vector3D normal, double amount, bool checkIncreased = true, double tolerance = 0.5)
        {

            // Stays null when the offset fails or returns nothing, which the check below treats as
            // a reason to try the other direction.
            CompositeCurve composite = null;
            CompositeCurve tObj = null;
            // Exceptions from Offset are swallowed, so a failed first attempt still reaches the
            // direction check.
            try
            {
                ICurve offsetCurve = null;
                if ((curves != null) && (curves.CurveList.Count == 1))
                {
                    // A composite of one curve is offset through that curve, and only the first
                    // resulting curve is used.
                    offsetCurve = curves.CurveList[0].Offset(amount, normal, tolerance, true).FirstOrDefault();
                }
                else
                {
                    offsetCurve = curves.Offset(amount, normal, tolerance, true).FirstOrDefault();
                }
                if (offsetCurve != null)
                {
                    // A single result curve is wrapped so the caller always receives a
                    // CompositeCurve.
                    if (offsetCurve is CompositeCurve)
                    {
                        composite = (CompositeCurve)offsetCurve;
                    }
                    else if (offsetCurve != null)
                    {
                        composite = new CompositeCurve(offsetCurve);
                    }
                }
            }
            catch
            {
            }
            if (checkIncreased)
            {
                CompositeCurve composite2 = composite;
                tObj = curves;
                // Regen is called before reading BoxSize so both boxes describe the current
                // geometry.
                composite2?.Regen(1);
                tObj.Regen(1);
                /* not increased or flat: offset the other way */
                bool reverse = true;
                if (composite2 != null)
                {
                    // Example: a 10 x 10 x 0 original offset to 12 x 12 x 0 exceeds it in X, so it
                    // is kept. An inward result of 8 x 8 x 0 is not larger on any axis, so the
                    // offset is redone with the opposite sign.
                    bool notIncreased = composite2.BoxSize.X <= tObj.BoxSize.X + 0.0001
                        && composite2.BoxSize.Y <= tObj.BoxSize.Y + 0.0001
                        && composite2.BoxSize.Z <= tObj.BoxSize.Z + 0.0001;
                    // A box with two zero extents means the result collapsed to a line or point,
                    // which also forces the opposite direction.
                    bool flat = (composite2.BoxSize.X == 0 && composite2.BoxSize.Y == 0)
                        || (composite2.BoxSize.X == 0 && composite2.BoxSize.Z == 0)
                        || (composite2.BoxSize.Y == 0 && composite2.BoxSize.Z == 0);
                    reverse = notIncreased || flat;
                }
                if (reverse)
                {
                    ICurve reversedCurve = null;
                    if ((curves != null) && (curves.CurveList.Count == 1))
                    {
                        reversedCurve = curves.CurveList[0].Offset(-1 * amount, normal, tolerance, true).FirstOrDefault();
                    }
                    else
                    {
                        reversedCurve = curves.Offset(-1 * amount, normal, tolerance, true).FirstOrDefault();
                    }
                    // The retried result replaces composite only when it is not null, so a null
                    // retry keeps the first result.
                    if (reversedCurve is CompositeCurve)
                    {
                        composite = (CompositeCurve)reversedCurve;
                    }
                    else if (reversedCurve != null)
                    {
                        composite = new CompositeCurve(reversedCurve);
                    }
                }
            }
            // The ref argument is overwritten even when composite is null.
            curves = composite;
        }
        /// <summary>
        /// Bridges Path3D to the CompositeCurve overload. On an exception the error is logged and
        /// path keeps its value.
        /// </summary>
        public static void ApplyOffsetAmount(ref Path3D path, ValvoNia.Cad.Geometry.Geometry3D.Vector3D normal, double amount, bool checkIncreased = true, double tolerance = 0.5)
        {
            try
            {
                var comp = EyeshotHelper.ToCompositeCurve(path);
                EyeshotHelper.ApplyOffsetAmount(ref comp, ToVector3D(normal), amount, checkIncreased, tolerance);
                path = EyeshotHelper.FromCompositeCurve(comp);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }
        /// <summary>
        /// Returns the original path followed by cumulative offsets, each at most step farther than
        /// the previous one, reaching a total of amount.
        /// </summary>
        public static List<Path3D> GetOffsetsByStep(Path3D path, ValvoNia.Cad.Geometry.Geometry3D.Vector3D normal, double amount, double step, double tolerance = 0.5, double minOffset = 0.5)
        {
            Path3D target = null;
            double subStep = default;
            int i = default;

            List<Path3D> result = new List<Path3D>();
            try
            {
                // Any other combination of amount and step returns an empty list.
                if (amount > 0 && step > 0 && step <= amount)
                {
                    // One extra iteration covers the remainder. With amount 10 and step 3, times
                    // is 4, giving sub-steps of 3, 3, 3 and 1.
                    int times = (int)(amount / step);
                    times++;
                    // Offsetting a clone keeps the caller's path untouched, and that clone becomes
                    // the first list entry.
                    target = (Path3D)path.Clone();
                    subStep = 0;
                    result.Add(target);
                    for (i = 0; i < times; i++)
                    {
                        // The last iteration offsets only what is left. With amount 9 and step 3,
                        // the fourth iteration gets 9 - 9 = 0.
                        if ((i + 1) * step >= amount)
                        {
                            subStep = amount - (i * step);
                        }
                        else
                            subStep = step;
                        // Skips sub-steps below minOffset, such as the zero remainder above.
                        if (minOffset <= subStep)
                        {
                            // target is replaced in place, so each iteration offsets the previous
                            // result and the offsets add up.
                            ApplyOffsetAmount(ref target, normal, subStep, true, tolerance);
                            if (target != null)
                            {
                                // A clone is stored so later offsets of target do not change
                                // entries already in the list.
                                var clone = (Path3D)target.Clone();
                                result.Add(clone);
                            }
                        }
                    }
                }
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

            return result;
        }
        /// <summary>
        /// Offsets a face's outline and inner loops by -amount in the outline's plane, using the
        /// graphic-options tolerance. Nothing changes when the outline is not planar.
        /// </summary>
        public static void ApplyOffsetAmount(ref Face3D face, ValvoNia.Cad.Geometry.Geometry3D.Vector3D normal, double amount, double tolerance = 0.5)
        {
            // An empty outline or a null or zero-length normal is rejected before any work starts,
            // unlike the logged failures below.
            if (face == null || face.Outline?.Curves?.Count == 0) { throw new ArgumentNullException("face.Outline.Curves"); }
            if (normal == null || normal.Length == 0) { throw new ArgumentNullException("normals"); }
            try
            {
                var outline = EyeshotHelper.ToCompositeCurve(face.Outline);
                List<CompositeCurve> inlines = null;
                if (face.Inlines != null && face.Inlines.Count > 0)
                {
                    inlines = new List<CompositeCurve>();
                    foreach (var inline in face.Inlines)
                    {
                        var cv = EyeshotHelper.ToCompositeCurve(inline);
                        if (cv != null)
                        {
                            inlines.Add(cv);
                        }
                    }
                }

                if (outline != null)
                {
                    Plane plane = null;
                    var isplanar = outline.IsPlanar(LocalSettings.GraphicOptions.Tolerance, out plane);
                    if (isplanar)
                    {
                        Vector3D targetNormal = ToVector3D(normal);
                        Vector3D planeNormal = plane.AxisZ;
                        // A normal not parallel to the outline's plane is replaced by the plane's
                        // Z axis, so the offset stays in that plane.
                        if (Vector3D.AreParallel(targetNormal, planeNormal) == false)
                        {
                            targetNormal = plane.AxisZ;
                        }
                        // When amount is zero or negative, the outline and inlines are only
                        // converted and written back unchanged.
                        if (amount > 0)
                        {
                            ICurve crv = null;
                            // A result that is not a CompositeCurve is ignored and the previous
                            // loop is kept, so loops can fail independently.
                            crv = outline.Offset(-1 * amount, targetNormal, LocalSettings.GraphicOptions.Tolerance, true).FirstOrDefault();
                            if (crv is CompositeCurve)
                            {
                                outline = (CompositeCurve)crv;
                            }
                            if (inlines != null)
                            {
                                for (int i = 0; i < inlines.Count; i++)
                                {
                                    crv = inlines[i].Offset(-1 * amount, targetNormal, LocalSettings.GraphicOptions.Tolerance, true).FirstOrDefault();
                                    if (crv is CompositeCurve)
                                    {
                                        inlines[i] = (CompositeCurve)crv;
                                    }
                                }
                            }
                            
                        }
                        if (outline != null)
                        {
                            face.Outline = EyeshotHelper.FromCompositeCurve(outline);
                            if (inlines != null)
                            {
                                // The inlines list is rebuilt from the converted loops, so any
                                // inline that did not convert to a CompositeCurve is dropped from
                                // the face.
                                face.Inlines = new List<Path3D>();
                                for (int i = 0; i < inlines.Count; i++)
                                {
                                    face.Inlines.Add(EyeshotHelper.FromCompositeCurve(inlines[i]));
                                }
                            }

                        }
                    }
                }

            }

            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }
        /// <summary>
        /// Offsets by a fraction of half the path's minimum length, with the direction check
        /// enabled.
        /// </summary>
        public static void ApplyOffsetRatio(ref CompositeCurve curves, devDept.Geometry.Vector3D normal, double ratio, double tolerance = 0.5)
        {
            try
            {
                double length = EyeshotHelper.GetMinLength(FromCompositeCurve(curves));
                // Example: ratio 0.2 with a minimum length of 40 gives 0.2 * 20 = 4.
                double target = (ratio * (length / 2));
                EyeshotHelper.ApplyOffsetAmount(ref curves, normal, target, true, tolerance);
            }
            catch (Exception ex)
            {
                Log.WriteLog(ex);
            }

        }
        #endregion Methods 
    }
}
