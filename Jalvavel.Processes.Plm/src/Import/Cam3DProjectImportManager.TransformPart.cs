/*
 * Reorients an imported profile part and its Eyeshot Brep into a standard pose chosen by section
 * type. Z, C and U sections get a half turn about X. H sections taller than they are wide get a
 * quarter turn about Z, and the Brep is then shifted so its bounding-box minimum sits at the XY
 * origin, with the same shift given to the part. IssueBrepLocation does that shift and folds it
 * into a running transformation. The two GetRotType methods map a transformation's rotation back
 * to the named quarter-turn and half-turn rotation types, within a 0.0001 tolerance.
 */
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.Cam3DItemData;
using ValvoNia.Cad.Cam3D.ProjectStructure;
using ValvoNia.Cad.Cam3D.Toolings;
using Jalvavel.Processes.Base;
using System;
using System.Collections.Generic;

namespace Jalvavel.Processes.Plm.Import
{
    public partial class Cam3DProjectImportManager : FileProjectImportManager
    {
        #region private void TransformPart(Profile profile, Part part, Brep brep)
        /// <summary>
        /// Returns at once for a null profile; for Z, C, U and H profiles both part and brep are
        /// dereferenced, so they must not be null.
        /// </summary>
        private void TransformPart(Profile profile, Part part, Brep brep)
        {
            if (profile == null)
            {
                return;
            }

            if ((profile.Type == SectionType.Z) || (profile.Type == SectionType.C) || (profile.Type == SectionType.U))
            {
                Cam3DItemRotation rotation = new Cam3DItemRotation(RotationType.RotationX180Positive);
                // The same X half turn is kept as a matrix so the part items can be turned by it
                // below.
                ValvoNia.Cad.Geometry.Geometry3D.Transformation3D partTransformation = Cam3DHelper.GetPartRotationTransformation(RotationType.RotationX180Positive);

                // Adding, applying and then clearing the rotation leaves the part with no pending
                // transformations, so the turn is not applied twice.
                part.AddRotation(rotation);
                part.ApplyAllTransformations();
                part.ClearAllTransformations();

                for (int j = 0; j < part.PartItems.Count; j++)
                {
                    // Each item matrix is right-multiplied by the X half-turn matrix.
                    part.PartItems[j].Matrix = part.PartItems[j].Matrix * partTransformation.Matrix;
                }

                // The Brep gets the same half turn about X through the origin, so geometry and
                // part data stay aligned.
                Rotation brepRotation = new Rotation(System.Math.PI, Vector3D.AxisX);
                brep.TransformBy(brepRotation);
            }

            if (profile.Type == SectionType.H)
            {
                // thh collects every move made to the Brep (rotation, then translation) so it can
                // later be split into a part offset and inverted.
                Transformation thh = new Transformation(1.0d);

                // Regenerating refreshes BoxMin and BoxMax before they are measured.
                brep.Regen(0.1);
                double width = brep.BoxMax.X - brep.BoxMin.X;
                double height = brep.BoxMax.Y - brep.BoxMin.Y;
                // Only shapes narrower in X than in Y are turned: width 100 and height 200
                // continues, while width 200 and height 100, or equal sizes, return unchanged.
                if (!(width < height))
                {
                    return;
                }

                Rotation rt1 = new Rotation(System.Math.PI / 2, Vector3D.AxisZ);
                // Pre-multiplying keeps thh equal to all Brep moves applied so far, in order.
                thh = rt1 * thh;
                brep.TransformBy(rt1);
                // With a null reference point the Brep's box minimum moves to the origin in X and
                // Y, and that translation is prepended to thh.
                IssueBrepLocation(brep, ref thh, null);

                Cam3DItemRotation zRotation = new Cam3DItemRotation(RotationType.RotationZ90Positive);
                // The part gets the matching Z quarter turn and is applied before the offset is
                // added, so the offset acts on the already rotated part.
                part.AddRotation(zRotation);
                part.ApplyAllTransformations();
                part.ClearAllTransformations();

                ValvoNia.Cad.Geometry.Geometry3D.Transformation3D tr = new ValvoNia.Cad.Geometry.Geometry3D.Transformation3D(thh.Matrix);
                // Only the translation of thh becomes the part offset; e.g. a rotated box minimum
                // of (-150, 20) gives an offset of (150, -20, 0).
                Cam3DItemOffset ofs = new Cam3DItemOffset(new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(tr.Translation.TranslationVector));
                part.AddOffset(ofs);

                part.ApplyAllTransformations();
                part.ClearAllTransformations();

                ValvoNia.Cad.Geometry.Array.Matrix invM = ValvoNia.Cad.Geometry.Array.Matrix.Identity(4);
                // invM becomes the inverse of the whole rotate-then-translate transformation, used
                // for the part items below.
                tr.Matrix.Inverse(out invM);

                if (part.GetToolings().Holes != null)
                {
                    foreach (PartHole hole in part.GetToolings().Holes)
                    {
                        // Only holes with a start slope above 0.0001 change: a start of 30 and
                        // slope 15 become 120 and -15.
                        if (hole.SlopedAngleStart > 0.0001)
                        {
                            hole.SlopedAngleStart = hole.SlopedAngleStart + 90;
                            hole.SlopedAngle = -hole.SlopedAngle;
                        }
                    }
                }

                for (int j = 0; j < part.PartItems.Count; j++)
                {
                    // Each item matrix is right-multiplied by the inverse of the Brep move.
                    part.PartItems[j].Matrix = part.PartItems[j].Matrix * invM;
                }
            }
        }
        #endregion

