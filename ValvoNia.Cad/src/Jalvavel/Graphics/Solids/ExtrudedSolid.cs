/*
 * Models a solid made by sweeping a planar face (an outer outline, optional inner loops and an
 * optional offset) along a vector, and turns it into Eyeshot entities. GetEntities3D converts
 * every convertible outline and inline curve with EyeshotHelper.ToICurve, joins each loop into a
 * CompositeCurve, makes it counterclockwise, applies the face offset, builds a Region and extrudes
 * it, falling back to a Brep route when solid extrusion yields nothing. GetPath and GetBoundingBox
 * use only the outer outline, through GetPathByTolerance. The face and extrusion fields are the
 * shared state, and methods check the ones they read before use, throwing when they are missing or
 * the extrusion is zero.
 */
using devDept.Geometry;
using ValvoNia.Cad;
using ValvoNia.Cad.Graphics;
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;

namespace Jalvavel.Graphics.Solids
{
    [DebuggerDisplay("NbOutlineCurves={this.face.Outline.Curves.Count}, NbInlines={this.face.Inlines.Count}, ExtrusionLength={this.extrusion.Length}")]
    [Serializable]
    public sealed class ExtrudedSolid : PrimitiveSolid, ICloneable
    {
        #region FIELDS

        /// <summary>
        /// Direction and length of the sweep; GetBoundingBox uses its Length, and GetEntities3D,
        /// GetNormal and GetExtrusion reject a zero vector.
        /// </summary>
        ValvoNia.Cad.Geometry.Geometry3D.Vector3D extrusion;
        /// <summary>
        /// Profile to sweep: Outline is the outer loop, Inlines are inner loops, and a nonzero
        /// Offset is applied to every loop before extrusion.
        /// </summary>
        ValvoNia.Cad.Geometry.Geometry3D.Face3D face;

        #endregion FIELDS

        #region PROPERTIES

        /// <summary>
        /// Counts only the outer outline's curves, so inline curves never contribute; any null
        /// along face, Outline or Curves gives 0 instead of throwing.
        /// </summary>
        public override int NbCurves
        {
            get
            {
                if (this.face is not null &&
                    this.face.Outline is not null &&
                    this.face.Outline.Curves is not null)
                    return this.face.Outline.Curves.Count;
                return 0;
            }
        }
        /// <summary>
        /// Returns and stores the object itself without copying or validation, so a null or zero
        /// vector is only caught when geometry is requested.
        /// </summary>
        public ValvoNia.Cad.Geometry.Geometry3D.Vector3D Extrusion
        {
            get { return this.extrusion; }
            set { this.extrusion = value; }
        }
        /// <summary>
        /// Like Extrusion, hands out the stored face directly, so changes made through the returned
        /// object alter this solid.
        /// </summary>
        public ValvoNia.Cad.Geometry.Geometry3D.Face3D Face
        {
            get { return this.face; }
            set { this.face = value; }
        }

        #endregion PROPERTIES

        #region CONSTRUCTORS

        /// <summary>
        /// Leaves both fields non-null, but the extrusion is a zero vector, so GetEntities3D and
        /// the other geometry methods throw until Extrusion is set.
        /// </summary>
        public ExtrudedSolid()
        {
            this.extrusion = new ValvoNia.Cad.Geometry.Geometry3D.Vector3D();
            this.face = new ValvoNia.Cad.Geometry.Geometry3D.Face3D();
        }
        /// <summary>
        /// The defaults from this() are overwritten by the arguments, so passing null leaves the
        /// matching field null.
        /// </summary>
        public ExtrudedSolid(ValvoNia.Cad.Geometry.Geometry3D.Face3D face, ValvoNia.Cad.Geometry.Geometry3D.Vector3D extrusion) : this()
        {

            this.extrusion = extrusion;
            this.face = face;
        }
        /// <summary>
        /// Copies from solid3D only when both its outline and its extrusion path have at least one
        /// curve; otherwise the empty defaults remain. The face is taken by reference, so writing
        /// Offset here also changes solid3D's own face; a zero solid3D.Offset keeps whatever offset
        /// the face already had.
        /// </summary>
        public ExtrudedSolid(ValvoNia.Cad.Geometry.Modeling.Solid3D solid3D) : this()
        {
            if (solid3D.Face.Outline is not null &&
                solid3D.Face.Outline.Curves is not null &&
                solid3D.Face.Outline.Curves.Count > 0 &&
                solid3D.Extrusion is not null &&
                solid3D.Extrusion.Curves is not null &&
                solid3D.Extrusion.Curves.Count > 0)
            {
                face = solid3D.Face;
                extrusion = solid3D.Extrusion.ToVector();
                if (solid3D.Offset != 0)
                    face.Offset = solid3D.Offset;
            }
        }

