/*
 * Matches a solid against a stored reference solid by comparing face outlines, and searches for
 * the rotation that makes an item line up with that reference. Assigning Reference clones the
 * solid, shifts the clone so its bounding-box minimum sits at the origin, and caches its faces.
 * CheckTransformation applies a candidate transform to a clone of the item, shifts it to the
 * origin the same way, and compares the two with CheckItem. On a match it folds both shifts into
 * the candidate. The beam and plate subclasses differ only in which rotations they try and what
 * they return when none matches.
 */
using ValvoNia.Cad.Geometry;
using ValvoNia.Cad.Geometry.Array;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using Jalvavel.Graphics;
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;

namespace ValvoNia.Cad.Cam3D.IfcAnalyzer
{
    internal abstract class IfcPartItemAnalyzer
    {
        #region --- Attributs

        protected IfcAnalyzer cadAnalyzer = null;
        protected Solid reference = null;
        protected List<Face3D> refFaces = null;
        /// <summary>
        /// Translation that moved the reference's box minimum to the origin. It stays identity when
        /// the minimum is already within 0.01 of the origin on every axis, and CheckTransformation
        /// reverses it to map a match back onto the reference's original position.
        /// </summary>
        protected Translation3D offset = null;

        #endregion
        #region --- Accesseurs

        internal Solid Reference
        {
            get { return this.reference; }
            // The stored reference is a shifted clone, not the solid passed in, so later changes
            // to the caller's solid have no effect here.
            set { this.Initialize(value); }
        }

        #endregion

        #region --- Constructors

        public IfcPartItemAnalyzer(IfcAnalyzer cadAnalyzer)
        {
            this.cadAnalyzer = cadAnalyzer;
        }

        #endregion
        #region --- Publics
        
        /// <summary>
        /// Tests the item in its current orientation only: identity is the candidate, and the
        /// adjusted transform that CheckTransformation writes back is discarded.
        /// </summary>
        internal bool Check(Solid item)
        {
            Transformation3D trf3D = new Transformation3D();
            return this.CheckTransformation(item, ref trf3D);
        }

        /// <summary>
        /// Implementations return the matrix of the first matching candidate, including the offsets
        /// folded in by CheckTransformation, or identity when no candidate is found.
        /// </summary>
        internal abstract Matrix ComputeItemMatrix(Solid item);

        #endregion

        #region --- Virtuals

        protected virtual void Initialize(Solid reference)
        {
            // 1. Clone reference
            this.reference = (Solid)reference.Clone();

            // 2. Check reference
            if (this.reference != null)
            {
                this.offset = new Translation3D();
                // The whole minimum is negated once any axis is off by more than 0.01. For
                // example, BoxMin (5, 0.005, -2) gives the offset (-5, -0.005, 2).
                if (Math.Abs(this.reference.BoxMin.X) > 0.01 || Math.Abs(this.reference.BoxMin.Y) > 0.01 || Math.Abs(this.reference.BoxMin.Z) > 0.01)
                {
                    this.offset = new Translation3D(new Vector3D(-1 * this.reference.BoxMin.X, -1 * this.reference.BoxMin.Y, -1 * this.reference.BoxMin.Z));
                    this.reference.TransformBy(ValvoNia.Cad.Graphics.EyeshotHelper.ToTransformation(this.offset.Matrix));
                }
                // These faces come from the shifted clone, and every CheckItem call compares
                // against them.
                this.refFaces = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(this.reference);
            }
        }

