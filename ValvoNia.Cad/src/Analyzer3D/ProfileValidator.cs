/*
 * Checks whether a recovered 3D solid fits a profile section type and, when it does, derives the
 * profile and the transform that places it. RunAnalysis runs a fixed sequence: count checks
 * against the abstract minimums, the subclass's StartProfileTests, a section-plane side test for
 * non-plates, then CalculateProfile and IsProfileValid. It stops as soon as Cancel has raised the
 * shared flag. Subclasses supply the thresholds and the three abstract steps, and can use the
 * normal and flange probes. GetTransformation and GetPartProfileItem read the same ProfileRecover
 * data to place the solid with its length along X and its section centered on the Y-Z origin.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Cam3D.ProfileItems;
using ValvoNia.Cad.Graphics;
using Geo3D = ValvoNia.Cad.Geometry.Geometry3D;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// Holds per-run status (state, result, log, cancel flag) that RunAnalysis, Cancel,
    /// ForceProfile and Reset all write, so one instance can be run again after Reset.
    /// </summary>
    public abstract class ProfileValidator
    {
        #region Fields

        protected ValidatorState state;

        protected ValidatorResult resultType;

        /// <summary>
        /// A plain flag: once Cancel sets it, RunAnalysis returns at its next check, and any later
        /// RunAnalysis call returns at once until Reset clears it.
        /// </summary>
        protected bool cancellationToken;

        protected ProfileRecover profileRecover;

        /// <summary>
        /// Collects Cancel messages, one per line; a run that passes with a profile replaces the
        /// whole text with the dimension string.
        /// </summary>
        protected string errorLog;

        protected Profile profile;

        /// <summary>
        /// When set, GetTransformation centers on the profile's nominal height and width instead of
        /// the measured box.
        /// </summary>
        protected bool forcedProfile = false;
        #endregion Fields

        public ValidatorState State => state;

        public ValidatorResult ResultType => resultType;

        public string Log => errorLog;

        public Profile Profile
        {
            get { return profile; }
            set { profile = value; }
        }

        /// <summary>
        /// Computed anew on every read by cloning and regenerating the solid, so each access costs
        /// a full geometric pass.
        /// </summary>
        public Transformation Transformation => GetTransformation();

        public abstract SectionType SectionType { get; }

        public abstract SectionSubType SectionSubType { get; }

        /// <summary>
        /// These thresholds are compared with '&lt;' in RunAnalysis, so a count equal to the
        /// minimum passes.
        /// </summary>
        public abstract int MinimumFaceNumber { get; }

        public abstract int MinimumPlanarSurfaceNumber { get; }

        public abstract int MinimumMaxXY { get; }

        public abstract int MinimumMaxXZ { get; }

        public ProfileValidator(ProfileRecover profileRecover)
        {
            state = ValidatorState.NotRun;
            this.resultType = ValidatorResult.NotSet;
            this.cancellationToken = false;
            this.errorLog = string.Empty;
            this.profileRecover = profileRecover;
            this.forcedProfile = false;
        }

        public void RunAnalysis()
        {
            // A cancelled validator stays cancelled; Reset must be called before it can run again.
            if (cancellationToken) return;
            state = ValidatorState.Running;

            #region Profile Preliminary Geometric Test

            // Chained with else-if, so only the first failing count is logged: 3 surfaces against
            // a minimum of 4 cancel here, and the planar, MaxXY and MaxXZ counts are never
            // compared.
            if (profileRecover.ProfileAnalyzer.Surfaces.Count < MinimumFaceNumber) { Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Profile preliminary test: analised object have not sufficient number of \"Face\" items"); }
            else if (profileRecover.ProfileAnalyzer.PlanarSurfaces.Count < MinimumPlanarSurfaceNumber) { Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Profile preliminary test: analised object have not sufficient number of \"PlanarSurface\" items"); }
            else if (profileRecover.MaxXY.Count < MinimumMaxXY) { Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Profile preliminary test: analised object have not sufficient number of \"Max XY\" items"); }
            else if (profileRecover.MaxXZ.Count < MinimumMaxXZ) { Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Profile preliminary test: analised object have not sufficient number of \"Max XZ\" items"); }
            if (cancellationToken) return;

            #endregion Profile Preliminary Geometric Test

            #region Profile Derived Geometric Test

            StartProfileTests();
            if (cancellationToken) return;

            #endregion Profile Derived Geometric Test

            #region Profile Extra Test

            // Plates skip this test; every other section type must have section extents on both
            // sides of the frame center, as checked by CaseRectangularTube.
            if (SectionType != SectionType.Plate && !CaseRectangularTube()) { Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Profile extra test: analised object might not be a valid profile"); if (cancellationToken) return; }
            if (cancellationToken) return;

            #endregion Profile Extra Test

            #region Profile Derivation

            // Detected is set before CalculateProfile, so the run reports it unless the
            // verification below cancels.
            resultType = ValidatorResult.Detected;
            CalculateProfile();

            #endregion Profile Derivation

            #region Profile Verification

            if (!IsProfileValid()) { Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Profile differnt from the calculated one"); }
            if (cancellationToken) return;

            if (profile != null)
            {
                // On success the log is overwritten with the dimensions: height 200, width 100,
                // web 5.6, flange 8.5 and radius 12 give "200x100t5.6T8.5r12".
                errorLog = string.Format("{0}x{1}t{2}T{3}r{4}", profile.GetHeight(), profile.GetWidth(), profile.GetWebThickness(false), profile.GetFlangeThickness(false), profile.GetWebRadius());
            }

            #endregion Profile Verification

            // Also reached when profile is null, which leaves the result Detected and the log
            // empty.
            state = ValidatorState.Terminated;
        }

        protected abstract void StartProfileTests();

        /// <summary>
        /// Marks the run as stopped with the given state and result. An empty message still cancels
        /// but adds nothing to the log. Messages accumulate, so several failures raised by a
        /// subclass's tests all appear.
        /// </summary>
        public void Cancel(ValidatorState cancellationMethod, ValidatorResult resultType, string errorLog = "")
        {
            this.state = cancellationMethod;
            this.resultType = resultType;
            this.cancellationToken = true;
            if (!string.IsNullOrEmpty(errorLog))
                this.errorLog += errorLog + Environment.NewLine;
        }

        /// <summary>
        /// Clears run status and the forced flag but keeps profile and profileRecover, so a later
        /// run or GetTransformation still sees the last profile.
        /// </summary>
        public void Reset()
        {
            state = ValidatorState.NotRun;
            this.resultType = ValidatorResult.NotSet;
            this.cancellationToken = false;
            this.errorLog = string.Empty;
            this.forcedProfile = false;
        }

        /// <summary>
        /// Returns null when no profile is set. The solid is cloned, taken out of the position
        /// transform through its inverse, then passed through Transformation. Its box X size is
        /// therefore the member length, and plates also take the box Y size as width.
        /// </summary>
        public PartProfileItem GetPartProfileItem()
        {
            Transformation transformation;
            Brep brepItem = null;
            PartProfileItem item = null;

            if (profile != null)
            {
                item = new PartProfileItem();
                item.ProfileType = ProfileType.Beam;

                transformation = profileRecover.PositionAnalyzer.Transformation.Clone() as Transformation;
                transformation.Invert();
                brepItem = profileRecover.ProfileAnalyzer.BrepItem.Clone() as Brep;

                brepItem.TransformBy(transformation);
                brepItem.TransformBy(Transformation);
                // Regen refreshes the bounding box after the two transforms; BoxSize is read from
                // it.
                brepItem.Regen(0.1);
                item.Length = brepItem.BoxSize.X;

                if (SectionType == SectionType.Plate)
                {
                    item.ProfileType = ProfileType.Plate;
                    item.Width = brepItem.BoxSize.Y;
                }
            }
            return item;
        }

        /// <summary>
        /// forcedProfile is raised before the type check, so it stays set when the profile is
        /// rejected while a previous profile exists, and this.profile keeps that value. GetTransformation then centers on
        /// the nominal height and width of this.profile.
        /// </summary>
        public void ForceProfile(Profile profile)
        {
            forcedProfile = true;
            if (profile.Type == SectionType)
            {
                this.profile = profile;
            }
            else
            {
                if (this.profile == null) forcedProfile = false;
                state = ValidatorState.Terminated;
                resultType = ValidatorResult.Impossible;
                return;
            }
            resultType = ValidatorResult.Detected;
            state = ValidatorState.Terminated;
        }

        /// <summary>
        /// Gathers the distinct unit normals of the MaxXZ faces, treating two as equal when their
        /// angle is below 0.0001, and stops early once more than expectedResult are found. It
        /// passes only when exactly expectedResult distinct normals remain and the first two point
        /// opposite ways. Normals +Y, +Y, -Y give two opposite normals and pass with expectedResult
        /// 2; adding a +X face gives three and fails.
        /// </summary>
        protected void TestMaxXZNormals(int expectedResult)
        {
            Vector3D _aux = new Vector3D();
            bool isNew = false;
            List<Vector3D> normals = new List<Vector3D>();

            foreach (int area in profileRecover.MaxXZ)
            {
                // The index points into ProfileAnalyzer.Surfaces; the face is read as planar to
                // take its plane normal.
                _aux = (profileRecover.ProfileAnalyzer.Surfaces[area] as PlanarSurface).Plane.AxisZ;
                _aux.Normalize();

                isNew = true;
                foreach (Vector3D normal in normals)
                {
                    if (Vector3D.AngleBetween(normal, _aux) < 0.0001)
                    {
                        isNew = false;
                        break;
                    }
                }

                if (isNew)
                    normals.Add(_aux);

                if (normals.Count > expectedResult)
                    break;
            }

            if (!(normals.Count == expectedResult && Vector3D.AreOpposite(normals[0], normals[1], 0.0001)))
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Failed MaxXZ normals check");
            }
        }

        /// <summary>
        /// Same procedure as TestMaxXZNormals, applied to the MaxXY faces and logging its own
        /// failure message.
        /// </summary>
        protected void TestMaxXYNormals(int expectedResult)
        {
            Vector3D _aux = new Vector3D();
            bool isNew = false;
            List<Vector3D> normals = new List<Vector3D>();

            foreach (int area in profileRecover.MaxXY)
            {
                _aux = (profileRecover.ProfileAnalyzer.Surfaces[area] as PlanarSurface).Plane.AxisZ;
                _aux.Normalize();

                isNew = true;
                foreach (Vector3D normal in normals)
                {
                    if (Vector3D.AngleBetween(normal, _aux) < 0.0001)
                    {
                        isNew = false;
                        break;
                    }
                }

                if (isNew)
                    normals.Add(_aux);

                if (normals.Count > expectedResult)
                    break;
            }

            if (!(normals.Count == expectedResult && Vector3D.AreOpposite(normals[0], normals[1], 0.0001)))
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Failed MaxXY normals check");
            }
        }

        /// <summary>
        /// Builds a transform from the solid's unpositioned coordinates to a frame where the length
        /// runs along +X from zero and the section is centered on Y = Z = 0. The solid is
        /// transformed step by step only to measure its box after each step.
        /// </summary>
        protected virtual Transformation GetTransformation()
        {
            Transformation tr;
            Plane p, pp;

            // The inverse of the position transform brings the frame planes and the solid into the
            // same coordinates before measuring.
            tr = profileRecover.PositionAnalyzer.Transformation.Clone() as Transformation;
            tr.Invert();
            p = profileRecover.Frame.PlaneXY.Clone() as Plane;
            pp = profileRecover.Frame.PlaneZX.Clone() as Plane;
            p.TransformBy(tr);
            pp.TransformBy(tr);

            Entity brp = profileRecover.ProfileAnalyzer.BrepItem.Clone() as Brep;
            brp.TransformBy(tr);
            brp.Regen(LocalSettings.GraphicOptions.Tolerance);

            Geo3D.Point3D organizationPoint = EyeshotHelper.FromPoint3D(brp.BoxMin);
            Geo3D.Vector3D axisZ = EyeshotHelper.FromVector3D(p.AxisZ);
            Geo3D.Vector3D axisY = EyeshotHelper.FromVector3D(pp.AxisZ);
            // Y is the ZX plane normal and Z is the XY plane normal, so X = Y × Z completes a
            // right-handed axis set, along which the member length lies after rotation.
            Geo3D.Vector3D axisX = Geo3D.Vector3D.Cross(axisY, axisZ);

            Geo3D.CoordinateSystem3D rotSy = new Geo3D.CoordinateSystem3D(organizationPoint, axisX, axisY);
            var rotation = rotSy.FromGlobalToLocal().Rotation;
            Transformation rot3d = new Transformation(rotation.Matrix.ToArray());

            brp.TransformBy(rot3d);
            brp.Regen(LocalSettings.GraphicOptions.Tolerance);

            // After rotation the box minimum is moved to the origin, so BoxSize then reads length
            // (X), height (Y) and width (Z).
            Geo3D.Vector3D boxShift = new Geo3D.Vector3D(EyeshotHelper.FromPoint3D(brp.BoxMin));
            boxShift.Reverse();
            var boxTranslation = new Geo3D.Translation3D(boxShift);
            Transformation trZero = new Transformation(boxTranslation.Matrix.ToArray());

            brp.TransformBy(trZero);
            brp.Regen(LocalSettings.GraphicOptions.Tolerance);

            // A zeroed box of 6000 × 200 × 100 gives a shift of (0, -100, -50), leaving X from 0
            // to 6000 and the section centered; a forced 220 × 110 profile would shift by (0,
            // -110, -55) instead.
            double height = brp.BoxSize.Y / 2, width = brp.BoxSize.Z / 2;
            if (forcedProfile)
            {
                height = profile.GetHeight() / 2.0;
                width = profile.GetWidth() / 2.0;
            }
            Geo3D.Vector3D ruleCenterShift = new Geo3D.Vector3D(0.0, height, width);
            ruleCenterShift.Reverse();
            var centerTranslation = new Geo3D.Translation3D(ruleCenterShift);
            Transformation translationFinal = new Transformation(centerTranslation.Matrix.ToArray());

            brp.TransformBy(translationFinal);
            brp.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Composed right to left: rotation first, then box zeroing, then centering. The
            // inverse position transform is not included, so GetPartProfileItem applies it itself
            // before this one.
            return new Transformation((centerTranslation * boxTranslation * rotation).Matrix.ToArray());
        }

        /// <summary>
        /// Probes both sides of the ZX-plane normal for material. Each probe is a large plane
        /// through a point half the MaxXY distance above the frame center, falling back to the
        /// matching point below. The first value reports a hit on the NormZX side, the second on
        /// the reversed side.
        /// </summary>
        protected (bool, bool) FindFlanges()
        {
            bool result = false;
            bool _result = false;
            double distance = 0.0;
            Point3D upperPoint;
            Point3D lowerPoint;
            Vector3D axisZ;
            Geo3D.Vector3D axisX;
            Geo3D.Vector3D axisY;
            Surface plane;
            ICurve[] curves;

            distance = profileRecover.DistWithMaxXY / 2.0;
            upperPoint = profileRecover.Frame.Center + profileRecover.Frame.PlaneXY.AxisZ * distance;
            lowerPoint = profileRecover.Frame.Center + profileRecover.Frame.PlaneXY.AxisZ * -distance;

            // axisZ, the cross product of the two frame normals, is the plane's first axis and
            // also the direction of the -5000 shift applied after scaling.
            axisZ = Vector3D.Cross(profileRecover.Frame.NormZX, profileRecover.Frame.NormXY);
            axisX = EyeshotHelper.FromVector3D(axisZ);
            axisY = EyeshotHelper.FromVector3D(profileRecover.Frame.NormZX);

            plane = EyeshotHelper.ToPlanarSurface(new Geo3D.PlanarSurface(new Geo3D.Point3D(), axisX, axisY));
            plane.Scale(10000.0);
            plane.Translate(axisZ * -5000);
            plane.Translate(upperPoint.AsVector);

            curves = profileRecover.ProfileAnalyzer.BrepItem.Intersection(plane);
            result = curves != null && curves.Length != 0;

            if (!result)
            {
                plane = EyeshotHelper.ToPlanarSurface(new Geo3D.PlanarSurface(new Geo3D.Point3D(), axisX, axisY));
                plane.Scale(10000.0);
                plane.Translate(axisZ * -5000);
                plane.Translate(lowerPoint.AsVector);

                curves = profileRecover.ProfileAnalyzer.BrepItem.Intersection(plane);
                result = curves != null && curves.Length != 0;
            }

            // Reversing axisY mirrors the probe plane, so the second pair of intersections tests
            // the opposite side.
            axisY.Reverse();

            plane = EyeshotHelper.ToPlanarSurface(new Geo3D.PlanarSurface(new Geo3D.Point3D(), axisX, axisY));
            plane.Scale(10000.0);
            plane.Translate(axisZ * -5000);
            plane.Translate(upperPoint.AsVector);

            curves = profileRecover.ProfileAnalyzer.BrepItem.Intersection(plane);
            _result = curves != null && curves.Length != 0;

            if (!_result)
            {
                plane = EyeshotHelper.ToPlanarSurface(new Geo3D.PlanarSurface(new Geo3D.Point3D(), axisX, axisY));
                plane.Scale(10000.0);
                plane.Translate(axisZ * -5000);
                plane.Translate(lowerPoint.AsVector);

                curves = profileRecover.ProfileAnalyzer.BrepItem.Intersection(plane);
                _result = curves != null && curves.Length != 0;
            }

            return (result, _result);
        }

        /// <summary>
        /// Cuts the solid with a plane through the frame center spanned by the XY plane's axes,
        /// scaled and shifted by the oriented box maximum. Each section curve contributes its box
        /// corners as offsets from the center, rotated about NormXY by pl's in-plane angle. Returns
        /// false only when curves exist and all offsets have X ≥ 0 or all have X ≤ 0; no
        /// intersection returns true.
        /// </summary>
        private bool CaseRectangularTube()
        {
            Surface plane;
            ICurve[] cs = null;
            Vector3D pl;
            List<Vector3D> list = null;
            Curve curve = null;

            plane = EyeshotHelper.ToPlanarSurface(EyeshotHelper.FromPlane(new Plane(profileRecover.Frame.Center, profileRecover.Frame.PlaneXY.AxisX, profileRecover.Frame.PlaneXY.AxisY)));

            plane.Scale(profileRecover.Frame.Center, 2 * profileRecover.OrientedBox.Max);
            plane.Translate(-profileRecover.OrientedBox.Max * profileRecover.Frame.PlaneXY.AxisX);
            plane.Translate(-profileRecover.OrientedBox.Max * profileRecover.Frame.PlaneXY.AxisY);
            cs = profileRecover.ProfileAnalyzer.BrepItem.Intersection(plane);

            if (cs != null && cs.Length != 0)
            {
                pl = Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);
                list = new List<Vector3D>();

                for (int index = 0; index < cs.Length; index++)
                {
                    curve = cs[index].GetNurbsForm() as Curve;
                    curve.Regen(0.1);

                    foreach (Point3D p in new List<Point3D>() { curve.BoxMin, curve.BoxMax })
                    {
                        Vector3D aux = new Vector3D(profileRecover.Frame.Center, p);
                        aux.TransformBy(new Rotation(pl.AngleInXY, profileRecover.Frame.NormXY));
                        list.Add(aux);
                    }
                }

                if (list != null && list.Count > 0)
                {
                    if (!(list.Count(v => v.X > 0) > 0 && list.Count(v => v.X < 0) > 0))
                    {
                        return false;
                    }
                }
            }

            return true;
        }

        #region Abstract

        /// <summary>
        /// Runs after CalculateProfile; returning false cancels the run as Impossible.
        /// </summary>
        protected abstract bool IsProfileValid();

        /// <summary>
        /// Called only after every test has passed; the dimension log is written only if profile is
        /// non-null afterwards.
        /// </summary>
        protected abstract void CalculateProfile();
        #endregion Abstract
    }
}