        /// <summary>
        /// Chains to the base copy constructor rather than this(), so a null Face or Extrusion on
        /// the source leaves the field null here; non-null ones are cloned, so the copy does not
        /// share them.
        /// </summary>
        public ExtrudedSolid(ExtrudedSolid clone) : base((PrimitiveSolid)clone)
        {
            if (clone.Face is not null)
                this.face = (ValvoNia.Cad.Geometry.Geometry3D.Face3D)clone.Face.Clone();
            if (clone.Extrusion is not null)
                this.extrusion = (ValvoNia.Cad.Geometry.Geometry3D.Vector3D)clone.Extrusion.Clone();
        }

        #endregion CONSTRUCTORS

        #region METHODS

        /// <summary>
        /// Produces a deep copy of face and extrusion through the copy constructor.
        /// </summary>
        public override object Clone()
        {
            return new ExtrudedSolid(this);
        }

        /// <summary>
        /// The argument checks throw before the try block; after that every failure, including the
        /// inline checks below, is swallowed and the method returns null. The tolerance drives
        /// curve regeneration and solid extrusion.
        /// </summary>
        public override List<devDept.Eyeshot.Entities.Entity> GetEntities3D(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null)
        {
            if (this.face is null)
                throw new ArgumentNullException("this.toric is null");
            if (face.Outline is null)
                throw new InvalidOperationException("this.toric.SketchProfile is null");
            if (face.Outline.Curves.Count == 0)
                throw new InvalidOperationException("this.toric.SketchProfile.Curves is null | this.toric.SketchProfile.Curves.Count == 0");
            if (this.Extrusion is null ||
                this.Extrusion.IsZero)
                throw new InvalidOperationException("this.toric.Extrusion is null | this.toric.ExtrusionLength == 0");

            devDept.Eyeshot.Entities.Solid solid = null;

            try
            {
                List<devDept.Eyeshot.Entities.ICurve> outlineCurves = new List<devDept.Eyeshot.Entities.ICurve>();
                devDept.Eyeshot.Entities.CompositeCurve outlineContour = null;

                devDept.Eyeshot.Entities.ICurve rimEnt;

                List<devDept.Eyeshot.Entities.ICurve> inlines = null;
                List<devDept.Eyeshot.Entities.CompositeCurve> inContours = null;

                devDept.Eyeshot.Entities.ICurve curveEnt = null;
                devDept.Eyeshot.Entities.CompositeCurve inContour = null;

                // Converted once and reused by both the solid and the Brep extrusion attempts.
                devDept.Geometry.Vector3D vect = ValvoNia.Cad.Graphics.EyeshotHelper.ToVector3D(this.extrusion);

                // Curves that ToICurve cannot convert are dropped, so the contour holds only the
                // convertible ones.
                foreach (var rimCurve in face.Outline.Curves)
                {
                    rimEnt = EyeshotHelper.ToICurve(rimCurve);
                    if (rimEnt is not null)
                        outlineCurves.Add(rimEnt);
                }
                if (outlineCurves.Count > 0)
                {
                    outlineContour = new devDept.Eyeshot.Entities.CompositeCurve(outlineCurves);
                    if (outlineContour is not null)
                    {
                        // Regen builds Vertices at the given tolerance, which the orientation test
                        // needs; clockwise loops are reversed so each contour runs
                        // counterclockwise.
                        outlineContour.Regen(tolerance);
                        if (devDept.Geometry.Utility.IsOrientedClockwise(outlineContour.Vertices))
                            outlineContour.Reverse();
                    }
                    // Rejects outlines that enclose no area: a single line, or two lines where the
                    // first starts where the second ends, as with A→B followed by B→A. Both cases
                    // return null before any extrusion.
                    if (outlineContour.CurveList != null &&
                        outlineContour.CurveList.Count <= 2)
                    {
                        if (outlineContour.CurveList.Count == 1 &&
                            outlineContour.CurveList[0].GetType() == typeof(devDept.Eyeshot.Entities.Line))
                            return null;
                        if (outlineContour.CurveList.Count == 2 &&
                            outlineContour.CurveList[0].GetType() == typeof(devDept.Eyeshot.Entities.Line) &&
                            outlineContour.CurveList[1].GetType() == typeof(devDept.Eyeshot.Entities.Line) &&
                            outlineContour.CurveList[0].StartPoint == outlineContour.CurveList[1].EndPoint)
                            return null;
                    }

                    // These throws run inside the outer try, so an empty or invalid inline
                    // (checked at 1e-06) makes the method return null rather than raise.
                    if (face.Inlines is not null)
                    {
                        foreach (var path in face.Inlines)
                        {
                            if (path.Curves.Count == 0)
                                throw new InvalidOperationException("this.toric.SketchProfile is null | this.toric.SketchProfile.Curves is null | this.toric.SketchProfile.Curves.Count == 0");
                            if (!path.IsValid(1e-06))
                                throw new InvalidOperationException("this.toric.InRims is not valid");

                            // A fresh list for each inline keeps loops from sharing curves.
                            inlines = new List<devDept.Eyeshot.Entities.ICurve>();
                            foreach (var inCurve in path.Curves)
                            {
                                curveEnt = EyeshotHelper.ToICurve(inCurve);
                                if (curveEnt is not null)
                                    inlines.Add(curveEnt);
                            }
                            if (inlines.Count > 0)
                            {
                                inContour = new devDept.Eyeshot.Entities.CompositeCurve(inlines);
                                if (inContour is not null)
                                {
                                    inContour.Regen(tolerance);
                                    if (devDept.Geometry.Utility.IsOrientedClockwise(inContour.Vertices))
                                        inContour.Reverse();
                                }
                                if (inContour is not null)
                                {
                                    // Created lazily, so it stays null when no inline yields a
                                    // curve, and the offset and loop-building steps test for that.
                                    if (inContours is null)
                                        inContours = new List<devDept.Eyeshot.Entities.CompositeCurve>();
                                    inContours.Add(inContour);
                                }
                            }
                        }
                    }

                    // Offset runs after all loops are counterclockwise, so one signed distance
                    // moves each loop the same way relative to its direction of travel; only the
                    // first offset result is kept and rebuilt from its individual curves.
                    if (face.Offset != 0)
                    {
                        devDept.Eyeshot.Entities.ICurve eycurve = outlineContour.Offset(face.Offset, true).FirstOrDefault();
                        outlineContour = new devDept.Eyeshot.Entities.CompositeCurve(eycurve is null ? null : eycurve.GetIndividualCurves());
                        if (inContours is not null)
                        {
                            for (int i = 0; i < inContours.Count; i++)
                            {
                                devDept.Eyeshot.Entities.ICurve eycurve2 = inContours[i].Offset(face.Offset, true).FirstOrDefault();
                                inContours[i] = new devDept.Eyeshot.Entities.CompositeCurve(eycurve2 is null ? null : eycurve2.GetIndividualCurves());
                            }
                        }
                    }

                    try
                    {
                        List<devDept.Eyeshot.Entities.ICurve> loopcurves = new List<devDept.Eyeshot.Entities.ICurve>();
                        // A null or zero-length outline skips extrusion entirely, leaving solid
                        // null.
                        if (outlineContour is not null &&
                            outlineContour.Length() > 0)
                        {
                            // Gaps in the outline are closed before it becomes the Region's
                            // boundary.
                            if (!outlineContour.IsClosed)
                                EyeshotHelper.CloseCompositeCurve(outlineContour);
                            // The outer loop goes first in the list, followed by any inner loops.
                            loopcurves.Add(outlineContour);
                            if (inContours is not null)
                                loopcurves.AddRange(inContours);

                            devDept.Eyeshot.Entities.Region region = new devDept.Eyeshot.Entities.Region(loopcurves);

                            // An exception from ExtrudeAsSolid is discarded so the Brep fallback
                            // still runs.
                            try
                            {
                                solid = region.ExtrudeAsSolid(vect, tolerance);
                            }
                            catch
                            {
                            }

                            // Fallback: extrude as a Brep, repair its topology, regenerate at the
                            // global graphic tolerance rather than the tolerance argument, then
                            // convert to a Solid.
                            if (solid is null)
                            {
                                devDept.Eyeshot.Entities.Brep brep = region.ExtrudeAsBrep(vect, 0, 0);
                                brep.FixTopology();
                                brep.Regen(LocalSettings.GraphicOptions.Tolerance);
                                solid = brep.ConvertToSolid(0, 0);
                            }
                            // π/6 is 30 degrees, the smoothing angle given to the resulting solid.
                            if (solid is not null)
                                solid.SmoothingAngle = System.Math.PI / 6;
                        }
                    }
                    catch { }
                }

                if (solid is not null)
                {
                    // Attaches metadata to the solid and returns it as the only element.
                    solid.EntityData = metadata;
                    return new List<devDept.Eyeshot.Entities.Entity>(1) { solid };
                }
            }
            catch { }
            // Reached when a check inside the try failed, any Eyeshot step threw, or no solid was
            // produced.
            return null;
        }
        /// <summary>
        /// Ignores viewport and offset; the result is the outer outline only, with the face offset
        /// applied, from GetPathByTolerance.
        /// </summary>
        public override devDept.Eyeshot.Entities.CompositeCurve GetPath(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null, double offset = 0)
        {
            return GetPathByTolerance(tolerance);
        }
        /// <summary>
        /// Unit vector opposite the extrusion: an extrusion of (0,0,10) gives (0,0,-1). Normalize
        /// runs on a clone so the converted vector is not changed in place.
        /// </summary>
        public override devDept.Geometry.Vector3D GetNormal()
        {
            if (this.Extrusion is null ||
                this.Extrusion.IsZero)
                throw new InvalidOperationException("this.toric.Extrusion is null | this.toric.ExtrusionLength == 0");
            devDept.Geometry.Vector3D normal = (devDept.Geometry.Vector3D)ValvoNia.Cad.Graphics.EyeshotHelper.ToVector3D(this.extrusion).Clone();
            normal.Normalize();
            return normal * -1;
        }
        /// <summary>
        /// Unlike GetNormal, keeps the full length and the extrusion's own direction.
        /// </summary>
        public override devDept.Geometry.Vector3D GetExtrusion()
        {
            if (this.Extrusion is null ||
                this.Extrusion.IsZero)
                throw new InvalidOperationException("this.toric.Extrusion is null | this.toric.ExtrusionLength == 0");
            return EyeshotHelper.ToVector3D(this.extrusion);
        }

