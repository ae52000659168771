/*
 * Measures a tube-type profile (section M) from geometry already gathered in profileRecover and
 * checks the result. StartProfileTests cancels the run when the extreme-face or intersection
 * counts do not fit a tube, and returns as soon as the shared cancellationToken flag is set.
 * CalculateProfile reads the frame, the extreme faces and the analyzer's surfaces to build an
 * M_Profile and stores it in the inherited profile field. IsProfileValid then tests that stored
 * profile's dimensions against each other.
 */
using ValvoNia.Base;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using devDept.Eyeshot.Entities;
using devDept.Geometry;
using System;
using System.Linq;

namespace ValvoNia.Cad.Analyzer3D
{
    internal class TubeProfileValidator : ProfileValidator
    {
        public override SectionType SectionType => SectionType.M;
        public override SectionSubType SectionSubType => SectionSubType.Default;
        public override int MinimumFaceNumber => 10;
        public override int MinimumPlanarSurfaceNumber => 8;
        public override int MinimumMaxXY => 2;
        public override int MinimumMaxXZ => 2;

        public TubeProfileValidator(ProfileRecover profileRecover) : base(profileRecover) { }

        protected override void StartProfileTests()
        {
            TestMaxXZNormals(2);
            if (cancellationToken) return;

            TestMaxXYNormals(2);
            if (cancellationToken) return;

            if (profileRecover.XYIntersectionList.Count != 2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "XYIntersectionList.Count : " + profileRecover.XYIntersectionList.Count);
                if (cancellationToken) return;
            }

            if (profileRecover.XZIntersectionList.Count != 2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "XZIntersectionList.Count : " + profileRecover.XZIntersectionList.Count);
                if (cancellationToken) return;
            }