        #region private void IssueBrepLocation(Brep brep, ref Transformation transformation, Point3D refPoint = null)
        /// <summary>
        /// Moves the Brep in X and Y so its box minimum lands on refPoint (the origin when null),
        /// leaving Z alone, and prepends the same translation to transformation; a null brep
        /// changes nothing.
        /// </summary>
        private void IssueBrepLocation(Brep brep, ref Transformation transformation, Point3D refPoint = null)
        {
            if (refPoint == null)
            {
                refPoint = new Point3D();
            }

            if (brep != null)
            {
                brep.Regen(ValvoNia.Cad.LocalSettings.GraphicOptions.Tolerance);

                // E.g. a box minimum of (-10, 5) with the origin as reference gives an offset of
                // (10, -5).
                Vector2D offset = new Vector2D(refPoint.X - brep.BoxMin.X, refPoint.Y - brep.BoxMin.Y);
                transformation = new Translation(offset.X, offset.Y, 0d) * transformation;
                brep.Translate(offset.X, offset.Y, 0d);
            }
        }
        #endregion

        #region private RotationType GetRotTypeByTransf(ValvoNia.Cad.Geometry.Geometry3D.Transformation3D trans)
        /// <summary>
        /// Matches the rotation's axis against the unit X, Y or Z axis with == and its angle
        /// against π, π/2 or -π/2 within 0.0001; a null rotation, any other axis or any other angle
        /// gives None.
        /// </summary>
        private RotationType GetRotTypeByTransf(ValvoNia.Cad.Geometry.Geometry3D.Transformation3D trans)
        {
            ValvoNia.Cad.Geometry.Geometry3D.Vector3D axisX = new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(1, 0, 0);
            ValvoNia.Cad.Geometry.Geometry3D.Vector3D axisY = new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(0, 1, 0);
            ValvoNia.Cad.Geometry.Geometry3D.Vector3D axisZ = new ValvoNia.Cad.Geometry.Geometry3D.Vector3D(0, 0, 1);
            ValvoNia.Cad.Geometry.Geometry3D.Rotation3D rotation = trans.Rotation;

            if (rotation != null)
            {
                ValvoNia.Cad.Geometry.Geometry3D.Vector3D axis = rotation.GetAxis();
                double angle = rotation.GetAngle(null);

                if (axis == axisX)
                {
                    if (System.Math.Abs(angle - System.Math.PI) < 0.0001)
                    {
                        return RotationType.RotationX180Positive;
                    }
                    if (System.Math.Abs(angle - System.Math.PI / 2) < 0.0001)
                    {
                        return RotationType.RotationX90Positive;
                    }
                    if (System.Math.Abs(angle + System.Math.PI / 2) < 0.0001)
                    {
                        return RotationType.RotationX90Negative;
                    }
                }
                else if (axis == axisY)
                {
                    if (System.Math.Abs(angle - System.Math.PI) < 0.0001)
                    {
                        return RotationType.RotationY180Positive;
                    }
                    if (System.Math.Abs(angle - System.Math.PI / 2) < 0.0001)
                    {
                        return RotationType.RotationY90Positive;
                    }
                    if (System.Math.Abs(angle + System.Math.PI / 2) < 0.0001)
                    {
                        return RotationType.RotationY90Negative;
                    }
                }
                else if (axis == axisZ)
                {
                    if (System.Math.Abs(angle - System.Math.PI) < 0.0001)
                    {
                        return RotationType.RotationZ180Positive;
                    }
                    if (System.Math.Abs(angle - System.Math.PI / 2) < 0.0001)
                    {
                        return RotationType.RotationZ90Positive;
                    }
                    if (System.Math.Abs(angle + System.Math.PI / 2) < 0.0001)
                    {
                        return RotationType.RotationZ90Negative;
                    }
                }
            }

            return RotationType.None;
        }
        #endregion

