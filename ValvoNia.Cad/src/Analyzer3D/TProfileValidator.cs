/*
 * Recognises a solid as a T section, measures it and works out how to place it. StartProfileTests
 * rejects the shape when the face-intersection counts gathered in profileRecover do not fit a T.
 * CalculateProfile then walks the planar faces to measure the web and flange sizes. It also looks
 * at the cylindrical faces along the web for fillet radii, and picks T1 or T2. The result is
 * stored in the profile field, which IsProfileValid checks for sane sizes. GetTransformation reads
 * it to turn, shift and centre the solid into a fixed local orientation.
 */
using Newtonsoft.Json;
using ValvoNia.Cad.Cam3D;
using ValvoNia.Cad.Cam3D.BaseData;
using ValvoNia.Cad.Geometry.Geometry3D;
using ValvoNia.Cad.Graphics;
using System;
using System.Linq;

namespace ValvoNia.Cad.Analyzer3D
{
    /// <summary>
    /// Specialises ProfileValidator for SectionType.T, using profileRecover, profile,
    /// forcedProfile, cancellationToken and Cancel, none of which are declared here.
    /// </summary>
    internal class TProfileValidator : ProfileValidator
    {
        public override Cam3D.SectionType SectionType => Cam3D.SectionType.T;

        /// <summary>
        /// Only CalculateProfile changes it, setting T2 when a flange face is found sloped.
        /// </summary>
        private Cam3D.SectionSubType subType;

        public override Cam3D.SectionSubType SectionSubType => subType;

        public override int MinimumFaceNumber => 10;

        public override int MinimumPlanarSurfaceNumber => 5;

        public override int MinimumMaxXY => 2;

        public override int MinimumMaxXZ => 1;

        public TProfileValidator(ProfileRecover profileRecover) : base(profileRecover)
        {
        }

        protected override void StartProfileTests()
        {
            // After each test the method returns once cancellationToken is set, so every later
            // check runs only when the earlier ones passed.
            TestMaxXYNormals(2);
            if (cancellationToken)
                return;

            // One or two XY intersections are accepted; zero or three or more end the run as
            // impossible.
            if (profileRecover.XYIntersectionList.Count == 0 
                || profileRecover.XYIntersectionList.Count > 2)
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Wrong parallel faces number in XY intersection - ");
                if (cancellationToken)
                    return;
            }


            // A single XZ intersection is enough to reject the shape.
            if (profileRecover.XZIntersectionList.Count > 0 )
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Wrong parallel faces number in XZ intersection - ");
                if (cancellationToken)
                    return;
            }