            // A tube may not be crossed along the X axis, so any positive count ends the test; the
            // message reports the number of entries, not the offending value.
            if (profileRecover.NbXAxisIntersections.Any(i => i.Value > 0))
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "NbXAxisIntersections.Count : " + profileRecover.NbXAxisIntersections.Count);
            }
        }

        protected override void CalculateProfile()
        {
            var calculateProfile = new M_Profile
            {
                Unit = profileRecover.Options.Unite,
            };

            // The third frame axis, perpendicular to both frame normals; wall faces and the corner
            // cylinders are matched against it.
            var vect = Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);
            // The cutting plane passes through the frame center and is then shifted along
            // PlaneXY.AxisY by H/4. For example, H = 40 moves it 10 units, so it cuts the side
            // walls and not the center.
            var centerPlane = new Plane(profileRecover.Frame.Center, profileRecover.Frame.NormZX);
            // H and B are twice the center-to-extreme-face distances, so they are full outer
            // sizes.
            calculateProfile.H = 2 * profileRecover.DistWithMaxXZ;
            calculateProfile.B = 2 * profileRecover.DistWithMaxXY;
            var offset = profileRecover.Frame.PlaneXY.AxisY * (calculateProfile.H / 4);
            centerPlane.Translate(offset);

            // The extreme faces are skipped, so only inner planar faces can give the wall
            // thickness A.
            foreach (var i in profileRecover.ProfileAnalyzer.PlanarSurfaces)
            {
                if (!(profileRecover.ProfileAnalyzer.Surfaces[i] is PlanarSurface surface)) continue;
                if (profileRecover.MaxXZ.Contains(i) || profileRecover.MaxXY.Contains(i)) continue;

                var curveList = surface.IntersectWith(centerPlane, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                if (null == curveList) continue;

                if (curveList.Count < 1) continue;
                if (!(curveList[0] is devDept.Eyeshot.Entities.Line)) continue;

                var line = curveList[0] as devDept.Eyeshot.Entities.Line;
                var lineVect = line.Direction;
                lineVect.Normalize();
                if (Vector3D.AreCoincident(lineVect, vect) || Vector3D.AreOpposite(lineVect, vect))
                {
                    // The line is stretched 99999 units each way so the distance below is measured
                    // to the whole line, not to a short piece.
                    var segment = new Segment3D(line.StartPoint + lineVect * 99999, line.StartPoint + lineVect * -99999);

                    var distanceCenterPlane = centerPlane.Origin.DistanceTo(segment);

                    // Wall thickness is half the width minus the inner face's offset. For example,
                    // B = 60 and a distance of 26 give 4; a zero result is skipped.
                    var moyWidth = Math.Abs(calculateProfile.B / 2 - distanceCenterPlane);
                    if (!(moyWidth > 0))
                    {
                        continue;
                    }

                    // A near zero means no thickness has been found yet; after that only a larger
                    // value replaces it.
                    if (Math.Abs(calculateProfile.A) < 0.0001 || moyWidth > calculateProfile.A)
                    {
                        calculateProfile.A = moyWidth;
                    }
                }
            }

            // For each outer face, R becomes the radius of the first cylinder that is parallel to
            // vect and meets the face. A later outer face can overwrite it, because break only
            // leaves the inner loop.
            foreach (var sufaceIndex in profileRecover.MaxXY)
            {
                var outSurface = profileRecover.ProfileAnalyzer.Surfaces[sufaceIndex];
                if (null == outSurface) continue;

                bool right = false;

                foreach (var cyrIndex in profileRecover.ProfileAnalyzer.CylindricalSurfaces)
                {

                    // The cylinder is cloned before the intersection call.
                    if (!(profileRecover.ProfileAnalyzer.Surfaces[cyrIndex].Clone() is CylindricalSurface cyr)) continue;
                    var isAligned = Vector3D.AngleBetween(cyr.Plane.AxisZ, vect) < 0.0001
                        || Vector3D.AngleBetween(cyr.Plane.AxisZ, vect * -1) < 0.0001;
                    if (!isAligned)
                    {
                        continue;
                    }
                    // Any aligned cylinder sets right, even one that does not meet this face, and
                    // this blocks the box-based fallback.
                    right = true;

                    cyr.IntersectWith(outSurface, profileRecover.Options.Precision, out var intersection);
                    if (null != intersection)
                    {
                        if (intersection.Length > 0)
                        {
                            calculateProfile.R = cyr.Radius;
                            break;
                        }
                    }
                }

                // With no aligned cylinder and no radius yet, R is derived from the flat face's
                // extent along AxisY. For example, H = 40 and an extent of 30 give (40 − 30) / 2 =
                // 5, rounded to 0.01.
                if (!right && Math.Abs(calculateProfile.R) < 0.0001)
                {
                    // Regen at 0.1 builds the face geometry so that BoxSize can be read.
                    outSurface.Regen(0.1);
                    if (null != outSurface.BoxSize)
                    {
                        var x = profileRecover.Frame.PlaneXY.AxisY.X * outSurface.BoxSize.X;
                        var y = profileRecover.Frame.PlaneXY.AxisY.Y * outSurface.BoxSize.Y;
                        var z = profileRecover.Frame.PlaneXY.AxisY.Z * outSurface.BoxSize.Z;
                        var distance = x + y + z;
                        calculateProfile.R = ValvoNia.Base.Tools.Math.Round((calculateProfile.H - distance) / 2, 0.01, false);
                    }
                }
            }

            profile = calculateProfile;
        }

        /// <summary>
        /// A null profile fails. A profile that is not an M_Profile skips the size checks and
        /// passes.
        /// </summary>
        protected override bool IsProfileValid()
        {
            var result = true;

            result &= profile != null;

            if (profile != null)
            {
                if (profile is M_Profile m_profile)
                {
                    result &= m_profile.A > 0.0001;
                    result &= m_profile.H > m_profile.A;
                    // A small negative tolerance lets a computed radius of zero pass.
                    result &= m_profile.R >= -0.0001;
                    result &= m_profile.R < m_profile.H;
                    result &= m_profile.R < m_profile.B;
                    result &= m_profile.B > m_profile.A;
                }
            }

            return result;
        }
    }
}