        /// <summary>
        /// On success, trf is replaced by the candidate followed by the item's shift to the origin
        /// and then the reversed reference offset, so it maps the item onto the reference where it
        /// was first given. On failure, trf is left unchanged.
        /// </summary>
        protected virtual bool CheckTransformation(Solid item, ref Transformation3D trf)
        {
            Transformation3D offsetBis = new Transformation3D();
            if (item != null && trf != null)
            {
                // 1. Clone item
                var itemClone = (Solid)item.Clone();
                itemClone.TransformBy(ValvoNia.Cad.Graphics.EyeshotHelper.ToTransformation(trf.Matrix));

                // 2. Check vs. offset
                offsetBis = new Translation3D();
                // Applies the same normalisation as Initialize, so the comparison ignores where
                // the item sits and only its shape after the candidate transform counts.
                if (Math.Abs(itemClone.BoxMin.X) > 0.01 || Math.Abs(itemClone.BoxMin.Y) > 0.01 || Math.Abs(itemClone.BoxMin.Z) > 0.01)
                {
                    offsetBis = new Translation3D(new Vector3D(-1 * itemClone.BoxMin.X, -1 * itemClone.BoxMin.Y, -1 * itemClone.BoxMin.Z));
                    itemClone.TransformBy(ValvoNia.Cad.Graphics.EyeshotHelper.ToTransformation(offsetBis.Matrix));
                }

                // 3. Check item
                if (this.CheckItem(itemClone))
                {
                    // offset is set whenever Initialize ran on a non-null clone, so the identity
                    // fallback only applies when no reference was ever set.
                    Transformation3D revert = new Transformation3D();
                    if (this.offset != null)
                    {
                        revert = (Transformation3D)this.offset.Clone();
                        revert.Reverse();
                    }
                    // Left-multiplies offsetBis and then the reversed offset onto trf, the same
                    // stacking order the beam search uses to combine rotations.
                    trf = offsetBis * trf;
                    trf = revert * trf;
                    return true;
                }
            }
            return false;
        }
        /// <summary>
        /// Returns true only when both solids have the same face count and every reference face
        /// pairs with a distinct item face whose outline points coincide within a distance of 1.0,
        /// in any order. Differing face counts fall through to the final false.
        /// </summary>
        protected virtual bool CheckItem(Solid item)
        {
            if (this.reference != null)
            {
                if (this.refFaces.Count > 0 && item != null)
                {
                    // 1. Get item data
                    IEnumerable<Face3D> faces = ValvoNia.Cad.Graphics.EyeshotHelper.GetFaces(item);
                    if (this.refFaces != null && this.refFaces.Count > 0)
                    {
                        // An item with no faces does not match.
                        if (faces != null && faces.Count() > 0)
                        {
                            // 2. Check faces count
                            if (this.refFaces.Count == faces.Count())
                            {
                                // 3. Check faces
                                bool[] faceOk = new bool[this.refFaces.Count];
                                // Marks item faces that have already been claimed, so two
                                // reference faces can never pair with the same item face; the
                                // first matching item face in order wins.
                                bool[] faceFound = new bool[faces.Count()];
                                for (int f1 = 0; f1 < this.refFaces.Count; f1++)
                                {
                                    Path3D refPath = this.refFaces[f1].Outline.ToPath();
                                    refPath.RemoveNullElements(0.01);
                                    var pointsRef = refPath.GetPointList();
                                    // A reference face with no outline points is never matched, so
                                    // the check at the end of this iteration returns false.
                                    if (pointsRef != null && pointsRef.Count != 0)
                                    {
                                        for (int f2 = 0; f2 < faces.Count(); f2++)
                                        {
                                            if (!faceFound[f2])
                                            {
                                                Path3D faceRef = faces.ElementAt(f2).Outline.ToPath();
                                                faceRef.RemoveNullElements(0.01);
                                                var pointsItem = faceRef.GetPointList();
                                                if (pointsItem != null && pointsItem.Count != 0)
                                                {
                                                    // Point counts must agree before any pairing, so one
                                                    // unclaimed item point left at the end means a
                                                    // reference point failed.
                                                    if (pointsRef.Count == pointsItem.Count)
                                                    {
                                                        // 4. Check points of 2 faces
                                                        bool[] corr = new bool[pointsItem.Count];
                                                        // Greedy pairing: each reference point claims the
                                                        // first unclaimed item point closer than 1.0. For
                                                        // example, reference points A, B, C with item points
                                                        // C', A', B' (each within 1.0 of its partner) mark
                                                        // all three corr entries true.
                                                        for (int i1 = 0; i1 < pointsItem.Count; i1++)
                                                        {
                                                            Point3D pt1 = pointsRef[i1];
                                                            bool ok = false;
                                                            for (int i2 = 0; i2 < pointsItem.Count; i2++)
                                                            {
                                                                if (!corr[i2])
                                                                {
                                                                    Point3D pt2 = pointsItem[i2];
                                                                    if (pt1.DistanceTo(pt2) < 1.0)
                                                                    {
                                                                        corr[i2] = true;
                                                                        ok = true;
                                                                        break;
                                                                    }
                                                                }
                                                            }
                                                            if (!ok)
                                                            {
                                                                // Stops at the first unmatched reference point,
                                                                // which leaves at least one corr entry false.
                                                                break;
                                                            }
                                                        }
                                                        if (!corr.Contains(false))
                                                        {
                                                            faceOk[f1] = true;
                                                            faceFound[f2] = true;
                                                            break;
                                                        }
                                                        else if (pointsRef.Count == 2 && pointsItem.Count == 2)
                                                        {
                                                            faceOk[f1] = true;
                                                            faceFound[f2] = true;
                                                            break;
                                                        }
                                                    }
                                                }
                                            }
                                        }
                                    }
                                    // Exits as soon as one reference face finds no partner,
                                    // without scanning the remaining faces.
                                    if (!faceOk[f1])
                                    {
                                        return false;
                                    }
                                }
                                // With equal counts and one-to-one pairing, reaching this line
                                // means every entry of both arrays is true.
                                if (!faceOk.Contains(false) && !faceFound.Contains(false))
                                {
                                    return true;
                                }
                            }
                        }
                        else
                        {
                            return false;
                        }
                    }
                }
            }
            return false;
        }