        /// <summary>
        /// Extrudes only the outer outline, so inner loops are ignored and the result is the
        /// outline's prism rather than an axis-aligned box; Eyeshot errors are wrapped in a
        /// GraphicException of type ModelingError.
        /// </summary>
        public override devDept.Eyeshot.Entities.Solid GetBoundingBox(double tolerance = 0.5, devDept.Eyeshot.Control.Design viewport = null)
        {
            devDept.Geometry.Vector3D vect;
            devDept.Eyeshot.Entities.CompositeCurve loop = GetPath(tolerance, viewport, 0);
            devDept.Eyeshot.Entities.Solid solid;
            vect = GetNormal();
            // Reverses GetNormal and rescales: normal (0,0,-1) with length 10 becomes (0,0,10),
            // the original extrusion vector.
            vect = -1 * vect * extrusion.Length;
            solid = null;
            try
            {
                solid = new devDept.Eyeshot.Entities.Region(loop).ExtrudeAsSolid(vect, tolerance);
                if (solid is not null)
                    solid.SmoothingAngle = System.Math.PI / 6;
            }
            catch (Exception ex)
            {
                throw new GraphicException(EntityErrorType.ModelingError, ex, "");
            }
            return solid;
        }
        /// <summary>
        /// Validates like GetEntities3D but also checks the outline at 1e-06, and only when it is
        /// not degenerated, so a degenerated outline passes. Returns null when no outline curve
        /// converts.
        /// </summary>
        private devDept.Eyeshot.Entities.CompositeCurve GetPathByTolerance(double tolerance = 0.5)
        {
            if (this.face is null)
                throw new ArgumentNullException("this.toric is null");
            if (face.Outline is null)
                throw new InvalidOperationException("this.face.Path is null");
            if (face.Outline.Curves.Count == 0)
                throw new InvalidOperationException("this.face.Path.Curves is null | this.face.Path.Curves.Count == 0");
            if (!face.Outline.IsDegenerated(1e-06))
                if (!face.Outline.IsValid(1e-06))
                    throw new InvalidOperationException("this.face.Path is null");
            if (this.Extrusion is null ||
                this.Extrusion.IsZero)
                throw new InvalidOperationException("this.toric.Extrusion is null | this.toric.ExtrusionLength == 0");

            devDept.Eyeshot.Entities.CompositeCurve outlineContour = null;

            List<devDept.Eyeshot.Entities.ICurve> outlineCurves = new List<devDept.Eyeshot.Entities.ICurve>();

            // Unconvertible curves are skipped, as in GetEntities3D.
            foreach (var curve in face.Outline.Curves)
            {
                var curveEnt2 = EyeshotHelper.ToICurve(curve);
                if (curveEnt2 is not null)
                    outlineCurves.Add(curveEnt2);
            }
            if (outlineCurves.Count > 0)
            {
                outlineContour = new devDept.Eyeshot.Entities.CompositeCurve(outlineCurves);
                if (outlineContour is not null)
                {
                    outlineContour.Regen(tolerance);
                    // Same counterclockwise normalisation as GetEntities3D, so the offset below
                    // has the same sense in both methods.
                    if (devDept.Geometry.Utility.IsOrientedClockwise(outlineContour.Vertices))
                        outlineContour.Reverse();

                    // The offset outline replaces the regenerated one, keeping only the first
                    // offset result.
                    if (face.Offset != 0)
                    {
                        devDept.Eyeshot.Entities.ICurve eycurve = outlineContour.Offset(face.Offset, true).FirstOrDefault();
                        outlineContour = new devDept.Eyeshot.Entities.CompositeCurve(eycurve is null ? null : eycurve.GetIndividualCurves());
                    }
                }
            }

            return outlineContour;
        }
        /// <summary>
        /// Builds the inner loops as GetEntities3D does, but applies the face offset to each loop
        /// right after orienting it. Returns null when the face has no inlines or none of them
        /// yields a curve.
        /// </summary>
        private List<devDept.Eyeshot.Entities.CompositeCurve> GetInPathByTolerance(double tolerance = 0.5)
        {
            if (this.face is null)
                throw new ArgumentNullException("this.toric is null");
            if (face.Outline is null)
                throw new InvalidOperationException("this.face.Path is null");
            if (face.Outline.Curves.Count == 0)
                throw new InvalidOperationException("this.face.Path.Curves is null | this.face.Path.Curves.Count == 0");
            // The outline is validated even though only the inlines are used, so a bad outline
            // makes this method throw too.
            if (!face.Outline.IsDegenerated(1e-06))
                if (!face.Outline.IsValid(1e-06))
                    throw new InvalidOperationException("this.face.Path is null");
            if (this.Extrusion is null ||
                this.Extrusion.IsZero)
                throw new InvalidOperationException("this.toric.Extrusion is null | this.toric.ExtrusionLength == 0");

            devDept.Eyeshot.Entities.CompositeCurve curveEnt;

            List<devDept.Eyeshot.Entities.CompositeCurve> inContours = null;

            List<devDept.Eyeshot.Entities.ICurve> inlines = null;

            if (face.Inlines is not null)
            {
                foreach (var path in face.Inlines)
                {
                    // An inline with no curves or failing validity at 1e-06 throws here directly,
                    // since this method has no catch.
                    if (path.Curves.Count == 0)
                        throw new InvalidOperationException("this.toric.SketchProfile is null | this.toric.SketchProfile.Curves is null | this.toric.SketchProfile.Curves.Count == 0");
                    if (!path.IsValid(1e-06))
                        throw new InvalidOperationException("this.toric.InRims is not valid");

                    // A fresh list for each inline keeps loops from sharing curves.
                    inlines = new List<devDept.Eyeshot.Entities.ICurve>();
                    foreach (var curve in path.Curves)
                    {
                        var curveEnt2 = EyeshotHelper.ToICurve(curve);
                        if (curveEnt2 is not null)
                            inlines.Add(curveEnt2);
                    }
                    if (inlines.Count > 0)
                    {
                        curveEnt = new devDept.Eyeshot.Entities.CompositeCurve(inlines);
                        if (curveEnt is not null)
                        {
                            curveEnt.Regen(tolerance);
                            if (devDept.Geometry.Utility.IsOrientedClockwise(curveEnt.Vertices))
                                curveEnt.Reverse();

                            // Offsetting each loop as soon as it is oriented gives the same result
                            // as GetEntities3D's later pass over all loops.
                            if (face.Offset != 0)
                            {
                                devDept.Eyeshot.Entities.ICurve eycurve2 = curveEnt.Offset(face.Offset, true).FirstOrDefault();
                                curveEnt = new devDept.Eyeshot.Entities.CompositeCurve(eycurve2 is null ? null : eycurve2.GetIndividualCurves());
                            }
                        }
                        if (curveEnt is not null)
                        {
                            // Created lazily, so callers get null rather than an empty list when
                            // nothing was built.
                            if (inContours is null)
                                inContours = new List<devDept.Eyeshot.Entities.CompositeCurve>();
                            inContours.Add(curveEnt);
                        }
                    }
                }
            }

            return inContours;
        }

        #endregion METHODS
    }
}