            // All nine positions are checked, and an X-axis intersection in any one of them
            // rejects the shape.
            if (profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Center] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Left] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Right] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Top] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.Bottom] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.TopRight] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.BottomRight] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.TopLeft] > 0
                || profileRecover.NbXAxisIntersections[ProfileRecover.IntersectionPosition.BottomLeft] > 0
                )
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Wrong faces position on XZ plane");
                if (cancellationToken)
                    return;
            }

            var flanges = FindFlanges();
            // Exactly one of the two FindFlanges flags may be set; both set or neither set rejects
            // the shape.
            if ((flanges.Item1 && flanges.Item2) 
                || (!flanges.Item1 && !flanges.Item2))
            {
                Cancel(ValidatorState.Terminated, ValidatorResult.Impossible, "Wrong font face number");
                if (cancellationToken)
                    return;
            }

        }

        protected override void CalculateProfile()
        {
            // Starts as T1 and may be swapped for T2 below. H and B are twice the recovered
            // distances, so DistWithMaxXZ 50 gives H 100.
            Cam3D.BaseData.T_Profile profile = new Cam3D.BaseData.T1_Profile();
            profile.Unit = profileRecover.Options.Unite;
            profile.H = 2.0 * profileRecover.DistWithMaxXZ;
            profile.B = 2.0 * profileRecover.DistWithMaxXY;
            devDept.Eyeshot.Entities.PlanarSurface webProfile = null;
            devDept.Geometry.Vector3D lineDir = profileRecover.Frame.PlaneXY.AxisZ;
            // lineDir is the XY plane's normal scaled to half of DistWithMaxXY. The outer and
            // inner flange planes sit that far on either side of Center, both with normal NormXY.
            lineDir *= (profileRecover.DistWithMaxXY / 2.0) ;
            var origin = profileRecover.Frame.Center.Clone() as devDept.Geometry.Point3D;
            origin += lineDir;
            var outerFlangeXY = new devDept.Geometry.Plane(origin, profileRecover.Frame.NormXY);
            var innerFlangeXY = profileRecover.Frame.Center.Clone() as devDept.Geometry.Point3D;
            innerFlangeXY -= lineDir;
            var innerFlange = new devDept.Geometry.Plane(innerFlangeXY, profileRecover.Frame.NormXY);
            // webDir is perpendicular to both NormXY and NormZX; only face lines running along it,
            // in either direction, are measured.
            devDept.Geometry.Vector3D webDir = devDept.Geometry.Vector3D.Cross(profileRecover.Frame.NormXY, profileRecover.Frame.NormZX);
            var webPlan = new devDept.Geometry.Plane(profileRecover.Frame.Center, profileRecover.Frame.NormZX);



            // Faces listed in MaxXZ or MaxXY are skipped. Each other face is measured as either a
            // flange face or a web face, never as both.
            foreach (int index in profileRecover.ProfileAnalyzer.PlanarSurfaces)
            {
                var ps = profileRecover.ProfileAnalyzer.Surfaces[index] as devDept.Eyeshot.Entities.PlanarSurface;
                if (profileRecover.MaxXZ.Contains(index))
                    continue;
                if (profileRecover.MaxXY.Contains(index))
                    continue;

                // The outer flange plane is tried first and the inner one only when the outer
                // gives nothing. flangeOrigin follows whichever plane was used, so the distance
                // below is measured from the matching point.
                var outerFaceIntercetion = ps.IntersectWith(outerFlangeXY, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                var flangeOrigin = origin;
                if (outerFaceIntercetion == null || outerFaceIntercetion.Count == 0)
                {
                    outerFaceIntercetion = ps.IntersectWith(innerFlange, profileRecover.ProfileAnalyzer.Options.Precision).ToList();
                    flangeOrigin = innerFlangeXY;
                }

                // Only a first intersection that is a Line is used. A flange line not along webDir
                // skips the face entirely, web test included.
                if (outerFaceIntercetion != null && outerFaceIntercetion.Count >= 1 && outerFaceIntercetion[0] is devDept.Eyeshot.Entities.Line)
                {
                    var lineFaceFlange = outerFaceIntercetion[0] as devDept.Eyeshot.Entities.Line;
                    var normFaceFlange = lineFaceFlange.Direction;
                    normFaceFlange.Normalize();

                    if (!devDept.Geometry.Vector3D.AreCoincident(normFaceFlange, webDir, 0.001))
                    {
                        if (!devDept.Geometry.Vector3D.AreOpposite(normFaceFlange, webDir, 0.001))
                            continue;
                    }

                    // A flange face that is neither parallel nor antiparallel to NormZX is sloped,
                    // so the profile becomes T2. Its measured sizes are copied over, and any
                    // values the T1 profile held beyond H, B, A, E and the unit are dropped.
                    if (SectionSubType == SectionSubType.T1)
                        if (!devDept.Geometry.Vector3D.AreCoincident(profileRecover.Frame.NormZX, ps.Plane.AxisZ, 0.001))
                            if (!devDept.Geometry.Vector3D.AreOpposite(profileRecover.Frame.NormZX, ps.Plane.AxisZ, 0.001))
                            {
                                subType = SectionSubType.T2;
                                Cam3D.BaseData.T1_Profile t1 = profile.Clone() as Cam3D.BaseData.T1_Profile;
                                profile = new T2_Profile();
                                profile.H = t1.H;
                                profile.B = t1.B;
                                profile.A = t1.A;
                                profile.E = t1.E;
                                profile.Unit = t1.Unit;
                            }

                    // The segment runs 99999 units each way along the face line, so the distance
                    // below is taken to that long line rather than to the face's own edge.
                    var baseLine = new devDept.Geometry.Segment3D(lineFaceFlange.StartPoint + normFaceFlange * 99999, lineFaceFlange.StartPoint + normFaceFlange * -99999);

                    double distFaceCore = flangeOrigin.DistanceTo(baseLine);
                    double taille = Math.Abs( profile.H /2 - distFaceCore);

                    if (taille > profile.E)
                        profile.E = taille;

                    continue;

                }


                // Reached only by faces that met neither flange plane in a Line.
                var webFaceIntercetion = ps.IntersectWith(webPlan, profileRecover.ProfileAnalyzer.Options.Precision).ToList();

                if (webFaceIntercetion != null && webFaceIntercetion.Count >= 1 && webFaceIntercetion[0] is devDept.Eyeshot.Entities.Line)
                {
                    var lineFaceWeb = webFaceIntercetion[0] as devDept.Eyeshot.Entities.Line;
                    var normFaceWeb = lineFaceWeb.Direction;
                    normFaceWeb.Normalize();

                    if (!devDept.Geometry.Vector3D.AreCoincident(normFaceWeb, webDir, 0.001))
                    {
                        if (!devDept.Geometry.Vector3D.AreOpposite(normFaceWeb, webDir, 0.001))
                            continue;
                    }

                    var baseLine = new devDept.Geometry.Segment3D(lineFaceWeb.StartPoint + normFaceWeb * 99999, lineFaceWeb.StartPoint + normFaceWeb * -99999);

                    double distFaceCore = profileRecover.Frame.Center.DistanceTo(baseLine);
                    double taille = 2 * distFaceCore;

                    if (taille > profile.A)
                    {
                        webProfile = profileRecover.ProfileAnalyzer.OriginalSurfaces[index] as devDept.Eyeshot.Entities.PlanarSurface;
                        profile.A = taille;
                    }
                }

            }


            // Both stay 0 when no web face was found or when no cylinder shares an edge with it.
            double maxCylRadius = 0;
            double minCylRadius = 0;

            if (webProfile != null)
            {
                // Edge indices of the web face; a cylinder counts only when it shares at least one
                // of them.
                var webEdges = webProfile.ExtractEdges().Select(e => e.EdgeIndex).ToList();

                foreach (int cylIndex in profileRecover.ProfileAnalyzer.CylindricalSurfaces)
                {
                    devDept.Eyeshot.Entities.CylindricalSurface cylindricalSurface = profileRecover.ProfileAnalyzer.Surfaces[cylIndex].Clone() as devDept.Eyeshot.Entities.CylindricalSurface;

                    // Only cylinders whose axis points along webDir, in either direction, can be
                    // web fillets. The comparison uses a 0.001 tolerance.
                    if (!devDept.Geometry.Vector3D.AreCoincident(cylindricalSurface.Plane.AxisZ, webDir, 0.001) && !devDept.Geometry.Vector3D.AreOpposite(cylindricalSurface.Plane.AxisZ, webDir, 0.001))
                        continue;

                    var cylEdges = cylindricalSurface.ExtractEdges().Select(e => e.EdgeIndex).ToList();
                    var intersect = webEdges.Intersect(cylEdges).ToList();

                    if (intersect != null && intersect.Count != 0)
                    {
                        // The two radii are tracked as a pair. A radius below the maximum becomes
                        // the minimum when no minimum is set yet or when it is smaller. A larger
                        // radius also pushes the previous maximum down.
                        if (cylindricalSurface.Radius > maxCylRadius)
                        {
                            // For radii 5, 3 and 8 in that order: 5 gives max 5 and min 0; 3 gives
                            // min 3; 8 gives max 8 and min 5. A radius equal to the current max
                            // changes nothing.
                            minCylRadius = maxCylRadius;
                            maxCylRadius = cylindricalSurface.Radius;
                        }
                        else if (cylindricalSurface.Radius < maxCylRadius && (minCylRadius == 0 || cylindricalSurface.Radius < minCylRadius))
                        {
                            minCylRadius = cylindricalSurface.Radius;
                        }
                    }

                }

            }

            // Two distinct fillet radii make the profile T2 with R and R2. Otherwise R is set on
            // the profile as it is, T1 or T2 after the loop above.
            if (minCylRadius > 0)
            {
                // Only the listed fields reach the new T2 profile. Sizes found in the face loop,
                // including a T2 from a sloped face, carry over through H, B, A, E and Unit.
                profile = new Cam3D.BaseData.T2_Profile()
                {
                    H = profile.H,
                    B = profile.B,
                    A = profile.A,
                    E = profile.E,
                    Unit = profile.Unit,
                    R = maxCylRadius,
                    R2 = minCylRadius
                };
            }
            else if (profile is Cam3D.BaseData.T2_Profile)
                ((Cam3D.BaseData.T2_Profile)profile).R = maxCylRadius;
            else
                ((Cam3D.BaseData.T1_Profile)profile).R = maxCylRadius;
            // Stored in the profile field that IsProfileValid and GetTransformation read.
            this.profile = profile;
        }


        protected override bool IsProfileValid()
        {
            // A null profile fails, while a non-null one that is not a T_Profile passes unchecked.
            // For a T profile, A and E must exceed 0.0001 and both H and B must exceed A. So H
            // 100, B 80, A 8, E 10 passes, and A 0 fails.
            bool r = true;
            r &= profile != null;
            if (profile != null)
            {
                if (profile is Cam3D.BaseData.T_Profile)
                {
                    r &= ((Cam3D.BaseData.T_Profile)profile).A > 0.0001;
                    r &= ((Cam3D.BaseData.T_Profile)profile).H > ((Cam3D.BaseData.T_Profile)profile).A;
                    r &= ((Cam3D.BaseData.T_Profile)profile).E > 0.0001;
                    r &= ((Cam3D.BaseData.T_Profile)profile).B > ((Cam3D.BaseData.T_Profile)profile).A;
                }
            }
            return r;
        }

        protected override devDept.Geometry.Transformation GetTransformation()
        {
            // Invert acts on the clone. Its result is applied to the brep and both frame planes,
            // but it is not part of the product returned at the end.
            devDept.Geometry.Transformation transformation = profileRecover.PositionAnalyzer.Transformation.Clone() as devDept.Geometry.Transformation;
            transformation.Invert();

            devDept.Geometry.Plane webPlane = profileRecover.Frame.PlaneXY.Clone() as devDept.Geometry.Plane;
            devDept.Geometry.Plane profilePlane = profileRecover.Frame.PlaneZX.Clone() as devDept.Geometry.Plane;
            webPlane.TransformBy(transformation);
            profilePlane.TransformBy(transformation);

            // web on local Z
            var brep = profileRecover.ProfileAnalyzer.BrepItem.Clone() as devDept.Eyeshot.Entities.Brep;
            brep.TransformBy(transformation);
            // Regen follows each brep transform before BoxMin or BoxSize is read again.
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // The origin taken here is the box's minimum corner.
            Point3D globalMidPoint = EyeshotHelper.FromPoint3D(brep.BoxMin);

            Vector3D z = EyeshotHelper.FromVector3D(webPlane.AxisZ);
            Vector3D x = EyeshotHelper.FromVector3D(profilePlane.AxisZ);
            // z follows the web plane normal and x the profile plane normal, with y their cross
            // product. Only the rotation part of the global-to-local change is kept.
            Vector3D y = Vector3D.Cross(x, z);

            var currentCoordinateSystem = new CoordinateSystem3D(globalMidPoint, y, x);
            Transformation3D rotation = currentCoordinateSystem.FromGlobalToLocal().Rotation;

            brep.TransformBy(new devDept.Geometry.Transformation(rotation.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Reversing BoxMin moves the rotated box's minimum corner onto the origin.
            Vector3D translation = new Vector3D(EyeshotHelper.FromPoint3D(brep.BoxMin));
            translation.Reverse();

            Transformation3D translation3d = new Translation3D(translation);
            brep.TransformBy(new devDept.Geometry.Transformation(translation3d.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            // Half of the box's Y and Z extents; forcedProfile swaps in half of the profile's own
            // height and width.
            double halfHeight = brep.BoxSize.Y / 2.0;
            double halfWidth = brep.BoxSize.Z / 2.0;

            if (forcedProfile)
            {
                halfHeight = profile.GetHeight() / 2.0;
                halfWidth = profile.GetWidth() / 2.0;
            }

            // centered profile
            Vector3D centerOffset = new Vector3D(0, halfHeight, halfWidth);
            // After this shift the box is centred on Y and Z, while X still starts at 0.
            centerOffset.Reverse();

            Transformation3D centering = new Translation3D(centerOffset);
            brep.TransformBy(new devDept.Geometry.Transformation(centering.Matrix.ToArray()));
            brep.Regen(LocalSettings.GraphicOptions.Tolerance);

            //web with 0 X
            devDept.Eyeshot.Entities.Surface yzPlane = EyeshotHelper.ToPlanarSurface(new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.AxisZ));
            // Scaled by 9999 so it spans the part. When the brep does not cross it, the brep is
            // turned half a turn about X through the box midpoint.
            yzPlane.Scale(9999);
            var intersections = brep.Intersection(yzPlane);
            // turn keeps its constructed value when no half turn is needed, and enters the final
            // product either way.
            Transformation3D turn = new Transformation3D();

            if (intersections == null || intersections.Length == 0)
            {

                var box = new devDept.Geometry.Segment3D(brep.BoxMin, brep.BoxMax);
                Point3D point3D = EyeshotHelper.FromPoint3D(box.MidPoint);

                turn = new Transformation3D(new Rotation3D(Vector3D.AxisX, Math.PI, point3D).Matrix);

                brep.TransformBy(new devDept.Geometry.Transformation(turn.Matrix.ToArray()));
                brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            }



            // profile on the right side
            yzPlane = EyeshotHelper.ToPlanarSurface(new PlanarSurface(new Point3D(), Vector3D.AxisX, Vector3D.AxisY));
            yzPlane.Scale(9999);
            // This plane is shifted along Z by GetWebThickness(true). When the brep does not cross
            // it, the brep is turned half a turn about Z through the box midpoint.
            yzPlane.Translate(0, 0, profile.GetWebThickness(true));
            intersections = brep.Intersection(yzPlane);
            Transformation3D sideTurn = new Transformation3D();

            if (intersections == null || intersections.Length == 0)
            {
                var box = new devDept.Geometry.Segment3D(brep.BoxMin, brep.BoxMax);
                Point3D point3D = EyeshotHelper.FromPoint3D(box.MidPoint);

                sideTurn = new Transformation3D(new Rotation3D(Vector3D.AxisZ, Math.PI, point3D).Matrix);
                brep.TransformBy(new devDept.Geometry.Transformation(sideTurn.Matrix.ToArray()));
                brep.Regen(LocalSettings.GraphicOptions.Tolerance);
            }

            // The product lists the steps in the reverse of the order they were applied to brep,
            // so rotation, applied first, comes last.
            return new devDept.Geometry.Transformation((sideTurn * turn * centering * translation3d * rotation).Matrix.ToArray());
        }
    }
}