        #endregion
    }

    internal sealed class IfcBeamPartItemAnalyzer : IfcPartItemAnalyzer
    {
        #region --- Constructors

        internal IfcBeamPartItemAnalyzer(IfcAnalyzer cadAnalyzer) : base(cadAnalyzer) { }

        #endregion
        #region --- Publics

        /// <summary>
        /// Tries half turns about X, Y and Z, then quarter turns about X and -Y, then combined
        /// quarter-turn rotations; the first that matches is returned. If none matches, identity
        /// is returned.
        /// </summary>
        internal override Matrix ComputeItemMatrix(Solid item)
        {
            Transformation3D trans = new Transformation3D();
            // Identity is returned without any check when there is no reference, no cached faces
            // or no item; identity itself is never tested as a candidate.
            if (this.reference != null)
            {
                if (this.refFaces.Count > 0)
                {
                    // 1. Get the transformation vs. other axes
                    if (item != null)
                    {
                        trans = new Rotation3D(Vector3D.AxisX, Math.PI);
                        // A returned matrix carries the origin shifts added by
                        // CheckTransformation, so it is not a pure rotation unless both solids
                        // already sat at the origin.
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }
                        trans = new Rotation3D(Vector3D.AxisY, Math.PI);
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }
                        trans = new Rotation3D(Vector3D.AxisZ, Math.PI);
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }
                        trans = new Rotation3D(Vector3D.AxisX, Math.PI / 2);
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }
                        trans = new Rotation3D(Vector3D.AxisY, -1 * Math.PI / 2);
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }

                        // 2. Check all other possibilities
                        for (int i = 0; i < 4; i++)
                        {
                            for (int j = 0; j < 4; j++)
                            {
                                for (int k = 0; k < 4; k++)
                                {
                                    // Of the 64 combinations of quarter turns, this skips the four
                                    // with no Y or Z turn, the lone Y half turn and the lone Z
                                    // half turn, leaving 58 candidates.
                                    if (!(i == 0 && j == 0 && k == 0) && !(j == 0 && k == 0) && !(i == 0 && j == 2 && k == 0) && !(i == 0 && j == 0 && k == 2))
                                    {
                                        // Each candidate starts from identity and stacks the X
                                        // turn, then Y, then Z by left multiplication. For
                                        // example, i=1, j=0, k=3 gives Rz(3π/2) * Rx(π/2).
                                        trans = new Transformation3D();
                                        if (i > 0)
                                        {
                                            trans = new Rotation3D(Vector3D.AxisX, (Math.PI / 2) * i) * trans;
                                        }
                                        if (j > 0)
                                        {
                                            trans = new Rotation3D(Vector3D.AxisY, (Math.PI / 2) * j) * trans;
                                        }
                                        if (k > 0)
                                        {
                                            trans = new Rotation3D(Vector3D.AxisZ, (Math.PI / 2) * k) * trans;
                                        }
                                        if (this.CheckTransformation(item, ref trans))
                                        {
                                            return trans.Matrix;
                                        }
                                    }
                                }
                            }
                        }
                    }
                }
            }
            // Reached when no candidate matched or the guards above failed; a fresh identity is
            // used so a rejected candidate is never returned.
            trans = new Transformation3D();
            return trans.Matrix;
        }

        #endregion
    }

    /// <summary>
    /// Tries only half turns about X, Y and Z, in that order.
    /// </summary>
    internal sealed class IfcPlatePartItemAnalyzer : IfcPartItemAnalyzer
    {
        #region --- Constructors

        internal IfcPlatePartItemAnalyzer(IfcAnalyzer cadAnalyzer) : base(cadAnalyzer) { }

        #endregion
        #region --- Publics

        internal override Matrix ComputeItemMatrix(Solid item)
        {
            Transformation3D trans = new Transformation3D();
            if (this.reference != null)
            {
                if (this.refFaces.Count > 0)
                {
                    if (item != null)
                    {
                        trans = new Rotation3D(Vector3D.AxisX, Math.PI);
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }
                        trans = new Rotation3D(Vector3D.AxisY, Math.PI);
                        if (this.CheckTransformation(item, ref trans))
                        {
                            return trans.Matrix;
                        }
                        trans = new Rotation3D(Vector3D.AxisZ, Math.PI);
                        // The result of this last check is ignored: the Z half-turn matrix is
                        // returned either way, with the offsets folded in only when it matched.
                        this.CheckTransformation(item, ref trans);
                        return trans.Matrix;
                    }
                }
            }
            // Identity when there is no reference, no cached faces or no item.
            return trans.Matrix;
        }

        #endregion
    }
}