        #region private List<RotationType> GetRotTypesByTransf(ValvoNia.Cad.Geometry.Geometry3D.Transformation3D trans)
        /// <summary>
        /// Splits the rotation matrix into angles about X, Y and Z and lists one named rotation per
        /// axis whose angle is near π/2, -π/2 or π; angles near zero add nothing, so an identity
        /// matrix yields an empty list.
        /// </summary>
        private List<RotationType> GetRotTypesByTransf(ValvoNia.Cad.Geometry.Geometry3D.Transformation3D trans)
        {
            List<RotationType> rl = new List<RotationType>();
            double tst = 0.0001;

            ValvoNia.Cad.Geometry.Array.Matrix lm = trans.Rotation.Matrix;
            double m00 = lm[0, 0];
            double m10 = lm[1, 0];
            double m11 = lm[1, 1];
            double m20 = lm[2, 0];
            double m21 = lm[2, 1];
            double m22 = lm[2, 2];

            // A diagonal of (-1, 1, -1) is a half turn about Y; the general split would read it as
            // π about X plus π about Z, so it is returned as the single Y entry instead.
            if (System.Math.Abs(m00 + 1) < tst && System.Math.Abs(m11 - 1) < tst && System.Math.Abs(m22 + 1) < tst)
            {
                rl.Add(RotationType.RotationY180Positive);
                return rl;
            }

            // These formulas read the matrix as composed of Z times Y times X rotations, with
            // angleY from Asin in the range -π/2 to π/2.
            double angleY = -System.Math.Asin(m20);
            double cs = System.Math.Cos(angleY);
            double angleX = System.Math.Atan2(m21 / cs, m22 / cs);
            double angleZ = System.Math.Atan2(m10 / cs, m00 / cs);

            if (System.Math.Abs(angleX - System.Math.PI / 2) < tst)
            {
                rl.Add(RotationType.RotationX90Positive);
            }
            else if (System.Math.Abs(angleX + System.Math.PI / 2) < tst)
            {
                rl.Add(RotationType.RotationX90Negative);
            }
            else if (System.Math.Abs(angleX - System.Math.PI) < tst)
            {
                rl.Add(RotationType.RotationX180Positive);
            }

            if (System.Math.Abs(angleY - System.Math.PI / 2) < tst)
            {
                rl.Add(RotationType.RotationY90Positive);
            }
            else if (System.Math.Abs(angleY + System.Math.PI / 2) < tst)
            {
                rl.Add(RotationType.RotationY90Negative);
            }
            else if (System.Math.Abs(angleY - System.Math.PI) < tst)
            {
                rl.Add(RotationType.RotationY180Positive);
            }

            if (System.Math.Abs(angleZ - System.Math.PI / 2) < tst)
            {
                rl.Add(RotationType.RotationZ90Positive);
            }
            else if (System.Math.Abs(angleZ + System.Math.PI / 2) < tst)
            {
                rl.Add(RotationType.RotationZ90Negative);
            }
            else if (System.Math.Abs(angleZ - System.Math.PI) < tst)
            {
                rl.Add(RotationType.RotationZ180Positive);
            }

            return rl;
        }
        #endregion
    }
}
